using System.IO;

namespace BeltaRex.Tests
{
    // Reads the debug log beside BeltaRex.dll, which other tests may be writing at the same time.
    public static class DebugLogReader
    {
        private static readonly string LogFile = Path.Combine(Path.GetDirectoryName(typeof(DebugLogger).Assembly.Location), "BeltaRexDebugLog.txt");

        public static long Length()
        {
            // A log not yet created counts as empty, yet LinesFrom opens with FileMode.Open and
            // throws if the file still does not exist.
            return File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;
        }

        public static string[] LinesFrom(long offset)
        {
            // FileShare.ReadWrite lets this open while a logger holds the file open for writing.
            using (var log = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(offset, SeekOrigin.Begin);
                // Splitting on '\n' keeps any '\r' and ends with an empty string, so callers match
                // with Contains.
                return new StreamReader(log).ReadToEnd().Split('\n');
            }
        }
    }
}
