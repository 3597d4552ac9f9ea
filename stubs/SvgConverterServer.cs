// Stand-in for the native SVG converter (a renderer): it writes what it is given as plain SVG.
// The pen, brush, font, shadow and edge-text XML's root attributes are taken as SVG attributes
// (<pen stroke="#000" stroke-width="2"/>) of what is drawn after them. DrawPath's nType bit 1
// strokes, any other bit fills. Each page is a group below the one before it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
using TalbeRix;
using static System.FormattableString;

namespace Stubs {
    public class SvgConverterServer : ISVGConverter {
        string fileName;
        readonly List<StringBuilder> pages = new List<StringBuilder>();
        readonly List<double> pageHeights = new List<double>();
        readonly Dictionary<string, string>[] settings = new Dictionary<string, string>[6];
        readonly StringBuilder path = new StringBuilder();
        double currentX, currentY, startX, startY;
        static readonly double[] identity = { 1, 0, 0, 1, 0, 0 };
        double[] transform = identity;
        double[] commandParams = new double[5];
        uint commandFlags;
        readonly Hashtable additionalParams = new Hashtable();

        public void OpenFile(string bsFileName) {
            fileName = bsFileName;
            pages.Clear();
            pageHeights.Clear();
        }

        public void CloseFile() {
            var svg = new StringBuilder("<svg xmlns=\"http://www.w3.org/2000/svg\">\n");
            double top = 0;
            for (int i = 0; i < pages.Count; i++) {
                svg.Append(Invariant($"<g class=\"page\" transform=\"translate(0 {top})\">\n{pages[i]}</g>\n"));
                top += pageHeights[i];
            }
            File.WriteAllText(fileName, svg.Append("</svg>\n").ToString());
        }

        public void NewPage() {
            pages.Add(new StringBuilder());
            pageHeights.Add(0);
        }

        /// <summary>The page being drawn: the one NewPage started last.</summary>
        StringBuilder Page => pages[pages.Count - 1];

        void Set(int kind, string xml) => settings[kind] = XElement.Parse(xml).Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);

        public void SetPen(string bsXML) => Set(0, bsXML);
        public void SetBrush(string bsXML) => Set(1, bsXML);
        public void SetFont(string bsXML) => Set(2, bsXML);
        public void SetShadow(string bsXML) => Set(3, bsXML);
        public void SetEdgeText(string bsXML) => Set(4, bsXML);

        public void PenDashPattern(Array pPattern) =>
            settings[5] = new Dictionary<string, string> { ["stroke-dasharray"] = string.Join(" ", pPattern.Cast<double>().Select(d => Invariant($"{d}"))) };

        /// <summary>Writes an element with the settings and transform in force, on the current page.</summary>
        void Write(string element, string attributes, string content, double bottom) {
            var all = new Dictionary<string, string>();
            foreach (var kind in settings.Where(s => s != null))
                foreach (var attribute in kind) all[attribute.Key] = attribute.Value;
            if (!transform.SequenceEqual(identity))
                all["transform"] = Invariant($"matrix({string.Join(" ", transform.Select(v => Invariant($"{v}")))})");
            Page.Append('<').Append(element).Append(attributes);
            foreach (var attribute in all) Page.Append($" {attribute.Key}=\"{SecurityElement.Escape(attribute.Value)}\"");
            Page.Append(content == null ? "/>\n" : $">{SecurityElement.Escape(content)}</{element}>\n");
            pageHeights[pages.Count - 1] = Math.Max(pageHeights[pages.Count - 1], bottom);
        }

        public void BrushRect(int val, double left, double top, double Width, double Height) {
            if (val != 0) Write("rect", Invariant($" x=\"{left}\" y=\"{top}\" width=\"{Width}\" height=\"{Height}\""), null, top + Height);
        }

        public void CommandDrawText(string bsText, double fX, double fY, double fWidth, double fHeight, double fBaseLineOffset) =>
            Write("text", Invariant($" x=\"{fX}\" y=\"{fY + fBaseLineOffset}\" textLength=\"{fWidth}\""), bsText, fY + fHeight);

        public void CommandDrawTextEx(string bsUnicodeText, string bsGidText, string bsSourceCodeText, double fX, double fY, double fWidth, double fHeight, double fBaseLineOffset, uint lFlags) =>
            CommandDrawText(bsUnicodeText, fX, fY, fWidth, fHeight, fBaseLineOffset);

        public void BeginCommand(uint lType) => Page.Append($"<g class=\"command{lType}\">\n");
        public void EndCommand(uint lType) => Page.Append("</g>\n");

        void AddToPath(string command, double x, double y) {
            path.Append(Invariant($"{command} {x} {y} "));
            currentX = x;
            currentY = y;
        }

        public void PathCommandStart() => path.Clear();
        public void PathCommandEnd() => path.Clear();

        public void PathCommandMoveTo(double fX, double fY) {
            AddToPath("M", fX, fY);
            startX = fX;
            startY = fY;
        }

        public void PathCommandLineTo(double fX, double fY) {
            if (path.Length == 0) PathCommandMoveTo(fX, fY); else AddToPath("L", fX, fY);
        }

