/*
 * Checks that Logging.PrintLog appends its line to Log/yyyy-MM-dd.log under the application base
 * directory. A GUID makes the message unique, so lines from earlier runs cannot pass the test.
 */
using System;
using System.IO;
using Util;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        [Fact]
        public void PrintLogAppendsTheLineToTodaysFileInTheLogFolder()
        {
            string message = "logging test " + Guid.NewGuid();
            Logging.PrintLog(message);

            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // FileShare.ReadWrite lets the file open even while the logger may still hold it open
            // for writing.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
                Assert.Contains(message, reader.ReadToEnd());
        }
    }
}
