/*
 * Checks the logging library end to end through the file it writes. The constructor redirects the
 * temp folder through TMPDIR, takes the log path from a new LoggerTraceListener and deletes that
 * file. Each test then drives HPLogger, LoggerFormatter or the listener and reads the file back.
 * Entry lines are matched with regexes that begin with the Stamp pattern, so the exact column
 * spacing of each severity is pinned down here. Tests that build an HPLogger(true) delete the log
 * again before logging, so the banner from that construction does not count in the line totals.
 */
namespace Com.HP.App.LogTools.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// All loggers share one file, so these tests run one at a time in this class, each with the
    /// temp folder pointed at the tests' own folder and the log deleted first.
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// Two digits each for hours, minutes and seconds plus two fractional digits, anchored at
        /// line start, for example 09:15:42.37.
        /// </summary>
        private const string Stamp = @"^\d\d:\d\d:\d\d\.\d\d";
        private const string Skipped = "Logging information skipped due to private data.";
        private const string Banner = "Starting execution of ledm libraries...";
        /// <summary>
        /// This is 2 * 1024 * 1024 bytes; the size test treats a file of exactly this length as
        /// kept and one byte more as deleted.
        /// </summary>
        private const long LogSize = 2097152;

        private static readonly string TestTempFolder = Path.Combine(Path.GetTempPath(), "logtools-tests");

        private readonly string m_logPath;

        public LoggerTests()
        {
            Directory.CreateDirectory(TestTempFolder);
            // On Unix Path.GetTempPath reads TMPDIR, so this must be set before LogPath is read on
            // the next line; the first test checks that the path lands in TestTempFolder.
            Environment.SetEnvironmentVariable("TMPDIR", TestTempFolder);
            m_logPath = new LoggerTraceListener().LogPath;
            // File.Delete does nothing when the file is missing, so every test starts without a
            // log either way.
            File.Delete(m_logPath);
        }

        private string[] ReadLines()
        {
            // A missing file yields an empty array instead of an exception, so tests can assert on
            // a log that was never created.
            return File.Exists(m_logPath) ? File.ReadAllLines(m_logPath) : new string[0];
        }

        /// <summary>
        /// Calls all four entry points once; LogThreadID gets ID 3, which the private data test
        /// looks for in the fourth line.
        /// </summary>
        private static void LogEach(ILogger logger, string message)
        {
            logger.LogError(message, LogMessageType.FunctionBody);
            logger.LogWarning(message, LogMessageType.FunctionBody);
            logger.LogInfo(message, LogMessageType.FunctionBody);
            logger.LogThreadID(message, 3, LogMessageType.FunctionBody);
        }

        [Fact]
        public void StartingASessionWritesTheBannerOnlyWhenLoggingIsOn()
        {
            Assert.Equal(Path.Combine(TestTempFolder, "hpbcommonlibs.log"), m_logPath);

            // With logging off, none of the four calls may create the file.
            LogEach(new HPLogger(false), "hidden");
            Assert.False(File.Exists(m_logPath));

            new HPLogger(true);
            string[] lines = ReadLines();
            // The banner text sits on the third line between lines of plus signs, which is why
            // lines[2] is compared after Trim.
            Assert.Matches(@"^\++$", lines.First());
            Assert.Equal(Banner, lines[2].Trim());
            Assert.Matches(@"^\++$", lines.Last());
        }

        [Fact]
        public void EntriesCarryStampSeverityAndShape()
        {
            ILogger logger = new HPLogger(true);
            // Removes the banner the constructor just wrote, so only the four calls below are
            // counted.
            File.Delete(m_logPath);

            logger.LogError("failed", LogMessageType.FunctionBody);
            logger.LogWarning("slow", LogMessageType.FunctionBody);
            logger.LogInfo("Entering Run", LogMessageType.FunctionEnterOrExit);
            logger.LogThreadID("working", 7, LogMessageType.FunctionBody);

            string[] lines = ReadLines();
            // Four calls give six lines because the FunctionEnterOrExit message is wrapped between
            // two INFO lines of 66 asterisks; FunctionBody entries are indented four spaces more
            // than that frame.
            Assert.Equal(6, lines.Length);
            Assert.Matches(Stamp + "        !ERROR!    failed$", lines[0]);
            Assert.Matches(Stamp + "        WARNING    slow$", lines[1]);
            Assert.Matches(Stamp + @"    INFO\*{66}$", lines[2]);
            Assert.Matches(Stamp + "    INFO    Entering Run$", lines[3]);
            Assert.Matches(Stamp + @"    INFO\*{66}$", lines[4]);
            Assert.Matches(Stamp + "        INFO    ThreadID = 7, Log Message: working$", lines[5]);
        }

        [Fact]
        public void PrivateDataMasksEveryMessageUntilReset()
        {
            HPLogger logger = new HPLogger(true);
            File.Delete(m_logPath);

            logger.SetPrivateData = true;
            LogEach(logger, "password=secret");
            string[] lines = ReadLines();
            // One masked line per call: the message is replaced by the Skipped text, while the
            // ThreadID prefix is still written.
            Assert.Equal(4, lines.Length);
            Assert.All(lines, line => Assert.EndsWith(Skipped, line));
            Assert.EndsWith("ThreadID = 3, Log Message: " + Skipped, lines[3]);

            logger.SetPrivateData = false;
            logger.LogInfo("visible", LogMessageType.FunctionBody);
            // Clearing the flag restores normal output for the next entry.
            Assert.EndsWith("INFO    visible", ReadLines().Last());
        }

        [Fact]
        public void InitiateLoggingTurnsWritingOnWithABannerAndOffAgain()
        {
            HPLogger logger = new HPLogger(false);
            logger.LogInfo("before", LogMessageType.FunctionBody);
            Assert.False(File.Exists(m_logPath));

            logger.InitiateLogging = true;
            logger.LogInfo("during", LogMessageType.FunctionBody);
            logger.InitiateLogging = false;
            logger.LogInfo("after", LogMessageType.FunctionBody);

            string[] lines = ReadLines();
            Assert.Contains(lines, line => line.Trim() == Banner);
            Assert.EndsWith("INFO    during", lines.Last());
            Assert.DoesNotContain(lines, line => line.Contains("before") || line.Contains("after"));
        }

        [Fact]
        public void LogOverTheSizeLimitIsDeleted()
        {
            // A missing file is no error
            HPLogger logger = new HPLogger(false);
            logger.LimitLogSize();

            File.WriteAllBytes(m_logPath, new byte[LogSize]);
            // A logger constructed over a file of exactly LogSize bytes leaves its length
            // unchanged.
            new HPLogger(false);
            Assert.Equal(LogSize, new FileInfo(m_logPath).Length);

            File.WriteAllBytes(m_logPath, new byte[LogSize + 1]);
            logger.LimitLogSize();
            // One byte over the limit and LimitLogSize removes the file.
            Assert.False(File.Exists(m_logPath));

            // A freshly deleted file starts with the banner
            File.WriteAllBytes(m_logPath, new byte[LogSize + 1]);
            new HPLogger(true);
            Assert.Matches(@"^\++$", ReadLines().First());
        }

        [Fact]
        public void FormatLabelsAnUnknownSeverityAsAnError()
        {
            // The cast value is a severity Format does not recognise, and the result must match an
            // error line exactly.
            string line = new LoggerFormatter().Format("odd", (LogSeverity)7, LogMessageType.FunctionBody);
            Assert.Matches(Stamp + "        !ERROR!    odd$", line);
        }

        [Fact]
        public void ListenerWriteAddsNoLineBreakButWriteLineDoes()
        {
            LoggerTraceListener listener = new LoggerTraceListener();
            listener.Write("a");
            listener.Write("b");
            listener.WriteLine("c");
            // Write appends text as is and only WriteLine adds Environment.NewLine, so the three
            // calls form one line; the file holds nothing else, so creating the listener wrote
            // nothing to it.
            Assert.Equal("abc" + Environment.NewLine, File.ReadAllText(m_logPath));
        }
    }
}
