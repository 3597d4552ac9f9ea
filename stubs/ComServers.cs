// Stand-in for the COM registry: makes new CSVGConverter() and new CNorteDex() create the
// stand-in servers of this folder, through Mono's object-creation table (../shared/DESIGN.md).
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using NorteDex;
using TalbeRix;

namespace Stubs {
    public static class ComServers {
        /// <summary>Registers both servers; calling it again does no harm.</summary>
        public static void Register() {
            var table = (Hashtable) typeof(ExtensibleClassFactory)
                .GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (table) {
                table[typeof(CSVGConverterClass)] = new ObjectCreationDelegate(outer => Marshal.GetIUnknownForObject(new SvgConverterServer()));
                table[typeof(CNorteDexClass)] = new ObjectCreationDelegate(outer => Marshal.GetIUnknownForObject(new DocumentReaderServer()));
            }
        }
    }
}
