/*
 * Declares the SVG converter's own dual interface. It repeats every IAVSRenderer member, marked
 * new, in the same order and with the same DispIds, then appends OpenFile and CloseFile. Code
 * holding an ISVGConverter binds to the repeated members, while the reader, given the converter as
 * an IUnknown, draws through IAVSRenderer, and both must land on the same server method. Any edit
 * to a renderer member's signature, DispId or position therefore has to be made in both interfaces
 * at once. The example opens the output with OpenFile, lets the reader draw every page into the
 * converter, then calls CloseFile.
 */
using System;
using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// The converter's default interface. A COM interface's vtable holds only its own declared
    /// members, so the renderer members are declared again here, before OpenFile and CloseFile.
    /// </summary>
    [ComImport]
    [Guid("B6AD8812-11DD-4F22-B87A-A0DE52C435D9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISVGConverter : IAVSRenderer {
        /// <summary>
        /// NewPage holds the first slot after the seven IUnknown and IDispatch methods, exactly as
        /// in IAVSRenderer.
        /// </summary>
        [DispId(101)]
        new void NewPage();

        [DispId(201)]
        new void SetPen([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(212)]
        new void PenDashPattern([In] Array pPattern);

        [DispId(301)]
        new void SetBrush([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(311)]
        new void BrushRect([In] int val, [In] double left, [In] double top, [In] double Width, [In] double Height);

        [DispId(401)]
        new void SetFont([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(501)]
        new void SetShadow([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(601)]
        new void SetEdgeText([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(701)]
        new void CommandDrawText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        /// <summary>
        /// The parameter list must stay identical to IAVSRenderer's, down to the trailing uint
        /// flags, since both declarations bind to the same server method.
        /// </summary>
        [DispId(702)]
        new void CommandDrawTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        [DispId(801)]
        new void BeginCommand([In] uint lType);

        [DispId(802)]
        new void EndCommand([In] uint lType);

        [DispId(901)]
        new void PathCommandMoveTo([In] double fX, [In] double fY);

        [DispId(902)]
        new void PathCommandLineTo([In] double fX, [In] double fY);

        [DispId(903)]
        new void PathCommandLinesTo([In] Array pPoints);

        [DispId(904)]
        new void PathCommandCurveTo([In] double fX1, [In] double fY1, [In] double fX2, [In] double fY2, [In] double fX3, [In] double fY3);

        [DispId(905)]
        new void PathCommandCurvesTo([In] Array pPoints);

        [DispId(906)]
        new void PathCommandArcTo([In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fStartAngle, [In] double fSweepAngle);

        [DispId(907)]
        new void PathCommandClose();

        [DispId(908)]
        new void PathCommandEnd();

        [DispId(909)]
        new void DrawPath([In] int nType);

        [DispId(910)]
        new void PathCommandStart();

        /// <summary>
        /// The server fills both out doubles; with a failing HRESULT the call throws instead.
        /// </summary>
        [DispId(911)]
        new void PathCommandGetCurrentPoint(out double fX, out double fY);

        [DispId(912)]
        new void PathCommandText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        [DispId(913)]
        new void PathCommandTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        [DispId(1001)]
        new void DrawImage([In, MarshalAs(UnmanagedType.IUnknown)] object pInterface, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [DispId(1002)]
        new void DrawImageFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [DispId(2001)]
        new void GetCommandParams(out double dAngle, out double dLeft, out double dTop, out double dWidth, out double dHeight, out uint lFlags);

        [DispId(2002)]
        new void SetCommandParams([In] double dAngle, [In] double dLeft, [In] double dTop, [In] double dWidth, [In] double dHeight, [In] uint lFlags);

        [DispId(2003)]
        new void SetTransform([In] double dA, [In] double dB, [In] double dC, [In] double dD, [In] double dE, [In] double dF);

        [DispId(2004)]
        new void GetTransform(out double pdA, out double pdB, out double pdC, out double pdD, out double pdE, out double pdF);

        [DispId(2005)]
        new void ResetTransform();

        [DispId(10001)]
        new void SetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [In, MarshalAs(UnmanagedType.Struct)] object ParamValue);

        /// <summary>
        /// Keeps IAVSRenderer's out-parameter form, not INorteDex's return-value form.
        /// </summary>
        [DispId(10002)]
        new void GetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.Struct)] out object ParamValue);

        /// <summary>
        /// New members go after the repeated block, so the renderer slots stay where the reader
        /// expects them; the example passes its second argument as the output path.
        /// </summary>
        [DispId(5000)]
        void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// The example calls it after the last DrawPage and before closing the reader, then reports
        /// the SVG as written.
        /// </summary>
        [DispId(5001)]
        void CloseFile();
    }
}
