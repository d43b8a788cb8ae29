/*
 * Reads one fan coil controller over what the function codes show is Modbus, and turns its replies
 * into status, warnings, trend logs, Excel sheets and printed pages. GetPollingData issues four
 * reads in a fixed order: coils, discrete inputs, holding registers, then input registers.
 * CheckRecvData accepts the replies in that same order and appends them to the controller's
 * buffer. The static Get*Data accessors index that buffer, or the controller's recent_data copies,
 * at offsets that match the layout CheckRecvData builds. Input register 1 feeds the trend log,
 * which SummaryTrendData later flushes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using Common.ExcelDraw;
using Facilities;
using HVACControlLibrary;
using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    class PT_FCU_CALTAFEN_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Each count matches the quantity requested for the same table in GetPollingData; eight
        /// coils or inputs fit in a single byte.
        /// </summary>
        public const int COIL_ADDR_COUNT = 8;
        public const int COIL_BYTE_COUNT = 1;
        public const int COIL_WORD_COUNT = 1;

        public const int DISCRETE_INPUT_ADDR_COUNT = 8;
        public const int DISCRETE_INPUT_BYTE_COUNT = 1;
        public const int DISCRETE_INPUT_WORD_COUNT = 1;

        public const int HOLDING_REGISTERS_ADDR_COUNT = 10;

        public const int INPUT_REGISTERS_ADDR_COUNT = 10;

        /// <summary>
        /// Lazily created shared instance; volatile together with the second null check inside the
        /// lock keeps two threads from each constructing one.
        /// </summary>
        private static volatile PT_FCU_CALTAFEN_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_FCU_CALTAFEN_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_FCU_CALTAFEN_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Address 0 carries a plain number shown with its unit; addresses 1 and 2 are enumerations
        /// mapped to text. An address or value outside these cases yields an empty string, e.g.
        /// address 2 with value 5.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string output = string.Empty;
            if (address == 0)
            {
                output = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
            }
            else if(address == 1)
            {
                if (value == 0) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                else if (value == 1) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                else if (value == 2) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
            }
            else if (address == 2)
            {
                if (value == 0) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                else if (value == 1) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low"));
                else if (value == 2) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mid"));
                else if (value == 3) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high"));
                else if (value == 4) output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
            }
            return output;
        }

        /// <summary>
        /// Rebuilds the list on each call, so keys 0 to 4 never collide; returns -1 for a null
        /// list, otherwise the number of active warnings.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            if (GetDiscreteInputData(controller, 4)) items.Add(0, "RoomCon " + Res2Str("disconnect_comm"));

            // Bits 2 to 5 of input register 4 each add one warning; e.g. 0x0014 sets bits 2 and 4,
            // giving sensor1 and drain.
            ushort warningData = (ushort)GetInputData(controller, 4);
            if ((warningData & (1 << 2)) > 0) items.Add(1, Res2Str("sensor1"));
            if ((warningData & (1 << 3)) > 0) items.Add(2, Res2Str("sensor2"));
            if ((warningData & (1 << 4)) > 0) items.Add(3, Res2Str("drain"));
            if ((warningData & (1 << 5)) > 0) items.Add(4, Res2Str("fan"));
            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return GetDiscreteInputData(data, (ushort)0);
        }

        /// <summary>
        /// True when discrete input 4 is set or input register 4 has any bit under mask 60 (bits 2
        /// to 5); these are the same conditions CheckWarningData lists.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            for (int index = 0; index < 32; index++)
            {
                if (GetDiscreteInputData(data, (ushort)4)) return true;
                if ((GetInputData(data, (ushort)4) & (4 + 8 + 16 + 32)) > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Appends the current input register 1 value to the first status log buffer;
        /// SummaryTrendData consumes and clears it.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            controller.loggingDataForStatus[0].AddValue(GetInputData(controller, (ushort)1), true);
        }

        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems item = new TrendLogItems(controller);
            // Passes input register 0, which GetControllerItem shows as the set temperature,
            // alongside the logged values of address 1.
            AddTrendItem(item, controller.loggingDataForStatus[0], (ushort)1, true, GetInputData(controller, (ushort)0));

            // Clearing and restarting the logging clock must follow the summary, or the next
            // summary would repeat the same samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// datum is a worksheet column; each controller takes two columns, so success moves it on
        /// by 2. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Builds one trend group per FCU listed in additional_List, with addresses spaced by 5
            // per unit; e.g. unit index 2 uses address 10 for the setting and 11 for the
            // measurement.
            int controllerCount = Convert.ToInt32(controller.additional_List["ControllerCount"]);
            ExcelTrenditems[] trendItems = new ExcelTrenditems[controllerCount];
            for (int index = 0; index < controllerCount; index++)
            {
                trendItems[index] = new ExcelTrenditems(controller.additional_List["FCUName" + (index + 1)].ToString(),
                    new ExcelTrenditem[] {
                    new ExcelTrenditem (Res2Str("setting"), (ushort)(index*5), true),
                    new ExcelTrenditem (Res2Str("measure"), (ushort)(index*5+1), false),
                });
            }

            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, trendItems);

            return trendGroup;
        }

        /// <summary>
        /// Rows are fixed and columns come from datum, because ExcelCellBase.GetAddress takes row
        /// then column. temp_offset is always 1, so every range spans columns datum and datum+1.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int offset = 0;
            string address = string.Empty;
            int temp_offset = 2 - 1;
            if (temp_offset < 0) temp_offset = 0;
            offset = datum + temp_offset;

            // 수직 라벨
            address = ExcelCellBase.GetAddress(4, datum, 4, offset);
            // Row 4 holds the controller name merged across both columns.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            ExcelDrawTrendItem(ws, datum, Res2Str("temper"), ref BaseProcessProtocolData.excelCellColor3, true);

            offset = datum + temp_offset;
            // Outlines the whole block from row 4 down to row 6 plus the daily record count.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, offset),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), offset)
                , ExcelBorderStyle.Thin);

            offset = datum + temp_offset;
            address = ExcelCellBase.GetAddress(5, datum, 5, offset);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            offset = datum;
            offset += temp_offset;
            address = ExcelCellBase.GetAddress(6, datum, 6, offset);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            offset = datum;
            offset++;

            for (offset = datum + 1; offset < datum + temp_offset; offset += 2)
            {
                address = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // The char converts back to the int column datum+1 when passed to GetAddress.
            char vertical_label_offset = Convert.ToChar(datum + temp_offset);

            // Dotted separators go under rows 7 onward, one fewer than the record count, so the
            // last record row keeps the outer border.
            for (int temp_index = 0; temp_index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; temp_index++)
            {
                address = ExcelCellBase.GetAddress(temp_index + 7, datum, temp_index + 7, vertical_label_offset);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int offset;
            string address = string.Empty;

            offset = datum;
            // Only address 1, the logged temperature, is written.
            ExcelPrintLogValues(ws, logValues, (ushort)1, datum, true);
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count();
        }

        /// <summary>
        /// Every index maps to address 1, since only one trend item exists.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            return (ushort)1;
        }

        public int GetPollingDataCount()
        {
            return 4;
        }

        /// <summary>
        /// Function codes 1 to 4 read coils, discrete inputs, holding registers and input registers
        /// from address 0. The indices must stay in the order CheckRecvData expects; any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                return MakePollingData(id, 0x01, 0x0000, 8);
            }
            else if (index == 1)
            {
                return MakePollingData(id, 0x02, 0x0000, 8);
            }
            else if (index == 2)
            {
                return MakePollingData(id, 0x03, 0x0000, 10);
            }
            else if (index == 3)
            {
                return MakePollingData(id, 0x04, 0x0000, 10);
            }
            return null;
        }

        /// <summary>
        /// DataBufferingCount tracks which reply is expected next. Lengths follow from header plus
        /// data plus CRC: 3+1+2 = 6 for 8 bits, 3+20+2 = 25 for 10 registers.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0 && length == 6)
            {
                // The first reply keeps its 3 header bytes and the coil byte, so the coil byte
                // lands at buffer index 3.
                controller.BufferingData(packet, 0, length - 2);
            }
            else if (controller.DataBufferingCount == 1 && length == 6)
            {
                // Later replies drop their header: the discrete byte lands at index 4, and holding
                // registers fill indices 5 to 24.
                controller.BufferingData(packet, 3, length - 5);
            }
            else if (controller.DataBufferingCount == 2 && length == 25)
            {
                controller.BufferingData(packet, 3, length - 5);
            }
            else if (controller.DataBufferingCount == 3 && length == 25)
            {
                // The last reply also keeps its 2 CRC bytes, placing input registers at 25 to 44.
                // Only this step reports a complete set.
                controller.BufferingData(packet, 3, length - 3);
                return true;
            }
            else
            {
                // A reply out of order or of the wrong length discards the partial set, so the
                // next cycle must restart at step 0.
                controller.ClearDataBuffer();
            }
            return false;
        }


        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Stacks a 30-pixel name box, then a 40-pixel label, and starts the values at y = 140.
            int topOffset = 70;
            int columnWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, columnWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 40;

            PrintLogDataItem(g, (ushort)1, logValues, leftOffset, topOffset, false, PageNo);
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_FCUCaltafen_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Values show a "-0℃" placeholder until the first packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("set_temp"),
                    "-0℃", Res2Str("op_mode"), "", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            string strValue = string.Empty;
            // Input register 1 is shown as the current temperature and register 0 as the set
            // temperature.
            item.Value1Current = string.Format("{0:D}℃", GetInputData(packet, (ushort)1));
            item.Value2Current = string.Format("{0:D}℃", GetInputData(packet, (ushort)0));    
            // A mode other than 0 to 2 leaves the previous mode text in place.
            int opMode = GetInputData(packet, (ushort)2);
            if (opMode == 0) item.Value3Current = Res2Str("cooling");
            else if (opMode == 1) item.Value3Current = Res2Str("heating");
            else if (opMode == 2) item.Value3Current = Res2Str("air_blow");
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Controller-based reads return false or 0 when disconnected; otherwise they use stored
        /// data, with the byte offsets matching the packet layout.
        /// </summary>
        public static bool GetCoilData(Common.Controller controller, ushort addr)
        {
            if (!controller.IsConnected) return false;

            int index = addr / 8 + 3;
            byte bit = (byte)(1 << (addr % 8));
            return (controller.byte_recent_data[index] & bit) > 0;
        }

        public static bool GetDiscreteInputData(Common.Controller controller, ushort addr)
        {
            if (!controller.IsConnected) return false;

            int index = (addr / 8) + 1 + 3;
            byte bit = (byte)(1 << (addr % 8));
            return (controller.byte_recent_data[index] & bit) > 0;
        }

        public static int GetHoldingData(Common.Controller controller, ushort addr)
        {
            if (!controller.IsConnected) return 0;

            // recent_data holds holding registers at 1 to 10 and input registers at 11 to 20.
            int index = addr + 1;
            return controller.recent_data[index];
        }

        public static int GetInputData(Common.Controller controller, ushort addr)
        {
            if (!controller.IsConnected) return 0;

            int index = addr + 1 + 10;
            return controller.recent_data[index];
        }

        public static bool GetCoilData(byte[] data, ushort addr)
        {
            if (data == null) return false;

            int index = addr / 8 + 3;
            byte bit = (byte)(1 << (addr % 8));
            return (data[index] & bit) > 0;
        }

        public static bool GetDiscreteInputData(byte[] data, ushort addr)
        {
            if (data == null) return false;

            int index = (addr / 8) + 1 + 3;
            byte bit = (byte)(1 << (addr % 8));
            return (data[index] & bit) > 0;
        }

        public static int GetHoldingData(byte[] data, ushort addr)
        {
            if (data == null) return 0;

            // For address 0 the bytes read are 5 and 6, the first holding register. They are
            // swapped so BitConverter, on a little-endian machine, decodes the big-endian register
            // as a signed 16-bit value; 0xFFFF gives -1.
            int index = addr * 2 + 1 + 1;
            return BitConverter.ToInt16(new byte[] { data[index + 4], data[index + 3] }, 0);
        }

        public static int GetInputData(byte[] data, ushort addr)
        {
            if (data == null) return 0;

            // The added 20 skips the holding block; address 0 reads bytes 25 and 26.
            int index = addr * 2 + 1 + 1 + 20;
            return BitConverter.ToInt16(new byte[] { data[index + 4], data[index + 3] }, 0);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
        }
        public void SetClock(Common.Controller controller)
        {
        }
    }
}
