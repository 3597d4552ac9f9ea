/*
 * Completes the provider of the reader's parse events. Each event of _INorteDexEvents_Event is
 * implemented explicitly and forwards to the matching add_ or remove_ method, and Finalize tears
 * down every advised connection.
 */
using System.Runtime.InteropServices;
namespace NorteDex
{
    internal sealed partial class _INorteDexEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation makes these events reachable only through a
        /// _INorteDexEvents_Event reference, which is the type ComEvents.Of hands the provider out
        /// as.
        /// </summary>
        event _INorteDexEvents_OnErrorEventHandler _INorteDexEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _INorteDexEvents_OnCompleteParseFileEventHandler _INorteDexEvents_Event.OnCompleteParseFile
        {
            add { add_OnCompleteParseFile(value); }
            remove { remove_OnCompleteParseFile(value); }
        }

        event _INorteDexEvents_OnProgressParseFileEventHandler _INorteDexEvents_Event.OnProgressParseFile
        {
            add { add_OnProgressParseFile(value); }
            remove { remove_OnProgressParseFile(value); }
        }

        event _INorteDexEvents_OnProgressParsePageEventHandler _INorteDexEvents_Event.OnProgressParsePage
        {
            add { add_OnProgressParsePage(value); }
            remove { remove_OnProgressParsePage(value); }
        }

        event _INorteDexEvents_OnCompleteParsePageEventHandler _INorteDexEvents_Event.OnCompleteParsePage
        {
            add { add_OnCompleteParsePage(value); }
            remove { remove_OnCompleteParsePage(value); }
        }

        /// <summary>
        /// The cleanup that Dispose runs: every sink still advised is unadvised with its cookie, and
        /// the connection point is released, so a later add starts over with Init.
        /// </summary>
#pragma warning disable CS0465 // Dispose calls it directly, which a destructor would not allow
        public void Finalize()
#pragma warning restore CS0465
        {
            lock (this)
            {
                // A provider with no connection point, whether never set up or already cleaned up,
                // leaves at once, so a second Dispose does nothing.
                if (m_ConnectionPoint == null) return;

                // Each sink kept its own cookie from Advise, and Unadvise needs that exact cookie
                // to remove the sink.
                foreach (_INorteDexEvents_SinkHelper s in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(s.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                // Nulling both fields is what the check above looks for on the next call.
                m_aEventSinkHelpers = null;
            }
        }
    }
}
