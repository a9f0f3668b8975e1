// Stand-in for BitFactory.Logging's Logger base class, LogEntry and LogSeverity.
using System;

namespace BitFactory.Logging
{
    public enum LogSeverity
    {
        Debug,
        Info,
        Warning,
        Error
    }

    public class LogEntry
    {
        public LogEntry(LogSeverity Severity, string Application, string Message)
        {
            this.Severity = Severity;
            this.Application = Application;
            this.Message = Message;
            this.Date = DateTime.Now;
        }

        public DateTime Date { get; private set; }

        public LogSeverity Severity { get; private set; }

        public string Application { get; private set; }

        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("[{0:yyyy-MM-dd HH:mm:ss}] [{1}] [{2}] {3}", Date, Severity, Application, Message);
        }
    }

    /// <summary>
    /// Base of every logger: the Log methods build an entry and hand it to DoLog.
    /// </summary>
    public abstract class Logger
    {
        public string Application { get; set; }

        public bool LogDebug(string Message)
        {
            return Log(LogSeverity.Debug, Message);
        }

        public bool LogInfo(string Message)
        {
            return Log(LogSeverity.Info, Message);
        }

        public bool LogWarning(string Message)
        {
            return Log(LogSeverity.Warning, Message);
        }

        public bool LogError(string Message)
        {
            return Log(LogSeverity.Error, Message);
        }

        public bool LogException(Exception Exception)
        {
            return Log(LogSeverity.Error, Exception.ToString());
        }

        private bool Log(LogSeverity Severity, string Message)
        {
            return DoLog(new LogEntry(Severity, Application, Message));
        }

        protected internal abstract bool DoLog(LogEntry aLogEntry);
    }
}
