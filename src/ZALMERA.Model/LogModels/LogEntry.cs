/*
 * Holds a LogItem together with a signature string and a previousHash string. The parameterless
 * constructor leaves all three null, and the other constructor stores them without any checks.
 */
namespace ZALMERA.Model.LogModels
{
    public class LogEntry
    {
        public LogItem LogItem { get; set; }
        public string signature { get; set; }
        public string previousHash { get; set; }

        public LogEntry() { }

        public LogEntry(LogItem logItem, string signature, string previousHash) 
        { 

            this.LogItem = logItem;
            this.signature = signature;
            this.previousHash = previousHash;
        }
    }
}
