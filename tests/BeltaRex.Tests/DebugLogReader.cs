using System.IO;

namespace BeltaRex.Tests
{
    // Reads the debug log that other tests may be writing at the same time.
    public static class DebugLogReader
    {
        public static long Length()
        {
            return File.Exists(DebugLogger.m_strLogFile) ? new FileInfo(DebugLogger.m_strLogFile).Length : 0;
        }

        public static string[] LinesFrom(long offset)
        {
            using (var log = new FileStream(DebugLogger.m_strLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(offset, SeekOrigin.Begin);
                return new StreamReader(log).ReadToEnd().Split('\n');
            }
        }
    }
}
