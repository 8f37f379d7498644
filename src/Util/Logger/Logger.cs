using System;
using System.Diagnostics;

namespace Gartatia.Util.Logger
{
    /// <summary>
    /// Severity of a log line.
    /// </summary>
    public enum Severity
    {
        Debug,
        Information,
        Informational,
        Warning,
        Error,
        Failure
    }

    /// <summary>
    /// Writes log lines through System.Diagnostics.Trace, so every registered trace listener
    /// (the information panel among them) receives them.
    /// </summary>
    public class Logger
    {
        private static readonly Logger _log = new Logger();
        public static Logger Log
        {
            get { return _log; }
        }

        /// <summary>
        /// Writes one line with time and severity. The message is formatted with args only when
        /// args are given, so a text with braces (an exception text) is written as it is.
        /// </summary>
        public void Write(Severity severity, string format, params object[] args)
        {
            string message = (args == null || args.Length == 0) ? format : string.Format(format, args);
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, severity, message));
        }
    }
}
