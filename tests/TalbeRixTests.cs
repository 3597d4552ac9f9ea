/*
 * Tests CSVGConverter by drawing onto it and reading back the SVG file it writes on CloseFile. The
 * tests check that settings become attributes of what is drawn, that text and command groups sit
 * on their pages, that paths trace lines, curves and arcs, and that images become data URLs. They
 * also check that transforms, command parameters and additional parameters are kept. Most tests
 * start a page at once through Open and compare attributes as strings, so numbers must be written
 * with no extra digits.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stubs;
using TalbeRix;
using Xunit;

namespace Tests {
    public class TalbeRixTests {
        static readonly XNamespace svg = "http://www.w3.org/2000/svg";

        public TalbeRixTests() => ComServers.Register();

        /// <summary>
        /// Drawing needs a page to write on, so the first page is started here.
        /// </summary>
        static (CSVGConverter converter, string file) Open() {
            CSVGConverter converter = Files.Converter(out string file);
            converter.NewPage();
            return (converter, file);
        }

        [Fact]
        public void WritesPagesWithSettingsTextAndGroupedCommand() {
            var (converter, file) = Open();
            converter.SetPen("<pen stroke=\"#102030\" stroke-width=\"2\"/>");
            converter.SetBrush("<brush fill=\"#405060\"/>");
            converter.SetFont("<font font-family=\"Serif\" font-size=\"11\"/>");
            converter.SetShadow("<shadow opacity=\"0.5\"/>");
            converter.SetEdgeText("<edge stroke-linejoin=\"round\"/>");
            converter.BrushRect(1, 5, 6, 70, 80);
            converter.BeginCommand(7);
            converter.CommandDrawText("one", 10, 20, 30, 12, 9);
            // The Ex form's glyph and source texts are empty; only the Unicode text is checked.
            converter.CommandDrawTextEx("two", "", "", 10, 40, 30, 12, 9, 0);
            converter.EndCommand(7);
            converter.NewPage();
            converter.CommandDrawText("three", 1, 2, 3, 4, 5);
            converter.CloseFile();

            XElement[] pages = Files.Pages(file);
            Assert.Equal(new[] { "one", "two" }, Files.Texts(pages[0]));
            Assert.Equal(new[] { "three" }, Files.Texts(pages[1]));
            XElement rect = pages[0].Element(svg + "rect");
            Assert.Equal(new[] { "5", "6", "70", "80" }, new[] { "x", "y", "width", "height" }.Select(a => (string) rect.Attribute(a)));
            // BeginCommand and EndCommand wrap the two texts in a group named after the command
            // type.
            XElement command = pages[0].Element(svg + "g");
            Assert.Equal("command7", (string) command.Attribute("class"));
            XElement text = command.Elements(svg + "text").Last();
            // The y value is the top plus the baseline offset: 40 + 9 = 49.
            Assert.Equal("49", (string) text.Attribute("y"));
            // Each setting given above, from all five kinds, shows up on the text.
            foreach (var setting in new[] { ("stroke", "#102030"), ("fill", "#405060"), ("font-family", "Serif"), ("opacity", "0.5"), ("stroke-linejoin", "round") })
                Assert.Equal(setting.Item2, (string) text.Attribute(setting.Item1));
        }

        [Fact]
        public void DrawsPathAndReadsCurrentPoint() {
            var (converter, file) = Open();
            converter.PathCommandStart();
            converter.PathCommandMoveTo(1, 2);
            converter.PathCommandLineTo(3, 4);
            // The curve ends at its last point, (9, 10), which becomes the current point.
            converter.PathCommandCurveTo(5, 6, 7, 8, 9, 10);
            converter.PathCommandGetCurrentPoint(out double x, out double y);
            Assert.Equal((9.0, 10.0), (x, y));
            // The ellipse's box is at (20, 30) and is 40 by 20, so the radii are 20 and 10 and the
            // center is (40, 40). Angle 0 is the point (60, 40), which is joined to the path by a
            // line. The half at 90 degrees ends at (40, 50), and the full 180 degrees ends at (20,
            // 40).
            converter.PathCommandArcTo(20, 30, 40, 20, 0, 180);
            converter.PathCommandGetCurrentPoint(out x, out y);
            // Compared to nine decimals, because the sine and cosine of the angles carry rounding.
            Assert.Equal(20, x, 9);
            Assert.Equal(40, y, 9);
            // Close returns the current point to where the last move began, (1, 2).
            converter.PathCommandClose();
            converter.PathCommandGetCurrentPoint(out x, out y);
            Assert.Equal((1.0, 2.0), (x, y));
            // Type 1 strokes without filling, so the path gets fill none.
            converter.DrawPath(1);
            converter.PathCommandText("label", 0, 0, 10, 10, 8);
            converter.PathCommandTextEx("labelEx", "", "", 0, 10, 10, 10, 8, 0);
            converter.PathCommandEnd();
            converter.CloseFile();

            XElement path = Files.Pages(file)[0].Element(svg + "path");
            // The check stops after the first half of the arc; the second half and the Z follow
            // it.
            Assert.StartsWith("M 1 2 L 3 4 C 5 6 7 8 9 10 L 60 40 A 20 10 0 0 1 40 50", (string) path.Attribute("d"));
            Assert.EndsWith("Z", (string) path.Attribute("d"));
            Assert.Equal("none", (string) path.Attribute("fill"));
            Assert.Equal(new[] { "label", "labelEx" }, Files.Texts(Files.Pages(file)[0]));
        }

        [Fact]
        public void DrawsImagesFromFileAndStream() {
            var (converter, file) = Open();
            // Only the first four bytes of a PNG signature, followed by bytes that are no real
            // image; only the data URL is compared.
            byte[] png = { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 1, 2, 3 };
            string image = Files.Temporary(".png");
            File.WriteAllBytes(image, png);
            converter.DrawImageFromFile(image, 1, 2, 3, 4);
            // A stream of the same bytes; its image must come second, as its x value shows.
            converter.DrawImage(new MemoryStream(png), 5, 6, 7, 8);
            converter.CloseFile();

            XElement[] images = Files.Pages(file)[0].Elements(svg + "image").ToArray();
            Assert.Equal(2, images.Length);
            // Both images give the same data URL, with png chosen from the bytes.
            Assert.All(images, i => Assert.Equal("data:image/png;base64," + Convert.ToBase64String(png), (string) i.Attribute("href")));
            Assert.Equal("5", (string) images[1].Attribute("x"));
        }

        [Fact]
        public void KeepsTransformAndParameters() {
            // No file is opened, which shows that the transform and parameters are kept without
            // any page.
            CSVGConverter converter = new CSVGConverter();
            converter.SetTransform(1, 2, 3, 4, 5, 6);
            converter.GetTransform(out double a, out double b, out double c, out double d, out double e, out double f);
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6 }, new[] { a, b, c, d, e, f });
            converter.ResetTransform();
            converter.GetTransform(out a, out b, out c, out d, out e, out f);
            // Reset brings back the identity, 1 0 0 1 0 0.
            Assert.Equal(new[] { 1.0, 0, 0, 1, 0, 0 }, new[] { a, b, c, d, e, f });

            converter.SetCommandParams(90, 1, 2, 3, 4, 5);
            converter.GetCommandParams(out double angle, out double left, out double top, out double width, out double height, out uint flags);
            // The uint flags are widened to double so they can be compared in one array.
            Assert.Equal(new[] { 90.0, 1, 2, 3, 4, 5 }, new[] { angle, left, top, width, height, flags });

            converter.SetAdditionalParam("Name", "value");
            converter.SetAdditionalParam("Scale", 2.5);
            converter.GetAdditionalParam("Name", out object name);
            converter.GetAdditionalParam("Scale", out object scale);
            Assert.Equal(("value", 2.5), ((string) name, (double) scale));
        }

        [Fact]
        public void DrawsThroughRenderer() {
            CSVGConverter converter = Files.Converter(out string file);
            // The same calls made through the IAVSRenderer interface must reach the converter's
            // file.
            IAVSRenderer renderer = converter;
            renderer.NewPage();
            renderer.SetTransform(1, 0, 0, 1, 10, 20);
            renderer.CommandDrawText("rendered", 0, 0, 10, 10, 8);
            renderer.GetTransform(out _, out _, out _, out _, out double e, out double f);
            converter.CloseFile();

            Assert.Equal((10.0, 20.0), (e, f));
            XElement text = Files.Pages(file)[0].Element(svg + "text");
            // A transform other than the identity is written on the element as an SVG matrix of
            // its six values.
            Assert.Equal(("rendered", "matrix(1 0 0 1 10 20)"), (text.Value, (string) text.Attribute("transform")));
        }
    }
}
