/*
 * Interprets raw status bytes from one type of cooler controller: it decodes alarm bits and the
 * running bit, formats setting-change messages by register address, and keeps running statistics
 * for two trend values stored under addresses 252 and 254. TrendDataLogging adds each sample to
 * controller.loggingDataForStatus slots 0 and 1. SummaryTrendData later turns those slots into a
 * TrendLogItems and then clears the buffer, so samples must be logged before a summary can contain
 * items. The Excel daily report, the printed log, the trend template and the list item all use the
 * same pair of addresses, with 252 first and 254 second. The polling, receive-check and clock
 * members return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using XProtocol.DetailView;
using Common;
using XControls;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance is handed out by Instance(); the per-controller state these methods
    /// touch lives on the Controller argument, not on this object.
    /// </summary>
    public class PT_SCCoolerSteplessPressureNotUsedHPSensorV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so the unlocked first check in Instance sees an instance written by
        /// another thread.
        /// </summary>
        private static volatile PT_SCCoolerSteplessPressureNotUsedHPSensorV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test under the lock stops two threads that both passed the outer test from
        /// each creating one.
        /// </summary>
        public static PT_SCCoolerSteplessPressureNotUsedHPSensorV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SCCoolerSteplessPressureNotUsedHPSensorV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Returns an empty string for any address not listed below. Values use default double
        /// formatting, so a value of 12.5 with unit "bar" ends in ": 12.5bar".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;

            switch (address)
            {
                // Plain range settings: the unit is appended directly after the value, with no
                // space.
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 222:
                case 223:
                case 224:
                case 226:
                case 227:
                case 237:
                case 239://범위항목
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only the exact value -1.1 selects the "unused" text; every other value,
                // including 0, is printed as a number with its unit.
                case 208://LP센서사용유무 (0or1)
                    if (value == -1.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these on/off items, zero prints the "unused" text and any non-zero value
                // prints as a number with the unit, e.g. 1 gives "1" followed by itemUnit.
                case 200://유닛 가동유무(0or1)
                case 207://이젝터 가동유무(0or1)
                case 209://응축기 가동유무(0or1)
                case 210://팬 가동유무
                case 225://이젝터 사용유무
                case 241://청소모드 사용유무
                case 244://외기절전기능 사용유무
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Unlike the cases above, this case uses a fixed literal for the "changed" word
                // and for the zero text, and it never appends the unit.
                case 235:
                    controllingString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;
                // Zero selects the narrower -1~9bar range label; any other value selects the
                // -1~50bar label.
                case 242:
                    controllingString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "-1~9bar" : "-1~50bar"));
                    break;
            }
            return controllingString;
        }

        /// <summary>
        /// Returns -1 for a null list without reading data. Otherwise it clears the list and adds
        /// one entry per set bit, keyed 0 to 16 in a fixed order, and returns the count. Example:
        /// data[98] = 0x06 adds keys 0 and 1 and returns 2. data must have at least 99 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            
            ushort addr;
            items.Clear();

            // Address: 98
            addr = 98;
            if ((data[addr] & 0x02) > 0) items.Add(0, "저압설정경보");
            if ((data[addr] & 0x04) > 0) items.Add(1, "응축기경보");
            if ((data[addr] & 0x08) > 0) items.Add(2, "물흐름경보");
            if ((data[addr] & 0x10) > 0) items.Add(3, "콤프과전류경보");
            if ((data[addr] & 0x20) > 0) items.Add(4, "INT경보");
            if ((data[addr] & 0x40) > 0) items.Add(5, "LP센서경보");
            if ((data[addr] & 0x80) > 0) items.Add(6, "HP센서경보");

            // Address: 97
            addr = 97;
            // Keys continue from 7 so that each entry's key stays unique across the three bytes,
            // and Add never meets a duplicate.
            if ((data[addr] & 0x02) > 0) items.Add(7, "제어센서경보");
            if ((data[addr] & 0x04) > 0) items.Add(8, "토출센서경보");
            if ((data[addr] & 0x08) > 0) items.Add(9, "냉매경보");
            if ((data[addr] & 0x10) > 0) items.Add(10, "고압스위치경보");
            if ((data[addr] & 0x20) > 0) items.Add(11, "오일레벨경보");
            if ((data[addr] & 0x40) > 0) items.Add(12, Res2Str("alarm_rp"));
            if ((data[addr] & 0x80) > 0) items.Add(13, "토출고온경보");

            // Address: 96
            addr = 96;
            // Byte 96 contributes only its three lowest bits, as keys 14 to 16.
            if ((data[addr] & 0x01) > 0) items.Add(14, "토출가스이상");
            if ((data[addr] & 0x02) > 0) items.Add(15, "팬알람");
            if ((data[addr] & 0x04) > 0) items.Add(16, "오일누적경보");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The running state depends only on bit 0 of byte 94; other bits in that byte are
            // ignored.
            if ((data[94] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Tests whole bytes, so any set bit counts as a warning, including bits in byte 95, which
        /// CheckWarningData does not decode.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Address: 98 ~ 95
            if (data[95] > 0 || data[96] > 0 || data[97] > 0 || data[98] > 0) return true;
            return false;
        }

        /// <summary>
        /// Called once per sample. Slot 0 scales address 52 by the unit flag at address 42: a raw
        /// 2500 becomes 25.00 when the flag is 0 and 250.0 otherwise.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double logData;

            // address : 42(온도단위), 52(제어온도), 54(토출온도)
            /// address 52 : 제어온도
            if (controller.recent_data[42] == 0)    // 0 : ℃.
                logData = (double)controller.recent_data[52] * 0.01;
            else                                    // 1 : ℉.
                logData = (double)controller.recent_data[52] * 0.1;

            // On the first sample after the slot's count reaches zero, max, min and sum are seeded
            // with the sample, so leftover values cannot skew the extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = logData;
                controller.loggingDataForStatus[0].min = logData;
                controller.loggingDataForStatus[0].sum = logData;
            }
            else
            {
                if (logData > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = logData;
                if (logData < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = logData;
                controller.loggingDataForStatus[0].sum += logData;
            }
            // The count is incremented after the update, and SummaryTrendData divides sum by it to
            // get the average.
            controller.loggingDataForStatus[0].count += 1;

            /// address 54 : 토출온도
            logData = (double)controller.recent_data[54] * 0.1;
            
            // Slot 1 always scales address 54 by 0.1, whatever the unit flag: a raw 853 becomes
            // 85.3.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = logData;
                controller.loggingDataForStatus[1].min = logData;
                controller.loggingDataForStatus[1].sum = logData;
            }
            else
            {
                if (logData > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = logData;
                if (logData < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = logData;
                controller.loggingDataForStatus[1].sum += logData;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// A slot whose count is zero adds no item. Slot 0 is rounded to 2 decimals when the unit
        /// flag at address 42 is 0 and to 1 decimal otherwise. The flag is read when the summary is
        /// built, not when the samples were logged.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxval = 0.0;
            double minval = 0.0;
            double avgval = 0.0;
            TrendLogItems tli = new TrendLogItems(controller);

            // 제어온도(252)
            if (controller.loggingDataForStatus[0].count > 0)
            {
                if (controller.recent_data[42] == 0)
                {   // ℃
                    maxval = controller.loggingDataForStatus[0].max;       // 최대값 산출
                    maxval = Math.Round(maxval, 2);
                    minval = controller.loggingDataForStatus[0].min;       // 최소값 산출
                    minval = Math.Round(minval, 2);
                    // Average is sum divided by count, for example 75.3 over 3 samples gives 25.1.
                    avgval = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;   // 평균값 산출
                    avgval = Math.Round(avgval, 2);
                    tli.AddTrendItem(252, maxval, avgval, minval, 0);
                }
                else
                {   // ℉
                    maxval = controller.loggingDataForStatus[0].max;       // 최대값 산출
                    maxval = Math.Round(maxval, 1);
                    minval = controller.loggingDataForStatus[0].min;       // 최소값 산출
                    minval = Math.Round(minval, 1);
                    avgval = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;   // 평균값 산출
                    avgval = Math.Round(avgval, 1);
                    tli.AddTrendItem(252, maxval, avgval, minval, 0);
                }
            }

            // The discharge slot is always rounded to one decimal, whatever the unit flag.
            if (controller.loggingDataForStatus[1].count > 0)
            {
                // ℃
                maxval = controller.loggingDataForStatus[1].max;       // 최대값 산출
                maxval = Math.Round(maxval, 1);
                minval = controller.loggingDataForStatus[1].min;       // 최소값 산출
                minval = Math.Round(minval, 1);
                avgval = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;   // 평균값 산출
                avgval = Math.Round(avgval, 1);
                tli.AddTrendItem(254, maxval, avgval, minval, 0);     // 토출온도(254)
            }
            
            // The buffer is cleared only after both slots have been read, and the timestamp
            // restarts the interval, so the next summary covers only samples logged after this
            // point.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tli;
        }

        /// <summary>
        /// Each controller gets a two-wide block that starts at datum. datum advances by 2 only
        /// after both writes succeed, so if either throws, the method returns false and leaves
        /// datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try{
                ExcelBaseLayoutForSCSteplessPressureV321Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCSteplessPressureV321Daily(worksheet, datum, log);
                datum += 2;
            }catch{
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pairs each label with the same addresses that GetTrendDataItemAddress returns for
        /// indices 0 and 1.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendGroupTemplate = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
            new Common.ExcelDraw.ExcelTrenditems("LP", 252),
            new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 254) { horizontalWidth = 10 });

            return trendGroupTemplate;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so datum picks a column here, and the variable
        /// named row also holds a column index. The controller name is merged over columns datum
        /// and datum+1 in row 4. The two item labels sit in rows 5 to 6 of each column, and values
        /// start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForSCSteplessPressureV321Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string range = string.Empty;

            // 주장치이름
            row = datum + 1;
            range = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목명
            row = datum;
            range = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            row = row + 1;
            range = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            // 테두리 설정
            row = datum + 1;
            // The outline spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the block's
            // two columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // 중간 줄
            row = datum + 1;
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 항목명 - 측정값 구분선
            row = datum;
            row++;
            range = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            range = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // 측정값 구분 줄
            row = datum + 2;
            // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, putting dotted lines under every
            // value row except the last, whose bottom edge is covered by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average for address 252 into column datum and for 254 into column datum+1, at
        /// row index + 7. Slots whose bSet is false stay blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForSCSteplessPressureV321Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            int column;
            string range = string.Empty;

            row = datum;
            if (logValues.ContainsKey(252))
            {
                LogValue[] resValues = null;
                if (logValues.TryGetValue(252, out resValues))
                {
                    if (resValues != null)
                    {
                        for (column = 0; column < DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (resValues[column].bSet)
                            {
                                range = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, range, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resValues[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(254))
            {
                LogValue[] resValues = null;
                if (logValues.TryGetValue(254, out resValues))
                {
                    if (resValues != null)
                    {
                        for (column = 0; column < DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (resValues[column].bSet)
                            {
                                range = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, range, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resValues[column].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. The label order matches the indices used by
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add("LP");
            items.Add(Res2Str("discharge_temper"));
            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 yields 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            switch (index)
            {
                case 0:
                    return 252;
                case 1:
                    return 254;
                default:
                    break;
            }
            return address;
        }

        /// <summary>
        /// This type supplies no polling frames: the count is -1, GetPollingData returns null and
        /// CheckRecvData returns false.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(Byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// The layout places the name row (30 high, 100 wide) at 70, the labels at 100 and the
        /// "measure" row at 120, each 20 high, so data starts at topOffset 140. Two columns are 50
        /// wide each, which matches GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int PageWidth = GetPrintPageWidth();

            // controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
            topOffset = topOffset + 30;

            // LP
            DrawTextWithRect("LP", g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset = topOffset + 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset = topOffset + 20;

            bool showIcon = false;
            PrintLogDataItem(g, 252, logValues, leftOffset, topOffset, showIcon, PageNo);
            // The step is 100 when an icon is shown and 50 otherwise, matching the 50-wide header
            // columns above.
            leftOffset = leftOffset + (showIcon ? 100 : 50);

            showIcon = false;
            PrintLogDataItem(g, 254, logValues, leftOffset, topOffset, showIcon, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to use.
            BaseDetailView view = new DV_SCCoolerSteplessPressureNotUsedHPSensorV100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// The values are placeholders that stay on screen until the first
        /// UpdateUIForControllerItem call.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} / {1}", "LP", Res2Str("setting")),
                    "-0bar / -0bar", // value 1
                    Res2Str("discharge_temper"),       // value 2
                    "-0℃",                             // value 2 - current
                    "", "", "", "",
                    (int)ControllerItem.FontIndex.Normal,
                    false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Value1 shows addresses 252 and 202, both scaled by the flag at packet[88]. When the flag
        /// is 0 the scale is 0.01 with two decimals, so 150 becomes "1.50bar"; otherwise the scale
        /// is 0.1 with one decimal.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Byte[] tempbytes = new byte[2];
            Int16 templeng;

            templeng = Util.CalAddress.mGetConverterAddrToInt16(packet, 252);
            Int16 condTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 202);

            /// Value1
            if (packet[88] == 0)    // 0(℃), 1℉
                item.Value1Current = string.Format("{0:F2}bar / {1:F2}bar", (double)(templeng * 0.01), (double)(condTemp * 0.01));
            else
                item.Value1Current = string.Format("{0:F1}bar / {1:F1}bar", (double)(templeng * 0.1), (double)(condTemp * 0.1));

            /// Value2
            tempbytes[0] = packet[111 + (1)];           //역순으로 파싱하여 계산
            // packet[111] goes into the high byte and packet[112] into the low byte, since
            // BitConverter reads little-endian on typical machines. Example: 0x03, 0x55 gives 853,
            // shown as "85.3℃".
            tempbytes[1] = packet[111 + (0)];           //역순으로 파싱하여 계산
            templeng = BitConverter.ToInt16(tempbytes, 0);

            item.Value2Current = string.Format("{0:F1}℃", (double)(templeng * 0.1));

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected because a packet has just been parsed; NoReplyForControllerItem
            // handles the no-reply case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update is handed entirely to a shared panel singleton.
            FPP_SCDDC400STEPLESSPRV321001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes the run flag through to ChangeBit (the conditional yields bRun unchanged),
            // along with 0xf5, 1 and the Run/Stop labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xf5, 1, (bRun == true) ? true : false, "Run", "Stop");
        }
        /// <summary>
        /// Has no body, so a clock request has no effect for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }
    }
}
