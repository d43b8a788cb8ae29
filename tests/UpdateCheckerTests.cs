/*
 * Runs the update checker against a small HttpListener server on a free loopback port. The server
 * returns fixed bodies for the update list, a broken list, the greeting, the updater and the
 * version history, and 404 for anything else. The test checks a port where nothing answers, then
 * the broken list, then the good list, and reads the newest version found. Files the check
 * downloads into the Util assembly's folder are deleted in the finally.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Util.Update;
using Xunit;

namespace Tests
{
    public class UpdateCheckerTests
    {
        /// <summary>
        /// Serves the update list, the server greeting, the updater and the version history on
        /// 127.0.0.1, as an update server would.
        /// </summary>
        sealed class UpdateServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public int Port { get; private set; }

            public UpdateServer()
            {
                Port = Wait.FreePort();
                // HttpListener prefixes must end in a slash. This one accepts every path on the
                // chosen port.
                listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
                listener.Start();
                // Requests are served one at a time on a pool thread.
                Task.Run(Serve);
            }

            string Answer(string path)
            {
                switch (path)
                {
                    case "/update.xml":
                        // The list names this server, with test_updater.bin as the util file, and
                        // a monitor/hvac product whose history is test_history.xml under
                        // "$host/hvac".
                        return "<update><servers><server addr=\"http://127.0.0.1\" port=\"" + Port + "\" util=\"test_updater.bin\" /></servers>"
                             + "<product><monitor><hvac path=\"$host/hvac\" history=\"test_history.xml\" /></monitor></product></update>";
                    case "/broken.xml": return "<update><servers>";
                    case "/hello.html": return "Hello";
                    case "/test_updater.bin": return "updater";
                    // This is the path that "$host/hvac" plus the history name reaches on this
                    // server. Its code 1.2.0 and number 12 are what the test expects to be found.
                    case "/hvac/test_history.xml": return "<history code=\"1.2.0\" number=\"12\" />";
                    // Null marks an unknown path; Serve answers it with 404.
                    default: return null;
                }
            }

            void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once the listener is stopped, which ends this loop.
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    string body = Answer(ctx.Request.Url.AbsolutePath);
                    if (body == null) ctx.Response.StatusCode = 404;
                    else
                    {
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        ctx.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    // Closing sends the response, with status 200 when none was set.
                    ctx.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Stop();
                listener.Close();
            }
        }

        [Fact]
        public void CheckFindsANewerVersionOnTheServedListAndFailsWhereNothingAnswers()
        {
            // Only one checker can be created per process.
            UpdateChecker checker = UpdateChecker.Create("monitor", "hvac", "1.1.0", 11);
            string dir = Path.GetDirectoryName(typeof(UpdateChecker).Assembly.Location);
            try
            {
                // A port just found free has no listener, so the check returns false instead of
                // throwing.
                Assert.False(checker.Check(string.Format("http://127.0.0.1:{0}/update.xml", Wait.FreePort())));

                using (UpdateServer server = new UpdateServer())
                {
                    // A list that is not well-formed XML is a failed check, not an exception.
                    Assert.False(checker.Check(string.Format("http://127.0.0.1:{0}/broken.xml", server.Port)));
                    Assert.True(checker.Check(string.Format("http://127.0.0.1:{0}/update.xml", server.Port)));
                }
                // Read after the server is disposed: the results of the last successful check are
                // kept on the checker.
                Assert.Equal("1.2.0", checker.LastVersion);
                Assert.Equal(12, checker.LastVersionCode);
            }
            finally
            {
                // File.Delete does nothing when the file is missing, so cleanup cannot fail when a
                // check downloaded nothing.
                File.Delete(Path.Combine(dir, "test_updater.bin"));
                File.Delete(Path.Combine(dir, "test_history.xml"));
            }
        }
    }
}
