// Stand-in for a COM server's connection point: an IConnectionPoint laid out by hand, so that
// Mono treats it as a COM object it did not make (../shared/DESIGN.md says why). The server
// raises an event by calling the kept sinks' event-interface methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs {
    public sealed class ConnectionPoint {
        const int S_OK = 0, E_NOINTERFACE = unchecked((int) 0x80004002), E_NOTIMPL = unchecked((int) 0x80004001);
        public const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);
        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr ppv);
        delegate int CountFn(IntPtr self);
        delegate int GetInterfaceFn(IntPtr self, out Guid iid);
        delegate int GetPointerFn(IntPtr self, out IntPtr result);
        delegate int AdviseFn(IntPtr self, IntPtr sink, out int cookie);
        delegate int UnadviseFn(IntPtr self, int cookie);

        // Kept alive with the vtable, which every connection point shares.
        static readonly Delegate[] methods = {
            new QueryInterfaceFn(QueryInterface), new CountFn(AddRef), new CountFn(Release),
            new GetInterfaceFn(GetConnectionInterface), new GetPointerFn(GetConnectionPointContainer),
            new AdviseFn(Advise), new UnadviseFn(Unadvise), new GetPointerFn(EnumConnections),
        };
        static readonly IntPtr vtable = MakeVtable();

        readonly Guid iid;
        readonly IConnectionPointContainer container;
        readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        readonly IntPtr pointer;
        int nextCookie, references;

        public ConnectionPoint(Guid iid, IConnectionPointContainer container) {
            this.iid = iid;
            this.container = container;
            // The object is its vtable pointer followed by a handle to this instance.
            pointer = Marshal.AllocHGlobal(2 * IntPtr.Size);
            Marshal.WriteIntPtr(pointer, vtable);
            Marshal.WriteIntPtr(pointer, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(this)));
        }

        /// <summary>A new COM wrapper around the connection point, as FindConnectionPoint hands out.</summary>
        public IConnectionPoint ComObject => (IConnectionPoint) Marshal.GetObjectForIUnknown(pointer);

        /// <summary>Raises an event: calls each advised sink, in the order they were advised.</summary>
        public void Raise<T>(Action<T> call) {
            T[] advised;
            lock (sinks) advised = sinks.OrderBy(s => s.Key).Select(s => (T) s.Value).ToArray();
            foreach (T sink in advised) call(sink);
        }

        static IntPtr MakeVtable() {
            IntPtr table = Marshal.AllocHGlobal(methods.Length * IntPtr.Size);
            for (int i = 0; i < methods.Length; i++)
                Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(methods[i]));
            return table;
        }

        static ConnectionPoint From(IntPtr self) => (ConnectionPoint) GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size)).Target;

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv) {
            ppv = IntPtr.Zero;
            if (iid != IID_IUnknown && iid != typeof(IConnectionPoint).GUID) return E_NOINTERFACE;
            ppv = self;
            AddRef(self);
            return S_OK;
        }

        // The count is kept but the block is never freed: the server hands it out again after the last release.
        static int AddRef(IntPtr self) {
            ConnectionPoint point = From(self);
            lock (point.sinks) return ++point.references;
        }

        static int Release(IntPtr self) {
            ConnectionPoint point = From(self);
            lock (point.sinks) return --point.references;
        }

        static int GetConnectionInterface(IntPtr self, out Guid iid) {
            iid = From(self).iid;
            return S_OK;
        }

        static int GetConnectionPointContainer(IntPtr self, out IntPtr container) {
            container = Marshal.GetComInterfaceForObject(From(self).container, typeof(IConnectionPointContainer));
            return S_OK;
        }

        static int Advise(IntPtr self, IntPtr sink, out int cookie) {
            ConnectionPoint point = From(self);
            lock (point.sinks) {
                cookie = ++point.nextCookie;
                point.sinks.Add(cookie, Marshal.GetObjectForIUnknown(sink));
            }
            return S_OK;
        }

        static int Unadvise(IntPtr self, int cookie) {
            ConnectionPoint point = From(self);
            lock (point.sinks) return point.sinks.Remove(cookie) ? S_OK : CONNECT_E_NOCONNECTION;
        }

        static int EnumConnections(IntPtr self, out IntPtr connections) {
            connections = IntPtr.Zero;
            return E_NOTIMPL;
        }
    }
}
