/*
 * Helpers for the tests: they make temporary paths, write a text document whose pages are joined
 * by form feeds, open an SVG converter on a fresh file, and read back the SVG's page groups and
 * their text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TalbeRix;

namespace Tests {
    static class Files {
        /// <summary>
        /// Only a path is made, not a file, so a test can also use it as a path that does not
        /// exist.
        /// </summary>
        public static string Temporary(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>A converter opened on a new SVG file.</summary>
        public static CSVGConverter Converter(out string file) {
            CSVGConverter converter = new CSVGConverter();
            file = Temporary(".svg");
            converter.OpenFile(file);
            return converter;
        }

        public static string Document(params string[] pages) {
            string path = Temporary(".txt");
            File.WriteAllText(path, string.Join("\f", pages));
            return path;
        }

        static readonly XNamespace svg = "http://www.w3.org/2000/svg";

        /// <summary>The pages of an SVG file, each as its elements below the page group.</summary>
        public static XElement[] Pages(string path) =>
            XDocument.Load(path).Root.Elements(svg + "g").Where(g => (string) g.Attribute("class") == "page").ToArray();

        /// <summary>
        /// Uses Descendants, so text inside command groups is found too, in document order.
        /// </summary>
        public static string[] Texts(XElement page) => page.Descendants(svg + "text").Select(t => t.Value).ToArray();
    }
}
