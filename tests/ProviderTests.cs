/*
 * Tests how the event object from ComEvents.Of subscribes handlers to a reader's connection point.
 * Adds and removes are counted for each handler, removing a handler that was never added does
 * nothing, Dispose detaches every handler, and a failed add leaves nothing subscribed. The
 * counters first and second record the calls each handler gets.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using NorteDex;
using Stubs;
using TalbeRix;
using Xunit;

namespace Tests {
    /// <summary>
    /// The event provider's rules, through a reader with no document, whose StartParse raises OnError
    /// at once.
    /// </summary>
    public class ProviderTests {
        readonly CNorteDex reader;
        readonly _INorteDexEvents_Event events;
        /// <summary>
        /// These start at zero in each test, because xUnit makes a new instance of the class for
        /// every test.
        /// </summary>
        int first, second;

        public ProviderTests() {
            ComServers.Register();
            reader = new CNorteDex();
            events = ComEvents.Of<_INorteDexEvents_Event>(reader);
        }

        void First(int code) => first++;
        void Second(int code) => second++;

        [Fact]
        public void CountsAddsAndRemovesPerHandler() {
            // Removing a handler that was never added must neither throw nor change anything.
            events.OnError -= First;
            events.OnError += First;
            events.OnError += First;
            events.OnError += Second;
            events.OnError -= Second;
            events.OnError -= Second;
            reader.StartParse();
            // First was added twice, so it runs twice for one error. Second's single add was
            // undone by the first remove, and the second remove found nothing to remove.
            Assert.Equal((2, 0), (first, second));

            events.OnError -= First;
            reader.StartParse();
            // One of First's two adds remains, so the next error adds one call, for a total of 3.
            Assert.Equal(3, first);
        }

        [Fact]
        public void ReleasesAfterLastRemoveAndSubscribesAgain() {
            events.OnError += First;
            events.OnError -= First;
            // Nothing is subscribed at this point, so this error reaches no handler; first stays
            // at 0 until the handler is added again.
            reader.StartParse();
            events.OnError += First;
            reader.StartParse();
            Assert.Equal(1, first);
        }

        [Fact]
        public void DisposeDetachesEveryHandler() {
            events.OnError += First;
            events.OnError += Second;
            ((IDisposable) events).Dispose();
            // After Dispose no handler is called, and a later add subscribes anew.
            reader.StartParse();
            Assert.Equal((0, 0), (first, second));
            events.OnError += First;
            reader.StartParse();
            Assert.Equal(1, first);
        }

        [Fact]
        public void RefusesObjectWithoutConnectionPointContainer() {
            // CSVGConverter is not a connection point container, so Of itself fails, before any
            // handler is added.
            Assert.Throws<InvalidCastException>(() => ComEvents.Of<_INorteDexEvents_Event>(new CSVGConverter()));
        }

        /// <summary>A container that offers the reader's connection points only once told to.</summary>
        class LateContainer : IConnectionPointContainer {
            public IConnectionPointContainer Reader;
            public bool Offers;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
                // Refuses with the code for a missing connection point for as long as Offers is
                // false.
                if (!Offers) throw new COMException("No such connection point", ConnectionPoint.CONNECT_E_NOCONNECTION);
                Reader.FindConnectionPoint(ref riid, out ppCP);
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
        }

        [Fact]
        public void FailedAddLeavesProviderUnsubscribed() {
            var container = new LateContainer { Reader = (IConnectionPointContainer) reader };
            var late = ComEvents.Of<_INorteDexEvents_Event>(container);
            // The add fails with the container's error code.
            var e = Assert.Throws<COMException>(() => late.OnError += First);
            Assert.Equal(ConnectionPoint.CONNECT_E_NOCONNECTION, e.ErrorCode);
            // Removing after the failed add must not throw, since nothing was subscribed.
            late.OnError -= First;
            container.Offers = true;
            late.OnError += First;
            reader.StartParse();
            // Only the second add took effect, so one error gives one call.
            Assert.Equal(1, first);
        }
    }
}
