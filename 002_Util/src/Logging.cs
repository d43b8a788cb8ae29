using System;

namespace Util
{
    /// <summary>
    /// Writes a time-stamped line to the console and to the debug/trace listeners.
    /// </summary>
    public class Logging
    {
        private static readonly object lockObject = new object();

        public static void PrintLog(string message)
        {
            string line = string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] {1}", DateTime.Now, message);
            lock (lockObject)
            {
                Console.WriteLine(line);
                System.Diagnostics.Trace.WriteLine(line);
            }
        }
    }
}
