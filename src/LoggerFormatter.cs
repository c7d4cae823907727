namespace Com.HP.App.LogTools
{

    using System;
    using System.Text;

    /// <summary>
    /// Provides a simple formatter for the log lines.
    /// </summary>
    public class LoggerFormatter
    {
        /// <summary>
        /// Space and Space5 are not used by Format; only Tab and BodyTab shape the lines.
        /// </summary>
        private const char Space = ' ';
        private const string Space5 = "     ";
        private const string Tab = "    ";
        private const string BodyTab = "        ";

        /// <summary>
        /// Constructor.
        /// </summary>
        public LoggerFormatter()
        {

        }

        /// <summary>
        /// 
        /// Gets the timestamp format
        /// 
        /// </summary>
        string FormatTimeStamp()
        {
            // Local time of day only, so entries carry no date; the session banner written by
            // HPLogger supplies the date.
            // Hundredths of a second, e.g. 14:03:07.42, so two entries within the same 10 ms share
            // a stamp.
            return System.DateTime.Now.ToString("HH:mm:ss.ff");
        }

        /// <summary>
        /// Formats a log item entry for writing.
        /// </summary>
        /// <param name="message">Main text for log.</param>
        /// <param name="priority">Log entry priority.</param>
        /// <param name="msgType">FunctionEnterOrExit or FunctionBody</param>
        /// <returns>Formatted log entry.</returns>
        public string Format(string message, LogSeverity priority, LogMessageType msgType)
        {
            string severity;
            string separator = "******************************************************************";
            StringBuilder logLine;

            // Any value other than Info or Warning, including an undefined enum value, is labelled
            // as an error.
            if (priority == LogSeverity.Info)
            {
                severity = "INFO";
            }
            else if (priority == LogSeverity.Warning)
            {
                severity = "WARNING";
            }
            else
            {
                // Exclamation marks make errors stand out when scanning the file by eye.
                severity = "!ERROR!";
            }

            // Enter/exit entries span three lines with the message framed between two separator
            // lines; each line repeats the timestamp and severity so every line still starts with
            // a time.
            if (msgType == LogMessageType.FunctionEnterOrExit)
            {
                logLine = new StringBuilder(FormatTimeStamp()).Append(Tab)
                                                            .Append(severity)
                                                            .Append(separator)
                                                            .Append(Environment.NewLine)
                                                            .Append(FormatTimeStamp())
                                                            .Append(Tab)
                                                            .Append(severity)
                                                            .Append(Tab)
                                                            .Append(message)
                                                            .Append(Environment.NewLine)
                                                            .Append(FormatTimeStamp())
                                                            .Append(Tab)
                                                            .Append(severity)
                                                            .Append(separator);

            }
            else
            {
                // Body lines use the wider indent so they sit visibly inside the enter/exit frame
                // above them.
                logLine = new StringBuilder(FormatTimeStamp()).Append(BodyTab)
                                                                .Append(severity)
                                                                .Append(Tab)
                                                                .Append(message);
            }

            return logLine.ToString();
        }
    }
}
