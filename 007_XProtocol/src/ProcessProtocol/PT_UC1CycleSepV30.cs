/*
 * Protocol handler for one controller type, shared as a single instance, that reads fixed byte
 * offsets from the controller's packets into alarms, run state, trend statistics, list-item text
 * and change-log strings. Live packets drive CheckControllerIsRunning, CheckControllerIsWarning,
 * CheckWarningData and UpdateUIForControllerItem. TrendDataLogging gathers statistics in the
 * controller's loggingDataForStatus[0] until SummaryTrendData turns them into one trend item under
 * key 255 and empties the buffer. The same key 255 ties the trend list, the Excel daily report and
 * the printed log together. Each controller takes two report columns, setting and measure.
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using Common.ExcelDraw;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Util;
    using XControls;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    public class PT_UC1CycleSepV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking: the unlocked test avoids taking the lock once the instance
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// each building one. _instance is volatile so a thread never sees a half-built object. The
        /// constructor is public, so only callers that go through Instance share the object.
        /// </summary>
        public static PT_UC1CycleSepV30 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV30();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a setting written at a given address. Returns an empty
        /// string for any address not listed, and also for a listed enumerated address whose value
        /// matches none of its branches, e.g. address 205 with value 3.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value and unit are always printed, with no special
                // case for zero.
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236: result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                // For these addresses a value of 0 is shown as "unused"; any other value is
                // printed with its unit.
                case 202:
                case 203:
                case 204:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264: if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Enumerated settings from here on. Some branches use resource strings and others
                // fixed Korean text, so only the resource-backed ones change with the display
                // language.
                case 205: if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 교반", itemName);
                    break;

                // 0 means unused and -1 has its own label; every other value is printed as a
                // number.
                case 210:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1) result = string.Format("{0} 변경 : LP", itemName);
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211: if (value == 0) result = string.Format("{0} 변경 : 제상", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : OP", itemName);
                    break;
                case 212: if (value == 0) result = string.Format("{0} 변경 : 역상", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 과냉", itemName);
                    break;
                case 213: if (value == 0) result = string.Format("{0} 변경 : INT", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 도어", itemName);
                    break;
                case 224: if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 핫가스", itemName);
                    break;
                case 225: if (value == 0) result = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4) result = string.Format("{0} 변경 : 입력", itemName);
                    break;
                case 226: if (value == 0) result = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} 변경 : 시간온도", itemName);
                    break;
                case 229: if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // These two addresses use -51 rather than 0 as their "unused" marker, the same
                // sentinel UpdateUIForControllerItem checks for addresses 237 and 238.
                case 237:
                case 238: if (value == -51) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 265: if (value == 0) result = string.Format("{0} 변경 : 전체정지", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 개별정지", itemName);
                    break;
                case 266: if (value == 0) result = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 128회", itemName);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns the count, or -1 when items is
        /// null. The key is the alarm's position: bits 0–7 of byte 94 map to keys 0–7 and bits 0–5
        /// of byte 93 to keys 8–13. Example: data[94] = 0x09 gives keys 0 and 3. data must reach
        /// index 94.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so alarms from an earlier packet do not remain when their bits have
            // dropped.
            items.Clear();
            ushort addr = 94;
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[addr] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(3, Res2Str("hp_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[addr] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));

            // Bits 6 and 7 of byte 93 add no entry here, but CheckControllerIsWarning still treats
            // them as a warning, so a warning state can come with zero listed items.
            addr = 93;
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of byte 92. Bit 1 of the same byte is read as the defrost flag in
            // UpdateUIForControllerItem.
            if ((data[92] & 0x1) > 0) return true;
            else return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in either alarm byte counts, a broader test than the bits
            // CheckWarningData names.
            if ((data[93] > 0) || (data[94] > 0)) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to the running max/min/sum/count for trend slot 0. The raw value is in
        /// tenths, so recent_data[55] = -35 is stored as -3.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp = controller.recent_data[55] * 0.1;

            // The first sample after a buffer clear seeds max and min. Otherwise the zeroed buffer
            // would keep 0 as a false bound, e.g. max would stay 0 for all-negative readings.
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
        /// Turns the samples gathered since the last call into at most one trend item under key 255
        /// and starts a new logging period. Example: samples -3.5, -4.0, -3.0 give max -3.0, min
        /// -4.0, avg -3.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no trend item is added, so the count is never used as a divisor
            // when it is zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // recent_data[0] scaled by 0.1 is passed alongside the statistics.
                items.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer and the period start time are reset even when no item was produced, so
            // each call closes the current period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into the daily sheet at column datum and moves datum two
        /// columns right for the next controller. Any exception returns false and leaves datum
        /// where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the single trend group: one temperature entry with a setting and a measure
        /// column, both bound to item address 255.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {

            ExcelTrendGroup result = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 255, true), new ExcelTrenditem(Res2Str("measure"), 255, false) }) });

            return result;
        }

        /// <summary>
        /// Draws the fixed frame of a controller's block. In EPPlus, GetAddress takes row then
        /// column, so datum is the block's first column. Rows 4–6 hold the header: the name merged
        /// over two columns in row 4, the temperature label merged in row 5, and
        /// "setting"/"measure" in row 6. Records fill rows 7 onward.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int iRow = 0;
            string sCells = string.Empty;

            //컨트롤러명
            iRow = datum + 1;
            // Row 4, columns datum to datum+1, merged so the controller name spans both value
            // columns.
            sCells = ExcelCellBase.GetAddress(4, datum, 4, iRow);
            ws.Cells[sCells].Merge = true;
            SetExcelText(ws, sCells, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //온도
            iRow = datum;
            iRow++;
            sCells = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[sCells].Merge = true;
            SetExcelText(ws, sCells, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //요소
            iRow = datum;
            // Here iRow holds a column, so the width below applies to the setting column and then,
            // after ++iRow, to the measure column.
            sCells = ExcelCellBase.GetAddress(6, iRow);                    
            SetExcelText(ws, sCells, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iRow).Width = 6.63;

            sCells = ExcelCellBase.GetAddress(6, ++iRow);
            SetExcelText(ws, sCells, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;

            //보더(Row)
            iRow = datum + 1;
            // Outer thin border from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow), ExcelBorderStyle.Thin);
             
            //안쪽보더
            //세부항목명 2줄 mergecell되어있어서 보더 조정
            iRow = datum + 1;
            // The merged label cell in row 5 needs its own top and bottom borders.
            sCells = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[sCells].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //온도 셀 하단보더 그리기
            iRow = datum;
            iRow++;
            sCells = ExcelCellBase.GetAddress(6, datum, 6, iRow);
            ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // A dotted right edge down the setting column, from row 6 to the last record row,
            // separates setting from measure.
            sCells = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[sCells].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //기록항목 그리기
            char ch_pt2 = Convert.ToChar(datum + 1);
            // Dotted separators under each record row across both columns. The loop stops one row
            // short of the last record row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sCells = ExcelCellBase.GetAddress(i + 7, datum, i + 7, ch_pt2);
                ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows for key 255: the guide value goes to the setting column (datum)
        /// and the avg to the measure column (datum + 1), one row per record from row 7. Records
        /// whose bSet is false leave their cells blank.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int iRow;
            string sCells = string.Empty;

            iRow = datum;
            iRow++;

            // The ContainsKey test is redundant with TryGetValue; a missing key or a null array
            // simply writes nothing.
            if (logValues.ContainsKey(255))
            {
                LogValue[] tmpValues = null;
                if (logValues.TryGetValue(255, out tmpValues))
                {
                    if (tmpValues != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because the loop indexes up to that count.
                        for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            if (tmpValues[k].bSet == true)
                            {
                                sCells = ExcelCellBase.GetAddress(k + 7, datum);
                                SetExcelText(ws, sCells, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpValues[k].guide);
                                sCells = ExcelCellBase.GetAddress(k + 7, iRow);
                                SetExcelText(ws, sCells, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpValues[k].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1 for the single temperature item, or -1 when items is null. Its index 0 matches
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // ushort.MaxValue is returned for any index other than 0, which is the only trend
            // item.
            ushort result = ushort.MaxValue;

            if (index == 0) result = 255;

            return result;
        }

        /// <summary>
        /// These three members report that this protocol has no polling data of its own and accepts
        /// no received packets here.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (-1);
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 100 matches the two 50-wide columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller
           , Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout in page units: the name box starts at 70 and is 30 high, the
            // temperature label row starts at 100, the setting/measure headers at 120, and the log
            // items at 140.
            int offset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, pageWidth, 30, mSFAlignmentCenter);
            offset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offset, 100, 20, mSFAlignmentCenter);
            offset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            offset += 20;
            PrintLogDataItem(g, 255, logValues, leftOffset, offset, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView result = new DV_UC1CycleSepV30(controller, controller.Name);

            result.InitializeUI();

            return result;
        }

        /// <summary>
        /// Builds the list item with placeholder text. The four value slots are current/setting,
        /// deviation, high and low temperature, and the last argument is 4.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃"
                , Res2Str("deviation"), "-0℃", Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃", 4);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads big-endian 16-bit values in tenths of a degree by swapping each byte pair before
        /// BitConverter. Example: packet[113] = 0xFF and packet[114] = 0xCE give -50, shown as
        /// "-5.0℃ / ".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] copyBytes = new byte[2];
            short sTemp;
            string szDisplay = string.Empty;

            copyBytes[0] = packet[114];
            copyBytes[1] = packet[113];
            sTemp = BitConverter.ToInt16(copyBytes, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", sTemp * 0.1);

            // Bytes 3–4 hold the second half of Value1 and bytes 5–6 hold Value2, both in tenths.
            copyBytes[0] = packet[4];
            copyBytes[1] = packet[3];
            sTemp = BitConverter.ToInt16(copyBytes, 0);
            item.Value1Current += string.Format("{0:F1}℃", sTemp * 0.1);

            copyBytes[0] = packet[6];
            copyBytes[1] = packet[5];
            sTemp = BitConverter.ToInt16(copyBytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", sTemp * 0.1);

            // Values 3 and 4 come from addresses 238 and 237 as whole degrees. -51 marks a value
            // as unused and hides it, the same sentinel GetControllingString uses for these two
            // addresses.
            sTemp = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (sTemp == -51)
            {
                szDisplay = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                szDisplay = string.Format("{0}℃", sTemp);
                item.IsShowValue3 = true;
            }
            item.Value3Current = szDisplay;

            sTemp = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if (sTemp == -51)
            {
                szDisplay = Res2Str("unused");                
                item.IsShowValue4 = false;
            }
            else
            {
                szDisplay = string.Format("{0}℃", sTemp);
                item.IsShowValue4 = true;
            }
            item.Value4Current = szDisplay;

            // Defrost is bit 1 of byte 92; the running and warning flags are copied from the
            // controller instead of being decoded again from this packet.
            item.IsDefrosting = ((packet[92] & 0x2) > 0);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes bit address 244 and 1 to ChangeBit, with bRun choosing between the "Run" and
        /// "Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        //생성자
        private static volatile PT_UC1CycleSepV30 _instance = null;
        private static object syncRoot = new object();
        public PT_UC1CycleSepV30()
        {
        }
    }
}
