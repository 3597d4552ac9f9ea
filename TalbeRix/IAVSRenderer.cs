/*
 * Declares the drawing calls that render a page: style setters that take XML in a BSTR, text and
 * image drawing, path building and filling, command brackets, transforms and a named-parameter
 * channel. DispIds are grouped by family, in hundreds for page, pen, brush, font, shadow, edge
 * text, text, command and path calls, in thousands for images, command parameters and transforms,
 * and at 10001-10002 for parameters. Being dual, the interface binds both by DispId and by vtable
 * slot, taken from declaration order, so a member added or moved here must change the same way in
 * ISVGConverter.
 */
using System;
using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// The renderer interface that CSVGConverterClass implements explicitly; the NorteDex reader
    /// draws pages through it.
    /// </summary>
    [ComImport]
    [Guid("67CA253B-200D-48DF-BE9E-AD3A11202F15")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAVSRenderer {
        [DispId(101)]
        void NewPage();

        [DispId(201)]
        void SetPen([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        /// <summary>
        /// A System.Array parameter is passed as a SAFEARRAY, so the whole pattern goes over in one
        /// call.
        /// </summary>
        [DispId(212)]
        void PenDashPattern([In] Array pPattern);

        [DispId(301)]
        void SetBrush([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        /// <summary>
        /// val comes first, then the rectangle as left, top, width and height.
        /// </summary>
        [DispId(311)]
        void BrushRect([In] int val, [In] double left, [In] double top, [In] double Width, [In] double Height);

        [DispId(401)]
        void SetFont([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(501)]
        void SetShadow([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(601)]
        void SetEdgeText([In, MarshalAs(UnmanagedType.BStr)] string bsXML);

        [DispId(701)]
        void CommandDrawText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        /// <summary>
        /// The Ex form adds two more text BSTRs and a flags word to CommandDrawText's values;
        /// PathCommandTextEx extends PathCommandText the same way.
        /// </summary>
        [DispId(702)]
        void CommandDrawTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        /// <summary>
        /// BeginCommand and EndCommand take the same kind of uint type, so callers name the command
        /// on both sides.
        /// </summary>
        [DispId(801)]
        void BeginCommand([In] uint lType);

        [DispId(802)]
        void EndCommand([In] uint lType);

        [DispId(901)]
        void PathCommandMoveTo([In] double fX, [In] double fY);

        [DispId(902)]
        void PathCommandLineTo([In] double fX, [In] double fY);

        /// <summary>
        /// Like PathCommandCurvesTo, it takes all points in one SAFEARRAY instead of one call per
        /// point.
        /// </summary>
        [DispId(903)]
        void PathCommandLinesTo([In] Array pPoints);

        [DispId(904)]
        void PathCommandCurveTo([In] double fX1, [In] double fY1, [In] double fX2, [In] double fY2, [In] double fX3, [In] double fY3);

        [DispId(905)]
        void PathCommandCurvesTo([In] Array pPoints);

        [DispId(906)]
        void PathCommandArcTo([In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fStartAngle, [In] double fSweepAngle);

        [DispId(907)]
        void PathCommandClose();

        [DispId(908)]
        void PathCommandEnd();

        [DispId(909)]
        void DrawPath([In] int nType);

        [DispId(910)]
        void PathCommandStart();

        /// <summary>
        /// Returns the position through two out doubles rather than a return value.
        /// </summary>
        [DispId(911)]
        void PathCommandGetCurrentPoint(out double fX, out double fY);

        [DispId(912)]
        void PathCommandText([In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset);

        [DispId(913)]
        void PathCommandTextEx([In, MarshalAs(UnmanagedType.BStr)] string bsUnicodeText, [In, MarshalAs(UnmanagedType.BStr)] string bsGidText, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceCodeText, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight, [In] double fBaseLineOffset, [In] uint lFlags);

        [DispId(1001)]
        void DrawImage([In, MarshalAs(UnmanagedType.IUnknown)] object pInterface, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [DispId(1002)]
        void DrawImageFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In] double fX, [In] double fY, [In] double fWidth, [In] double fHeight);

        [DispId(2001)]
        void GetCommandParams(out double dAngle, out double dLeft, out double dTop, out double dWidth, out double dHeight, out uint lFlags);

        /// <summary>
        /// Takes the same six values, in the same order, that GetCommandParams returns.
        /// </summary>
        [DispId(2002)]
        void SetCommandParams([In] double dAngle, [In] double dLeft, [In] double dTop, [In] double dWidth, [In] double dHeight, [In] uint lFlags);

        [DispId(2003)]
        void SetTransform([In] double dA, [In] double dB, [In] double dC, [In] double dD, [In] double dE, [In] double dF);

        /// <summary>
        /// Returns the six coefficients in the order SetTransform takes them.
        /// </summary>
        [DispId(2004)]
        void GetTransform(out double pdA, out double pdB, out double pdC, out double pdD, out double pdE, out double pdF);

        [DispId(2005)]
        void ResetTransform();

        [DispId(10001)]
        void SetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [In, MarshalAs(UnmanagedType.Struct)] object ParamValue);

        /// <summary>
        /// Unlike INorteDex.GetAdditionalParam, the VARIANT comes back through an out parameter,
        /// not as the return value.
        /// </summary>
        [DispId(10002)]
        void GetAdditionalParam([In, MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.Struct)] out object ParamValue);
    }
}
