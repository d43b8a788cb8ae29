/*
 * Most public members here look up a protocol processor in ProcessList, keyed by a controller's
 * ProtocolKey or by a key passed in, and forward the call to it unchanged. When the key is absent
 * they throw an Exception reading "Protocol not found". The private loaders read XML embedded in
 * this assembly into the version fields, ProductItems and ProtocolTSOList. FindProtocol needs
 * ProductItems filled, and FindProtocolTSO and GetFloorPlanPanel need ProtocolTSOList filled.
 * Writes to controllers go through handler delegates, where a first handler is preferred over a
 * second and false comes back when none is attached. The setup dialogs and bit toggling are built
 * on those write and logging paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using OfficeOpenXml;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using System.Windows.Media.Animation;
using System.Diagnostics;
using Util;
using Common;
using XProtocol.SetupWindows;

namespace XProtocol
{
    public partial class XProtocolManager
    {
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            // Every routing method in this file opens with this same ContainsKey check followed by
            // an indexer lookup. The processor is chosen by the controller's ProtocolKey, so
            // controllers of different protocols reach different implementations through one
            // manager.
            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // items is passed through without being read or cleared here, so whatever the caller
            // put in it reaches the processor, and the int result is the processor's own.
            return processor.CheckWarningData(controller, data, items);
        }


        public bool ExcelPrintData(Controller controller, ExcelWorksheet ws, ref int datum, Dictionary<ushort, LogValue[]> log)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // datum is passed by ref, so any value the processor writes back reaches the caller.
            // The processor's parameter order differs from this method's: the worksheet and datum
            // come before the controller.
            return processor.ExcelPrintData(ws, ref datum, controller, log);
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.ExcelExportTemplate(controller);
        }

        /// <summary>
        /// The processor decides the running state from the raw data bytes. The same holds for
        /// CheckControllerIsWarning below; these wrappers add nothing beyond the key lookup.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.CheckControllerIsRunning(controller, data );
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.CheckControllerIsWarning(controller, data );
        }

        public void TrendDataLogging(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // Nothing is returned, so any outcome of the trend logging stays inside the processor.
            processor.TrendDataLogging(controller);
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.SummaryTrendData(controller);
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // The list is handed over as is; its contents and the returned count are both governed
            // by the processor.
            return processor.GetTrendDataItems(controller, items);
        }

        /// <summary>
        /// This takes a bare protocol key instead of a Controller, so it can be called without a
        /// controller instance. index is forwarded unchanged, with no range check here.
        /// </summary>
        public ushort GetTrendDataItemAddress(string protocolKey, int index) {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(protocolKey))
                processor = ProcessList[protocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.GetTrendDataItemAddress(index);
        }

        /// <summary>
        /// Both setup dialogs below use this to build the text for InsertControllingData. They pass
        /// address 0x0000 and the value divided back by multiply.
        /// </summary>
        public string GetControllingString( Common.Controller controller,string itemName, string itemUnit, ushort address, double value ){
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");

            return processor.GetControllingString(controller, itemName, itemUnit, address, value);
        }

        public int GetPollingDataCount(string protocolKey)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(protocolKey))
                processor = ProcessList[protocolKey];
            else
                throw new Exception("Protocol not found");

            // Like GetPollingData and GetPrintPageWidth, this is keyed by a protocol key string
            // rather than a controller.
            return processor.GetPollingDataCount();
        }

        public byte[] GetPollingData(string protocolKey, byte id, int index) {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(protocolKey))
                processor = ProcessList[protocolKey];
            else
                throw new Exception("Protocol not found");

            // id is the controller's byte ID and goes to the processor together with index; the
            // frame returned is whatever the processor builds.
            return processor.GetPollingData(id, index);
        }

        public bool CheckControllerRecvData(Controller controller, byte[] packet, int length)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // This routes to the processor's CheckRecvData. length travels alongside packet
            // unchanged and is not compared with packet.Length here.
            return processor.CheckRecvData(controller, packet, length);
        }

        public int GetPrintPageWidth(string protocolKey) {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(protocolKey))
                processor = ProcessList[protocolKey];
            else
                throw new Exception("Protocol not found");

            return processor.GetPrintPageWidth();
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");

            // The System.Drawing Graphics, leftOffset and PageNo pass straight through, so all
            // drawing and page layout are done by the processor.
            processor.PrintLogData(g, controller, logValues, leftOffset, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller) {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // The detail view is created by the processor, so each call returns whatever object it
            // builds for this controller.
            return processor.GetDetailView(controller);
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.GetControllerItem(controller);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // item is forwarded without a null check; the processor decides how a missing reply
            // changes the item, just as UpdateUIForControllerItem does for a received packet.
            processor.NoReplyForControllerItem(item, controller);
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.UpdateUIForControllerItem(item, controller, packet);
        }

        public bool SetControllerItemUserAuth(Controller controller, UserAuthority auth)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // This returns true only when the processor also implements
            // IProcessProtocolHasUserAuth and has been given auth. A processor without that
            // interface leaves auth unused and the call returns false, but a missing key still
            // throws above.
            XProtocol.ProcessProtocol.IProcessProtocolHasUserAuth auth_processor = processor as XProtocol.ProcessProtocol.IProcessProtocolHasUserAuth;
            if (auth_processor != null)
            {
                auth_processor.SetUserAuth(auth);
                return true;
            }

            return false;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.UpdateFloorPlanPanel(panel, controller, packet);
        }

        public XProtocol.FPContainer.FloorPlanPanel GetProtocolFloorPlanPanel(string protocol_key)
        {

            // Unlike most routing methods this casts to BaseProcessProtocolData, because
            // GetFloorPlanPanel is called on that class. If the registered processor is another
            // type, the cast throws InvalidCastException instead of returning null.
            XProtocol.ProcessProtocol.BaseProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(protocol_key))
                processor = (XProtocol.ProcessProtocol.BaseProcessProtocolData)ProcessList[protocol_key];
            else
                throw new Exception("Protocol not found");


            return processor.GetFloorPlanPanel();
        }

        public XProtocol.FPPProcess.ProtocolTSO FindProtocolTSO(string protocol_key)
        {

            // The lookup takes two steps: the Protocol found by key supplies PanelKey, and that
            // PanelKey selects a ProtocolTSO loaded by LoadFPPFromFile. A miss at either step
            // returns null rather than throwing.
            Protocol p = FindProtocol(protocol_key);
            if (p == null)
                return null;

            if (!ProtocolTSOList.ContainsKey(p.PanelKey))
                return null;
            

            return ProtocolTSOList[p.PanelKey];
        }

        public XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel(string name, string panel_key)
        {
            // panel_key serves as the protocol key for both FindProtocolTSO and
            // GetProtocolFloorPlanPanel, and is then stored as the panel's PanelKey. When no TSO
            // exists, null comes back before any panel is created.
            XProtocol.FPPProcess.ProtocolTSO protocol_tso = FindProtocolTSO(panel_key);
            if (protocol_tso == null)
                return null;

            XProtocol.FPContainer.FloorPlanPanel fp_panel = GetProtocolFloorPlanPanel(panel_key);
            fp_panel.Title = name;
            fp_panel.Status = 0;
            fp_panel.PanelKey = panel_key;

            for (int i = 0; i < protocol_tso.TrendList.Count; i++)
            {
                XProtocol.FPPProcess.ProtocolTrendItem trendItem = protocol_tso.TrendList[i];
                // A FontMeasure of exactly 0.0 selects the AddValue overload without a font
                // measure, so 0.0 acts as "no font measure given". Trend values are added in list
                // order.
                if( trendItem.FontMeasure == 0.0 )
                    fp_panel.AddValue(trendItem.Address, trendItem.Name, trendItem.Unit);
                else
                    fp_panel.AddValue(trendItem.Address, trendItem.Name, trendItem.Unit, trendItem.FontMeasure);
            }


            // Only the first four system items and the first sixteen output items are applied;
            // with 20 outputs, list entries 16 to 19 are dropped. Each item is placed by its own
            // Index, so list position only decides which items fall under the cap.
            for (int i = 0; i < protocol_tso.SystemList.Count && i < 4; i++)
            {
                XProtocol.FPPProcess.ProtocolSystemItem systemItem = protocol_tso.SystemList[i];
                fp_panel.SetSystemItem(systemItem.Index, systemItem.Name);
            }

            for (int i = 0; i < protocol_tso.OutputList.Count && i < 16; i++)
            {
                XProtocol.FPPProcess.ProtocolOutputItem outputItem = protocol_tso.OutputList[i];
                fp_panel.SetOutputItem(outputItem.Index, outputItem.Name);
            }

            return fp_panel;
        }

        public void InitAdditionalData(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // Additional data and temporary variables are kept per controller by the processor.
            // The methods from here to GetTempVariableData only route by ProtocolKey.
            processor.InitAdditionalData(controller);
        }
        public void IgnoreDBAdditionalData(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.IgnoreDBAdditionalData(controller);
        }
        public void SetAdditionalData(Controller controller, string key, object data)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.SetAdditionalData(controller, key, data);
        }

        public string GetAdditionalData(Controller controller, string key)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            // SetAdditionalData accepts any object, but this returns a string from the processor.
            // ChangeControllerAdditionalInfoSetup below writes controller.additional_List directly
            // instead of going through SetAdditionalData.
            return processor.GetAdditionalData(controller, key);
        }

        public void ClearTempVariableData(Controller controller)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.ClearTempVariableData(controller);
        }

        public void SetTempVariableData(Controller controller, string key, string data)
        {

            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            processor.SetTempVariableData(controller, key, data);
        }

        public string GetTempVariableData(Controller controller, string key)
        {
            XProtocol.ProcessProtocol.IProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");


            return processor.GetTempVariableData(controller, key);
        }

        public void ExportICTData( Controller controller, List<XProtocol.ProcessProtocol.ICTData> list)
        {

            // Like GetProtocolFloorPlanPanel, this needs the processor to be a
            // BaseProcessProtocolData and throws InvalidCastException otherwise. list is handed
            // over unchanged.
            XProtocol.ProcessProtocol.BaseProcessProtocolData processor = null;

            if (ProcessList.ContainsKey(controller.ProtocolKey))
                processor = (XProtocol.ProcessProtocol.BaseProcessProtocolData)ProcessList[controller.ProtocolKey];
            else
                throw new Exception("Protocol not found");

            processor.ExportICTData(controller, list);
        }

        #region Internal Functions

        private void LoadLibraryVersion()
        {
            #region Load LibraryInfo : Version - Number - LastUpdated
            string filePath = "XProtocol.LibraryInfo.xml";
            Assembly _assembly = Assembly.GetExecutingAssembly();
            System.IO.Stream st = _assembly.GetManifestResourceStream(filePath);
            XmlDocument xdoc = new XmlDocument();
            // The resource name carries the assembly's namespace prefix. A missing resource leaves
            // st null, and XmlDocument.Load then fails.
            xdoc.Load(st);

            XmlNode root = xdoc.DocumentElement;
            // Without a root element the three fields keep their previous values. With a root,
            // each of version, number and lastupdated must be present or .Value throws
            // NullReferenceException. number must also be an integer string for Convert.ToInt32.
            if (root != null)
            {
                XmlNode version = root.Attributes.GetNamedItem("version");
                XmlNode number = root.Attributes.GetNamedItem("number");
                XmlNode last = root.Attributes.GetNamedItem("lastupdated");

                Version = version.Value;
                VersionNumber = Convert.ToInt32(number.Value);
                LastUpdated = last.Value;
            }
            #endregion
        }

        private void LoadProductItems()
        {
            #region Load Library protocol_xxx.xml and Initial ProductItems.
            string lang = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
            string filePath = string.Empty;
            // The resource file is chosen only by XLang.Instance.IsKorean: the Korean catalogue
            // when true, the English one otherwise.
            if (XLanguage.XLang.Instance.IsKorean)
                filePath = "XProtocol.XML.protocol_kor.xml";
            else
                filePath = "XProtocol.XML.protocol_eng.xml";

            Assembly _assembly = Assembly.GetExecutingAssembly();
            // The using block disposes the resource stream once the document has been parsed and
            // the product items added.
            using (System.IO.Stream st = _assembly.GetManifestResourceStream(filePath))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(st);

                LoadProductItemsFromFile(xdoc);
            }

            #endregion
        }

        private bool LoadProductItemsFromFile(XmlDocument xDoc)
        {
            if (xDoc == null)
                return false;


            XmlNode root = xDoc.DocumentElement;
            // Every child of the root is treated as a product node, so the root should contain
            // only product elements carrying name and code attributes. false is returned only for
            // a null document.
            XmlNodeList pItems = root.ChildNodes;

            for (int i = 0; i < pItems.Count; i++)
            {
                XmlNode pItem = pItems[i];
                AddProductItem(pItem);
            }

            return true;
        }


        private void AddProductItem(XmlNode item)
        {
            if (item == null)
                return;

            XmlNode name = item.Attributes.GetNamedItem("name");
            XmlNode code = item.Attributes.GetNamedItem("code");

            // The product keeps its name and code, and code becomes the ProductItems key.
            // FindProtocol matches that key against the first two characters of a protocol key, so
            // a key starting "AB" reaches the product whose code is "AB".
            ProductItem pItem = new ProductItem(name.Value, code.Value);
            int count = LoadProtocol(pItem, item);

            // A product whose protocols were all filtered out by AddProtocol is never registered,
            // so FindProtocol cannot reach it.
            if (count > 0)
                this.ProductItems.Add(code.Value, pItem);          // ProductID's FirstTwoCharacter UpperCase
        }

        private int LoadProtocol(ProductItem productItem, XmlNode item)
        {
            if (productItem == null)
                return 0;

            if (item == null)
                return 0;

            XmlNodeList protocols = item.ChildNodes;
            int _count = 0;
            // The count covers only children that AddProtocol accepted; protocols skipped by the
            // ns filter are not counted.
            for (int i = 0; i < protocols.Count; i++)
            {
                XmlNode protocol = protocols[i];
                if (AddProtocol(productItem, protocol))
                    _count++;
            }

            return _count;
        }

        private bool AddProtocol(ProductItem productItem, XmlNode protocol)
        {
            if (productItem == null)
                return false;

            if (protocol == null)
                return false;

            // name, version, controller, start, end, key, remark, lengthinbyte and panelkey are
            // all read through .Value, so each must be present or a NullReferenceException
            // follows. start and end are parsed as ushort (0 to 65535) and lengthinbyte as int.
            XmlNode name = protocol.Attributes.GetNamedItem("name");
            XmlNode version = protocol.Attributes.GetNamedItem("version");
            XmlNode controller = protocol.Attributes.GetNamedItem("controller");
            XmlNode start = protocol.Attributes.GetNamedItem("start");
            XmlNode end = protocol.Attributes.GetNamedItem("end");
            XmlNode key = protocol.Attributes.GetNamedItem("key");
            XmlNode remark = protocol.Attributes.GetNamedItem("remark");
            XmlNode length = protocol.Attributes.GetNamedItem("lengthinbyte");
            XmlNode panelkey = protocol.Attributes.GetNamedItem("panelkey");
            XmlNode ns = protocol.Attributes.GetNamedItem("ns");

            // Only the presence of the ns attribute matters; its value is never read. Without it
            // the protocol always loads, and with it the protocol loads only when
            // IsLoadAllProtocol is set or NSList contains the protocol's key.
            if (ns == null)
            {
                productItem.AddProtocol(name.Value, version.Value, controller.Value, Convert.ToUInt16(start.Value), Convert.ToUInt16(end.Value), key.Value, remark.Value, Convert.ToInt32(length.Value), panelkey.Value);
                return true;
            }
            else
            {
                if (IsLoadAllProtocol || NSList.Contains(key.Value))
                {
                    productItem.AddProtocol(name.Value, version.Value, controller.Value, Convert.ToUInt16(start.Value), Convert.ToUInt16(end.Value), key.Value, remark.Value, Convert.ToInt32(length.Value), panelkey.Value);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public Protocol FindProtocol(string protocol_key )
        {
            Protocol p = null;
            // A key shorter than two characters makes Substring throw ArgumentOutOfRangeException.
            // null comes back when no product has this two-character code; otherwise the result is
            // whatever ProductItem.FindProtocol returns.
            string productID = protocol_key.Substring(0, 2);
            if (ProductItems.ContainsKey(productID))
            {
                ProductItem pItem = ProductItems[productID];
                p = pItem.FindProtocol(protocol_key);
            }

            return p;
        }

        private void LoadFPP()
        {
            #region Load Library protocol_xxx_fpp.xml and Initial FPPList.
            string lang = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
            string filePath = string.Empty;
            if (XLanguage.XLang.Instance.IsKorean)
                filePath = "XProtocol.XML.protocol_kor_fpp.xml";
            else
                filePath = "XProtocol.XML.protocol_eng_fpp.xml";

            string[] rs_list = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
            Assembly _assembly = Assembly.GetExecutingAssembly();
            using (System.IO.Stream st = _assembly.GetManifestResourceStream(filePath))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(st);

                LoadFPPFromFile(xdoc);
            }

            #endregion
        }

        private bool LoadFPPFromFile(XmlDocument xDoc)
        {
            if (xDoc == null)
                return false;


            XmlNode root = xDoc.DocumentElement;
            // The document has two levels below the root: group nodes and, inside each, panel
            // nodes. Only panel nodes with a panelkey attribute become ProtocolTSO entries, keyed
            // by that value, which must match a protocol's panelkey for FindProtocolTSO to find
            // it.
            XmlNodeList tsos = root.ChildNodes;

            for (int i = 0; i < tsos.Count; i++)
            {
                XmlNode tso = tsos[i];
                XmlNodeList fpps = tso.ChildNodes;
                
                for( int j=0; j<fpps.Count; j++ )
                    if (fpps[j] != null)
                    {
                        XmlNode panelkey = fpps[j].Attributes.GetNamedItem("panelkey");
                        if( panelkey != null )
                        {
                            XProtocol.FPPProcess.ProtocolTSO p = new XProtocol.FPPProcess.ProtocolTSO();
                            // Each ProtocolTSO is filled with its trend, system and output
                            // children before it is registered under its panelkey.
                            AddTSO(p, fpps[j] );
                            this.ProtocolTSOList.Add(panelkey.Value, p);
                        }
                    }
            }

            return true;
        }

        private void AddTSO(XProtocol.FPPProcess.ProtocolTSO protocol_tso, XmlNode node)
        {
            if (protocol_tso == null)
                return;

            if (node == null)
                return;

            XmlNodeList children = node.ChildNodes;

            for (int i = 0; i < children.Count; i++)
            {
                XmlNode child = children[i];
                // The child element names "Trend", "System" and "Output" are matched
                // case-sensitively, and any other child is ignored.
                switch( child.Name )
                {
                    case "Trend":
                        XmlNode name = child.Attributes.GetNamedItem("Name");
                        XmlNode address = child.Attributes.GetNamedItem("Address");
                        XmlNode unit = child.Attributes.GetNamedItem("Unit");
                        XmlNode multiply = child.Attributes.GetNamedItem("Multiply");
                        XmlNode fontMeasure = child.Attributes.GetNamedItem("FontMeasure");
                        // Address is parsed as a decimal ushort, and Multiply and FontMeasure as
                        // doubles in the current culture. Name, Address, Unit and Multiply are
                        // required. Only FontMeasure is optional, and its absence selects the
                        // shorter AddTrendItem overload.
                        if( fontMeasure  == null )
                            protocol_tso.AddTrendItem(name.Value, Convert.ToUInt16(address.Value), unit.Value, Convert.ToDouble(multiply.Value));
                        else
                            protocol_tso.AddTrendItem(name.Value, Convert.ToUInt16(address.Value), unit.Value, Convert.ToDouble(multiply.Value), Convert.ToDouble(fontMeasure.Value));
                        break;
                    case "System":
                        name = child.Attributes.GetNamedItem("Name");
                        address = child.Attributes.GetNamedItem("Address");
                        XmlNode bit = child.Attributes.GetNamedItem("Bit");
                        XmlNode index = child.Attributes.GetNamedItem("Index");
                        // Bit is parsed as hexadecimal, so "10" becomes 16 and "8000" becomes
                        // 32768. Address and Index are decimal.
                        protocol_tso.AddSystemItem(name.Value, Convert.ToUInt16(address.Value), Convert.ToInt32(bit.Value, 16), Convert.ToInt32(index.Value));
                        break;
                    case "Output":
                        name = child.Attributes.GetNamedItem("Name");
                        address = child.Attributes.GetNamedItem("Address");
                        bit = child.Attributes.GetNamedItem("Bit");
                        index = child.Attributes.GetNamedItem("Index");
                        protocol_tso.AddOutputItem(name.Value, Convert.ToUInt16(address.Value), Convert.ToInt32(bit.Value, 16), Convert.ToInt32(index.Value));
                        break;
                }
            }
        }

        #endregion Internal Functions

        #region SetupChangeAdditionalInfoFunc
        public bool AdditionalInfoHandlerIsNull()
        {
            // This lets callers check for a handler first, since SetupChangeAdditionalInfo returns
            // false both when no handler is attached and when the handler rejects the change.
            return onSetupChangeAdditionalInfoHandler == null;
        }

        /// <summary>
        /// With no handler (onSetupChangeAdditionalInfoHandler) attached this returns false, so both setup dialogs treat that the
        /// same as a rejected change and show DisplayErrMsg.
        /// </summary>
        public bool SetupChangeAdditionalInfo(Controller controller, string key)
        {
            if (onSetupChangeAdditionalInfoHandler != null)
                return onSetupChangeAdditionalInfoHandler(controller, key);

            return false;
        }


        #endregion SetupChangeAdditionalInfoFunc

        #region ================================ SetValueForController(10) ================================
        /// <summary>
        /// onSetValueForControllerHandler takes precedence over onSetValueForControllerHandler2 whenever both are set, and onSetValueForControllerHandler gets only converter id,
        /// controller id, address and value. itemName, unit, multiply and set_type reach only the
        /// onSetValueForControllerHandler2 path. With neither set, the call returns false.
        /// </summary>
        public bool SetValueForController(Controller controller, ushort address, double value, string itemName, string itemUnit = "", double multiply = 1.0, byte set_type = 0x00)
        {
            if (onSetValueForControllerHandler != null)
                return onSetValueForControllerHandler(controller.ConverterID, controller.ID, address, value);
            else
                if (onSetValueForControllerHandler2 != null)
                    return onSetValueForControllerHandler2(controller, address, value, itemName, itemUnit, multiply, set_type);
            return false;
        }
        public bool SetCommandForControllerNonMovePollingPointer(Controller controller, byte[] packet, int packet_length)
        {
            // There is no fallback here: without this handler the command is not sent and false is
            // returned. The handler receives the converter and controller IDs rather than the
            // Controller.
            if (onSetCommandForControllerNonMovePollingPointerHandler != null)
                return onSetCommandForControllerNonMovePollingPointerHandler(controller.ConverterID, controller.ID, packet, packet_length);

            return false;
        }

        /// <summary>
        /// When onSetContinuousValueForControllerHandler is not set, this falls back to building the raw multi-register frame locally.
        /// The last register address is address + value_count - 1; for example, address 300 with
        /// count 4 gives 303.
        /// </summary>
        public bool SetContinuousValueForController(Controller controller, ushort address, double value, string itemName, string itemUnit, double multiply, byte set_type, int value_count)
        {
            // The last-address argument is cast to ushort, so it wraps above 65535; address 65535
            // with count 2 gives 0. The fallback overload ignores itemName, itemUnit, multiply and
            // set_type and sends value unscaled.
            if (onSetContinuousValueForControllerHandler != null)
                return onSetContinuousValueForControllerHandler(controller, address, value, itemName, itemUnit, multiply, set_type, (ushort)(address + value_count - 1), value_count);
            else
                return SetContinuousValueForController(controller, address, value, value_count);
        }



        public bool SetValueForControllerNonMovePollingPointer(Controller controller, ushort address, double value)
        {
            // As with the command variant, there is no fallback; without the handler nothing is
            // sent and false is returned.
            if (onSetValueForControllerNonMovePollingPointerHandler != null)
                return onSetValueForControllerNonMovePollingPointerHandler(controller.ConverterID, controller.ID, address, value);

            return false;
        }

        /// <summary>
        /// This builds a Modbus RTU "write multiple registers" frame (function 0x10) that writes
        /// the same value to value_count consecutive registers starting at address.
        /// </summary>
        public bool SetContinuousValueForController(Controller controller, ushort address, double value, int value_count)
        {
            try
            {
                ushort sval = 0;
                short tval = 0;
                byte[] tval_bytes;
                // Convert rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. Values above
                // 65535 or below -32768 throw OverflowException and end in the catch, which
                // returns false. Negative values go out as two's complement, so -1 is sent as
                // 0xFFFF.
                if (value >= 0)
                {
                    sval = Convert.ToUInt16(value);
                    tval_bytes = BitConverter.GetBytes(sval);
                }
                else
                {
                    tval = Convert.ToInt16(value);
                    tval_bytes = BitConverter.GetBytes(tval);
                }


                // The frame is slave ID, function, two address bytes, two count bytes, one
                // byte-count byte, the data and two CRC bytes. With value_count 3 that gives 15
                // bytes: byte count 6, data at 7 to 12 and the CRC at 13 and 14. A value_count of
                // 0 yields a 9-byte frame with no data.
                int packet_length = value_count * 2 + 9;
                byte[] packet = new byte[packet_length];
                packet[0] = controller.ID;
                packet[1] = 0x10;
                byte[] addr = BitConverter.GetBytes(address);
                // BitConverter follows host byte order. On a little-endian host, index 1 is the
                // high byte, so the address goes out big-endian: 300 (0x012C) is sent as 0x01 then
                // 0x2C. The count and each data word use the same order.
                packet[2] = addr[1];
                packet[3] = addr[0];
                addr = BitConverter.GetBytes((ushort)value_count);
                packet[4] = addr[1];
                packet[5] = addr[0];
                packet[6] = (byte)(value_count * 2);
                int p = 7;
                for (int i = 0; i < value_count; i++)
                {
                    packet[p] = tval_bytes[1];
                    packet[p + 1] = tval_bytes[0];
                    p += 2;
                }

                // The CRC covers every byte except the last two, which it then fills. Its two
                // bytes are written index 1 first, as the fields above are.
                ushort crc = Util.CRC.GetCRC16(packet, (packet_length - 2)); ;
                tval_bytes = BitConverter.GetBytes(crc);
                packet[p] = tval_bytes[1];
                packet[p + 1] = tval_bytes[0];

                // The frame is sent through the three-argument SetCommandForController, so that
                // method's handler precedence applies and no controlling log entry is written.
                return SetCommandForController(controller, packet, packet.Length);
            }
            catch
            {
                // Any exception, including overflow during conversion or a negative value_count
                // sizing the array, ends here: nothing is sent and false is returned.
                return false;
            }
        }

        /// <summary>
        /// onSetCommandForControllerHandler takes precedence over onSetCommandForControllerHandler2. The onSetCommandForControllerHandler2 path receives address 0 and an empty comment, so
        /// nothing meaningful is logged for it.
        /// </summary>
        public bool SetCommandForController(Controller controller, byte[] packet, int packet_length)
        {
            if (onSetCommandForControllerHandler != null)
                return onSetCommandForControllerHandler(controller.ConverterID, controller.ID, packet, packet_length);
            else
                if (onSetCommandForControllerHandler2 != null)
                    return onSetCommandForControllerHandler2(controller, packet, packet_length, 0, "");
            return false;
        }

        /// <summary>
        /// On the onSetCommandForControllerHandler path the log entry is inserted before the send. A failed send therefore still
        /// leaves a log entry, while the onSetCommandForControllerHandler2 path receives the address and comment to handle
        /// itself.
        /// </summary>
        public bool SetCommandForController(Controller controller, byte[] packet, int packet_length, ushort address, string comment)
        {
            if (onSetCommandForControllerHandler != null)
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                return onSetCommandForControllerHandler(controller.ConverterID, controller.ID, packet, packet_length);
            }
            else
                if (onSetCommandForControllerHandler2 != null)
                return onSetCommandForControllerHandler2(controller, packet, packet_length, address, comment);

            return false;
        }
        public void InsertControllingData(ushort converterID, byte controllerID, ushort tagAddress, string comment)
        {
            if (onInsertControllingDataHandler != null)
            {
                // Without this handler the entry is dropped silently, so every caller's logging
                // depends on it being attached.
                onInsertControllingDataHandler(converterID, controllerID, tagAddress, comment);
            }
        }
        #endregion ================================ SetValueForController ================================


        #region ================================ SETUP Additional Information ================================
        /// <summary>
        /// This shows SetupValueWnd with the current value, range and scaling. When the dialog is
        /// accepted, it stores the scaled new value in the controller's additional_List, asks the
        /// attached handler to apply it, and logs and reports the outcome. A cancelled dialog
        /// returns false with no message.
        /// </summary>
        public bool ChangeControllerAdditionalInfoSetup(Controller controller, string itemName, string curValue, string unit, string key, double multiply, string readme, double lowerRange, double upperRange)
        {
            bool bRet = false;
            SetupValueWnd svWnd = new SetupValueWnd();
            svWnd.Owner = Owner;
            svWnd.sItemTitle = itemName;
            svWnd.curValue = curValue;
            svWnd.unit = unit;
            svWnd.readme = readme;
            svWnd.lowerRange = lowerRange;
            svWnd.upperRange = upperRange;
            svWnd.multiply = multiply;
            try
            {
                if (svWnd.ShowDialog() == true)
                {
                    string newStringValue = svWnd.newValue;
                    double newValue = Convert.ToDouble(newStringValue);
                    newValue = newValue * multiply;

                    // The value is written before SetupChangeAdditionalInfo because the handler
                    // receives only the controller and the key, so it must find the value in
                    // additional_List. The write is not undone when the handler returns false.
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = newValue.ToString();
                    else
                        controller.additional_List.Add(key, newValue.ToString());

                    if (SetupChangeAdditionalInfo(controller, key))
                    {
                        string s = GetControllingString(controller, key, unit, 0x0000, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, 0x0000, s);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerAdditionalInfoSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// This follows ChangeControllerAdditionalInfoSetup, but its dialog can also offer one
        /// fixed value, singleMatchedValue, labelled singleMatchedValueItem, in place of a typed
        /// number.
        /// </summary>
        public bool ChangeControllerAdditionalInfoSetup_SingleMatchedValue(Controller controller, string itemName, string curValue, string unit, string key, double multiply, string readme, double lowerRange, double upperRange, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            bool bRet = false;
            SetupWindows.SetupWnd_SingleMatchedValue svWnd = new SetupWindows.SetupWnd_SingleMatchedValue();
            svWnd.Owner = Owner;
            svWnd.ItemTitle = itemName;
            svWnd.CurValue = curValue;
            svWnd.Unit = unit;
            svWnd.Readme = readme;
            svWnd.LowerRange = lowerRange;
            svWnd.UpperRange = upperRange;
            svWnd.Multiply = multiply;
            svWnd.IsSingleMatchedValue = bSingleMatchedValue;
            svWnd.SingleMatchedValueName = singleMatchedValueItem;
            try
            {
                if (svWnd.ShowDialog() == true)
                {
                    string newStringValue = string.Empty;
                    double newValue = 0.0;
                    // IsSingleMatchedValue is read from the window after it closes, not from
                    // bSingleMatchedValue. The fixed value is stored as given, without
                    // multiplying, so the log shows it divided by multiply: 1 with multiply 10
                    // logs 0.1.
                    if (svWnd.IsSingleMatchedValue)
                    {
                        newStringValue = singleMatchedValueItem;
                        newValue = singleMatchedValue;
                    }
                    else
                    {


                        // A typed value is scaled exactly as in
                        // ChangeControllerAdditionalInfoSetup: input 2.5 with multiply 10 is
                        // stored as "25".
                        newStringValue = svWnd.NewValue;
                        newValue = Convert.ToDouble(newStringValue);
                        newValue = newValue * multiply;
                    }

                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = newValue.ToString();
                    else
                        controller.additional_List.Add(key, newValue.ToString());

                    if (SetupChangeAdditionalInfo(controller, key))
                    {
                        string logItemName = GetControllingString(controller, key, unit, 0x0000, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, 0x0000, logItemName);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        #endregion  Setup Additional Information


        #region ================================ BIT Control ================================
        public bool ChangeBit(Controller controller, string itemName, ushort address, int bit_mask, bool bOn, string onStr, string offStr)
        {
            bool bRet = false;
            int tval = ~(bit_mask);
            // recent_data is indexed by address minus 200, so address 205 reads recent_data[5];
            // address must therefore be at least 200. The current word decides whether a write is
            // needed at all.
            int val = controller.recent_data[address - 200];

            // A write happens only when the bit's current state differs from bOn. With val 0x0011,
            // bit_mask 0x0004 and bOn true, 0x0015 is sent. If the bit already matches, nothing is
            // sent, no message appears and false is returned.
            if (((val & bit_mask) > 0) != bOn)
            {
                if (bOn)
                    val = val | bit_mask;
                else
                    val = val & tval;

                // The whole modified word is written through SetValueForController with multiply
                // 1.0 and set_type 0x00, so every other bit of the register is rewritten from the
                // cached value.
                if (SetValueForController(controller, address, val, itemName, "", 1.0, 0x00))
                {
                    // The log entry is written only after a successful send, at the bit's own
                    // address, as the item name followed by onStr or offStr.
                    string s = string.Format("{0} {1}", itemName, ((bOn) ? onStr : offStr));
                    InsertControllingData(controller.ConverterID, controller.ID, address, s);
                    bRet = true;
                }
                else
                {
                    MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return bRet;
        }
        #endregion BIT Control
    }
}
