namespace NorteDex
{
    /// <summary>
    /// The reader's source interface for page conversion, implemented by
    /// _INorteDexConverterEvents_SinkHelper. In OnProgressEx a handler may write a non-zero value
    /// into c to stop the page.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AE195A70-F231-11DE-8A39-0800200C9A66")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _INorteDexConverterEvents
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnProgress(int a, int b);

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnProgressEx(int a, int b, ref short c);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnCompletePage();
    }

    public delegate void _INorteDexConverterEvents_OnProgressEventHandler(int a, int b);
    public delegate void _INorteDexConverterEvents_OnProgressExEventHandler(int a, int b, ref short c);
    public delegate void _INorteDexConverterEvents_OnCompletePageEventHandler();

    /// <summary>
    /// The events of _INorteDexConverterEvents; the runtime subscribes through the provider named
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_INorteDexConverterEvents), typeof(_INorteDexConverterEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _INorteDexConverterEvents_Event
    {
        event _INorteDexConverterEvents_OnProgressEventHandler OnProgress;
        event _INorteDexConverterEvents_OnProgressExEventHandler OnProgressEx;
        event _INorteDexConverterEvents_OnCompletePageEventHandler OnCompletePage;
    }
}
