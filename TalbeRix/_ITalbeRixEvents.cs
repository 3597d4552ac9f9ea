using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// The library's source interface. Nothing raises its events, so it has no members.
    /// </summary>
    [ComImport]
    [Guid("34EC371F-3F73-4A40-B8A6-FD21B9C3E789")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _ITalbeRixEvents {
    }

    [ComEventInterface(typeof(_ITalbeRixEvents), typeof(_ITalbeRixEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ITalbeRixEvents_Event {
    }
}
