using System.Runtime.InteropServices;
namespace NorteDex
{
    internal sealed partial class _INorteDexConverterEvents_EventProvider
    {
        event _INorteDexConverterEvents_OnProgressEventHandler _INorteDexConverterEvents_Event.OnProgress
        {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        event _INorteDexConverterEvents_OnProgressExEventHandler _INorteDexConverterEvents_Event.OnProgressEx
        {
            add { add_OnProgressEx(value); }
            remove { remove_OnProgressEx(value); }
        }

        event _INorteDexConverterEvents_OnCompletePageEventHandler _INorteDexConverterEvents_Event.OnCompletePage
        {
            add { add_OnCompletePage(value); }
            remove { remove_OnCompletePage(value); }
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
                if (m_ConnectionPoint == null) return;

                foreach (_INorteDexConverterEvents_SinkHelper s in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(s.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
