namespace Com.HP.App.LogTools
{
    using System.IO;

    /// <summary>
    /// A Log File Writer.  
    /// </summary>
    public class LoggerTraceListener
    {
        // Path to the log file
        private string m_logFilePath;

        // The log file in the temp folder
        private string LogFilePath = System.IO.Path.GetTempPath() + "hpbcommonlibs.log";

        // One lock for every instance, since they all write the same file
        private static readonly object s_fileLock = new object();

        /// <summary>
        /// Initializes the log file path
        /// </summary>
        public LoggerTraceListener()
        {
            // Every instance points at the same file in the temp folder, so separate loggers share
            // one log.
            m_logFilePath = LogFilePath;
        }

        /// <summary>
        /// Lock access before writing to file.
        /// </summary>
        /// <param name="message">Message to log to the file</param>
        public void Write(string message)
        {
            // The lock is shared by all listeners; other processes writing the same file are not
            // serialised by it.
            lock (s_fileLock)
            {
                // Open the file to write
                using (StreamWriter sw = File.AppendText(m_logFilePath))
                {
                    // Write adds no line break, so the next entry continues on the same line.
                    sw.Write(message);
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Lock access beore writing to the file.
        /// </summary>
        /// <param name="message">Message to log to the file.</param>
        public void WriteLine(string message)
        {
            // The file is opened and closed for every line, so each entry is on disk when the call
            // returns, at the cost of speed.
            lock (s_fileLock)
            {
                // Open the file to write
                using (StreamWriter sw = System.IO.File.AppendText(m_logFilePath))
                {
                    // AppendText creates the file if it is missing, such as after LimitLogSize
                    // deleted it.
                    sw.WriteLine(message);
                    sw.Flush();
                }
            }
        }
   
        /// <summary>
        /// Get the location of the log file.
        /// </summary>
        public string LogPath
        {
            get { return m_logFilePath; }
        }

    }

}
