/*
 * Wraps a COM object's connection point container for one event interface: the constructor stores
 * the container, Init finds that interface's connection point and starts an empty sink list, and
 * Dispose runs the finalizer directly.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace TalbeRix
{
    internal sealed partial class _ISVGConverterEvents_EventProvider : _ISVGConverterEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid riid = new Guid("8C6949B0-EEC9-45A8-AA70-B832204A423F");
            // Init must run before m_ConnectionPoint is read; it stays null until then.
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public _ISVGConverterEvents_EventProvider(object RCWfromUnmanagedCode)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWfromUnmanagedCode;
        }

        public void Dispose()
        {
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Prevents the collector from finalizing a second time.
            GC.SuppressFinalize(this);
        }
    }
}