        public void PathCommandLinesTo(Array pPoints) {
            double[] p = pPoints.Cast<double>().ToArray();
            for (int i = 0; i + 1 < p.Length; i += 2) PathCommandLineTo(p[i], p[i + 1]);
        }

        public void PathCommandCurveTo(double fX1, double fY1, double fX2, double fY2, double fX3, double fY3) {
            if (path.Length == 0) PathCommandMoveTo(fX1, fY1);
            AddToPath(Invariant($"C {fX1} {fY1} {fX2} {fY2}"), fX3, fY3);
        }

        public void PathCommandCurvesTo(Array pPoints) {
            double[] p = pPoints.Cast<double>().ToArray();
            for (int i = 0; i + 5 < p.Length; i += 6) PathCommandCurveTo(p[i], p[i + 1], p[i + 2], p[i + 3], p[i + 4], p[i + 5]);
        }

        /// <summary>
        /// An arc of the ellipse in the box, angles in degrees, joined to the current point by a line;
        /// drawn as two halves, so that a full turn is drawn too.
        /// </summary>
        public void PathCommandArcTo(double fX, double fY, double fWidth, double fHeight, double fStartAngle, double fSweepAngle) {
            double rx = fWidth / 2, ry = fHeight / 2;
            double X(double angle) => fX + rx + rx * Math.Cos(angle * Math.PI / 180);
            double Y(double angle) => fY + ry + ry * Math.Sin(angle * Math.PI / 180);
            PathCommandLineTo(X(fStartAngle), Y(fStartAngle));
            int sweep = fSweepAngle > 0 ? 1 : 0;
            for (int half = 1; half <= 2; half++) {
                double angle = fStartAngle + fSweepAngle * half / 2;
                AddToPath(Invariant($"A {rx} {ry} 0 0 {sweep}"), X(angle), Y(angle));
            }
        }

        public void PathCommandClose() {
            path.Append("Z ");
            currentX = startX;
            currentY = startY;
        }

        public void DrawPath(int nType) {
            string paint = ((nType & 1) == 0 ? " stroke=\"none\"" : "") + ((nType & ~1) == 0 ? " fill=\"none\"" : "");
            Write("path", $" d=\"{path.ToString().Trim()}\"{paint}", null, 0);
        }

        public void PathCommandGetCurrentPoint(out double fX, out double fY) {
            fX = currentX;
            fY = currentY;
        }

        public void PathCommandText(string bsText, double fX, double fY, double fWidth, double fHeight, double fBaseLineOffset) =>
            CommandDrawText(bsText, fX, fY, fWidth, fHeight, fBaseLineOffset);

        public void PathCommandTextEx(string bsUnicodeText, string bsGidText, string bsSourceCodeText, double fX, double fY, double fWidth, double fHeight, double fBaseLineOffset, uint lFlags) =>
            CommandDrawText(bsUnicodeText, fX, fY, fWidth, fHeight, fBaseLineOffset);

        void WriteImage(byte[] data, double fX, double fY, double fWidth, double fHeight) =>
            Write("image", Invariant($" x=\"{fX}\" y=\"{fY}\" width=\"{fWidth}\" height=\"{fHeight}\" href=\"data:image/{(data[0] == 0x89 ? "png" : "jpeg")};base64,{Convert.ToBase64String(data)}\""), null, fY + fHeight);

        /// <summary>pInterface is a stream of the image file's bytes.</summary>
        public void DrawImage(object pInterface, double fX, double fY, double fWidth, double fHeight) {
            var bytes = new MemoryStream();
            ((Stream) pInterface).CopyTo(bytes);
            WriteImage(bytes.ToArray(), fX, fY, fWidth, fHeight);
        }

        public void DrawImageFromFile(string bstrVal, double fX, double fY, double fWidth, double fHeight) =>
            WriteImage(File.ReadAllBytes(bstrVal), fX, fY, fWidth, fHeight);

        public void GetCommandParams(out double dAngle, out double dLeft, out double dTop, out double dWidth, out double dHeight, out uint lFlags) {
            dAngle = commandParams[0];
            dLeft = commandParams[1];
            dTop = commandParams[2];
            dWidth = commandParams[3];
            dHeight = commandParams[4];
            lFlags = commandFlags;
        }

        public void SetCommandParams(double dAngle, double dLeft, double dTop, double dWidth, double dHeight, uint lFlags) {
            commandParams = new[] { dAngle, dLeft, dTop, dWidth, dHeight };
            commandFlags = lFlags;
        }

        public void SetTransform(double dA, double dB, double dC, double dD, double dE, double dF) => transform = new[] { dA, dB, dC, dD, dE, dF };

        public void GetTransform(out double pdA, out double pdB, out double pdC, out double pdD, out double pdE, out double pdF) {
            pdA = transform[0];
            pdB = transform[1];
            pdC = transform[2];
            pdD = transform[3];
            pdE = transform[4];
            pdF = transform[5];
        }

        public void ResetTransform() => transform = identity;

        public void SetAdditionalParam(string ParamName, object ParamValue) => additionalParams[ParamName] = ParamValue;
        public void GetAdditionalParam(string ParamName, out object ParamValue) => ParamValue = additionalParams[ParamName];
    }
}
