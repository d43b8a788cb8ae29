/*
 * Decodes the status packets of one inverter cooling-cycle controller model and turns them into
 * warning lists, run and warning flags, UI tile values, floor-plan updates and ICT export records.
 * Temperature is the only trend value, logged under address 220: TrendDataLogging adds readings
 * into the controller's logging buffer, and SummaryTrendData turns them into a trend item and
 * empties the buffer. The Excel and print paths each lay out a two-column block (setting, measure)
 * and then fill it from the address-220 log values. The class is a single shared instance obtained
 * through Instance().
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC1CycleINVERTERLG_V100 : BaseProcessProtocolData, IProcessProtocolData
    {

        /// <summary>
        /// Volatile so the null check outside the lock in Instance() never sees a half-built
        /// object.
        /// </summary>
        private static volatile PT_UC1CycleINVERTERLG_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static PT_UC1CycleINVERTERLG_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleINVERTERLG_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write to a setting address; any address not listed
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 212:
                case 216:
                case 217:
                    log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 means the function is off, so the text shows the "unused"
                // label instead of "0" plus the unit.
                case 203:
                case 213:
                    log = value == 0 ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                case 208:
                    log = value == 0 ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 0, 1 and 2 map to fixed Korean defrost-method texts rather than resource
                // strings; any other value leaves the log empty.
                case 209:
                    if (value == 0)
                        log = "제상방식 변경 : 자연";
                    else if (value == 1)
                        log = "제상방식 변경 : 히터";
                    else if (value == 2)
                        log = "제상방식 변경 : 콤프적산";
                    break;
                case 210:
                    log = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    // A value of 0 is written as the label LP; other values are shown with their
                    // unit.
                    log = value == 0 ? string.Format("{0} 변경 : LP", itemName) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 214:
                    // A single value encodes two ranges: 1–59 are seconds and anything above 59 is
                    // minutes counted from 60. For example, 30 gives 30 seconds, 60 gives 1 minute
                    // and 65 gives 6 minutes; 0 gives "unused".
                    log = value == 0 ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : value <= 59 ? string.Format("{0} 변경 : {1}초", itemName, value) : string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                case 215:
                    // Value 0 uses a fixed Korean "not used" text, and any other value uses the
                    // "used" resource.
                    log = string.Format("제상마감온도 변경 : {0}", value == 0 ? ("사용안함") : Res2Str("used"));
                    break;
            }
            return log;
        }

        #region Function For Process Protocol
        /// <summary>
        /// Refills items with one entry per set alarm bit and returns the count, or -1 if items is
        /// null. Keys 0–7 come from bits 0–7 of byte 0x2A and keys 8–13 from bits 0–5 of byte 0x29.
        /// For example, 0x2A = 0x05 adds keys 0 and 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first because Add throws on a duplicate key if the caller reuses the
            // dictionary.
            items.Clear();

            ushort index;
            // 0번 바이트
            {
                index = 0x2A;
                if ((data[index] & 0x01) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
                if ((data[index] & 0x02) > 0) items.Add(1, Res2Str("fan_alarm"));
                if ((data[index] & 0x04) > 0) items.Add(2, Res2Str("alarm_comp"));
                // The meaning of bit 3 depends on the protocol key: one specific key reports
                // overcurrent, and all others report the alarm_rp text.
                if ((data[index] & 0x08) > 0) items.Add(3, controller.ProtocolKey != "UCDDC2011SV110001KITECDI6" ? Res2Str("alarm_rp") : Res2Str("overcurrent_alarm"));
                if ((data[index] & 0x10) > 0) items.Add(4, Res2Str("defrost_heater_alarm"));
                if ((data[index] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
                if ((data[index] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
                if ((data[index] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            }
            // 1번 바이트
            {
                index = 0x29;
                if ((data[index] & 0x01) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
                if ((data[index] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
                if ((data[index] & 0x04) > 0) items.Add(10, Res2Str("hp_alarm"));
                if ((data[index] & 0x08) > 0) items.Add(11, Res2Str("op_alarm"));
                if ((data[index] & 0x10) > 0) items.Add(12, Res2Str("supercooling_alarm"));
                if ((data[index] & 0x20) > 0) items.Add(13, Res2Str("int_alarm"));
            }

            // Exactly one of the door entries, 103 or 104, is always added, so the return value is
            // at least 1 whenever items is not null.
            if (data[56] > 0) items.Add(103, Res2Str("door_opened_occured2"));
            else items.Add(104, Res2Str("door_opened_cleared2"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of byte 0x28; bit 1 of the same byte is read as defrosting in
        /// UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            ushort index;

            //DC 가동 = 0x28번지의 0번 비트
            index = 0x28;
            if ((data[index] & 0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when either alarm byte, 0x29 or 0x2A, is non-zero, without checking
        /// individual bits.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            ushort index;

            index = 0x29;
            if (data[index] > 0) return true;
            index = 0x2A;
            if (data[index] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds one indoor-temperature sample to slot 0 of the controller's logging buffer; the raw
        /// value is in tenths, so 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // 실내온도
            double temp = (double)controller.recent_data[20] * 0.1;
            // The first sample seeds max, min and sum, so stale values left in the slot are never
            // compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into a trend item for address 220, passing max, average
        /// and min, all rounded to one decimal. For example, sum 75.0 over count 3 gives an average
        /// of 25.0.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double data1 = 0;
            double data2 = 0;
            double data3 = 0;

            Common.TrendLogItems item = new Common.TrendLogItems(controller);
            // 실내온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                data1 = controller.loggingDataForStatus[0].max;
                data1 = Math.Round(data1, 1);
                data2 = controller.loggingDataForStatus[0].min;
                data2 = Math.Round(data2, 1);
                data3 = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                data3 = Math.Round(data3, 1);

                // The fifth argument is the current recent_data[0] in tenths, which ExportICTData
                // also sends as its second value.
                item.AddTrendItem(220, data1, data3, data2, controller.recent_data[0] * 0.1, true);
            }
            // The buffer and start time are reset even when no samples were logged, so each call
            // starts a new summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet starting at column datum, then moves
        /// datum two columns on for the next controller. Any exception returns false and leaves
        /// datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);
                datum += 2;
            }
            catch { return false; }

            return true;
        }

        // Template 보고서 작성
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Both template entries point at address 220; the boolean separates the setting series
            // (true) from the measured series (false).
            Common.ExcelDraw.ExcelTrendGroup g = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false)));
            return g;
        }

        /// <summary>
        /// Draws the header and grid for two columns, datum and datum+1. Row 4 holds the merged
        /// controller name, row 5 the merged temperature title, row 6 the setting and measure
        /// labels, and rows 7 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT one row per record.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int col = 0;
            string addr = string.Empty;

            col = datum + 1;
            addr = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col = datum;
            addr = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col = datum + 1;
            // A thin outer border encloses the whole block from row 4 down to the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);

            col = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // A dotted vertical line separates the setting column from the measure column over the
            // header row and all record rows.
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar turns the number into a char, and assigning it back to an int gives
            // the same number, so col is simply datum+1 here.
            col = Convert.ToChar(datum + 1);
            // Runs one less than the record count, so the last record row keeps the thin outer
            // border instead of a dotted bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows from row 7: the setting text (guide) goes into column datum and the
        /// average into column datum+1. Records whose bSet is false stay blank.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col;
            string addr = string.Empty;
            col = datum;
            col++;

            if (logValues.ContainsKey(220))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue(220, out items))
                {
                    if (items != null)
                    {
                        // Reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the array stored for
                        // address 220 must be at least that long.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists one trend item, temperature. Its position 0 matches the index that
        /// GetTrendDataItemAddress maps to 220.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            // 실내온도
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0.
            ushort addr = 0xFFFF;
            // 실내온도
            if (index == 0) addr = 220;
            return addr;
        }

        /// <summary>
        /// These three members return -1, null and false: this class builds no polling requests and
        /// accepts no received packet in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Prints the controller name at the top, then the temperature title, then two half-width
        /// column labels (50 each at the width of 100). The log rows for address 220 start at
        /// topOffset 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            // item header
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, width, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, width / 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (width / 2), topOffset, width / 2, 20, mSFAlignmentCenter);
            topOffset += 20;

            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
        }

        /// <summary>
        /// The view is initialized here, so callers get a ready-to-use view.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_UC1CycleINVERTERLG_V100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The tile starts with "-℃" placeholders until the first packet arrives through
            // UpdateUIForControllerItem.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                         Res2Str("temper"), "-℃", Res2Str("setting"), "-℃", "", "", "", "", 2, false, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads two signed 16-bit temperatures stored high byte first and scaled by 0.1: the
        /// measured value at 0x2B–0x2C and the setting at 0x03–0x04.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];

            // The bytes are swapped into buf because BitConverter reads them in host byte order
            // (little-endian on common hosts). For example, 0x00 0xFD gives 253, which shows as
            // 25.3℃, and 0xFF 0xCE gives -50, which shows as -5.0℃.
            buf[0] = packet[0x2C];
            buf[1] = packet[0x2B];
            short temp = BitConverter.ToInt16(buf, 0);

            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            buf[0] = packet[0x4];
            buf[1] = packet[0x3];
            temp = BitConverter.ToInt16(buf, 0);

            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);

            item.IsDefrosting = (packet[0x28] & 0x2) > 0;
            // Running and warning come from the controller's flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Hands the run/stop change to XProtocolManager.ChangeBit with address 218, 1, the
            // requested state and the Run/Stop labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region ICT-Callback
        /// <summary>
        /// Empty body: no clock is set on this controller model.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
        /// <summary>
        /// Adds an ES01 measurement record only while the controller is connected. It always adds
        /// an EC08 running-state record, whose Val1 is "1" only when the controller is both
        /// connected and running.
        /// </summary>
        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            ICTData data;
            if (controller.IsConnected)
            {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Val1 is the measured value from recent_data[20] and Val2 is recent_data[0], both
                // formatted from tenths.
                data.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // 설비유형코드
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(data);
            }

            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // 해당 장비가 가동 중에만 가동 정보 송출
            data.Val1 = controller.IsConnected && controller.IsRunning ? ("1") : ("0");
            // 설비유형코드
            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (string)controller.additional_List["stall_type"];
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            list.Add(data);

        }

        public override void InitAdditionalData(Common.Controller controller)
        {
            base.UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        /// <summary>
        /// Only stall_type keeps the given data; any other key is still written into the list, but
        /// with a null value.
        /// </summary>
        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object obj = null;
            switch (key)
            {
                case "stall_type":
                    obj = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = obj;
            else
                controller.additional_List.Add(key, obj);
        }

        /// <summary>
        /// Returns the stored text only for stall_type; other keys, or a missing key, give an empty
        /// string.
        /// </summary>
        public override string GetAdditionalData(Common.Controller controller, string key)
        {
            string str = string.Empty;

            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        str = (string)obj;
                        break;
                }
            }

            return str;
        }
        #endregion
    }
}
