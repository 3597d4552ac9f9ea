/*
 * Holds the connection point container of a COM object for a single event interface. The
 * constructor keeps the cast container, Init asks it for the matching connection point and creates
 * the sink list, and Dispose invokes Finalize by reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace TalbeRix
{
    internal sealed partial class _ITalbeRixEvents_EventProvider : _ITalbeRixEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid riid = new Guid("34EC371F-3F73-4A40-B8A6-FD21B9C3E789");
            // m_ConnectionPoint is null until this call fills it.
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public _ITalbeRixEvents_EventProvider(object RCWfromUnmanagedCode)
        {
            // The cast throws InvalidCastException if the object is not a container.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWfromUnmanagedCode;
        }

        public void Dispose()
        {
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
