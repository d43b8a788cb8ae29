/*
 * Interprets the register data of one refrigeration controller type for the shared protocol layer,
 * which reaches it through a single shared instance. Raw packet bytes 40, 41, 42 and 56 give the
 * run, alarm and door states, and the recent_data slots give the set, inner and defrost
 * temperatures in tenths of a degree. TrendDataLogging builds running max, min and sum figures
 * that SummaryTrendData turns into one trend record and then clears, so the two must be called in
 * that order for each logging period. The same trend address 220 feeds the trend view, the Excel
 * daily sheet, the export template and the printed log, so these outputs stay in step.
 */
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own: every method reads or writes the Controller passed
    /// in, which lets one shared instance serve all controllers of this type.
    /// </summary>
    public class PT_UC1CycleSep_V31 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread reading it outside the lock in Instance sees a fully built
        /// object.
        /// </summary>
        static volatile PT_UC1CycleSep_V31 _instance = null;
        static object syncRoot = new Object();

        /// <summary>
        /// Alarm keys, as the 1-cycle sibling (PT_UC1CycleSepV25) numbers them: byte 42 bits give 0 to 7,
        /// byte 41 bits 8 to 13, the door state 103 (open) or 104 (closed).
        /// </summary>
        private enum UC1CycleSepV25WarningPoints
        {
            SENSOR_FAULT = 0, FAN_MOTOR, COMPRESSOR, RP_SW, DEFROST_HEATER, LP_SW, LOW_TEMPER, HIGH_TEMPER,
            DEFROST_SENSOR_FAULT, LP_SENSOR_FAULT, HP_SENSOR_FAULT, OP_SENSOR_FAULT, DIS_SENSOR_FAULT, INT_SENSOR_FAULT,
            DOOR_OPEN = 103, DOOR_CLOSED = 104,
        }

        /// <summary>
        /// Setting registers (addresses): the run/defrost bit word (218) that the detail view's power
        /// button writes.
        /// </summary>
        private enum UC1CycleSepV25SetPointItems : ushort
        {
            REFRIGERATION_OPERATION = 218,
        }

        /// <summary>
        /// Slots of controller.recent_data (address - 200): the set temperature (200), the inner
        /// temperature (220) and the defrost sensor temperature (221) the detail view shows.
        /// </summary>
        private enum UC1CycleSepV25ProcessItems
        {
            REFRIGERATION_SETTING = 0, REFRIGERATION_MEASURE = 20, DEFROST_END_TEMPERATURE = 21,
        }

        /// <summary>
        /// Trend item address: the inner temperature register.
        /// </summary>
        private enum UC1CycleSepV25TrendItems : ushort
        {
            REFRIGERATION_MEASURE = 220,
        }
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each building one.
        /// </summary>
        public static PT_UC1CycleSep_V31 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSep_V31();
                }
            }

            return _instance;
        }

        #region Process Methods

        /// <summary>
        /// Builds the text for a change log entry after a setting register is written, choosing the
        /// wording by register address and, for some addresses, by the controller's ProtocolKey;
        /// any address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string converted = string.Empty;

            switch (address)
            {
                // Plain value registers show the value with its unit, e.g. address 200, value
                // -18.5 and unit ℃ give the item name, the changed text and "-18.5℃".
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 212:
                case 216:
                case 217:
                    converted = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two registers a value of 0 means the function is off, so the unused
                // text replaces the number.
                case 203:
                case 213:
                    if(value == 0)
                        converted = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        converted = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                case 208:
                    // This protocol key uses 1.9 rather than 0 as the off value for these
                    // registers; every other key uses 0.
                    if (controller.ProtocolKey == "UCDDC2011SV250001")
                    {
                        if (value == 1.9)
                            converted = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            converted = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 0)
                            converted = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            converted = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Only values 0, 1 and 2 have fixed texts; any other value leaves the result
                // empty.
                case 209:
                    if (value == 0)
                        converted = "제상방식 변경 : 자연";
                    else if (value == 1)
                        converted = "제상방식 변경 : 히터";
                    else if (value == 2)
                        converted = "제상방식 변경 : 콤프적산";
                    break;
                // Only this protocol key has a third mode for values other than 0 and 1; the
                // others treat every non-zero value as auto.
                case 210:
                    if (controller.ProtocolKey == "UCDDC2011SPTV110001")
                    {
                        if (value == 0)
                            converted = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1)
                            converted = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                        else
                            converted = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));
                    }
                    else
                        converted = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // A value of 0 shows a fixed LP text instead of a number.
                case 211:
                    if (value == 0)
                        converted = string.Format("{0} 변경 : LP", itemName);
                    else
                        converted = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // One register holds both units: 1 to 59 are shown as seconds, and 60 and up as
                // minutes counted from 59, so 60 shows 1 minute and 75 shows 16 minutes.
                case 214:
                    if(value == 0)
                        converted = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value <= 59)
                        converted = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        converted = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                // Only 0 counts as unused; any other value shows the used text.
                case 215:
                    converted = string.Format("제상마감온도 변경 : {0}", value == 0 ? "사용안함" : Res2Str("used"));
                    break;
            }
            return converted;
        }

        /// <summary>
        /// Rebuilds items from the packet: each set bit of bytes 42 and 41 adds one alarm keyed by
        /// the enum value, and the door byte always adds exactly one of the two door keys. Each key
        /// is added at most once, so Add never meets a duplicate; the count returned is at least 1,
        /// or -1 when items is null. data must hold at least 57 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            UInt16 addr = 42;
            if ((data[addr] & 0x01) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.SENSOR_FAULT, "온도센서 이상");
            if ((data[addr] & 0x02) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.FAN_MOTOR, Res2Str("fan_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.COMPRESSOR, Res2Str("alarm_comp"));
            if ((data[addr] & 0x08) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.RP_SW, Res2Str("alarm_rp"));
            if ((data[addr] & 0x10) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.DEFROST_HEATER, Res2Str("defrost_heater_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.LP_SW, Res2Str("lp_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.LOW_TEMPER, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x80) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.HIGH_TEMPER, Res2Str("alarm_high_temper"));

            // Only bits 0 to 5 of byte 41 are mapped; bits 6 and 7 add no item.
            addr = 41;
            if ((data[addr] & 0x01) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.DEFROST_SENSOR_FAULT, Res2Str("defrost_sensor_alarm"));
            if ((data[addr] & 0x02) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.LP_SENSOR_FAULT, Res2Str("lp_unstable"));
            if ((data[addr] & 0x04) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.HP_SENSOR_FAULT, Res2Str("hp_alarm"));
            if ((data[addr] & 0x08) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.OP_SENSOR_FAULT, Res2Str("op_alarm"));
            if ((data[addr] & 0x10) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.DIS_SENSOR_FAULT, Res2Str("supercooling_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.INT_SENSOR_FAULT, Res2Str("int_alarm"));
            // Any non-zero door byte counts as open; zero adds the closed entry, so a door state
            // is always reported.
            if (data[56] > 0)
                items.Add((int)UC1CycleSepV25WarningPoints.DOOR_OPEN, Res2Str("door_opened_occured2"));
            else
                items.Add((int)UC1CycleSepV25WarningPoints.DOOR_CLOSED, Res2Str("door_opened_cleared2"));
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of byte 40 alone; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[40] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests the whole alarm bytes, so any set bit, mapped or not, marks a warning, while the
        /// door byte 56 never does.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[41] > 0 || data[42] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one inner temperature sample to slot 0 of the status logging buffer, scaling the
        /// raw tenths, so a raw 253 adds 25.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double sum = controller.recent_data[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_MEASURE] * 0.1;
            // The first sample of a period seeds max, min and sum, so the comparisons below never
            // run against values left from a cleared buffer.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = sum;
                controller.loggingDataForStatus[0].min = sum;
                controller.loggingDataForStatus[0].sum = sum;
            }
            else
            {
                if (sum > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = sum;

                if (sum < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = sum;

                controller.loggingDataForStatus[0].sum += sum;
            }
            // count rises on every call, and SummaryTrendData divides by it to get the average.
            controller.loggingDataForStatus[0].count++;
        }

        // 노드 연결 전체 데이터 서머리용.
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // These stay 0 only when no sample was logged, and in that case no trend item is
            // added.
            double max = 0;
            double min = 0;
            double avg = 0;

            Common.TrendLogItems trend = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average of the period, e.g. samples 25.3 and 25.5 give a sum of 50.8 over a
                // count of 2, so 25.4.
                avg = (double)controller.loggingDataForStatus[0].sum / (controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                // The setting value comes from the current set temperature at summary time, not
                // from an average over the period.
                trend.AddTrendItem((UInt16)(UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE), max, avg, min, controller.recent_data[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_SETTING] * 0.1, true);
            }

            // Clearing the buffer and restamping the start time run whether or not a summary was
            // made, so each call begins a new logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            
            return trend;
        }

        /// <summary>
        /// Draws one controller's two-column block of the daily sheet starting at column datum;
        /// only on success is datum moved two columns right for the next controller. Any exception
        /// leaves datum unchanged and returns false.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);
                datum = datum + 2;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Both items point at the same address 220; the boolean tells the setting item from the
        /// measured one.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                    new ExcelTrenditems(
                         Res2Str("temper"), new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("setting"), (UInt16)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE, true),
                            new ExcelTrenditem(Res2Str("measure"), (UInt16)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE, false)}) });

            return group;
        }

        /// <summary>
        /// Lays out the block heading: row 4 holds the merged controller name, row 5 the merged
        /// temperature title, and row 6 the setting and measure headers in columns datum and datum
        /// + 1, with data rows from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int temp_datum = 0;
            string addr = string.Empty;

            temp_datum = datum + 1;

            addr = ExcelCellBase.GetAddress(4, datum, 4, temp_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            temp_datum = datum;
            temp_datum++;

            addr = ExcelCellBase.GetAddress(5, datum, 5, temp_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            temp_datum = datum;
            addr = ExcelCellBase.GetAddress(6, temp_datum);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(temp_datum).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++temp_datum);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(temp_datum).Width = 6.63;

            // border
            temp_datum = datum + 1;

            // Passes the four corner cells of the whole block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT over both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, temp_datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp_datum), ExcelBorderStyle.Thin);

            temp_datum = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, temp_datum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            temp_datum = datum;
            temp_datum++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, temp_datum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line down the right of the setting column splits it from the measure column
            // over the data rows.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            temp_datum = Convert.ToChar(datum + 1);
            // Runs one short of the record count, so rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT get dotted bottoms and the last data row is left to
            // the outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, temp_datum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows written by the layout step: the guide value goes in column datum and
        /// the average in datum + 1, one row per record from row 7. The log array for address 220
        /// must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int temp_datum;
            string addr = string.Empty;

            temp_datum = datum;
            temp_datum++;

            if (logValues.ContainsKey((int)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE))
            {
                Common.LogValue[] value = null;

                logValues.TryGetValue((int)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE, out value);

                if (value != null)
                {
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        // Records whose bSet is false leave both cells empty.
                        if (value[i].bSet)
                        {
                            addr = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                            addr = ExcelCellBase.GetAddress(i + 7, temp_datum);
                            SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                        }
                    }
                }
            }
        }

        #endregion Process Methods

        #region Trend View

        /// <summary>
        /// A single trend item, so the only valid index for GetTrendDataItemAddress is 0.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, meaning no trend address.
            UInt16 addr = 0xFFFF;
            switch (index)
            {
                case 0:
                    addr = (int)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE;
                    break;
            }
            return addr;
        }

        #endregion Trend View

        #region Disconnect

        public int GetPollingDataCount()
        {
            // 이 프로토콜은 폴링으로 얻어오는 데이터가 필요하지 않음.
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // 이 프로토콜은 폴링으로 얻어오는 데이터가 필요하지 않음.
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // 이 프로토콜은 폴링으로 얻어오는 데이터가 필요하지 않음.
            return false;
        }

        #endregion Raw Data

        #region Print Methods

        public int GetPrintPageWidth()
        {
            // Matches the 100-unit title row and the two 50-unit columns drawn in PrintLogData.
            return 100;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows stack downward: title at 70, temperature title at 100, column headers at 120,
            // and log rows from 140.
            int topOffset = 70;
            int regionWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, regionWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            // Draws the logged rows for address 220 under the headers, passing the page number on.
            PrintLogDataItem(g, (UInt16)UC1CycleSepV25TrendItems.REFRIGERATION_MEASURE, logValues, leftOffset, topOffset, true, PageNo);
        }

        #endregion Print Methods

        #region View

        /// <summary>
        /// Builds a new detail view on every call, initialized before it is returned.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView v = new DetailView.DV_UC1CycleSep_V31(controller, controller.Name);

            v.InitializeUI();

            return v;
        }

        #endregion View

        #region ControllerItem

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The two value fields start as "-℃" and keep that text until
            // UpdateUIForControllerItem fills in the inner and defrost temperatures.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", "제상마감 온도", "-℃", "", "", "", "", 2, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temp = { 0, 0 };
            // The two bytes of the slot (at slot * 2 + 3, after the 3-byte header) are read in
            // swapped order, the low byte at +4 first. This lets the little-endian BitConverter read the field high byte first
            // as a signed 16-bit value. Tenths are then scaled, so a raw 253 shows 25.3℃ and a raw
            // -180 shows -18.0℃.
            temp[0] = packet[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_MEASURE * 2 + 4];
            temp[1] = packet[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_MEASURE * 2 + 3];
            short value = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * .1);

            // Same swap and scaling as above, applied to the defrost sensor slot 21.
            temp[0] = packet[(int)UC1CycleSepV25ProcessItems.DEFROST_END_TEMPERATURE * 2 + 4];
            temp[1] = packet[(int)UC1CycleSepV25ProcessItems.DEFROST_END_TEMPERATURE * 2 + 3];
            value = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * .1);

            // The flags are copied from the controller rather than read from this packet;
            // IsConnected is set because a reply has just arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates are passed to the panel handler's shared instance.
            FPP_UC1CycleSep_V31.Instance.UpdateFPP(panel, controller, packet);
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new HV_UC1CycleSepV310001();
        }

        #endregion ControllerItem

        #region Controlling Methods

        /// <summary>
        /// Writes register 218 through the protocol manager with bit argument 1 and the run state;
        /// the label and the Run and Stop texts go with the write.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)UC1CycleSepV25SetPointItems.REFRIGERATION_OPERATION, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }

        #endregion Controlling Methods

        #region Data Export

        /// <summary>
        /// Adds two records when the controller is connected and one otherwise: an ES01 record with
        /// the set and inner temperatures, then an EC08 record with the run state.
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
                // Raw tenths are shown with one decimal, so a raw -185 exports as "-18.5".
                data.Val1 = string.Format("{0:F1}", controller.recent_data[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_SETTING] * .1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[(int)UC1CycleSepV25ProcessItems.REFRIGERATION_MEASURE] * .1);
                data.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(data);
            }
            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // "1" only when the controller is both connected and running, so a lost connection
            // always reports "0".
            data.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            data.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(data);
        }

        #endregion Data Export

        #region Custom3
        /// <summary>
        /// Makes sure the stall_type key exists with an empty string, so the export and
        /// GetAdditionalData find a string value.
        /// </summary>
        public override void InitAdditionalData(Common.Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        /// <summary>
        /// Only stall_type takes the given data; any other key is stored with a null value, added
        /// if missing or overwritten if present.
        /// </summary>
        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object value = null;

            switch (key)
            {
                case "stall_type": value = data; break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// Returns the stored stall_type string, or an empty string for a missing key or any other
        /// key.
        /// </summary>
        public override string GetAdditionalData(Common.Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type": return (string)data;
                }
            }

            return string.Empty;
        }
        #endregion Custom3
    }
}
