/*
 * Static logger with one shared writer, used as BeginLog, then Log calls, then EndLog. Nothing is
 * written unless IsNeedLog is true before BeginLog. Every failure is swallowed, so logging never
 * interrupts the caller.
 */
using System;
using System.IO;


namespace CTG_Entities.Utilities
{
    public class CTG_UpgraderLog
    {
        public static bool IsNeedLog { get; set; }
        private static StreamWriter m_logWriter;

        public static void BeginLog(string logPath)
        {
            // A null writer turns later Log and EndLog calls into no-ops.
            if (!CTG_UpgraderLog.IsNeedLog)
            {
                m_logWriter = null;
                return;
            }

            try
            {
                if (File.Exists(logPath))
                {
                    FileInfo fileInfo = new FileInfo(logPath);
                    // A read-only file is made writable first, since StreamWriter cannot open it
                    // otherwise.
                    if (fileInfo.IsReadOnly)
                        fileInfo.IsReadOnly = false;
                }
                // Any existing log is overwritten, not appended to.
                m_logWriter = new StreamWriter(logPath);
                // Each line is flushed as it is written, so lines written before a crash reach the
                // file.
                m_logWriter.AutoFlush = true;
            }
            catch (System.Exception)
            {
                m_logWriter = null;
            }
        }

        public static void Log(string log)
        {
            try
            {
                if (m_logWriter != null)
                    m_logWriter.WriteLine(log);
            }
            catch (System.Exception)
            {
            }
        }

        public static void EndLog()
        {
            try
            {
                // The field is not cleared, so a Log after EndLog writes to a closed writer, and
                // that exception is swallowed.
                if (m_logWriter != null)
                {
                    m_logWriter.Close();
                    m_logWriter.Dispose();
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
