/*
 * Checks a remote XML catalog for a newer version of one application and hands the update over to
 * a separate utility program. Check downloads the catalog, collects the update servers and the
 * target app's path and history-file name, probes the servers until one answers, downloads the
 * utility and the history file into the executable's folder, then compares version codes. Update
 * must follow a successful Check: it starts a named-pipe server, launches the utility, answers its
 * pipe messages with the host list as JSON, and raises OnCompleted once the utility acknowledges.
 * Create allows only one instance per process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Net;
using System.Xml;
using System.Net.Json;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;

namespace Util.Update
{
    public class UpdateChecker
    {
        /// <summary>
        /// Set by the first Create call and never reset, so every later Create in the same process
        /// returns null.
        /// </summary>
        private static bool bCreated = false;

        /// <summary>
        /// Name the IPC server listens under when Update starts it.
        /// </summary>
        private readonly string IPCPipeName = "xupdate";
        /// <summary>
        /// Filled by Check from the catalog's servers element and never cleared, so a second Check
        /// appends the same servers again; GetActiveUpdateServer probes them in this list order.
        /// </summary>
        private List<Host> hosts = new List<Host>();

        public string TargetType { get; private set; }
        public string TargetApp { get; private set; }
        public delegate void MessageEventHandler(string msg);
        public event MessageEventHandler OnMessage;
        public event EventHandler OnCompleted;

        public string CurrentVersion { get; private set; }
        public int CurrentVersionCode { get; private set; }
        public string LastVersion { get; private set; }
        public int LastVersionCode { get; private set; }

        /// <summary>
        /// Both are taken from the matching product entry in the catalog and stay empty if no
        /// TargetType/TargetApp entry matches; app_history is later resolved inside the
        /// executable's folder for download, reading and removal.
        /// </summary>
        string app_path = string.Empty;
        string app_history = string.Empty;
        /// <summary>
        /// The first host that answered the probe; Update dereferences it, so it is set only once
        /// Check gets past the server probe.
        /// </summary>
        private Host _UpdateServer = null;

        /// <summary>
        /// Private so that instances come only through Create and its one-per-process flag.
        /// </summary>
        private UpdateChecker(string target_type, string target_app, string version, int version_code)
        {
            TargetType = target_type;
            TargetApp = target_app;
            CurrentVersion = version;
            CurrentVersionCode = version_code;
        }

        /// <summary>
        /// Returns null on every call after the first, even if the first instance is no longer in
        /// use.
        /// </summary>
        public static UpdateChecker Create(string target_type, string target_app, string version, int version_code)
        {
            if (bCreated) return null;
            bCreated = true;
            return new UpdateChecker(target_type, target_app, version, version_code);
        }
        /// <summary>
        /// All progress and error text goes through here; with no OnMessage subscriber it is
        /// dropped.
        /// </summary>
        private void MessageGen(string msg)
        {
            if (OnMessage != null) OnMessage(msg);
        }
        private string GetMainAppPath()
        {
            // Folder of the assembly that contains this class, which every downloaded, read or
            // removed file is resolved against.
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Resolves name against the executable's folder and rejects any result outside it. With
        /// base C:\App, "history.xml" gives C:\App\history.xml, while "..\x.exe" resolves to
        /// C:\x.exe, which lacks the prefix C:\App\ and throws ArgumentException; a null or empty
        /// name resolves to C:\App itself and throws too.
        /// </summary>
        private string GetAppFilePath(string name)
        {
            string basePath = Path.GetFullPath(GetMainAppPath());
            // The prefix ends in a separator so that a sibling folder such as C:\App2 cannot pass
            // the StartsWith test; a root folder like C:\ already ends in one.
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name ?? string.Empty));
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(string.Format("Invalid file name: {0}", name));
            return fullPath;
        }

        /// <summary>
        /// Returns true only when every step succeeds and the history file's version code is
        /// greater than CurrentVersionCode. Most failures are reported through OnMessage and return
        /// false, but errors in catalog content or in the two file downloads are only printed to
        /// the console, leaving the later file checks to decide.
        /// </summary>
        public bool Check(string update_router_server_url)
        {
            using (WebClient wc = new WebClient())
            {
                byte[] arr_data = null;
                try
                {
                    arr_data = wc.DownloadData(update_router_server_url);
                }
                catch (Exception ex)
                {
                    MessageGen(string.Format("Update information downloading has been failed: {0}", ex.Message));
                    return false;
                }

                // The bytes are decoded with the system default encoding, not according to any XML
                // declaration.
                string result = Encoding.Default.GetString(arr_data);

                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTD references in the downloaded catalog
                // are not fetched.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(result);
                }
                catch (XmlException ex)
                {
                    MessageGen(string.Format("Update information parsing has been failed: {0}", ex.Message));
                    return false;
                }

                MessageGen("호스트 정보 추출 시작");
                XmlNode root = doc.DocumentElement;
                if (root != null)
                {
                    // One try covers the whole catalog walk. A non-numeric port throws from
                    // Convert.ToInt32 and is only printed; every node after it is skipped, while
                    // hosts already added are kept.
                    try
                    {
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case "servers":
                                    string host_addr = string.Empty;
                                    int port = 0;
                                    string utility = string.Empty;
                                    foreach (XmlNode server in node.ChildNodes)
                                    {
                                        // Reset for each server so that a missing attribute yields
                                        // an empty string or port 0 rather than the previous
                                        // server's value.
                                        host_addr = string.Empty;
                                        port = 0;
                                        utility = string.Empty;
                                        foreach (XmlAttribute att in server.Attributes)
                                        {
                                            switch (att.Name)
                                            {
                                                case "addr":
                                                    host_addr = att.Value;
                                                    break;
                                                case "port":
                                                    port = Convert.ToInt32(att.Value);
                                                    break;
                                                case "util":
                                                    utility = att.Value;
                                                    break;
                                            }
                                        }
                                        Host host = new Host()
                                        {
                                            Addr = host_addr,
                                            Port = port,
                                            Utility = utility
                                        };
                                        hosts.Add(host);
                                    }
                                    break;
                                case "product":
                                    // Only the first child named TargetType and, inside it, the
                                    // first child named TargetApp are read; the breaks stop at
                                    // those matches.
                                    foreach (XmlNode product_type in node.ChildNodes)
                                    {
                                        if (product_type.Name == TargetType)
                                        {
                                            foreach (XmlNode app in product_type.ChildNodes)
                                            {
                                                if (app.Name == TargetApp)
                                                {
                                                    foreach (XmlAttribute att in app.Attributes)
                                                    {
                                                        switch (att.Name)
                                                        {
                                                            case "path":
                                                                app_path = att.Value;
                                                                break;
                                                            case "history":
                                                                app_history = att.Value;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                MessageGen("호스트 정보 추출 종료");

                MessageGen("파일 다운로드 시작");
                // Here ut only holds the chosen host string.
                UserToken ut = new UserToken();

                // Reuses the same WebClient for the probe and for the downloads that follow.
                _UpdateServer = GetActiveUpdateServer(wc);
                if (_UpdateServer == null)
                {
                    MessageGen("접속 가능한 업데이트 서버를 찾지 못했습니다.");
                    return false;
                }

                ut.Host = string.Format("{0}:{1}", _UpdateServer.Addr, _UpdateServer.Port);

                string folder_path = app_path.Replace("$host", ut.Host);
                // Both files are saved into the executable's folder under their catalog names. A
                // failure here is only printed, and CheckExistFiles below then catches a missing
                // history file.
                try
                {
                    string filename = GetAppFilePath(_UpdateServer.Utility);
                    wc.DownloadFile(new Uri(string.Format("{0}/{1}", ut.Host, _UpdateServer.Utility)), filename);

                    filename = GetAppFilePath(app_history);
                    wc.DownloadFile(new Uri(string.Format("{0}/{1}", folder_path, app_history)), filename);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                // The order matters because CheckLastestVersion reads the history file, so its
                // presence is checked first.
                if (!CheckExistFiles()) return false;
                else MessageGen("요구 파일 확인 완료");

                if (!CheckCurrentVersion()) return false;
                else MessageGen("현재 버전 확인 완료");

                if (!CheckLastestVersion()) return false;
                else MessageGen("최종 버전 확인 완료");

                // Example: a current code of 3 and a last code of 5 returns true; equal codes, or
                // a last code lower than the current one, return false.
                if (!(CurrentVersionCode < LastVersionCode)) return false;
                else MessageGen("업데이트 정보 존재함");
            }
            return true;
        }

        /// <summary>
        /// Starts the pipe server before launching the utility. Returning true only means the
        /// utility process started; completion is signalled later by OnCompleted from the pipe
        /// handler. Requires a prior Check that set _UpdateServer.
        /// </summary>
        public bool Update()
        {
            IPCServer ipcServer = new IPCServer(IPCPipeName);
            ipcServer.OnRecv += new IPCServer.AsyncIPCEventHandler(ipcServer_OnRecv);
            ipcServer.Start();

            try
            {
                string filename = GetAppFilePath(_UpdateServer.Utility);

                // Runs the utility from the executable's folder, where Check saved it.
                Process registPcpro = System.Diagnostics.Process.Start(filename);
            }
            catch (Exception ex)
            {
                MessageGen("Util Path: " + _UpdateServer.Utility);
                MessageGen(ex.Message);
                // Closes the server on a launch failure so that the pipe does not stay open.
                ipcServer.Close();
                return false;
            }
            MessageGen("업데이트 정보 전달 대기");
            return true;
        }

        /// <summary>
        /// Validates only the values passed to Create: an empty version string or a code of zero or
        /// below fails. A null version string throws here instead.
        /// </summary>
        bool CheckCurrentVersion()
        {
            if (CurrentVersion.Length <= 0)
            {
                MessageGen("버전이 유효하지 않습니다.");
                return false;
            }
            if (CurrentVersionCode <= 0)
            {
                MessageGen("버전 코드가 유효하지 않습니다.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the latest version from the root element of the downloaded history file: the code
        /// attribute becomes LastVersion and the number attribute becomes LastVersionCode. A
        /// missing attribute or a non-numeric number is caught and returns false; a document with
        /// no root leaves both values unchanged and returns true.
        /// </summary>
        bool CheckLastestVersion()
        {
            bool ret = true;
            string fullname = GetAppFilePath(app_history);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(fullname);
            }
            catch (XmlException ex)
            {
                MessageGen(string.Format("Update history parsing has been failed: {0}", ex.Message));
                return false;
            }

            XmlNode root = doc.DocumentElement;
            if (root != null)
            {
                try
                {
                    XmlNode code_node = root.Attributes.GetNamedItem("code");
                    XmlNode number_node = root.Attributes.GetNamedItem("number");

                    LastVersion = code_node.Value;
                    LastVersionCode = Convert.ToInt32(number_node.Value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    ret = false;
                }
            }
            return ret;
        }

        bool IsExistFile(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            return fi.Exists;
        }

        /// <summary>
        /// Resolves the history path first, so an empty name or one that escapes the folder is
        /// reported and fails rather than throwing.
        /// </summary>
        bool CheckExistFiles()
        {
            string fullname;
            try
            {
                fullname = GetAppFilePath(app_history);
            }
            catch (Exception ex)
            {
                MessageGen(ex.Message);
                return false;
            }
            bool isExist_history = IsExistFile(fullname);
            if (!isExist_history)
            {
                MessageGen(string.Format("{0} 파일이 존재하지 않습니다.", fullname));
                return false;
            }
            return true;
        }

        Host GetActiveUpdateServer(WebClient wc)
        {
            string source = string.Empty;
            string result = string.Empty;
            foreach (Host host in hosts)
            {
                source = string.Format("{0}:{1}/hello.html", host.Addr, host.Port);
                try
                {
                    result = wc.DownloadString(source);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    continue;
                }
                result = result.Trim();
                if (result == "Hello")
                    return host;
            }
            return null;
        }

        /// <summary>
        /// Handler for IPCServer.OnRecv. The sender is the same server, so replies and the close go
        /// back over that pipe.
        /// </summary>
        private void ipcServer_OnRecv(object sender, AsyncIPCArgs e)
        {
            string message = e.Message;
            IPCServer ipcServer = sender as IPCServer;

            IPCMessageProc(ipcServer, message);
        }

        /// <summary>
        /// Messages are JSON objects with a message field. "connected" triggers sending the host
        /// list, and "host_recv_result" passes its value field on; other types are ignored.
        /// </summary>
        private void IPCMessageProc(IPCServer ipcServer, string msg)
        {
            JsonTextParser parser = new JsonTextParser();
            JsonObject obj = parser.Parse(msg);
            JsonObjectCollection col = obj as JsonObjectCollection;

            string type = col["message"].GetValue().ToString();

            switch (type)
            {
                case "connected":
                    MessageGen("updater 접속 완료");
                    ipcServer.Send(HostListToJsonString());
                    MessageGen("호스트 정보 전송");
                    break;
                case "host_recv_result":
                    CheckIPCHostRecvResult(ipcServer, col["value"].GetValue().ToString());
                    break;
            }
        }
        /// <summary>
        /// Both outcomes close the pipe server; only "ok" raises OnCompleted, with null event args.
        /// </summary>
        private void CheckIPCHostRecvResult(IPCServer ipcServer, string msg)
        {
            switch (msg)
            {
                case "ok":
                    MessageGen("호스트 정보 전달 완료");
                    ipcServer.Close();
                    if (OnCompleted != null) OnCompleted(this, null);
                    break;
                default:
                    Console.WriteLine(msg);
                    ipcServer.Close();
                    break;
            }
        }
        /// <summary>
        /// Builds the reply for the utility: this process's name plus .exe, the history file name,
        /// both version strings and codes, and a host array. Every host entry carries the raw
        /// app_path with its $host placeholder still unreplaced.
        /// </summary>
        private string HostListToJsonString()
        {
            JsonObjectCollection col = new JsonObjectCollection();
            JsonStringValue string_value = new JsonStringValue("message", "host");
            col.Add(string_value);
            string_value = new JsonStringValue("app_filename", System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe");
            MessageGen("ProcName: " + System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            col.Add(string_value);
            string_value = new JsonStringValue("history_file", app_history);
            col.Add(string_value);
            string_value = new JsonStringValue("cur_ver", CurrentVersion);
            col.Add(string_value);
            string_value = new JsonStringValue("last_ver", LastVersion);
            col.Add(string_value);
            JsonNumericValue number_value = new JsonNumericValue("cur_ver_num", CurrentVersionCode);
            col.Add(number_value);
            number_value = new JsonNumericValue("last_ver_num", LastVersionCode);
            col.Add(number_value);

            JsonArrayCollection arr = new JsonArrayCollection("host");
            foreach (Host each_host in hosts)
            {
                JsonObjectCollection host_col = new JsonObjectCollection();
                JsonStringValue host_addr_value = new JsonStringValue("addr", each_host.Addr);
                JsonNumericValue numeric_host_port_value = new JsonNumericValue("port", each_host.Port);
                JsonStringValue host_app_path_value = new JsonStringValue("appPath", app_path);

                host_col.Add(host_addr_value);
                host_col.Add(numeric_host_port_value);
                host_col.Add(host_app_path_value);

                arr.Add(host_col);
            }
            col.Add(arr);
            string str = col.ToString();
            return str;
        }

        /// <summary>
        /// Reports a download's percentage and received byte count through OnMessage.
        /// </summary>
        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            MessageGen(string.Format("{0}%, {1}bytes received", e.ProgressPercentage, e.BytesReceived));
        }
        /// <summary>
        /// Chains downloads: each completion starts the token's next file asynchronously with the
        /// same token, and reports completion once none remain.
        /// </summary>
        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine();
            UserToken ut = e.UserState as UserToken;
            WebClient wc = sender as WebClient;

            if (ut.IsExistNextFile())
            {
                DownloadInfo download_info = ut.GetNextFile();
                wc.DownloadFileAsync(new Uri(download_info.FullPath), download_info.FileName, ut);
            }
            else
            {
                MessageGen("Download completed.");
            }
        }

        /// <summary>
        /// Deletes the downloaded history file from the executable's folder; a name that does not
        /// resolve inside the folder is logged, and nothing is deleted.
        /// </summary>
        public void RemoveFilesRelatedUpdate()
        {
            string fullname;
            try
            {
                fullname = GetAppFilePath(app_history);
            }
            catch (Exception ex)
            {
                Logging.PrintLog(ex.Message);
                return;
            }
            RemoveFile(fullname);
        }
        /// <summary>
        /// A missing file is only logged, so repeated calls do not throw.
        /// </summary>
        void RemoveFile(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            if (fi.Exists)
            {
                Logging.PrintLog("history.xml 존재함");
                fi.Delete();
            }
            else
            {
                Logging.PrintLog("history.xml 존재안함");
            }
        }
    }
}
