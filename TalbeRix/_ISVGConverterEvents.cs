using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// The converter's source interface. The converter raises no events, so it has no members.
    /// </summary>
    [ComImport]
    [Guid("8C6949B0-EEC9-45A8-AA70-B832204A423F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _ISVGConverterEvents {
    }

    [ComEventInterface(typeof(_ISVGConverterEvents), typeof(_ISVGConverterEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISVGConverterEvents_Event {
    }
}
