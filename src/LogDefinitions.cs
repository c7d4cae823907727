namespace Com.HP.App.LogTools
{
    /// <summary>
    ///   Defines the filtering that can be applied to the logging output. 
    /// </summary>
    public enum LogVerb
    {
        /// <summary>
        /// Gaps between values leave room for levels in between.
        /// </summary>
        Low = 10, Medium = 15, High = 20
    }

    /// <summary>
    ///   Defines the logging source categories.
    /// </summary>    
    public enum LogCat
    {
        /// <summary>
        /// Category values are not referenced by the logger shown here.
        /// </summary>
        Unknown = 0,

        // LEDM
        LEDMXMLObjects = 50,
        /// <summary>
        /// The LEDM categories are numbered consecutively from 50.
        /// </summary>
        LEDMMapperObjects = 51,
        HPTools = 52,
        HPToolkit = 53,
        DMBaseObjects = 54,
    }

    /// <summary>
    ///   Defines the Log Severity information.
    /// </summary>                
    public enum LogSeverity
    {
        /// <summary>
        /// Lower numbers are more severe.
        /// </summary>
        Error = 0, Warning = 1, Info = 2
    }

    /// <summary>
    ///   Defines the log message type.
    /// </summary>    
    public enum LogMessageType
    {
        /// <summary>
        /// FunctionEnterOrExit produces a three-line framed entry; FunctionBody produces one
        /// indented line.
        /// </summary>
        FunctionEnterOrExit = 0, FunctionBody = 1
    }
    
}
