/*
 * Declares the reader's parse events in three forms: the dispinterface the server calls, one
 * delegate type per event, and the _Event interface whose add and remove go to
 * _INorteDexEvents_EventProvider. Calls arrive through IDispatch by DispId, so each DispId must
 * match the server's. Each delegate must also keep its method's parameters, including by-ref ones.
 */
namespace NorteDex
{
    /// <summary>
    /// The reader's source interface for parse progress and errors, implemented by
    /// _INorteDexEvents_SinkHelper. In OnProgressParseFile a handler may write a non-zero value
    /// into c to stop the parse.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2C0401B0-BFA6-11DE-8A39-0800200C9A66")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _INorteDexEvents
    {
        /// <summary>
        /// The example treats this as an end of the parse: it prints the code and releases its
        /// wait, just as completion does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnError(int a);

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnCompleteParseFile();

        /// <summary>
        /// c is passed by reference, so a handler's write travels back to the server; the example
        /// prints a and b and leaves c alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnProgressParseFile(int a, int b, ref short c);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void OnProgressParsePage(int a);

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void OnCompleteParsePage();
    }

    public delegate void _INorteDexEvents_OnErrorEventHandler(int a);
    public delegate void _INorteDexEvents_OnCompleteParseFileEventHandler();
    public delegate void _INorteDexEvents_OnProgressParseFileEventHandler(int a, int b, ref short c);
    public delegate void _INorteDexEvents_OnProgressParsePageEventHandler(int a);
    public delegate void _INorteDexEvents_OnCompleteParsePageEventHandler();

    /// <summary>
    /// The events of _INorteDexEvents; the runtime subscribes through the provider named here.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_INorteDexEvents), typeof(_INorteDexEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _INorteDexEvents_Event
    {
        /// <summary>
        /// The example reaches these events on the provider that ComEvents.Of builds around the
        /// reader, not on the reader object itself.
        /// </summary>
        event _INorteDexEvents_OnErrorEventHandler OnError;
        event _INorteDexEvents_OnCompleteParseFileEventHandler OnCompleteParseFile;
        event _INorteDexEvents_OnProgressParseFileEventHandler OnProgressParseFile;
        event _INorteDexEvents_OnProgressParsePageEventHandler OnProgressParsePage;
        event _INorteDexEvents_OnCompleteParsePageEventHandler OnCompleteParsePage;
    }
}
