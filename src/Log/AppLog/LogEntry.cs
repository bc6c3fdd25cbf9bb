using SwissArmyKnife.Log.AppLog.Enums;
using System;

namespace SwissArmyKnife.Log.AppLog
{
    /// <summary>
    /// One logged entry: what an <see cref="ILog"/> call was given, stamped when it is made, since
    /// sinks receive entries later, in batches.
    /// </summary>
    public class LogEntry
    {
        public LogLevel Level { get; }

        /// <summary>
        /// Null where the call had no keyword.
        /// </summary>
        public string Keyword { get; }

        public string Message { get; }

        /// <summary>
        /// Null where the call had no exception.
        /// </summary>
        public Exception Exception { get; }

        public DateTime Time { get; }

        public LogEntry(LogLevel level, string keyword, string message, Exception exception)
        {
            Level = level;
            Keyword = keyword;
            Message = message;
            Exception = exception;
            Time = DateTime.Now;
        }
    }
}
