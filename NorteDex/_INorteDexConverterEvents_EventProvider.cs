/*
 * Bridges .NET event subscriptions to a COM connection point for progress, extended-progress and
 * page-completion events. Each add creates its own sink helper holding one delegate, advises it on
 * the connection point and keeps it in a list with its cookie. The connection point is looked up
 * on the first add and released when the only remaining sink is removed, so a later add looks it
 * up again. Adds and removes for all three events share that state and are serialized by locking
 * on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
namespace NorteDex
{
    [ComVisible(false)]
    internal sealed partial class _INorteDexConverterEvents_EventProvider : _INorteDexConverterEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; only used by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per add call. Null before the first add and again after the last sink is
        /// removed; remove methods use that null to return early.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null both before the first add and after release, which is the signal each add method
        /// uses to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface identified by this GUID and starts
        /// an empty sink list. Called again after a full release, so both fields are rebuilt
        /// together.
        /// </summary>
        void Init()
        {
            Guid tmpGUID = new Guid("AE195A70-F231-11DE-8A39-0800200C9A66");
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnProgress(_INorteDexConverterEvents_OnProgressEventHandler pDelegate)
        {
            // Locking the provider itself keeps Init, Advise and the list update atomic against
            // concurrent adds and removes.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexConverterEvents_SinkHelper EvSink = new _INorteDexConverterEvents_SinkHelper();
                int dw;
                // Advise hands back a cookie identifying this one subscription; the remove methods
                // need it for Unadvise.
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                EvSink.m_OnProgressDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnProgress(_INorteDexConverterEvents_OnProgressEventHandler pDelegate)
        {
            lock (this)
            {
                // Nothing has been added since construction or the last release, so there is
                // nothing to unadvise.
                if (m_aEventSinkHelpers == null) return;

                // Count is read before the loop because the loop breaks right after RemoveAt, so
                // the shrunk list is never indexed.
                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexConverterEvents_SinkHelper s = (_INorteDexConverterEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Sinks made by the other add methods leave this delegate field null and are
                    // skipped. Only the first match is removed; a handler added twice needs two
                    // removes.
                    if ((s.m_OnProgressDelegate != null) && s.m_OnProgressDelegate.Equals(pDelegate))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(s.m_dwCookie);
                        // With one sink, for example, n is 1, the list is now empty and the
                        // connection point is released. With two sinks, n is 2, so nothing is
                        // released until the remaining one is removed.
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
        /// Same steps as add_OnProgress but fills the extended-progress slot of a fresh sink, so
        /// the sink list may hold sinks for different events.
        /// </summary>
        public void add_OnProgressEx(_INorteDexConverterEvents_OnProgressExEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexConverterEvents_SinkHelper EvSink = new _INorteDexConverterEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                EvSink.m_OnProgressExDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnProgressEx(_INorteDexConverterEvents_OnProgressExEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexConverterEvents_SinkHelper s = (_INorteDexConverterEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((s.m_OnProgressExDelegate != null) && s.m_OnProgressExDelegate.Equals(pDelegate))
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

        public void add_OnCompletePage(_INorteDexConverterEvents_OnCompletePageEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _INorteDexConverterEvents_SinkHelper EvSink = new _INorteDexConverterEvents_SinkHelper();
                int dw;
                m_ConnectionPoint.Advise(EvSink, out dw);
                EvSink.m_dwCookie = dw;
                EvSink.m_OnCompletePageDelegate = pDelegate;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }
        public void remove_OnCompletePage(_INorteDexConverterEvents_OnCompletePageEventHandler pDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;

                int n = m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; ++i)
                {
                    _INorteDexConverterEvents_SinkHelper s = (_INorteDexConverterEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((s.m_OnCompletePageDelegate != null) && s.m_OnCompletePageDelegate.Equals(pDelegate))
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
        /// The cast throws if the object is not a connection point container; the connection point
        /// itself is not looked up until the first add.
        /// </summary>
        public _INorteDexConverterEvents_EventProvider(Object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Runs Finalize directly and then tells the runtime not to run the finalizer again for
        /// this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
