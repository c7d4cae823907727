namespace Com.HP.App.LogTools
{
    /// <summary>
    /// This interface defines the logger functionality used by
    /// the component code.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes an Error message to the log.
        /// </summary>
        ///<param name="message">Text which describes the Log.</param>
        /// <param name="msgType"> type of the message, function call, signal event etc.</param>
        void LogError(string message, LogMessageType msgType);

        /// <summary>
        /// Writes a Warning message to the log. 
        /// </summary>
        /// <param name="message">Text which describes the Log.</param>
        /// <param name="msgType"> type of the message, function call, signal event etc.</param>
        void LogWarning(string message, LogMessageType msgType);

        /// <summary>
        /// Writes a Informational message to the log.
        /// </summary>
        ///<param name="message">Text which describes the Log.</param>
        /// <param name="msgType"> type of the message, function call, signal event etc.</param>
        void LogInfo(string message, LogMessageType msgType);

        /// <summary>
        /// Writes the thread ID ahead of the message so interleaved lines from several threads can
        /// be told apart.
        /// </summary>
        void LogThreadID(string message, int ThreadID, LogMessageType msgType);
    }
}
