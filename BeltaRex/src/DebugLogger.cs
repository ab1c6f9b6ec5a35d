/*
 * Appends one line per call to BeltaRexDebugLog.txt beside the assembly, holding the local time to
 * the millisecond, the type, the message and, if given, the exception's type name and message. A
 * static lock serialises writers across all instances, and any failure while writing is swallowed.
 */
using System;
using System.IO;

namespace BeltaRex
{
    public class DebugLogger
    {
        private static readonly object m_LogLock = new object();
        private static readonly string m_strLogFile = Path.Combine(Path.GetDirectoryName(typeof(DebugLogger).Assembly.Location), "BeltaRexDebugLog.txt");

        public void WriteToDebugLogger(DebugType type, string message, Exception ex)
        {
            try
            {
                string strLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + type + " : " + message;
                if (ex != null)
                    strLine += " " + ex.GetType().Name + ": " + ex.Message;
                lock (m_LogLock)
                {
                    File.AppendAllText(m_strLogFile, strLine.Replace(Environment.NewLine, " ") + Environment.NewLine);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
