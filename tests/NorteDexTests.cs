/*
 * Tests CNorteDex: page counts and sizes, parse events and their order, cancelling, suspending,
 * resuming and stopping a parse, the error for a missing document, drawing pages into an SVG
 * converter, reading and printing pages, and stored parameters. Each test writes its document as a
 * temporary text file. Parse events may come after StartParse returns, so the tests wait on reset
 * events for them, each wait with a ten-second limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NorteDex;
using Stubs;
using TalbeRix;
using Xunit;

namespace Tests {
    public class NorteDexTests {
        /// <summary>
        /// Upper bound for each wait on a parse event, so a parse that never raises the event fails
        /// the test instead of hanging it.
        /// </summary>
        static readonly TimeSpan wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Runs before every test, because xUnit builds a new instance of the class for each one.
        /// </summary>
        public NorteDexTests() => ComServers.Register();

        /// <summary>
        /// Opens a reader on a new temporary document with the given pages and empty options.
        /// </summary>
        static CNorteDex Open(params string[] pages) {
            CNorteDex reader = new CNorteDex();
            reader.OpenFile(Files.Document(pages), "");
            return reader;
        }

        [Fact]
        public void OpensDocumentAndReadsPageSizes() {
            // Page 0 has the lines "ab" and "cdef", and page 1 has the single line "x".
            CNorteDex reader = Open("ab\ncdef", "x");
            Assert.Equal(2, reader.GetPageCount());
            reader.GetPageSize(0, out double width0, out double height0);
            reader.GetPageSize(1, out double width1, out double height1);
            // Ratios leave the cell size out: widths of 4 and 1 characters give 4, and heights of
            // 2 and 1 lines give 2.
            Assert.Equal((4.0, 2.0), (width0 / width1, height0 / height1));
            reader.CloseFile();
            // Once the file is closed, the page count is no longer available.
            Assert.ThrowsAny<Exception>(() => reader.GetPageCount());
            // Temporary gives a path with no file behind it, so opening it must fail.
            Assert.Throws<FileNotFoundException>(() => reader.OpenFile(Files.Temporary(".txt"), ""));
        }

        [Fact]
        public void ParsesWithEventsInOrder() {
            CNorteDex reader = Open("one", "two");
            var seen = new List<string>();
            var done = new ManualResetEvent(false);
            var events = ComEvents.Of<_INorteDexEvents_Event>(reader);
            events.OnProgressParsePage += page => seen.Add($"page {page}");
            events.OnCompleteParsePage += () => seen.Add("page done");
            events.OnProgressParseFile += (int pages, int percent, ref short cancel) => seen.Add($"file {pages} {percent}%");
            // The test reads seen only after completion, so it does not read the list while events
            // are still being added.
            events.OnCompleteParseFile += () => done.Set();
            reader.StartParse();

            Assert.True(done.WaitOne(wait));
            // Percent is pages done over page count: 1 of 2 gives 50, and 2 of 2 gives 100.
            Assert.Equal(new[] { "page 0", "page done", "file 1 50%", "page 1", "page done", "file 2 100%" }, seen);
        }

        [Fact]
        public void ParseIsCancelledSuspendedResumedAndStopped() {
            CNorteDex reader = Open("1", "2", "3");
            var events = ComEvents.Of<_INorteDexEvents_Event>(reader);
            var pages = new List<int>();
            var completed = new ManualResetEvent(false);
            events.OnProgressParsePage += page => pages.Add(page);
            events.OnCompleteParseFile += () => completed.Set();
            var cancelled = new ManualResetEvent(false);
            // Asks to stop at the first file progress event, which comes right after page 0.
            _INorteDexEvents_OnProgressParseFileEventHandler cancel = (int done, int percent, ref short stop) => { stop = 1; cancelled.Set(); };
            events.OnProgressParseFile += cancel;
            reader.StartParse();
            Assert.True(cancelled.WaitOne(wait));
            // Ends the cancelled parse before the next StartParse; by then pages holds only page
            // 0, and the completion event must not have come.
            reader.StopParse();
            Assert.Equal(new[] { 0 }, pages);
            Assert.False(completed.WaitOne(0));
            // Removed so that the later parses are not cancelled.
            events.OnProgressParseFile -= cancel;

            var suspended = new ManualResetEvent(false);
            // Handler order matters here: pages.Add was subscribed first, so page 0 is recorded
            // before the parse is suspended.
            _INorteDexEvents_OnProgressParsePageEventHandler suspend = page => { reader.SuspendParse(); suspended.Set(); };
            events.OnProgressParsePage += suspend;
            pages.Clear();
            reader.StartParse();
            Assert.True(suspended.WaitOne(wait));
            // Removed at once so that resuming does not suspend the parse again at page 1.
            events.OnProgressParsePage -= suspend;
            // Gives a parse that wrongly kept running time to show it; nothing past page 0 may be
            // recorded while the parse is suspended.
            Thread.Sleep(200);
            Assert.Equal(new[] { 0 }, pages);
            reader.ResumeParse();
            Assert.True(completed.WaitOne(wait));
            Assert.Equal(new[] { 0, 1, 2 }, pages);

            // These are manual reset events, so completed and suspended stay set from the last
            // phase until they are reset here.
            completed.Reset();
            pages.Clear();
            suspended.Reset();
            events.OnProgressParsePage += suspend;
            reader.StartParse();
            Assert.True(suspended.WaitOne(wait));
            // Stopping a suspended parse must end it without raising the completion event.
            reader.StopParse();
            Assert.Equal(new[] { 0 }, pages);
            Assert.False(completed.WaitOne(0));
        }

        [Fact]
        public void RaisesErrorWhenNoDocumentIsOpen() {
            CNorteDex reader = new CNorteDex();
            var errors = new List<int>();
            ComEvents.Of<_INorteDexEvents_Event>(reader).OnError += code => errors.Add(code);
            // With no document open, OnError is expected before StartParse returns, so the test
            // does not wait.
            reader.StartParse();
            Assert.Single(errors);
            Assert.NotEqual(0, errors[0]);
        }

        [Fact]
        public void DrawsReadsAndPrintsPages() {
            CNorteDex reader = Open("first\nlines", "second");
            CSVGConverter converter = Files.Converter(out string file);
            // The checks below expect one SVG page for each DrawPage call.
            for (int page = 0; page < reader.GetPageCount(); page++) reader.DrawPage(page, converter);
            converter.CloseFile();

            var pages = Files.Pages(file);
            Assert.Equal(new[] { "first", "lines" }, Files.Texts(pages[0]));
            Assert.Equal(new[] { "second" }, Files.Texts(pages[1]));
            Assert.Equal("second", reader.ReadPage(1));
            int hdc = 0;
            reader.PrintPage(1, ref hdc, "");
            // Page 2 and page -1 lie outside the document's two pages, so each of these calls must
            // throw.
            Assert.ThrowsAny<Exception>(() => reader.ReadPage(2));
            Assert.ThrowsAny<Exception>(() => reader.PrintPage(2, ref hdc, ""));
            Assert.ThrowsAny<Exception>(() => reader.GetPageSize(-1, out _, out _));
            Assert.IsAssignableFrom<INorteDex>(reader.GetInternalInteface());
        }

        [Fact]
        public void KeepsAdditionalParameters() {
            // No document is opened, so this shows that parameters need no document; each name
            // gives back the value stored under it.
            CNorteDex reader = new CNorteDex();
            reader.SetAdditionalParam("Dpi", 96);
            reader.SetAdditionalParam("Mode", "text");
            Assert.Equal((96, "text"), ((int) reader.GetAdditionalParam("Dpi"), (string) reader.GetAdditionalParam("Mode")));
        }

        [Fact]
        public void RaisesConverterEventsAndStopsOnRequest() {
            CNorteDex reader = Open("a\nb\nc\nd");
            var seen = new List<string>();
            var events = ComEvents.Of<_INorteDexConverterEvents_Event>(reader);
            events.OnProgress += (line, percent) => seen.Add($"{line} {percent}%");
            events.OnProgressEx += (int line, int percent, ref short stop) => stop = (short) (line == 2 && seen.Contains("stop") ? 1 : 0);
            events.OnCompletePage += () => seen.Add("complete");
            CSVGConverter converter = Files.Converter(out string file);
            reader.DrawPage(0, converter);
            // Four lines give 25% per line: 1*100/4 = 25, and so on up to 4*100/4 = 100.
            Assert.Equal(new[] { "1 25%", "2 50%", "3 75%", "4 100%", "complete" }, seen);

            seen.Add("stop");
            reader.DrawPage(0, converter);
            converter.CloseFile();
            // Skipping the first draw's five entries and the marker leaves only the second draw's
            // events.
            Assert.Equal(new[] { "1 25%", "2 50%" }, seen.Skip(6));
            // The second draw made a second page, which holds only the lines written before the
            // stop.
            Assert.Equal(new[] { "a", "b" }, Files.Texts(Files.Pages(file)[1]));
        }
    }
}
