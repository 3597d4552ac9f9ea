// Stand-in for the runtime's part of COM events, which Mono lacks: what `+=` on a COM object's
// event does on .NET Framework, constructing the provider that [ComEventInterface] names.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Stubs {
    public static class ComEvents {
        /// <summary>
        /// The provider of the _Event interface T for a COM object, so that callers write
        /// ComEvents.Of&lt;_INorteDexEvents_Event&gt;(reader).OnError += handler.
        /// </summary>
        public static T Of<T>(object comObject) where T : class {
            var attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            try {
                return (T) Activator.CreateInstance(attribute.EventProvider, comObject);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
