using System;
using System.IO;

namespace Util
{
    /// <summary>
    /// Writes a time-stamped line to the console, to the debug/trace listeners and to the day's
    /// file, Log\yyyy-MM-dd.log beside the program.
    /// </summary>
    public class Logging
    {
        private static readonly object lockObject = new object();

        public static void PrintLog(string message)
        {
            DateTime now = DateTime.Now;
            string line = string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] {1}", now, message);
            lock (lockObject)
            {
                Console.WriteLine(line);
                System.Diagnostics.Trace.WriteLine(line);
                try
                {
                    string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, now.ToString("yyyy-MM-dd") + ".log"), line + Environment.NewLine);
                }
                catch (Exception)
                {
                    // A folder the program may not write to loses the file copy only; callers log
                    // from their own catch blocks, so this must not throw.
                }
            }
        }
    }
}
