/*
 * Interprets raw register packets for one controller type, through a single shared instance
 * created on first use. Warning and running state come from the register words at A229 and A231.
 * The list row shows two ON/OFF values taken from bits near A207, and run/stop goes to A297
 * through XProtocolManager. The trend, Excel, polling, receive-check, print and floor-plan members
 * return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;

using XProtocol.DetailView;
using XControls;

using Common;
using Common.ExcelDraw;
using Util;

using OfficeOpenXml;

using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    class PT_HeatStorageTank_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Register addresses the handler reads; An is register n.
        /// </summary>
        private static class Address_Animation
        {
            public const int A207 = 207, A229 = 229, A231 = 231, A297 = 297;
        }

        /// <summary>
        /// The instance is volatile so that a thread skipping the lock in Instance sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_HeatStorageTank_V100 _instance = null;
        private static object syncRoot = new Object();

        public static PT_HeatStorageTank_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check matters because another thread may have created the
                    // instance while this one waited on the lock; without it, two instances could
                    // be built.
                    if (_instance == null)
                        _instance = new PT_HeatStorageTank_V100();
                }
            }
            return _instance;
        }

        #region iprocessprotocol data

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;

            // Only the listed addresses produce text; every other address returns the empty
            // string. For example, address 232 with value 5 and unit "%" gives the item name, the
            // localized "changed" text, then " : 5%".
            switch(address)
            {
                case 232:
                case 233:
                case 234:
                case 235:
                case 237:
                case 238:
                case 242:
                case 243:
                case 244:
                case 245:
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return controllingString;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list gives -1, which is kept distinct from 0, meaning no warnings.
            if (items == null) return (-1);

            // The list is cleared first so the result reflects only this packet.
            items.Clear();


            // Bit 0 maps to key 0 and bit 1 to key 1. A word of 3 yields two items and returns 2.
            // A word of 4 yields none and returns 0, yet CheckControllerIsWarning still reports
            // true because it tests the whole word.
            ushort addr = data.mGetConverterAddrToUInt16(Address_Animation.A229);
            if ((addr & 0x01) > 0) items.Add(0, Res2Str("pump1"));
            if ((addr & 0x02) > 0) items.Add(1, Res2Str("pump2"));

            return (items.Count());
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort addr = data.mGetConverterAddrToUInt16(Address_Animation.A231);
            // Only bit 0 of the A231 word decides running; the other bits are ignored.
            if ((addr & 0x01) > 0) return (true);

            return (false);
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort addr = data.mGetConverterAddrToUInt16(Address_Animation.A229);
            if (addr > 0) return (true);

            return (false);
        }

        public void TrendDataLogging(Controller controller)
        {
            return;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendLogItems = new TrendLogItems(controller);


            return (trendLogItems);
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            return null;
        }

        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            return;
        }

        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            return;
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // The list is left unchanged, so any non-null list returns its existing count.
            if (items == null) return (-1);

            return (items.Count());
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // The same value is returned for every index.
            ushort address = ushort.MaxValue;

            return (address);
        }

        public int GetPollingDataCount()
        {
            int count = -1;

            return (count);
        }

        public byte[] GetPollingData(byte id, int index)
        {
            byte[] data = null;

            return (data);
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Every packet is reported as not accepted.
            return false;
        }

        #endregion

        #region log print

        public int GetPrintPageWidth()
        {
            return 650;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
        }


        #endregion

        #region XControl

        // DetailView
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before returning, so the caller receives a view that is already
            // set up.
            BaseDetailView detailView = new DV_HeatStorageTank_V100(controller, controller.Name);
            detailView.InitializeUI();
            return (detailView);
        }

        // Controller Item
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Both value slots start as "OFF" until UpdateUIForControllerItem fills them from a
            // packet.
            ControllerItem controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("unit1"), "OFF", Res2Str("unit2"), "OFF", "", "", "", "", 2);

            return controllerItem;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // byte array start index
            byte[] offset = new byte[2];
            short data = 0;

            // The register number is converted to its byte position in the packet, and the byte
            // after that position is tested. A byte of 0x02 gives Value1 OFF and Value2 ON.
            int byteArrayIndex = CalAddress.mGetConverterAddressPos(Address_Animation.A207);
            string state = (packet[byteArrayIndex + 1] & 0x01) > 0 ? "ON" : "OFF";
            item.Value1Current = state;

            state = (packet[byteArrayIndex + 1] & 0x02) > 0 ? "ON" : "OFF";
            item.Value2Current = state;


            // Running and warning flags are copied from the controller, not recomputed from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet was received, so the item is marked connected; the no-reply case goes
            // through InitDataForNoReply instead.
            item.IsConnected = true;
        }

        // Floor Plan
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }

        #endregion

        #region control

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register A297 with bit argument 1 and bRun, with "Run" and "Stop" as the
            // labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)Address_Animation.A297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            return;
        }
        #endregion
    }
}
