/*
 * Checks FileLogger's line format, its level filter, and how it keeps the previous run's file as
 * ".old". xUnit makes a new instance for each test, so each test gets its own temporary directory,
 * which Dispose deletes with its contents.
 */
using System;
using System.IO;
using Ralbetro.IO.Logger;
using Xunit;

namespace Callabex.Tests
{
    public class LoggerTests : IDisposable
    {
        private string m_Dir = Path.Combine(Path.GetTempPath(), "callabex-log-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private string NewLogPath()
        {
            Directory.CreateDirectory(m_Dir);
            return Path.Combine(m_Dir, "new.log");
        }

        [Fact]
        public void WritesEachLineWithTimeAndLevel()
        {
            string anPath = NewLogPath();
            // Level 4 lets Debug lines through, while level 3 below drops them.
            FileLogger l = new FileLogger(anPath, 4);
            // The file is read below while the logger is still open, so the lines must already be
            // written.
            l.SetFlushMode(true);
            l.Debug("d {0}", 1);
            // Logged without arguments, the braces are kept as literal text.
            l.Info("pos {X:1}");
            l.Warn("w");
            // An empty message gives a line ending in "[ERROR] ", and the exception text follows
            // on the next line.
            l.Error("", new InvalidOperationException("boom"));
            string[] lines = File.ReadAllLines(anPath);
            l.Dispose();
            // Each line is a millisecond timestamp, the level in brackets and the formatted
            // message.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} \[DEBUG\] d 1$", lines[0]);
            Assert.EndsWith("[INFO] pos {X:1}", lines[1]);
            Assert.EndsWith("[WARN] w", lines[2]);
            Assert.EndsWith("[ERROR] ", lines[3]);
            Assert.Contains("boom", lines[4]);
            Assert.Equal(anPath, l.GetLogFile());
        }

        [Fact]
        public void LevelFiltersMoreVerboseLines()
        {
            string anPath = NewLogPath();
            FileLogger l = new FileLogger(anPath, 3);
            l.Debug("hidden");
            l.Info("shown");
            l.Dispose();
            Assert.Single(File.ReadAllLines(anPath));
        }

        [Fact]
        public void PreviousLogIsKeptAsOld()
        {
            string anPath = NewLogPath();
            FileLogger l = new FileLogger(anPath, 4);
            l.Info("first run");
            l.Dispose();
            // A second logger on the same path moves the first file to ".old" and starts an empty
            // log.
            l = new FileLogger(anPath, 4);
            l.Dispose();
            Assert.Empty(File.ReadAllLines(anPath));
            Assert.Contains("first run", File.ReadAllText(anPath + ".old"));
        }
    }
}
