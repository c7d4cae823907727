namespace Com.HP.App.LogTools.Example
{
    using System;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Shows how component code uses the logger: it holds an ILogger and logs through it.
    /// </summary>
    class Program
    {
        static void Main()
        {
            HPLogger hpLogger = new HPLogger(true);
            ILogger logger = hpLogger;

            logger.LogInfo("Entering Main", LogMessageType.FunctionEnterOrExit);
            logger.LogInfo("Connecting to the device", LogMessageType.FunctionBody);
            logger.LogWarning("The device answered slowly", LogMessageType.FunctionBody);
            logger.LogError("The device refused the request", LogMessageType.FunctionBody);
            logger.LogThreadID("Worker started", Thread.CurrentThread.ManagedThreadId, LogMessageType.FunctionBody);

            // Keep the credentials out of the log while they are in use
            hpLogger.SetPrivateData = true;
            logger.LogInfo("user=admin password=secret", LogMessageType.FunctionBody);
            hpLogger.SetPrivateData = false;

            logger.LogInfo("Exiting Main", LogMessageType.FunctionEnterOrExit);

            string logPath = new LoggerTraceListener().LogPath;
            Console.WriteLine(logPath);
            Console.WriteLine(File.ReadAllText(logPath));
        }
    }
}
