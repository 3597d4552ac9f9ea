/*
 * Converts a document to SVG: it opens the file with the NorteDex reader, parses it while waiting
 * on the reader's events, then draws each page into a TalbeRix converter opened on the output
 * path. It exits with 2 on a wrong argument count, 1 when the document cannot be opened and 0 when
 * it reaches the end.
 */
using System;
using System.Threading;
using NorteDex;
using Stubs;
using TalbeRix;

// A document in, an SVG of its pages out: mono Example.exe DOCUMENT OUTPUT.svg
static class Program {
    static int Main(string[] args) {
        if (args.Length != 2) {
            Console.Error.WriteLine("usage: Example.exe DOCUMENT OUTPUT.svg");
            return 2;
        }
        // Must run before new CNorteDex() and new CSVGConverter(), which need their server objects
        // registered.
        ComServers.Register();
        CNorteDex reader = new CNorteDex();
        try {
            reader.OpenFile(args[0], "");
        } catch (Exception e) {
            Console.Error.WriteLine($"cannot open {args[0]}: {e.Message}");
            return 1;
        }

        var parsed = new ManualResetEvent(false);
        // Handlers go on before StartParse so that no event is lost.
        var events = ComEvents.Of<_INorteDexEvents_Event>(reader);
        events.OnError += code => { Console.WriteLine($"error {code}"); parsed.Set(); };
        events.OnProgressParseFile += (int pages, int percent, ref short cancel) => Console.WriteLine($"parsed {pages} page(s), {percent}%");
        events.OnCompleteParseFile += () => parsed.Set();
        reader.StartParse();
        parsed.WaitOne();
        ((IDisposable) events).Dispose();

        int count = reader.GetPageCount();
        Console.WriteLine($"{count} page(s)");
        CSVGConverter converter = new CSVGConverter();
        converter.OpenFile(args[1]);
        for (int page = 0; page < count; page++) {
            reader.GetPageSize(page, out double width, out double height);
            Console.WriteLine($"page {page}: {width} x {height}");
            reader.DrawPage(page, converter);
        }
        converter.CloseFile();
        reader.CloseFile();
        Console.WriteLine($"SVG written to {args[1]}");
        return 0;
    }
}
