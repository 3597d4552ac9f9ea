using System.Runtime.InteropServices;

namespace TalbeRix {
    /// <summary>
    /// The coclass interface: new CSVGConverter() creates a CSVGConverterClass.
    /// </summary>
    [ComImport]
    [Guid("B6AD8812-11DD-4F22-B87A-A0DE52C435D9")]
    [CoClass(typeof(CSVGConverterClass))]
    public interface CSVGConverter : ISVGConverter, _ISVGConverterEvents_Event {
    }
}
