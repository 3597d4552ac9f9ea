namespace NorteDex
{
    public partial class CNorteDexClass
    {
        /// <summary>
        /// The events of _INorteDexEvents_Event. A ComImport class has only extern members; the
        /// runtime subscribes through the interface's event provider.
        /// </summary>
        public virtual extern event _INorteDexEvents_OnErrorEventHandler OnError;
        public virtual extern event _INorteDexEvents_OnCompleteParseFileEventHandler OnCompleteParseFile;
        public virtual extern event _INorteDexEvents_OnProgressParseFileEventHandler OnProgressParseFile;
        public virtual extern event _INorteDexEvents_OnProgressParsePageEventHandler OnProgressParsePage;
        public virtual extern event _INorteDexEvents_OnCompleteParsePageEventHandler OnCompleteParsePage;
    }
}
