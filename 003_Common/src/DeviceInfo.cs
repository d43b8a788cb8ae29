/*
 * Stores converter and controller settings in DeviceInfo.xml, in the directory of the executing
 * assembly, and reads them back by raising events. The constructor creates an empty file if none
 * exists. RestoreDeviceInfo reads each child of the root element as a converter and raises the
 * converter events to get an ID. It then reads each nested controller node and raises either the
 * additional-info event or a plain controller event. Both SaveALLDeviceInfo overloads reset the
 * file with CreateDeviceInfoXML and then write Converter, Controller, AdditionalData and Data
 * elements. The bRestoring flag makes every write path a no-op while a restore is running.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Util;

namespace Common
{

    /// <summary>
    /// Every file access builds the same path from appPath, a backslash and xmlName, so all methods
    /// read and write one file.
    /// </summary>
    public class DeviceInfo
    {
        #region EventList

        /// <summary>
        /// 복원된 Converter 정보를 리턴한다.
        /// </summary>
        public event RestoreConverterEventHadler RestoreConverterEvent;
        /// <summary>
        /// A handler gets the serial settings of a restored Converter and returns a Converter. The
        /// returned object's ID becomes converter_id for the controller nodes under that converter.
        /// </summary>
        public delegate Converter RestoreConverterEventHadler(int comport, int baudrate, bool bEnableDTR, bool bEnableRTS, string name, string remark);

        /// <summary>
        /// 복원된 ConverterBase 정보를 리턴한다.
        /// </summary>
        public event RestoreConverterBaseEventHadler RestoreConverterBaseEvent;
        /// <summary>
        /// A handler gets the restored ConverterBase and returns an object whose ID is used as
        /// converter_id. It is raised after RestoreConverterEvent, so when both have subscribers
        /// this ID wins.
        /// </summary>
        public delegate ConverterBase RestoreConverterBaseEventHadler(ConverterBase converter);

        /// <summary>
        /// 복워된 Controller의 정보를 리턴한다. ConvertBase에서 사용한다.
        /// </summary>
        public event RestoreControllerEventHadler RestoreControllerEvent;

        /// <summary>
        /// 복원된 Controller의 정보를 리턴한다. Converter에서 사용한다.
        /// </summary>
        public event RestoreControllerEventHadler RestoreControllerEvent2;
        /// <summary>
        /// Both plain controller events share this signature, and RestoreDeviceInfo ignores the
        /// return value. RestoreControllerEvent2 is raised only when RestoreControllerEvent has no
        /// subscribers.
        /// </summary>
        public delegate Controller RestoreControllerEventHadler(ushort converter_id, byte controller_id, string name, string protocolKey, string remark, ushort start_tag_address, ushort end_tag_address, bool bSMSSend);

        /// <summary>
        /// 복원된 Controller의 추가 정보를 리턴한다. Key - Value 로 정보가 있다.
        /// </summary>
        public event RestoreControllerAddtionalIfoEventHadler RestoreControllerAddtionalInfoEvent;
        /// <summary>
        /// Raised once for each AdditionalData child of a controller node. The key is that child's
        /// Name attribute and the list holds the Value attributes of its Data children in document
        /// order. The return value is ignored.
        /// </summary>
        public delegate Controller RestoreControllerAddtionalIfoEventHadler(ushort converter_id, byte controller_id, string name, string protocolKey, string remark, ushort start_tag_address, ushort end_tag_address, bool bSMSSend, string key, List<string> list);


        public event RestoreControllerAddtionalIfoEventHadler2 RestoreControllerAddtionalInfoEvent2;
        public delegate Controller RestoreControllerAddtionalIfoEventHadler2(ushort converter_id, byte controller_id, string name, string protocolKey, string remark, ushort start_tag_address, ushort end_tag_address, bool bSMSSend, string key, List<object> list);

        #endregion

        /// <summary>
        /// Stays true for the whole of RestoreDeviceInfo. While it is set, CreateDeviceInfoXML and
        /// both save overloads return at once, so a save started from an event handler during a
        /// restore leaves the file alone.
        /// </summary>
        private bool bRestoring = false;
        /// <summary>
        /// Set in the constructor from the assembly location, so the file does not depend on the
        /// current working directory.
        /// </summary>
        private string appPath = null;

        /// <summary>
        /// xml file name
        /// </summary>
        private string xmlName = "DeviceInfo.xml";

        public DeviceInfo()
        {
            // GetDirectoryName drops the assembly's file name and keeps only its folder.
            appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Creates the file only when it is missing, so existing content survives construction.
            if (!System.IO.File.Exists(string.Format(@"{0}\{1}", appPath, xmlName))) this.CreateDeviceInfoXML();
        }

        /// <summary>
        /// Returns true only when the file exists and its root has at least one child. The
        /// root-only file written by CreateDeviceInfoXML gives false.
        /// </summary>
        public bool HasDeviceInfo()
        {
            bool bResult = System.IO.File.Exists(string.Format(@"{0}\{1}", appPath, xmlName));
            if (!bResult) return false;

            XmlDocument xdoc = new XmlDocument();
            // A malformed file makes Load throw here, and this method does not catch it.
            xdoc.Load(string.Format(@"{0}\{1}", appPath, xmlName));

            // Selects the document element only if it is named DeviceInfo. With any other name
            // nodes[0] is null, and reading HasChildNodes on the next lines throws.
            XmlNodeList nodes = xdoc.SelectNodes("DeviceInfo");
            XmlNode root = nodes[0];
            bResult = root.HasChildNodes;
            if (!bResult) return false;

            return true;
        }

        /// <summary>
        /// Overwrites the file with a bare DeviceInfo root that carries a LastUpdate attribute,
        /// discarding any saved converters. The save overloads rely on this to start from an empty
        /// document.
        /// </summary>
        public void CreateDeviceInfoXML()
        {
            if (bRestoring) return;

            XmlDocument xdoc = new XmlDocument();

            // Converter
            XmlNode root = xdoc.CreateElement("DeviceInfo");
            XmlAttribute att = xdoc.CreateAttribute("LastUpdate");
            // Writes the date as a four-digit year, two-digit month and two-digit day separated by
            // dots, with no time part.
            att.Value = string.Format("{0:yyyy.MM.dd}", System.DateTime.Now);
            root.Attributes.Append(att);

            xdoc.AppendChild(root);
            xdoc.Save(string.Format(@"{0}\{1}", appPath, xmlName));
        }

        /// <summary>
        /// Replays the saved file through the events in document order: for each converter, its
        /// converter events first, then one event per controller or per AdditionalData entry.
        /// </summary>
        public void RestoreDeviceInfo()
        {
            // Set before anything else, so a save triggered by a handler below cannot replace the
            // file while it is being read.
            bRestoring = true;

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(string.Format(@"{0}\{1}", appPath, xmlName));

                XmlNodeList nodes = xdoc.SelectNodes("DeviceInfo");
                XmlNode root = nodes[0];

                // Declared outside the loop and never reset. If no converter event has a
                // subscriber, controllers get 0, or the ID left by an earlier converter.
                ushort converter_id = 0;
                ConverterBase converter;
                // One Controller object is reused for every controller node, and its fields are
                // overwritten each time. Handlers get only its field values, never the object
                // itself.
                Controller controller = new Controller();

                string keyName = null;
                List<string> list = null;

                foreach (XmlNode node in root.ChildNodes)
                {
                    // Each child of the root is handed to ConverterBase.XMLRestoreConverter, and
                    // the result feeds both converter events.
                    converter = ConverterBase.XMLRestoreConverter(node);

                    #region 복원된 Converter 정보를 리턴

                    if (RestoreConverterEvent != null)
                    {
                        // If the restored object is not a Converter, the cast gives null and this
                        // event is skipped, leaving converter_id unchanged.
                        Converter converter2 = converter as Converter;

                        if (converter2 != null) converter_id = RestoreConverterEvent(
                            converter2.COMPort,
                            converter2.Baudrate,
                            converter2.EnableDTR,
                            converter2.EnableRTS,
                            converter2.Name,
                            converter2.Remark
                            ).ID;

                    }
                    #endregion

                    #region 복원된 Converter 정보를 리턴(ConverterBase 반환값)
                    if (RestoreConverterBaseEvent != null)
                    {
                        converter_id = RestoreConverterBaseEvent(converter).ID;
                    }
                    #endregion

                    #region ConcreteController 정보 복원
                    // Every child of the converter node is read as a controller and must carry all
                    // seven attributes. A missing attribute throws on .Value, which ends the whole
                    // restore in the catch below.
                    foreach (XmlNode conNode in node)
                    {
                        controller.ConverterID = converter_id;
                        // byte.Parse accepts only 0 to 255 and ushort.Parse only 0 to 65535.
                        // Larger values throw OverflowException.
                        controller.ID = byte.Parse(conNode.Attributes["ID"].Value);
                        controller.Name = conNode.Attributes["Name"].Value;
                        controller.ProtocolKey = conNode.Attributes["ProtocolKey"].Value;
                        controller.Remark = conNode.Attributes["Remark"].Value;
                        controller.StartTagAddress = ushort.Parse(conNode.Attributes["StartTagAddress"].Value);
                        controller.EndTagAddress = ushort.Parse(conNode.Attributes["EndTagAddress"].Value);
                        // bool.Parse accepts True or False in any case, which matches the text
                        // that string.Format writes for a bool in the save methods.
                        controller.IsSMSSend = bool.Parse(conNode.Attributes["IsSMSSend"].Value);

                        // A controller that has AdditionalData children is reported only through
                        // the additional-info event, once per child. The plain controller events
                        // are never raised for it.
                        if (conNode.HasChildNodes)
                        {
                            foreach (XmlNode dataNode in conNode.ChildNodes)
                            {
                                keyName = dataNode.Attributes["Name"].Value;
                                // A fresh list is made for each AdditionalData node, so handlers
                                // that keep the list never see it altered by later nodes.
                                list = new List<string>();
                                if (dataNode.HasChildNodes)
                                {
                                    foreach (XmlNode xnDataValue in dataNode.ChildNodes)
                                    {
                                        // Only Value is read, and the Key attribute written on
                                        // save is dropped. For example, Data elements with Key a,
                                        // Value 1 and Key b, Value 2 give the list 1, 2.
                                        list.Add(xnDataValue.Attributes["Value"].Value.ToString());
                                    }
                                }

                                // The event still fires when the AdditionalData node has no
                                // children, and then the list is empty.
                                if (RestoreControllerAddtionalInfoEvent != null && keyName != null && list != null)
                                {
                                    RestoreControllerAddtionalInfoEvent(
                                        controller.ConverterID,
                                        controller.ID,
                                        controller.Name,
                                        controller.ProtocolKey,
                                        controller.Remark,
                                        controller.StartTagAddress,
                                        controller.EndTagAddress,
                                        controller.IsSMSSend,
                                        keyName, list);
                                }
                            } // for
                        }
                        else
                        {
                            // Used when a controller node has no children.
                            if (RestoreControllerEvent != null)
                                RestoreControllerEvent(
                                    controller.ConverterID,
                                    controller.ID,
                                    controller.Name,
                                    controller.ProtocolKey,
                                    controller.Remark,
                                    controller.StartTagAddress,
                                    controller.EndTagAddress,
                                    controller.IsSMSSend);
                            else
                            {
                                if (RestoreControllerEvent2 != null)
                                    RestoreControllerEvent2(
                                        controller.ConverterID,
                                        controller.ID,
                                        controller.Name,
                                        controller.ProtocolKey,
                                        controller.Remark,
                                        controller.StartTagAddress,
                                        controller.EndTagAddress,
                                        controller.IsSMSSend);
                            }
                        } // if

                    } // for
                    #endregion
                }
                // Writes the loaded document back to the same path once every converter node has
                // been read.
                xdoc.Save(string.Format(@"{0}\{1}", appPath, xmlName));
            }
            catch (System.Exception e)
            {
                // Any exception from loading, parsing or a handler stops the restore at that point
                // and is only logged, not rethrown. Events already raised are not undone.
                Logging.PrintLog("Converter::XMLRestoreConverter() Step 1 - " + e.Message);
            }
            finally
            {
                // Runs on success or failure, so saving works again after a restore that threw.
                bRestoring = false;
            }
        }

        /// <summary>
        /// A null or empty dictionary returns before CreateDeviceInfoXML, so the file keeps its
        /// previous contents instead of being cleared.
        /// </summary>
        public void SaveALLDeviceInfo(Dictionary<ushort, ConverterBase> converters)
        {
            if (bRestoring) return;
            if (converters == null || converters.Count == 0) return;

            // Must run before Load: it resets the file and provides the root LastUpdate attribute
            // that the end of this method writes to.
            CreateDeviceInfoXML();

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(string.Format(@"{0}\{1}", appPath, xmlName));

            XmlNodeList ndoes = xdoc.SelectNodes("DeviceInfo");
            // The file was just written by CreateDeviceInfoXML, so its root is the DeviceInfo
            // element.
            XmlNode root = ndoes[0];

            // Converter elements are written in the dictionary's enumeration order, and a later
            // restore raises its events in that same order.
            foreach (ConverterBase converter in converters.Values)
            {
                XmlNode converterNode = xdoc.CreateElement("Converter");

                #region Save converter info
                // The converter writes its own data into converterNode before the Controller
                // elements are appended after it.
                converter.XMLSaveConverter(xdoc, converterNode);
                #endregion

                #region Save controller info
                foreach (Controller controller in converter.controllers.Values)
                {
                    XmlNode controllerNode = xdoc.CreateElement("Controller");

                    // ConverterID is written, but RestoreDeviceInfo does not read it and takes the
                    // ID from the converter events instead.
                    XmlAttribute attr = xdoc.CreateAttribute("ConverterID");
                    attr.Value = string.Format("{0}", controller.ConverterID);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("ID");
                    attr.Value = string.Format("{0}", controller.ID);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("Name");
                    attr.Value = string.Format("{0}", controller.Name);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("ProtocolKey");
                    attr.Value = string.Format("{0}", controller.ProtocolKey);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("Remark");
                    attr.Value = string.Format("{0}", controller.Remark);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("StartTagAddress");
                    attr.Value = string.Format("{0}", controller.StartTagAddress);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("EndTagAddress");
                    attr.Value = string.Format("{0}", controller.EndTagAddress);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("IsSMSSend");
                    attr.Value = string.Format("{0}", controller.IsSMSSend);
                    controllerNode.Attributes.Append(attr);

                    #region Controller의 추가 정보를 저장
                    // Only entries whose value is a Dictionary<string, string> are written. Other
                    // values, or null ones, are skipped without notice and are not restored.
                    if (controller.additional_List != null && controller.additional_List.Count != 0)
                    {
                        foreach (string key in controller.additional_List.Keys)
                        {
                            object value;
                            controller.additional_List.TryGetValue(key, out value);
                            if (value != null)
                            {
                                Dictionary<string, string> dicData = value as Dictionary<string, string>;
                                if (dicData != null)
                                {
                                    XmlNode dataListNode = xdoc.CreateElement("AdditionalData");

                                    attr = xdoc.CreateAttribute("Name");
                                    attr.Value = string.Format("{0}", key);
                                    dataListNode.Attributes.Append(attr);

                                    foreach (string dataKey in dicData.Keys)
                                    {
                                        // The key comes from Keys, so the lookup finds it. A null
                                        // value is formatted as an empty string.
                                        dicData.TryGetValue(dataKey, out string dataValue);
                                        XmlNode dataNode = xdoc.CreateElement("Data");

                                        attr = xdoc.CreateAttribute("Key");
                                        attr.Value = string.Format("{0}", dataKey);
                                        dataNode.Attributes.Append(attr);

                                        attr = xdoc.CreateAttribute("Value");
                                        attr.Value = string.Format("{0}", dataValue);
                                        dataNode.Attributes.Append(attr);

                                        dataListNode.AppendChild(dataNode);
                                    }
                                    // One AdditionalData element per qualifying entry. A restore
                                    // turns each one into a single additional-info event named by
                                    // its Name attribute.
                                    controllerNode.AppendChild(dataListNode);
                                }
                            }
                        }
                    }
                    #endregion
                    converterNode.AppendChild(controllerNode);
                }
                #endregion

                root.AppendChild(converterNode);
            }

            // Replaces the date set by CreateDeviceInfoXML with the time of this save, just before
            // writing.
            root.Attributes["LastUpdate"].Value = string.Format("{0:yyyy.MM.dd}", System.DateTime.Now);

            xdoc.Save(string.Format(@"{0}\{1}", appPath, xmlName));
        }


        /// <summary>
        /// Same steps as the ConverterBase overload. A Dictionary&lt;ushort, Converter&gt; cannot
        /// be passed where a Dictionary&lt;ushort, ConverterBase&gt; is expected, because generic
        /// dictionaries are not covariant.
        /// </summary>
        public void SaveALLDeviceInfo(Dictionary<ushort, Converter> converters)
        {
            if (bRestoring) return;
            if (converters == null || converters.Count == 0) return;

            // Resets the file first, so its previous converters are replaced rather than merged
            // with these.
            CreateDeviceInfoXML();

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(string.Format(@"{0}\{1}", appPath, xmlName));

            XmlNodeList ndoes = xdoc.SelectNodes("DeviceInfo");
            XmlNode root = ndoes[0];

            // Each Converter is written through its ConverterBase members, giving the same XML
            // layout that RestoreDeviceInfo reads.
            foreach (ConverterBase converter in converters.Values)
            {
                XmlNode converterNode = xdoc.CreateElement("Converter");

                #region Save converter info
                converter.XMLSaveConverter(xdoc, converterNode);
                #endregion

                #region Save controller info
                foreach (Controller controller in converter.controllers.Values)
                {
                    XmlNode controllerNode = xdoc.CreateElement("Controller");

                    XmlAttribute attr = xdoc.CreateAttribute("ConverterID");
                    attr.Value = string.Format("{0}", controller.ConverterID);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("ID");
                    attr.Value = string.Format("{0}", controller.ID);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("Name");
                    attr.Value = string.Format("{0}", controller.Name);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("ProtocolKey");
                    attr.Value = string.Format("{0}", controller.ProtocolKey);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("Remark");
                    attr.Value = string.Format("{0}", controller.Remark);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("StartTagAddress");
                    attr.Value = string.Format("{0}", controller.StartTagAddress);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("EndTagAddress");
                    attr.Value = string.Format("{0}", controller.EndTagAddress);
                    controllerNode.Attributes.Append(attr);

                    attr = xdoc.CreateAttribute("IsSMSSend");
                    attr.Value = string.Format("{0}", controller.IsSMSSend);
                    controllerNode.Attributes.Append(attr);

                    #region Controller의 추가 정보를 저장
                    // As in the other overload, only Dictionary<string, string> values reach the
                    // file.
                    if (controller.additional_List != null && controller.additional_List.Count != 0)
                    {
                        foreach (string key in controller.additional_List.Keys)
                        {
                            object value;
                            controller.additional_List.TryGetValue(key, out value);
                            if (value != null)
                            {
                                Dictionary<string, string> dicData = value as Dictionary<string, string>;
                                if (dicData != null)
                                {
                                    XmlNode dataListNode = xdoc.CreateElement("AdditionalData");

                                    attr = xdoc.CreateAttribute("Name");
                                    attr.Value = string.Format("{0}", key);
                                    dataListNode.Attributes.Append(attr);

                                    foreach (string dataKey in dicData.Keys)
                                    {
                                        dicData.TryGetValue(dataKey, out string dataValue);
                                        XmlNode dataNode = xdoc.CreateElement("Data");

                                        attr = xdoc.CreateAttribute("Key");
                                        attr.Value = string.Format("{0}", dataKey);
                                        dataNode.Attributes.Append(attr);

                                        attr = xdoc.CreateAttribute("Value");
                                        attr.Value = string.Format("{0}", dataValue);
                                        dataNode.Attributes.Append(attr);

                                        dataListNode.AppendChild(dataNode);
                                    }
                                    controllerNode.AppendChild(dataListNode);
                                }
                            }
                        }
                    }
                    #endregion
                    converterNode.AppendChild(controllerNode);
                }
                #endregion

                root.AppendChild(converterNode);
            }

            // Sets the root date just before saving. The attribute exists because
            // CreateDeviceInfoXML created it.
            root.Attributes["LastUpdate"].Value = string.Format("{0:yyyy.MM.dd}", System.DateTime.Now);

            xdoc.Save(string.Format(@"{0}\{1}", appPath, xmlName));
        }
    }
}
