/*
 * Keeps the in-memory set of floor plans, each keyed by a string and holding panels keyed by
 * "converter|controller", and mirrors it to fpp.xml beside the executing assembly. One lazily
 * created instance loads that file in its constructor. Adding or editing a plan copies its image
 * into an fpp_img folder and stores the copy's path. Most mutating methods rewrite the whole file
 * through ExportToXml, but the positional UpdateFPPInfo and the IsMovablePanel setter change
 * memory only, so a later export is needed to save them. When the last plan is removed, export
 * deletes the file and the image folder instead of writing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Reflection;
using System.IO;

namespace XProtocol.FPContainer
{
    class FPPManager
    {
        /// <summary>
        /// Double-checked locking: volatile makes the fully constructed instance visible to other
        /// threads once the outer null check sees it.
        /// </summary>
        private static volatile FPPManager mInstance;
        private static object syncRoot = new Object();
        public static string FPPXMLFILE = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\fpp.xml";

        Dictionary<string, FPContainer> fPContainerList;
        /// <summary>
        /// Saved as the root "movable" attribute; it reads back as false when that attribute is
        /// absent.
        /// </summary>
        Boolean isMovablePanel;
    
        /// <summary>
        /// The first access builds the manager, which also reads fpp.xml.
        /// </summary>
        public static FPPManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (syncRoot)
                    {
                        if (mInstance == null)
                            mInstance = new FPPManager();
                    }
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Returns the live dictionary itself; the window binds to it, and callers change its
        /// containers directly.
        /// </summary>
        public Dictionary<string, FPContainer> FPContainerList
        {
            get { return fPContainerList; }
            private set { fPContainerList = value; }
        }

        public Boolean IsMovablePanel
        {
            get { return isMovablePanel; }
            set { isMovablePanel = value; }
        }

        private FPPManager()
        {
            // Created before LoadFPPInfo, because the loader adds plans into it.
            this.FPContainerList = new Dictionary<string, FPContainer>();
            LoadFPPInfo();
        }

        public FPContainer AddFPContainer(string name, string imgPath)
        {            
            FPContainer container = null;
            //고유번호를 만들어야 함
            string key = DateTime.Now.ToString("yyyyMMddhhmmss");

            // 1. 도면 이미지를 설정 폴더에 복사해 둠.
            string dest_filename = RegisterPlateImage(imgPath);

            container = new FPContainer(key, name, dest_filename);
            FPContainerList.Add(key, container);

            ExportToXml();

            return container;
        }

        // 1. 지정 폴더가 있는지 봄. 없으면 만들기.
        // 2. 만약 같은 이름의 파일이 있을 경우 강제로 100번 이내 범위의 난수를 발생 시켜서 다시 도면 이미지 이름의 뒷부분에 붙여줌.
        // 3. 도면 이미지를 설정 폴더에 복사해 둠.
        private string RegisterPlateImage(string source)
        {
            string dest_path =  Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\fpp_img";

            // 만약 폴더가 없으면 만듬.
            DirectoryInfo dest_dirInfo = new DirectoryInfo(dest_path);
            if (dest_dirInfo.Exists == false)
                dest_dirInfo.Create();

            //복사할 파일 정보 얻기
            FileInfo source_fInfo = new FileInfo(source);

            string dest_filename =  Path.GetFileName(source), 
                    dest_path_filename = dest_path + "\\" + dest_filename;

            FileInfo dest_fInfo = new FileInfo(dest_path_filename);
            if(dest_fInfo.Exists)
            {
                // Each retry suffixes the previous candidate. For example, "plan.png" taken
                // becomes "plan_042.png", and if that is taken too, "plan_042_017.png", until a
                // free name is found.
                do
                {
                    dest_path_filename = dest_path + "\\" + RegenFileName(Path.GetFileName(dest_path_filename));

                    dest_fInfo = new FileInfo(dest_path_filename);
                }
                while(dest_fInfo.Exists);

                // 파일 복사
                source_fInfo.CopyTo(dest_path_filename, true);
            }
            else
                source_fInfo.CopyTo(dest_path_filename, true);

            return dest_path_filename;
        }

        // 파일 이름 뒤에 100 미만의 난수 3자리를 붙여서 생성함.
        private string RegenFileName(string filename)
        {
            string ret = string.Empty;
            int dot = filename.LastIndexOf('.');
            // A dot at position 0 counts as no extension, so ".hidden" with 5 becomes
            // ".hidden_005".
            if (dot > 0)
            {
                Random random = new Random();
                // Next(1, 100) yields 1 to 99, padded to three digits. For example, "plan.png"
                // with 7 becomes "plan_007.png". The suffix is applied to the name passed in, so
                // a caller retrying with a suffixed name gets a longer, fresh name.
                int rand = random.Next(1, 100);

                ret = string.Format("{0}_{1:D3}.{2}", filename.Substring(0, dot), rand, filename.Substring(dot + 1));
            }
            else
            {
                Random random = new Random();
                int rand = random.Next(1, 100);

                ret = string.Format("{0}_{1:D3}", filename, rand);
            }

            return ret;
        }

        /// <summary>
        /// An unknown key does nothing. Otherwise the image is always copied again through
        /// RegisterPlateImage, even when imgPath is the plan's current file.
        /// </summary>
        public void UpdateFPContainer(string fpKey, string name, string imgPath)
        {
            if (FPContainerList.ContainsKey(fpKey))
            {
                FPContainer container = FPContainerList[fpKey];
                if (container != null)
                {
                    container.Name = name;

                    string dest_filename = RegisterPlateImage(imgPath);
                    container.ImgPath = dest_filename;

                    ExportToXml();
                }
            }
        }

        /// <summary>
        /// When this removes the last plan, ExportToXml deletes fpp.xml and the whole fpp_img
        /// folder.
        /// </summary>
        public void RemoveFPContainer(string fpKey)
        {
            if(FPContainerList.ContainsKey(fpKey))
            {
                FPContainer container = FPContainerList[fpKey];
                container.Clear();
                FPContainerList.Remove(fpKey);

                ExportToXml();
            }
        }

        /// <summary>
        /// An existing panel only gets its position and size; title and panel_key apply only when a
        /// new panel is added. Nothing is written to disk here, and LoadFPPForController also calls
        /// this, so loading does not rewrite the file.
        /// </summary>
        public void UpdateFPPInfo(string fpKey, ushort converter_id, byte controller_id, string title, string panel_key, double x, double y, double width, double height)
        {
            if (FPContainerList.ContainsKey(fpKey))
            {
                FPContainer container = FPContainerList[fpKey];
                if (container != null)
                {
                    FPPInfo info = container.FindFPPInfo(converter_id, controller_id);
                    if(info != null)
                    {
                        info.X = x;
                        info.Y = y;
                        info.Width = width;
                        info.Height = height;
                    }
                    else
                    {
                        container.Add(converter_id, controller_id, title, panel_key, x, y, width, height);
                    }
                }
            }
        }

        public void UpdateFPPInfo(ushort converter_id, byte controller_id, string title)
        {
            foreach(KeyValuePair<string, FPContainer> kvp in FPContainerList)
            {
                if(kvp.Value != null)
                {
                    // Panel keys take the form converter|controller, e.g. converter 3 and
                    // controller 12 give "3|12". Only the first plan holding that key is changed,
                    // and the file is written only when a match is found.
                    string key = string.Format("{0}|{1}", converter_id, controller_id);
                    if(kvp.Value.FPPInfoList.ContainsKey(key))
                    {
                        FPPInfo info = kvp.Value.FPPInfoList[key];
                        info.Title = title;
                        ExportToXml();
                        break;
                    }
                }
            }
        }

        public void RemoveFPPInfo(string fpKey, ushort converter_id, byte controller_id)
        {
            if (FPContainerList.ContainsKey(fpKey))
            {
                FPContainer container = FPContainerList[fpKey];
                if (container != null)
                {
                    // The file is rewritten even when the plan had no such panel.
                    container.Remove(converter_id, controller_id);
                    ExportToXml();
                }
            }
        }

        /// <summary>
        /// Searches every plan and removes the panel from the first one that has it, going straight
        /// through FPPInfoList.
        /// </summary>
        public void RemoveFPPInfo(ushort converter_id, byte controller_id)
        {
            foreach (KeyValuePair<string, FPContainer> kvp in FPContainerList)
            {
                if (kvp.Value != null)
                {
                    string key = string.Format("{0}|{1}", converter_id, controller_id);
                    if (kvp.Value.FPPInfoList.ContainsKey(key))
                    {
                        kvp.Value.FPPInfoList.Remove(key);
                        ExportToXml();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no plan holds that converter and controller pair.
        /// </summary>
        public FPPInfo FindFPPInfo(ushort converter_id, byte controller_id)
        {
            FPPInfo ret = null;

            foreach (KeyValuePair<string, FPContainer> kvp in FPContainerList)
            {
                if (kvp.Value != null)
                {
                     string key = string.Format("{0}|{1}", converter_id, controller_id);
                     if (kvp.Value.FPPInfoList.ContainsKey(key))
                     {
                         ret = kvp.Value.FPPInfoList[key];
                         break;
                     }
                }
            }

            return ret;
        }

        public void ExportToXml()
        {
            if (FPContainerList.Count > 0)
            {
                XmlTextWriter writer = new XmlTextWriter(FPPXMLFILE, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();

                writer.WriteStartElement("list");
                // Written as "True" or "False", which Convert.ToBoolean reads back.
                writer.WriteAttributeString("movable", IsMovablePanel.ToString());

                foreach (KeyValuePair<string, FPContainer> kvp in FPContainerList)
                {
                    writer.WriteStartElement("fp");
                    writer.WriteAttributeString("key", kvp.Value.Key);
                    writer.WriteAttributeString("name", kvp.Value.Name);
                    writer.WriteAttributeString("src", kvp.Value.ImgPath);

                    foreach (KeyValuePair<string, FPPInfo> kvp2 in kvp.Value.FPPInfoList)
                    {
                        writer.WriteStartElement("panel");

                        writer.WriteAttributeString("converter", kvp2.Value.ConverterID.ToString());
                        writer.WriteAttributeString("controller", kvp2.Value.ControllerID.ToString());
                        writer.WriteAttributeString("title", kvp2.Value.Title);
                        writer.WriteAttributeString("panel_key", kvp2.Value.PanelKey);
                        writer.WriteAttributeString("x", kvp2.Value.X.ToString());
                        writer.WriteAttributeString("y", kvp2.Value.Y.ToString());
                        writer.WriteAttributeString("width", kvp2.Value.Width.ToString());
                        writer.WriteAttributeString("height", kvp2.Value.Height.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();

                writer.Flush();
                writer.Close();
            }
            else
            {
                //파일 있으면 삭제하기
                File.Delete(FPPXMLFILE);

                //이미지 저장 폴더 삭제하기
                string dest_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\fpp_img";
                DirectoryInfo dest_dirInfo = new DirectoryInfo(dest_path);
                if (dest_dirInfo.Exists == true)
                    dest_dirInfo.Delete(true);
            }
        }

        private bool ExistXMLFile(string file)
        {
            FileInfo fInfo = new FileInfo(file);
            return fInfo.Exists;
        }

        /// <summary>
        /// Adds to the existing dictionary without clearing it, so calling it again skips already
        /// loaded keys as duplicates. A missing file or unreadable XML is logged, and the plans
        /// added so far are kept.
        /// </summary>
        public void LoadFPPInfo()
        {
            try
            {
                if (ExistXMLFile(FPPXMLFILE) == false)
                    throw new Exception(XLanguage.XLang.Instance.Res2Str("not_found_floor_plan_info_file"));


                XmlDocument doc = new XmlDocument();
                doc.Load(FPPXMLFILE);

                XmlNode root = doc.DocumentElement;
                if(root != null)
                {
                    // A value that Convert.ToBoolean cannot parse throws FormatException, which
                    // the outer catch logs, ending the whole load.
                    XmlNode node = root.Attributes.GetNamedItem("movable");
                    if(node != null)
                        IsMovablePanel = Convert.ToBoolean(node.Value);
                    else
                        IsMovablePanel = false;

                    XmlNodeList list = root.ChildNodes;

                    for (int i = 0; i < list.Count; ++i)
                    {
                        // Every child of the root is taken as a plan. A missing key, name or src
                        // attribute throws, which skips that plan, and the load goes on with the
                        // next one.
                        XmlNode fpContainer = list[i];
                        try
                        {
                        if (fpContainer != null)
                        {
                            XmlNode fpKey = fpContainer.Attributes.GetNamedItem("key");
                            string key = fpKey.Value;

                            XmlNode fpName = fpContainer.Attributes.GetNamedItem("name");
                            string name = fpName.Value;

                            XmlNode fpSrc = fpContainer.Attributes.GetNamedItem("src");
                            string src = fpSrc.Value;

                            //FP 추가
                            FPContainer fp = new FPContainer(key, name, src);
                            // A duplicate key throws ArgumentException and skips that plan.
                            FPContainerList.Add(key, fp);

                            //FP의 컨버터 또는 컨트롤러 추가
                            LoadFPPForController(fp, fpContainer);
                        }
                        }
                        catch (Exception ex)
                        {
                            Util.Logging.PrintLog("LoadFPPInfo step1 : " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("LoadFPPInfo step1 : " + ex.Message);
            }
        }

        /// <summary>
        /// Each child element is read as a panel and passed through UpdateFPPInfo, so a repeated
        /// converter and controller pair within one plan only overwrites the earlier panel's
        /// geometry.
        /// </summary>
        private void LoadFPPForController(FPContainer fp, XmlNode fpContainer)
        {
            if (fp == null) return;
            if (fpContainer == null) return;

            XmlNodeList panels = fpContainer.ChildNodes;
            for (int i = 0; i < panels.Count; ++i)
            {
                XmlNode panel = panels[i];
                if (panel != null)
                {
                    // A missing attribute leads to NullReferenceException below, which reaches the
                    // per-plan catch in LoadFPPInfo; the plan stays listed with the panels read
                    // before the failure.
                    XmlNode converter_id = panel.Attributes.GetNamedItem("converter");
                    XmlNode controller_id = panel.Attributes.GetNamedItem("controller");
                    XmlNode title = panel.Attributes.GetNamedItem("title");
                    XmlNode panel_key = panel.Attributes.GetNamedItem("panel_key");
                    XmlNode x = panel.Attributes.GetNamedItem("x");
                    XmlNode y = panel.Attributes.GetNamedItem("y");
                    XmlNode width = panel.Attributes.GetNamedItem("width");
                    XmlNode height = panel.Attributes.GetNamedItem("height");

                    // The converter id must fit a ushort (0–65535) and the controller id a byte
                    // (0–255). A value out of range throws OverflowException, which aborts the
                    // rest of this plan's panels.
                    UpdateFPPInfo(fp.Key, 
                            Convert.ToUInt16(converter_id.Value), 
                            Convert.ToByte(controller_id.Value), 
                            title.Value, 
                            panel_key.Value,
                            Convert.ToDouble(x.Value), 
                            Convert.ToDouble(y.Value), 
                            Convert.ToDouble(width.Value), 
                            Convert.ToDouble(height.Value));
                }
            }
        }
    }
}
