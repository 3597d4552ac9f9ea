// Stand-in for the native document reader. Its document is plain text whose pages are separated by
// form feeds; pages are numbered from 0, and a page is as wide as its longest line and as high as
// its lines, in cells of CellWidth by CellHeight. Parse events: OnProgressParsePage(page),
// OnCompleteParsePage(), OnProgressParseFile(pages done, percent done, ref cancel), then
// OnCompleteParseFile(); OnError(NoDocument) when no document is open. DrawPage writes each line as
// text, raising OnProgress(lines done, percent done) and OnProgressEx(the same, ref cancel).
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using NorteDex;
using TalbeRix;

namespace Stubs {
    public class DocumentReaderServer : INorteDex, IConnectionPointContainer {
        public const int NoDocument = 1;
        const double CellWidth = 8, CellHeight = 16;

        readonly ConnectionPoint parseEvents, converterEvents;
        readonly Hashtable additionalParams = new Hashtable();
        readonly ManualResetEvent running = new ManualResetEvent(true);
        string[] pages;
        Thread parse;
        volatile bool stopped;

        public DocumentReaderServer() {
            parseEvents = new ConnectionPoint(typeof(_INorteDexEvents).GUID, this);
            converterEvents = new ConnectionPoint(typeof(_INorteDexConverterEvents).GUID, this);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            if (riid == typeof(_INorteDexEvents).GUID) ppCP = parseEvents.ComObject;
            else if (riid == typeof(_INorteDexConverterEvents).GUID) ppCP = converterEvents.ComObject;
            else throw new COMException("No such connection point", ConnectionPoint.CONNECT_E_NOCONNECTION);
        }

        /// <summary>
        /// This stub throws NotImplementedException here, while a COM connection point container
        /// gives an enumerator of its connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void OpenFile(string bstrFilename, string bstrOptions) => pages = File.ReadAllText(bstrFilename).Split('\f');

        public void CloseFile() {
            StopParse();
            pages = null;
        }

        string[] Lines(int page) {
            if (pages == null) throw new InvalidOperationException("No document is open");
            if (page < 0 || page >= pages.Length) throw new ArgumentOutOfRangeException(nameof(page), "The document has no such page");
            return pages[page].Split('\n').Select(line => line.TrimEnd('\r')).ToArray();
        }

        public int GetPageCount() => pages?.Length ?? throw new InvalidOperationException("No document is open");

        public void GetPageSize(int lPageNumber, out double pfWidth, out double pfHeight) {
            string[] lines = Lines(lPageNumber);
            pfWidth = lines.Max(line => line.Length) * CellWidth;
            pfHeight = lines.Length * CellHeight;
        }

        public void StartParse() {
            if (pages == null) {
                parseEvents.Raise<_INorteDexEvents>(sink => sink.OnError(NoDocument));
                return;
            }
            StopParse();
            stopped = false;
            running.Set();
            string[] document = pages;
            parse = new Thread(() => {
                for (int page = 0; page < document.Length; page++) {
                    running.WaitOne();
                    if (stopped) return;
                    short cancel = 0;
                    parseEvents.Raise<_INorteDexEvents>(sink => sink.OnProgressParsePage(page));
                    parseEvents.Raise<_INorteDexEvents>(sink => sink.OnCompleteParsePage());
                    int done = page + 1;
                    parseEvents.Raise<_INorteDexEvents>(sink => sink.OnProgressParseFile(done, done * 100 / document.Length, ref cancel));
                    if (cancel != 0) return;
                }
                parseEvents.Raise<_INorteDexEvents>(sink => sink.OnCompleteParseFile());
            });
            parse.Start();
        }

        /// <summary>Ends the parse, and waits for it unless a handler on the parse's thread calls it.</summary>
        public void StopParse() {
            stopped = true;
            running.Set();
            if (parse != null && parse != Thread.CurrentThread) parse.Join();
        }

        public void SuspendParse() => running.Reset();
        public void ResumeParse() => running.Set();

        public object ReadPage(int nPageNumber) => string.Join("\n", Lines(nPageNumber));

        public void DrawPage(int nPageNumber, object punkMediaData) {
            string[] lines = Lines(nPageNumber);
            var renderer = (IAVSRenderer) punkMediaData;
            renderer.NewPage();
            for (int i = 0; i < lines.Length; i++) {
                renderer.CommandDrawText(lines[i], 0, i * CellHeight, lines[i].Length * CellWidth, CellHeight, CellHeight * 3 / 4);
                short cancel = 0;
                int done = i + 1, percent = done * 100 / lines.Length;
                converterEvents.Raise<_INorteDexConverterEvents>(sink => sink.OnProgress(done, percent));
                converterEvents.Raise<_INorteDexConverterEvents>(sink => sink.OnProgressEx(done, percent, ref cancel));
                if (cancel != 0) return;
            }
            converterEvents.Raise<_INorteDexConverterEvents>(sink => sink.OnCompletePage());
        }

        /// <summary>There is no device here: the page is only checked.</summary>
        public void PrintPage(int nPageNumber, ref int pHDC, string bstrXMLMode) => Lines(nPageNumber);

        public object GetInternalInteface() => this;

        public void SetAdditionalParam(string ParamName, object ParamValue) => additionalParams[ParamName] = ParamValue;
        public object GetAdditionalParam(string ParamName) => additionalParams[ParamName];
    }
}
