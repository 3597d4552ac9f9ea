/*
 * Declares the document reader's COM surface: INorteDex carries the methods, and CNorteDex joins
 * them with _INorteDexEvents_Event, so one reference made with new CNorteDex() serves both calls
 * and event subscription. A caller opens a file, starts the parse, waits for the completion or
 * error event, then asks for the page count and sizes and draws or reads pages by number, closing
 * the file at the end. Dual binding reaches each method both by its vtable position and by its
 * DispId, so neither may change on one side alone.
 */
namespace NorteDex
{
    /// <summary>
    /// The reader's default interface: CNorteDexClass's members in the same order, DispIds and
    /// marshalling, since COM binds by vtable slot and dispatch id.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("85D05CDF-B8AA-43F2-9AC6-F35A29E49D38")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface INorteDex
    {
        /// <summary>
        /// Both strings go across as BSTRs, and a failing HRESULT comes back as an exception; that
        /// exception is how the example detects a file it cannot open, and it passes an empty
        /// options string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(510)]
        void OpenFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrOptions);

        [System.Runtime.InteropServices.DispIdAttribute(520)]
        void CloseFile();

        /// <summary>
        /// The example adds its event handlers before this call and then blocks until
        /// OnCompleteParseFile or OnError arrives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(530)]
        void StartParse();

        [System.Runtime.InteropServices.DispIdAttribute(540)]
        void StopParse();

        [System.Runtime.InteropServices.DispIdAttribute(550)]
        void SuspendParse();

        [System.Runtime.InteropServices.DispIdAttribute(560)]
        void ResumeParse();

        [System.Runtime.InteropServices.DispIdAttribute(570)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object ReadPage([System.Runtime.InteropServices.InAttribute()] int nPageNumber);

        /// <summary>
        /// The drawing target arrives as a bare IUnknown; the example passes its SVG converter
        /// here, for page numbers 0 to GetPageCount() - 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(580)]
        void DrawPage([System.Runtime.InteropServices.In()] int nPageNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object punkMediaData);

        /// <summary>
        /// DispId 581 sits between DrawPage and GetPageCount, so the ids are unique and ascending
        /// but not all multiples of ten.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(581)]
        void PrintPage([System.Runtime.InteropServices.In()] int nPageNumber, [System.Runtime.InteropServices.In()] ref int pHDC, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLMode);

        [System.Runtime.InteropServices.DispIdAttribute(590)]
        int GetPageCount();

        [System.Runtime.InteropServices.DispIdAttribute(600)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetInternalInteface();

        [System.Runtime.InteropServices.DispIdAttribute(610)]
        void GetPageSize([System.Runtime.InteropServices.In()] int lPageNumber, [System.Runtime.InteropServices.Out()] out double pfWidth, [System.Runtime.InteropServices.Out()] out double pfHeight);

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so values such as int, double,
        /// bool or string fit; GetAdditionalParam hands one back the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(620)]
        void SetAdditionalParam([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ParamValue);

        [System.Runtime.InteropServices.DispIdAttribute(630)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetAdditionalParam([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamName);
    }

    /// <summary>
    /// The coclass interface: new CNorteDex() creates a CNorteDexClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("85D05CDF-B8AA-43F2-9AC6-F35A29E49D38")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(CNorteDexClass))]
    public interface CNorteDex : INorteDex, _INorteDexEvents_Event
    {
    }
}
