/*
 * Declares a COM-imported converter class in which every member is an extern call that the runtime
 * forwards to the underlying COM object, so no logic lives in managed code. Callers either use the
 * public virtual members, each tagged with a DispId for late-bound IDispatch calls, or cast to
 * IAVSRenderer, whose explicit implementations have the same signatures but no DispIds. Strings
 * cross the boundary as BSTRs, objects marked UnmanagedType.Struct travel as VARIANTs, and image
 * objects pass as raw IUnknown pointers. Events come from the _ISVGConverterEvents source
 * interface and are surfaced through _ISVGConverterEvents_Event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach members
    /// only through the listed interfaces. The Guid is the class identifier the runtime uses to
    /// create the COM object when this class is constructed with new, and FCanCreate marks it as
    /// creatable. Because of ComImport, every member must stay extern, and giving one a body is a
    /// compile error.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3779970A-DA08-4245-866D-40C1779B48B0")]
    [ComSourceInterfaces("TalbeRix._ISVGConverterEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class CSVGConverterClass : ISVGConverter, CSVGConverter, _ISVGConverterEvents_Event, IAVSRenderer {
        /// <summary>
        /// InternalCall hands the call to the runtime, which dispatches it to the COM object.
        /// DispId 101 is the id that late-bound callers pass to IDispatch::Invoke, so renumbering
        /// any DispId in this class breaks them. The ids are grouped by hundreds along the name
        /// prefixes: 2xx pen, 3xx brush, 4xx font, 9xx path and 20xx command parameters and
        /// transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void NewPage();

        /// <summary>
        /// Pen settings arrive as a single BSTR string rather than as separate arguments. SetBrush,
        /// SetFont, SetShadow and SetEdgeText follow the same one-string pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        public virtual extern void SetPen([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        /// <summary>
        /// The dash pattern is passed as an untyped System.Array, and nothing in this declaration
        /// constrains its element type or length. A mismatch can only surface from the COM call
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        public virtual extern void PenDashPattern([In] Array pPattern);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(301)]
        public virtual extern void SetBrush([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        /// <summary>
        /// Takes an int selector plus a rectangle given as left, top, width and height in doubles,
        /// unlike SetBrush, which takes a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(311)]
        public virtual extern void BrushRect([In] int val, [In] double left, [In] double top, [In] double Width, [In] double Height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        public virtual extern void SetFont([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(501)]
        public virtual extern void SetShadow([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(601)]
        public virtual extern void SetEdgeText([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        /// <summary>
        /// Text is placed within a box (fX, fY, fWidth, fHeight) and given a separate baseline
        /// offset. PathCommandText takes the identical argument list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(701)]
        public virtual extern void CommandDrawText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        /// <summary>
        /// The Ex form carries three separate strings for the text, followed by the same box and
        /// baseline arguments and a trailing uint flags word. PathCommandTextEx mirrors it argument
        /// for argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(702)]
        public virtual extern void CommandDrawTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        /// <summary>
        /// EndCommand takes the same kind of uint type code, and nothing in these declarations
        /// links a given Begin call to its End.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(801)]
        public virtual extern void BeginCommand([In] uint lType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(802)]
        public virtual extern void EndCommand([In] uint lType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(901)]
        public virtual extern void PathCommandMoveTo([In] double fX, [In] double fY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(902)]
        public virtual extern void PathCommandLineTo([In] double fX, [In] double fY);

        /// <summary>
        /// Points come as one untyped Array, unlike the explicit coordinate pair of
        /// PathCommandLineTo. This signature does not fix how the coordinates are laid out inside
        /// the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(903)]
        public virtual extern void PathCommandLinesTo([In] Array pPoints);

        /// <summary>
        /// Takes three x,y pairs in one call, in the order (fX1,fY1), (fX2,fY2), (fX3,fY3).
        /// PathCommandCurvesTo accepts the batched form as an Array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(904)]
        public virtual extern void PathCommandCurveTo([In] double fX1, [In] double fY1, [In] double fX2, [In] double fY2, [In] double fX3, [In] double fY3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(905)]
        public virtual extern void PathCommandCurvesTo([In] Array pPoints);

        /// <summary>
        /// Besides the bounding box, it takes a start angle and a sweep angle as doubles. The
        /// declaration does not state the units of these angles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(906)]
        public virtual extern void PathCommandArcTo([In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fStartAngle, [In] double fSweepAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(907)]
        public virtual extern void PathCommandClose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(908)]
        public virtual extern void PathCommandEnd();

        /// <summary>
        /// The int nType is passed straight through, and this class defines no constants for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(909)]
        public virtual extern void DrawPath([In] int nType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(910)]
        public virtual extern void PathCommandStart();

        /// <summary>
        /// Both coordinates come back through out parameters that the interop layer fills from the
        /// COM call. Because PreserveSig is not set, a failing HRESULT makes the runtime throw an
        /// exception instead of returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(911)]
        public virtual extern void PathCommandGetCurrentPoint(out double fX, out double fY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(912)]
        public virtual extern void PathCommandText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(913)]
        public virtual extern void PathCommandTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        /// <summary>
        /// The image object is marshaled as a raw IUnknown pointer, so any COM object can be passed
        /// in. DrawImageFromFile instead takes a file path string, along with the same placement
        /// box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1001)]
        public virtual extern void DrawImage([In, MarshalAs(UnmanagedType.IUnknown)] object pInterface, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1002)]
        public virtual extern void DrawImageFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        /// <summary>
        /// Returns six values at once through out parameters. SetCommandParams accepts them in the
        /// same order (angle, left, top, width, height, flags), so a read-modify-write round trip
        /// can pass them straight back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2001)]
        public virtual extern void GetCommandParams(out double dAngle, out double dLeft, out double dTop, out double dWidth, out double dHeight, out uint lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2002)]
        public virtual extern void SetCommandParams([In] double dAngle, [In] double dLeft, [In] double dTop, [In] double dWidth, [In] double dHeight, [In] uint lFlags);

        /// <summary>
        /// Takes six doubles named dA to dF, in the same order in which GetTransform returns pdA to
        /// pdF. ResetTransform takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2003)]
        public virtual extern void SetTransform([In] double dA, [In] double dB, [In] double dC, [In] double dD, [In] double dE, [In] double dF);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2004)]
        public virtual extern void GetTransform(out double pdA, out double pdB, out double pdC, out double pdD, out double pdE, out double pdF);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2005)]
        public virtual extern void ResetTransform();

        /// <summary>
        /// Because the object parameter is marked UnmanagedType.Struct, ParamValue is marshaled as
        /// a VARIANT, so a boxed int, double, string or bool converts to the matching VARIANT type.
        /// The name is a free-form BSTR with no compile-time check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10001)]
        public virtual extern void SetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [In, MarshalAs(UnmanagedType.Struct)] object ParamValue);

        /// <summary>
        /// The out object is filled from a VARIANT, so callers must cast or unbox it to the type
        /// they expect. For example, a VARIANT holding a 4-byte integer comes back as a boxed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10002)]
        public virtual extern void GetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.Struct)] out object ParamValue);

        /// <summary>
        /// Unlike most members, OpenFile and CloseFile, with DispIds 5000 and 5001, get no explicit
        /// IAVSRenderer implementation below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5000)]
        public virtual extern void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5001)]
        public virtual extern void CloseFile();

        /// <summary>
        /// From here on, each member is an explicit IAVSRenderer implementation with the same
        /// signature as a public method above but no DispId. Calls made through an IAVSRenderer
        /// reference land here rather than on the public members, so any signature change has to be
        /// made in both places.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.NewPage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetPen([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PenDashPattern([In] Array pPattern);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetBrush([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.BrushRect([In] int val, [In] double left, [In] double top, [In] double Width, [In] double Height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetFont([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetShadow([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetEdgeText([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.CommandDrawText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.CommandDrawTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.BeginCommand([In] uint lType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.EndCommand([In] uint lType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandMoveTo([In] double fX, [In] double fY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandLineTo([In] double fX, [In] double fY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandLinesTo([In] Array pPoints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandCurveTo([In] double fX1, [In] double fY1, [In] double fX2, [In] double fY2, [In] double fX3, [In] double fY3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandCurvesTo([In] Array pPoints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandArcTo([In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fStartAngle, [In] double fSweepAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandClose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandEnd();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.DrawPath([In] int nType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandStart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandGetCurrentPoint(out double fX, out double fY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.PathCommandTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.DrawImage([In, MarshalAs(UnmanagedType.IUnknown)] object pInterface, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.DrawImageFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.GetCommandParams(out double dAngle, out double dLeft, out double dTop, out double dWidth, out double dHeight, out uint lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetCommandParams([In] double dAngle, [In] double dLeft, [In] double dTop, [In] double dWidth, [In] double dHeight, [In] uint lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetTransform([In] double dA, [In] double dB, [In] double dC, [In] double dD, [In] double dE, [In] double dF);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.GetTransform(out double pdA, out double pdB, out double pdC, out double pdD, out double pdE, out double pdF);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.ResetTransform();

        /// <summary>
        /// As with the public version, ParamValue crosses the boundary as a VARIANT, and the
        /// explicit form keeps the same marshaling attributes, so both paths convert values
        /// identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.SetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [In, MarshalAs(UnmanagedType.Struct)] object ParamValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAVSRenderer.GetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.Struct)] out object ParamValue);
    }
}
