/*
 * Handles one controller protocol: it turns setting changes at register addresses into log texts,
 * reads alarm, run and defrost bits and temperatures from the controller's packet, and tracks one
 * temperature channel. That channel uses trend address 0xD9, written as 217 where the log
 * dictionary is read. Callers share one instance through Instance(). TrendDataLogging adds samples
 * to controller.loggingDataForStatus[0] until SummaryTrendData turns them into a trend item and
 * clears the buffer, so each summary covers only the samples since the previous one. The daily
 * Excel sheet and the printed page both read the same LogValue array under key 217, and the
 * "stall_type" entry in controller.additional_List is copied into the ICT export records.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Util;
using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301LV24 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region instance
        /// <summary>
        /// Marked volatile so a thread that sees it as non-null also sees the fully built object
        /// under the double-checked lock in Instance().
        /// </summary>
        private static volatile PT_GARTEVEX3301LV24 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Uses double-checked locking: the outer null test skips the lock once the instance
        /// exists, and the inner test under syncRoot stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_GARTEVEX3301LV24 Instance()
        {
            if (null == _instance)
            {
                lock (syncRoot) { if (null == _instance) _instance = new PT_GARTEVEX3301LV24(); }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log line for a setting written to the given address, choosing the text by
        /// address and then by controller.ProtocolKey. Any address not listed falls through and
        /// gives an empty string, and so do some key/value pairs inside a case, such as 0xEA/0xEB
        /// for keys outside their list.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;
            switch (address)
            {
                case 0xC8:	//STN low temper
                case 0xC9:	//STN low temper
                case 0xCA:	//STN low temper
                case 0xCB:	//STN low temper
                case 0xCC:	//STN low temper
                    // Plain numeric change: the item name, the "changed" resource, then the value
                    // with its unit appended directly.
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xEA:
                case 0xEB:
                    // Only these four protocol keys produce text for 0xEA/0xEB; every other key
                    // leaves ret empty.
                    if (controller.ProtocolKey == "UCSS3301LINTV495002" || controller.ProtocolKey == "UCSS3301LINTV498001" || controller.ProtocolKey == "UCSS3301LINTV499001" || controller.ProtocolKey == "UCSS3301LINTV500001")
                    {
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0xCF:	//증발 압력 설정 타입
                case 0xD2:
                case 0xD5:
                case 0xDE:	//복수 기동 설정
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // For this key a zero value means the setting is off, so the "unused"
                        // resource replaces the number. Every other key always prints the number,
                        // zero included.
                        if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    else
                    {
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0xCD:	//우선 설정 온도
                case 0xCE:	//보조 설정 온도
                    // The value is rounded to two decimals before the threshold tests, so a value
                    // that carries a tiny floating error near the threshold is compared as the
                    // intended number.
                    value = Math.Round(value, 2);
                    if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001"
                        || controller.ProtocolKey == "UCSS3301LINTV490001" || controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001"
                        || controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // Values up to 1.9 count as unused for these keys. For example, 1.9 gives
                        // the "unused" text and 2.0 prints "2" followed by the unit.
                        if (value > 1.9)
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                    }
                    else if (controller.ProtocolKey == "UCSS3301LINTV240002")
                    {
                        // This key uses a zero threshold instead, so any positive value is
                        // printed.
                        if (value > 0)
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            // This branch and the default branch below write a fixed literal after
                            // the item name instead of going through Res2Str.
                            ret = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                        }
                    }
                    else
                    {
                        // Keys not listed above use 0.4 as the cutoff. For example, 0.4 goes to
                        // the literal text and 0.5 is printed with its unit.
                        if (value > 0.4)
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            ret = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                        }
                    }
                    break;
                case 0xD0:	//응축 압력 설정 타입
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // Maps 0, 1 and 2 to three resources. Any other value matches none of the
                        // tests and leaves ret empty for this key.
                        if (value == 0) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else if (value == 1) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("natural"));
                        else if (value == 2) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("heater"));
                    }
                    else 
                    {
                        // The other keys treat the value as a two-way choice: zero selects
                        // "natural" and any nonzero value selects "heater".
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("natural") : Res2Str("heater"));
                    }
                    break;
                case 0xD1:	//제상 운전 모드
                    if (controller.ProtocolKey == "UCSS3301LINTV500001")
                    {
                        // For this key the value picks a time unit, seconds for zero and minutes
                        // otherwise. All other keys show OFF for zero and ON for anything else.
                        if (value == 0) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("sec"));
                        else ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("minute"));
                    }
                    else
                    {
                        if (value == 0) ret = string.Format("{0} 변경 : OFF", itemName);
                        else ret = string.Format("{0} 변경 : ON", itemName);
                    }
                    break;
                case 0xD3:	//배관 방식
                    // Three layouts of this setting: a manual/auto pair, a three-way choice where
                    // values other than 0–2 give an empty string, and a default pair whose zero
                    // text is a fixed literal.
                    if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    else if (controller.ProtocolKey == "UCSS3301LINTV400001")
                    {
                        if (value == 0) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                        else if (value == 2) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));                        
                    }
					else
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "계속" : Res2Str("interlock2"));
                    break;
                case 0xD4:	//증발 온도 설정 타입
                    if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                    {
                        if (value == 0) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    else
                    {
                        // For this key the caller's itemName is replaced by the "pump_down"
                        // resource before either text is built.
                        if (controller.ProtocolKey == "UCSS3301DEFROSTV301001") itemName = Res2Str("pump_down");
                        if (value == 0) ret = string.Format("{0} 변경 : LP", itemName);
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                case 0xD6:	//응축 온도 설정 타입
                    if (controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001")
                    {
                        if (value == 0) ret = string.Format("{0} 변경 : 난방금지", itemName);
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    else if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ARREMOTEV324001" || controller.ProtocolKey == "UCSS3301ZALSALIAV330001"
                        || controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                    {
                        // These keys use exactly 0.4 as the "unused" marker, and the default
                        // branch uses exactly 0.1. Any other value, zero included, is printed as a
                        // number.
                        if (value == 0.4) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    else
                    {
                        if (value == 0.1) ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                case 0xDF:	//제상 주기/ 컴프 가동 시간
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "주기" : "시간");
                    else
                    {
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("cycle") : Res2Str("comp_run_time"));
                    }
                    break;
                case 0xDD:	//비상 운전
                    // For these three keys the value is a two-way mode. For other keys, zero means
                    // unused and any other value is printed with its unit.
                    if (controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("normal") : Res2Str("continuity"));
                    }
                    else
                    {
                        if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns the count, or -1 when items is
        /// null. The dictionary is cleared first, so keys never pile up across calls. Byte 36 bits
        /// 0x01, 0x10, 0x20, 0x40 and 0x80 map to keys 0–4, and byte 35 bits 0x10 and 0x80 map to
        /// keys 5–6. For example, data[36] = 0x31 adds keys 0, 1 and 2 and returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            UInt16 nAddr = 36;
            if ((data[nAddr] & (byte)0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            if ((data[nAddr] & (byte)0x10) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[nAddr] & (byte)0x20) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[nAddr] & (byte)0x40) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((data[nAddr] & (byte)0x80) > 0) items.Add(4, Res2Str("fan_alarm"));
            nAddr = 35;
            if ((data[nAddr] & (byte)0x10) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[nAddr] & (byte)0x80) > 0) items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of byte 34. Bit 0x02 of the same byte is read as defrosting in
            // UpdateUIForControllerItem.
            if ((data[34] & 0x01) > 0) return true;
            else return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Counts any nonzero bit in byte 35 or 36, so bits that CheckWarningData does not map,
            // such as 0x02 of byte 36, still report a warning while that method returns no items.
            if (data[35] > 0 || data[36] > 0) return true;
            else return false;
        }
        #region logging

        /// <summary>
        /// Adds one sample, recent_data[17] scaled by 0.1, to statistics slot 0. The first sample
        /// after a clear sets max, min and sum directly, because the old max and min would
        /// otherwise bound the new period.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double cur = 0;

            cur = controller.recent_data[17] * 0.1;
            //Status
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = cur;
                controller.loggingDataForStatus[0].min = cur;
                controller.loggingDataForStatus[0].sum = cur;
            }
            else
            {
                if (cur > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = cur;
                if (cur < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = cur;
                controller.loggingDataForStatus[0].sum += cur;
            }
            // count rises with every sample and is the divisor in SummaryTrendData.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one trend item at 0xD9 and then resets the buffer for
        /// the next period. With no samples the item is returned empty, but the buffer is still
        /// cleared and the period start time is still reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems logItem = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum over count, rounded to one decimal. For example, samples 20.3,
                // 21.0 and 20.5 give sum 61.8 and count 3, so the average is 20.6.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The fifth value passed is the current recent_data[0] scaled by 0.1, not a
                // statistic of the period.
                logItem.AddTrendItem(0xD9, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }

        int mTotalIndex = 0;
        #endregion

        /// <summary>
        /// Writes one controller's two columns, starting at column datum, and on success moves
        /// datum two columns right for the next controller. Any exception, for example a log array
        /// shorter than DAILY_REPORT_TOTAL_RECORD_COUNT, returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                datum += 2;
            }
            catch { return false; }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Declares a single temperature group with a "setting" and a "measure" entry, both at
            // address 0xd9. The boolean tells the two apart, matching the guide and avg values
            // written by the daily report.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"),
            new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0xd9, true), new ExcelTrenditem(Res2Str("measure"), 0xd9, false) }) });
            return trendGroup;
        }

        /// <summary>
        /// Draws the header and grid for the block at columns datum and datum+1. Row 4 holds the
        /// merged controller name, row 5 the merged temperature title, and row 6 the setting and
        /// measure headings. Data rows start at row 7. The layout must be drawn before the values
        /// so the header cells exist with their styles.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int i;
            string address = string.Empty;
            i = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor
                , ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            i = datum; i++;
            address = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            i = datum; address = ExcelCellBase.GetAddress(6, i);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor
                , ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting")); ws.Column(i + 1).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, i = i + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor
                , ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure")); ws.Column(i + 1).Width = 6.63;

            i = datum + 1;
            // Draws a medium frame around the whole block, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, over both columns, given the corner cells of that
            // range.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, i)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i)
                , ExcelBorderStyle.Medium);

            i = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            i = datum; i++;
            address = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            // A thin line down the right edge of the setting column separates it from the measure
            // column for the full height.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // ch holds datum + 1 as a character and widens back to that int when passed as the
            // column. The loop stops one row early because the last data row's bottom edge is
            // already drawn by the medium frame.
            char ch = Convert.ToChar(datum + 1);
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(j + 6 + 1, datum, j + 6 + 1, ch);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes the 0xD9 log values into the data rows: record j goes to row j + 7, its guide
        /// value in column datum and its avg in column datum+1. Records whose bSet is false leave
        /// their cells blank, and a missing or null array writes nothing.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int i;
            string address = string.Empty;
            i = datum; i++;
            if (logValues.ContainsKey(217))
            {
                LogValue[] addressLog = null;
                if (logValues.TryGetValue(217, out addressLog))
                {
                    if (addressLog != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the array must
                        // be at least that long or the index throws.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (addressLog[j].bSet)
                            {
                                address = ExcelCellBase.GetAddress(j + 6 + 1, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLog[j].guide);
                                address = ExcelCellBase.GetAddress(j + 6 + 1, i);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLog[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a single trend name, temperature. Its index 0 is the only index
        /// GetTrendDataItemAddress maps to an address.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0.
            UInt16 ret = 0xFFFF;

            if (index == 0) ret = 0xD9;

            return ret;
        }

        /// <summary>
        /// These three members return fixed values here: -1, null and false.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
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
        /// Draws one printed page of the 0xD9 log: a header 100 units wide, then one 20-high row
        /// per record with setting and measure boxes of 50 each. PageNo is compared as 1-based
        /// against the final-page number before it is made 0-based for indexing. Pages 0 and 1 both
        /// start at record 0, and page 2 starts at DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int printCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page uses its own record count, which may differ from the other pages.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) printCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0) PageNo--;
            //output header
            int y = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;
            if (logValues.ContainsKey(217))
            {
                LogValue[] addressLogValue = null;
                if (logValues.TryGetValue(217, out addressLogValue))
                {
                    if (addressLogValue != null)
                    {
                        for (int i = 0; i < printCount; i++)
                        {
                            // The record index is the page offset plus the row. The array must
                            // cover the last index on the page, or the lookup throws.
                            if (addressLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(addressLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(addressLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records that are not set still get empty boxes, so the grid
                                // stays continuous.
                                g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no 0xD9 entry at all, the page prints only empty boxes for every row.
                for (int i = 0; i < printCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a view that is
            // already built.
            DetailView.BaseDetailView detailView = new DV_GARTEVEX3301LV24(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four display values: current/setting temperature, deviation, and two
            // temperatures that UpdateUIForControllerItem fills from addresses 206 and 205.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                Res2Str("deviation"), "℃",
                Res2Str("high_temper"), "℃",
                Res2Str("low_temper"), "℃",
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Converts fields of the controller packet into the item's display texts and flags. Each
        /// temperature is a signed 16-bit raw value in tenths of a degree.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] convArr = new byte[2];
            Int16 convTemp;
            string temp = string.Empty;
            // The two bytes are swapped so packet[37] becomes the high byte when BitConverter
            // reads the pair on a little-endian machine. For example, 0x00 and 0xD2 give 210,
            // shown as "21.0℃ / ".
            convArr[0] = packet[38];
            convArr[1] = packet[37];
            convTemp = BitConverter.ToInt16(convArr, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", convTemp * 0.1);
            convArr[0] = packet[4];
            convArr[1] = packet[3];
            convTemp = BitConverter.ToInt16(convArr, 0);
            item.Value1Current += string.Format("{0:F1}℃", convTemp * 0.1);
            convArr[0] = packet[6];
            convArr[1] = packet[5];
            convTemp = BitConverter.ToInt16(convArr, 0);
            item.Value2Current = string.Format("{0:F1}℃", convTemp * 0.1);

            // The raw value is in tenths, so the thresholds below are 1.9℃, 0℃ and 0.4℃. These are
            // the same cutoffs GetControllingString uses for 0xCD/0xCE. For example, a raw value
            // of 19 shows "unused" and 20 shows "2.0℃".
            convTemp = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LINTV400001"
                || controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001"
                || controller.ProtocolKey == "UCSS3301LINTV490001" || controller.ProtocolKey == "UCSS3301LINTV492001"
                || controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001"
                || controller.ProtocolKey == "UCSS3301LINTV495002")
            {
                if (convTemp > 19) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (convTemp > 0) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            else
            {
                if (convTemp > 4) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            // Whether the value is shown is decided by comparing the text with the "unused"
            // resource, so that resource must not equal a formatted temperature.
            if (temp == Res2Str("unused")) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            item.Value3Current = temp;

            // Same rules as above for the value read at 205, feeding Value4 instead.
            convTemp = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LINTV400001"
                || controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001"
                || controller.ProtocolKey == "UCSS3301LINTV490001" || controller.ProtocolKey == "UCSS3301LINTV492001"
                || controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001"
                || controller.ProtocolKey == "UCSS3301LINTV495002")
            {
                if (convTemp > 19) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (convTemp > 0) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            else
            {
                if (convTemp > 4) temp = string.Format("{0:F1}℃", convTemp * 0.1);
                else temp = Res2Str("unused");
            }
            if (temp == Res2Str("unused")) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            item.Value4Current = temp;

            // Defrosting is bit 0x02 of byte 34. The running and warning flags are copied from the
            // controller, not read from this packet.
            item.IsDefrosting = (packet[34] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public override FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            FPContainer.DefaultFloorPlanPanel3 floorPlanPanel = new FPContainer.DefaultFloorPlanPanel3();

            return floorPlanPanel;
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent through XProtocolManager.ChangeBit with address 0xD7 and 1,
            // and bRun selects which of the two labels is logged.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xD7, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Adds up to two records to list. An ES01 record with the scaled recent_data[17] and
        /// recent_data[0] is added only while connected. An EC08 record is always added, with Val1
        /// "1" only when the controller is both connected and running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // The do/while(false) runs its body once.
            do
            {
                if (controller.IsConnected)
                {
                    ICTData ictData = new ICTData();
                    ictData.EQPCode = ICTData.EQPCODE.ES01;
                    ictData.EQPName = controller.Name;
                    ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    ictData.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
                    ictData.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                    ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // stall_type is cast to string, so a non-string object stored through
                    // SetAdditionalData would throw here. A stored null passes through as null.
                    if (controller.additional_List.ContainsKey("stall_type")) ictData.StallTypeCode = (string)controller.additional_List["stall_type"];
                    list.Add(ictData);
                }
            } while (false);

            ICTData ictData2 = new ICTData();
            ictData2.EQPCode = ICTData.EQPCODE.EC08;
            ictData2.EQPName = controller.Name;
            ictData2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            ictData2.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            ictData2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) ictData2.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(ictData2);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds "stall_type" with an empty string so the exports and GetAdditionalData find
            // the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Stores data only for "stall_type". Any other key is still added or overwritten, but with
        /// null, because val keeps its initial value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object val = null;

            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        /// <summary>
        /// Only "stall_type" returns its stored value, which is null if null was stored. Unknown or
        /// absent keys return an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object target = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)target;
                }
            }
            return string.Empty;
        }
    }
}
