namespace Com.HP.App.LogTools
{
    using System;
    using System.IO;

    /// <summary>
    /// Provides a simple logger for static functions and threads.
    /// Delegates all logging functions.  
    /// </summary>
    public class HPLogger : ILogger
    {
        /// <summary>
        /// Nothing is written until this is true, either from the constructor or through
        /// InitiateLogging.
        /// </summary>
        bool _writeLog = false;

        // Private data flag - this prevents any credentials from getting streamed into log files
        bool m_privateData = false;
        
        // Log file writer
        LoggerTraceListener m_listener;

        // Formatter that formats text lines for the log file
        LoggerFormatter m_formatter;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public HPLogger(bool writeLog)
        {
            // All logging goes to a temp folder
            m_listener = new LoggerTraceListener();
            // The size check must run after the listener exists, because it reads the listener's
            // path.
            m_formatter = new LoggerFormatter();
            _writeLog = writeLog;

            // Make the log size limited to the LogSize
            LimitLogSize();

            // The session banner is written after the size check, so a freshly deleted file starts
            // with a banner.
            if (_writeLog) m_listener.WriteLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + "\r\n" + "\r\n" + "                              " + "Starting execution of ledm libraries..." + "\r\n" + "\r\n" + "                              " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + "\r\n" + "\r\n" + "+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }

        /// <summary>
        /// Sets the private data flag to enable/disable logging.
        /// Normally you would set this property to true if any username password data is printed to the statement.
        /// </summary>
        public bool SetPrivateData
        {
            set
            {
                // While true, every Log call writes a fixed placeholder instead of its message, so
                // the caller must reset it once the sensitive step ends.
                m_privateData = value;
            }
        }

        /// <summary>
        /// Intiate logging based on the _writeLog flag        
        /// </summary>
        public bool InitiateLogging
        {
            set 
            {
                // Setting true again writes another banner each time, so repeated calls add
                // repeated session markers.
                _writeLog = value;
                
                if (_writeLog)
                    m_listener.WriteLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + "\r\n" + "\r\n" + "                              " + "Starting execution of ledm libraries..." + "\r\n" + "\r\n" + "                              " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + "\r\n" + "\r\n" + "+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
            }
        }

        /// <summary>
        /// Delegate Log Error.  
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="msgType">Type of the message.</param>
        public void LogError(string message, LogMessageType msgType)
        {
            // The private-data flag only swaps the text; an entry is still written, keeping the
            // enter/exit framing intact.
            if (_writeLog)
                if (!m_privateData)
                    m_listener.WriteLine(m_formatter.Format(message, LogSeverity.Error, msgType));
                else
                    m_listener.WriteLine(m_formatter.Format("Logging information skipped due to private data.", LogSeverity.Error, msgType));
        }
        
        /// <summary>
        /// Delegate Log Warning.
        /// </summary>        
        public void LogWarning(string message, LogMessageType msgType)
        {
            if (_writeLog)
                if (!m_privateData)
                    m_listener.WriteLine(m_formatter.Format(message, LogSeverity.Warning, msgType));
                else
                    m_listener.WriteLine(m_formatter.Format("Logging information skipped due to private data.", LogSeverity.Warning, msgType));
         }
        
        /// <summary>
        /// Delegate Log Info.
        /// </summary>        
        public void LogInfo(string message, LogMessageType msgType)
        {
            if (_writeLog)
                if (!m_privateData)
                    m_listener.WriteLine(m_formatter.Format(message, LogSeverity.Info, msgType));
                else
                    m_listener.WriteLine(m_formatter.Format("Logging information skipped due to private data.", LogSeverity.Info, msgType));
        }

        /// <summary>
        /// Always logged at Info severity, whatever the content.
        /// </summary>
        public void LogThreadID(string message, int ThreadID, LogMessageType msgType)
        {
            string text;
            if (_writeLog)
            {
                if (!m_privateData)
                {
                    text = "ThreadID = " + ThreadID + ", Log Message: " + message;
                    m_listener.WriteLine(m_formatter.Format(text, LogSeverity.Info, msgType));
                }
                else
                {
                    // The thread ID is still recorded under private data; only the message is
                    // replaced.
                    text = "ThreadID = " + ThreadID + ", Log Message: " + "Logging information skipped due to private data.";
                    m_listener.WriteLine(m_formatter.Format(text, LogSeverity.Info, msgType));
                }
            }
        }

        /// <summary>
        /// Milliseconds since midnight, e.g. 01:00:00.250 gives 3,600,250; the maximum, 86,399,999,
        /// fits in an int.
        /// </summary>
        private int DateTimeToMS(DateTime dateTime)
        {
            return dateTime.Millisecond + (dateTime.Second * 1000) + (dateTime.Minute * 60 * 1000) + (dateTime.Hour * 60 * 60 * 1000);
        }

        /// <summary>
        /// Remove the log if its grown too big
        /// </summary>
        /// 
        public void LimitLogSize()
        {
            // Set the size constraint
            long LogSize = 2097152;

            // Limit total log file size          

            FileInfo fi = new FileInfo(m_listener.LogPath);

            // The size is only checked when a logger is created, so a long-running instance can
            // grow the file past the limit.
            if (fi.Exists)
            {
                // 2,097,152 bytes is 2 MB; a file of exactly that size is kept.
                if (fi.Length > LogSize)
                {
                    // The whole file is removed rather than trimmed, so all earlier history is
                    // lost.
                    fi.Delete();
                }
            }
        }
    }
}
