/*
 * Declares the .NET side of a COM component. Two sealed sink classes receive the component's event
 * callbacks and pass each one to an optional delegate. CNorteDexClass has no method bodies, so
 * each of its calls goes to the COM object behind it. Event data moves from the COM caller into a
 * sink method, then to the assigned delegate. For the ref arguments, values also flow back out to
 * the COM caller.
 */
namespace NorteDex
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so COM sees only the
    /// implemented _INorteDexConverterEvents interface. FHidden marks the type as hidden in type
    /// library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _INorteDexConverterEvents_SinkHelper : _INorteDexConverterEvents
    {
        
        /// <summary>
        /// All three delegate fields are public and start as null. Outside code assigns them
        /// directly, and a field left null turns its matching callback into a no-op.
        /// </summary>
        public _INorteDexConverterEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        public _INorteDexConverterEvents_OnProgressExEventHandler m_OnProgressExDelegate;
        
        public _INorteDexConverterEvents_OnCompletePageEventHandler m_OnCompletePageDelegate;
        
        /// <summary>
        /// The constructor sets this to zero. No code in this class reads or changes it later, so
        /// any other value comes from outside code.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// A handler that throws lets its exception travel back through the COM callback.
        /// </summary>
        public void OnProgress(int a, int b)
        {
            if (m_OnProgressDelegate != null)
            {
                m_OnProgressDelegate(a, b);
            }
        }
        
        /// <summary>
        /// The delegate receives c by reference, so any value the handler assigns is returned to
        /// whoever called OnProgressEx. If no handler is set, c comes back unchanged.
        /// </summary>
        public void OnProgressEx(int a, int b, ref short c)
        {
            if (m_OnProgressExDelegate != null)
            {
                m_OnProgressExDelegate(a, b, ref c);
            }
        }
        
        /// <summary>
        /// Takes no arguments, so the handler learns only that the event happened, not which page
        /// it refers to.
        /// </summary>
        public void OnCompletePage()
        {
            if (m_OnCompletePageDelegate != null)
            {
                m_OnCompletePageDelegate();
            }
        }
        
        /// <summary>
        /// Being internal means only code in this assembly can create the sink. The assignments
        /// match the default values the fields would have anyway.
        /// </summary>
        internal _INorteDexConverterEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnProgressExDelegate = null;
            m_OnCompletePageDelegate = null;
        }
    }
    
    /// <summary>
    /// Uses the same relay pattern for _INorteDexEvents, with one public delegate field for each of
    /// its five callbacks.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _INorteDexEvents_SinkHelper : _INorteDexEvents
    {
        
        public _INorteDexEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public _INorteDexEvents_OnCompleteParseFileEventHandler m_OnCompleteParseFileDelegate;
        
        public _INorteDexEvents_OnProgressParseFileEventHandler m_OnProgressParseFileDelegate;
        
        public _INorteDexEvents_OnProgressParsePageEventHandler m_OnProgressParsePageDelegate;
        
        public _INorteDexEvents_OnCompleteParsePageEventHandler m_OnCompleteParsePageDelegate;
        
        /// <summary>
        /// Like the converter sink's cookie, this is zeroed at construction and never touched by
        /// this class afterwards.
        /// </summary>
        public int m_dwCookie;
        
        public void OnError(int a)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(a);
            }
        }
        
        public void OnCompleteParseFile()
        {
            if (m_OnCompleteParseFileDelegate != null)
            {
                m_OnCompleteParseFileDelegate();
            }
        }
        
        /// <summary>
        /// c is forwarded by reference here too, so a handler's write to it reaches the COM caller.
        /// If no handler is assigned, c keeps the value it arrived with.
        /// </summary>
        public void OnProgressParseFile(int a, int b, ref short c)
        {
            if (m_OnProgressParseFileDelegate != null)
            {
                m_OnProgressParseFileDelegate(a, b, ref c);
            }
        }
        
        public void OnProgressParsePage(int a)
        {
            if (m_OnProgressParsePageDelegate != null)
            {
                m_OnProgressParsePageDelegate(a);
            }
        }
        
        public void OnCompleteParsePage()
        {
            if (m_OnCompleteParsePageDelegate != null)
            {
                m_OnCompleteParsePageDelegate();
            }
        }
        
        /// <summary>
        /// Every field is reset to its default, so a new sink forwards nothing until outside code
        /// assigns delegates.
        /// </summary>
        internal _INorteDexEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnCompleteParseFileDelegate = null;
            m_OnProgressParseFileDelegate = null;
            m_OnProgressParsePageDelegate = null;
            m_OnCompleteParsePageDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("69CD4F40-BF08-11DE-8A39-0800200C9A66")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("NorteDex._INorteDexEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class CNorteDexClass : INorteDex, CNorteDex, _INorteDexEvents_Event
    {
        /// <summary>
        /// Every member has the extern modifier and InternalCall, so the runtime routes each call
        /// to the COM object that backs this ComImport class. The class's ComSourceInterfaces
        /// string names _INorteDexEvents as its event interface. That string is a null-separated,
        /// double-null-terminated list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(510)]
        public virtual extern void OpenFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrOptions);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(520)]
        public virtual extern void CloseFile();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(530)]
        public virtual extern void StartParse();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(540)]
        public virtual extern void StopParse();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(550)]
        public virtual extern void SuspendParse();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        public virtual extern void ResumeParse();
        
        /// <summary>
        /// The result is an IUnknown pointer wrapped as a plain object. The caller must cast it to
        /// a concrete interface before using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(570)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object ReadPage([System.Runtime.InteropServices.InAttribute()] int nPageNumber);

        /// <summary>
        /// punkMediaData is marshaled as an IUnknown pointer, so the argument must be a COM-visible
        /// object. A plain managed value such as an int does not fit this marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(580)]
        public virtual extern void DrawPage([System.Runtime.InteropServices.In()] int nPageNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object punkMediaData);
        
        /// <summary>
        /// pHDC is passed by reference as a 32-bit int, so the native side receives the address of
        /// the caller's variable and can change it. bstrXMLMode is sent as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(581)]
        public virtual extern void PrintPage([System.Runtime.InteropServices.In()] int nPageNumber, [System.Runtime.InteropServices.In()] ref int pHDC, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLMode);
        
        /// <summary>
        /// The count is returned as a plain int, so it needs no special marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(590)]
        public virtual extern int GetPageCount();
        
        /// <summary>
        /// Like ReadPage, this returns a raw IUnknown wrapped as object, and the caller must cast
        /// it before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(600)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetInternalInteface();
        
        /// <summary>
        /// Both sizes are out parameters, so the caller needs no initial values, and the COM side
        /// fills both before the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(610)]
        public virtual extern void GetPageSize([System.Runtime.InteropServices.In()] int lPageNumber, [System.Runtime.InteropServices.Out()] out double pfWidth, [System.Runtime.InteropServices.Out()] out double pfHeight);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. ParamValue can
        /// therefore hold any type a VARIANT supports, for example an int, a bool or a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(620)]
        public virtual extern void SetAdditionalParam([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ParamValue);
        
        /// <summary>
        /// The VARIANT returned by the COM side becomes a boxed object, so the caller casts it to
        /// the type it expects for that ParamName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(630)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetAdditionalParam([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamName);
    }
}
