/*
 * Connects .NET handlers for error, parse-file and parse-page progress and completion events to a
 * COM source through its connection point. Each add method makes a new sink helper, advises it and
 * stores it with its cookie in a list shared by all five events. The connection point and list are
 * created on demand by Init and dropped together when the only remaining sink is removed. Removal
 * finds the first sink whose slot for that event equals the given delegate, unadvises it by cookie
 * and, if it was the last, releases the COM connection point. All add and remove calls hold a lock
 * on the provider.
 */
using System;
using System.Runtime.InteropServices;
namespace NorteDex
{
    [ComVisible(false)]
    internal sealed partial class _INorteDexEvents_EventProvider : _INorteDexEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept for the life of the provider so the connection point can be looked up again after a
        /// release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every sink helper still advised, whatever its event; null when none has been added
        /// or all were removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Non-null exactly while the list is non-null, since Init sets both and a full removal
        /// clears both.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the event interface named by this GUID on the container
        /// and begins a fresh sink list.
        /// </summary>
        void Init()
        {
            Guid tmpGUID = new Guid("2C0401B0-BFA6-11DE-8A39-0800200C9A66");
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnError(_INorteDexEvents_OnErrorEventHandler pDelegate)
        {
            lock (this)
            {
                // A null connection point means either the first add or an add after a full
                // release; both need Init.
                if (m_ConnectionPoint == null) Init();

                _INorteDexEvents_SinkHelper EvSink = new _INorteDexEvents_SinkHelper();
                int dw;
                // The sink is advised before its delegate is stored, all while the lock is held.
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                EvSink.m_OnErrorDelegate = pDelegate;
                // The stored sink keeps the cookie and delegate needed by remove_OnError to find
                // and unadvise it.
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnError(_INorteDexEvents_OnErrorEventHandler pDelegate)
        {
            lock (this)
            {
                // Removing a handler that was never added, or after all were removed, returns
                // without touching COM.
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexEvents_SinkHelper s = (_INorteDexEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Sinks from other add methods keep this slot null, so they never match an
                    // error handler.
                    if ((s.m_OnErrorDelegate != null) && s.m_OnErrorDelegate.Equals(pDelegate))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        // n is the count before RemoveAt, so 1 means the removed sink was the only
                        // one and the connection point can be released.
                        if (n == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the add_OnError steps but fills the file-completion slot; each call gets its own
        /// cookie even for the same delegate.
        /// </summary>
        public void add_OnCompleteParseFile(_INorteDexEvents_OnCompleteParseFileEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexEvents_SinkHelper EvSink = new _INorteDexEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                // Only this slot is set on the new sink, which is how remove_OnCompleteParseFile
                // tells its sinks apart in the shared list.
                EvSink.m_OnCompleteParseFileDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnCompleteParseFile(_INorteDexEvents_OnCompleteParseFileEventHandler pDelegate)
        {
            lock (this)
            {
                // A null list means nothing is advised.
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexEvents_SinkHelper s = (_INorteDexEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((s.m_OnCompleteParseFileDelegate != null) && s.m_OnCompleteParseFileDelegate.Equals(pDelegate))
                    {
                        // The entry leaves the list before Unadvise, using the cookie stored when
                        // it was added.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        if (n == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each subscription is a separate Advise, so ten handlers produce ten sinks and ten
        /// cookies.
        /// </summary>
        public void add_OnProgressParseFile(_INorteDexEvents_OnProgressParseFileEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexEvents_SinkHelper EvSink = new _INorteDexEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                // Stores the file-progress handler on the new sink.
                EvSink.m_OnProgressParseFileDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnProgressParseFile(_INorteDexEvents_OnProgressParseFileEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;

                // The loop stops at the first match via break, so capturing the count once is
                // enough.
                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexEvents_SinkHelper s = (_INorteDexEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((s.m_OnProgressParseFileDelegate != null) && s.m_OnProgressParseFileDelegate.Equals(pDelegate))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        if (n == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy setup and per-handler sink as the other add methods, for page-progress
        /// handlers.
        /// </summary>
        public void add_OnProgressParsePage(_INorteDexEvents_OnProgressParsePageEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexEvents_SinkHelper EvSink = new _INorteDexEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                // Stores the page-progress handler on the new sink.
                EvSink.m_OnProgressParsePageDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnProgressParsePage(_INorteDexEvents_OnProgressParsePageEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexEvents_SinkHelper s = (_INorteDexEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate equality matches the same target and method, so an equal but
                    // distinct delegate instance also removes the sink.
                    if ((s.m_OnProgressParsePageDelegate != null) && s.m_OnProgressParsePageDelegate.Equals(pDelegate))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        // Releasing only when the count was 1 keeps the connection point alive
                        // while sinks for any event remain.
                        if (n == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Page-completion handlers go through the same shared connection point and sink list.
        /// </summary>
        public void add_OnCompleteParsePage(_INorteDexEvents_OnCompleteParsePageEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexEvents_SinkHelper EvSink = new _INorteDexEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                EvSink.m_OnCompleteParsePageDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnCompleteParsePage(_INorteDexEvents_OnCompleteParsePageEventHandler pDelegate)
        {
            lock (this)
            {
                // Returns when nothing is subscribed.
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexEvents_SinkHelper s = (_INorteDexEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((s.m_OnCompleteParsePageDelegate != null) && s.m_OnCompleteParsePageDelegate.Equals(pDelegate))
                    {
                        // After this the list has one entry fewer; the loop breaks before using i
                        // again.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        if (n == 1)
                        {
                            // Clears the COM reference and both fields so the next add starts over
                            // with Init.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; the cast fails at once for an object that is not a connection
        /// point container.
        /// </summary>
        public _INorteDexEvents_EventProvider(Object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Calls Finalize itself and then suppresses finalization so the runtime does not call it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
