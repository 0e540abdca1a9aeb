// Stand-in for Tobii.Common.Logging: log lines from any object, written to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Tobii.Common.Logging
{
    public static class LogExtensions
    {
        public static void LogInfo(this object source, string message)
        {
            Write(source, "Info", message);
        }

        public static void LogDebug(this object source, string message)
        {
            Write(source, "Debug", message);
        }

        public static void LogError(this object source, string message, Exception ex = null)
        {
            Write(source, "Error", ex == null ? message : message + Environment.NewLine + ex);
        }

        private static void Write(object source, string level, string message)
        {
            Trace.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{level}] {source.GetType().Name}: {message}");
        }
    }
}
