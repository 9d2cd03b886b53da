/*
 * Writes timestamped debug lines to a log file in the temp folder, but only when Init forced
 * debugging or the HPSF_DEBUG variable is "1"; before Init runs, nothing is logged.
 */
using System;
using System.IO;

namespace HP.SupportFramework.Common.Utilities
{
    public static class DebugLog
    {
        private static bool m_isDebug = false;
        private static string m_logPath = null;

        public static bool IsDebug
        {
            get
            {
                return m_isDebug;
            }
        }

        public static void Init(string logName, bool forceDebug, bool overwrite)
        {
            m_isDebug = forceDebug || Environment.GetEnvironmentVariable("HPSF_DEBUG") == "1";
            m_logPath = Path.Combine(Path.GetTempPath(), logName + ".log");
            // The log is emptied only in debug mode, so a normal run leaves an earlier log
            // untouched.
            if (m_isDebug && overwrite)
            {
                File.WriteAllText(m_logPath, "");
            }
        }

        public static void LogDebugMessage(string message)
        {
            if (m_isDebug)
            {
                File.AppendAllText(m_logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
    }
}
