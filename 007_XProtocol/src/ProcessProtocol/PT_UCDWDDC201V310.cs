/*
 * Implements one controller type's protocol as a lazily created singleton. Status packet bytes
 * give the alarm list, the running flag and the warning flag. Two temperature series are added
 * from recent_data into max/min/sum/count buffers by TrendDataLogging, then turned into
 * TrendLogItems by SummaryTrendData, which also clears the buffers, so the two methods alternate
 * across logging periods. Daily Excel reports take four columns per controller: the layout is
 * drawn first, then the values, and the caller's column cursor then moves on. The same two trend
 * addresses, 0xDD and 0xDE, link the trend, Excel, print and UI paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// DC인버터 2마력 제품
    /// UCDW201-20 : 물냉각,난방 비례는 물온_값에 의해서, 현재 출수온조절기능 추가
    /// UCDW301-20 : 물냉각,난방 비례는 물온_값에 의해서, 출수조절기능 없음
    /// UCDA201-20 : 공냉각,난방 비례는 실내흡입_값에 의해서, 출수조절기능 없음
    /// </summary>
    public class PT_UCDWDDC201V310 : BaseProcessProtocolData, IProcessProtocolData
    {
        //////////////////////////////////////////////////////////////////////////
        #region [singleton pattern]
        private static volatile PT_UCDWDDC201V310 _instance = null;
        /// <summary>
        /// Lock object that guards only the first creation of the instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the unlocked check skips the lock once the instance exists, and
        /// the volatile field makes that check read the assigned reference.
        /// </summary>
        public static PT_UCDWDDC201V310 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance between the first check and taking the lock.
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201V310();
                }
            }
            return _instance;
        }
        #endregion [singleton pattern]

        #region [STEP #001] IProcessProtocolData
        /// <summary>
        /// Returns -1 when items is null. Otherwise it returns the number of set alarm bits, keyed
        /// by bit position: data[44] gives keys 0-7 and the low three bits of data[43] give keys
        /// 8-10. Example: data[44]=0x05 and data[43]=0x04 give keys 0, 2 and 10, and the method
        /// returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items is null)
                return -1;

            // Cleared first so the dictionary holds only this packet's alarms; Add throws if a key
            // is already present, so leftover keys would make the calls below fail.
            items.Clear();
            if ((data[44] & 0x01) > 0) items.Add(0, Res2Str("temper_sensor_alarm"));
            if ((data[44] & 0x02) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[44] & 0x04) > 0) items.Add(2, Res2Str("alarm_comp"));
            if ((data[44] & 0x08) > 0) items.Add(3, Res2Str("alarm_rp"));
            if ((data[44] & 0x10) > 0) items.Add(4, Res2Str("defrost_water_pump_alarm"));
            if ((data[44] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[44] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[44] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            if ((data[43] & 0x01) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[43] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[43] & 0x04) > 0) items.Add(10, Res2Str("hp_alarm"));
            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of data[42] decides the running state; the other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[42] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in either alarm byte counts, including bits of data[43] that
        /// CheckWarningData does not turn into items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[43] > 0
                || data[44] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of two accumulator slots: slot 0 from recent_data[21], slot 1
        /// from recent_data[22], both scaled by 0.1 (raw 253 becomes 25.3). SummaryTrendData reads
        /// and then clears these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double curValue;
            curValue = controller.recent_data[21] * 0.1;
            // A count of zero means the buffer was just cleared, so the sample seeds max, min and
            // sum instead of being compared with values from the previous period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = curValue;
                controller.loggingDataForStatus[0].min = curValue;
                controller.loggingDataForStatus[0].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = curValue;
                if (curValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = curValue;
                controller.loggingDataForStatus[0].sum += curValue;
            }
            // Counted for every sample; SummaryTrendData divides sum by this count to get the
            // average.
            controller.loggingDataForStatus[0].count++;

            curValue = controller.recent_data[22] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = curValue;
                controller.loggingDataForStatus[1].min = curValue;
                controller.loggingDataForStatus[1].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = curValue;
                if (curValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = curValue;
                controller.loggingDataForStatus[1].sum += curValue;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// For each slot that has samples, rounds max, min and average to one decimal and adds an
        /// item under 0xDD or 0xDE. The item also carries recent_data[0] or recent_data[0x11],
        /// scaled by 0.1. Example: sum 75.9 over count 3 gives an average of 25.3.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            TrendLogItems trendItems = new TrendLogItems(controller);

            // A slot with no samples adds no item, which also keeps the division below from using
            // a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0x00DD, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xDE, max, avg, min, controller.recent_data[0x11] * 0.1, true);
            }
            // The buffers are cleared and the period start time is reset even when neither slot
            // had samples, so every call starts a new logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Draws the header layout and then the values starting at column datum, and moves the
        /// caller's datum four columns to the right. If any exception is thrown it returns false,
        /// and datum is not advanced because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCDW201_20Daily(ws, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(ws, datum, log);

                datum += 4; // 컨트롤러당 4행 씩 사용한다.
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds two groups, each with a setting item (flag true) and a measure item (flag false)
        /// for the same address. The group order, 0xDD then 0xDE, matches indexes 0 and 1 of
        /// GetTrendDataItemAddress and the names in GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup eTG;
            ExcelTrenditems[] items = new ExcelTrenditems[2]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[2] {  // 0:온도
                    new ExcelTrenditem( Res2Str("setting"), 0x00DD, true ),
                    new ExcelTrenditem( Res2Str("measure"), 0x00DD, false )
                }),
                new ExcelTrenditems(Res2Str("defrost_temper"), new ExcelTrenditem[2] {  // 1:제상온도
                    new ExcelTrenditem( Res2Str("setting"), 0x00DE, true ),
                    new ExcelTrenditem( Res2Str("measure"), 0x00DE, false )
                }),
            };

            eTG = new ExcelTrendGroup(name, items);
            return eTG;
        }
        #endregion [STEP #001] IProcessProtocolData

        #region [STEP #100] Excel Print Data
        /// <summary>
        /// Draws one controller's header block. Row 4 holds the name merged over columns datum to
        /// datum+3. Row 5 holds the two group names, two columns each. Row 6 holds the
        /// setting/measure headings, and the records start at row 7. Example for datum=2: name over
        /// columns 2-5, temperature over 2-3, defrost temperature over 4-5.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws is null)
                return;

            int j;  // col name
            string addr = string.Empty;

            // datum+3 makes the name cell span four columns, matching the four columns
            // ExcelPrintData reserves per controller.
            j = datum + 3;  // 3줄 Merge
            addr = ExcelCellBase.GetAddress(4, datum, 4, j);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            j = datum;  // 2row 사용
            j++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, j);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // s is datum+2, the first column of the second group.
            int r = 5;
            int s = j + 1;
            j = s;
            j++;
            addr = ExcelCellBase.GetAddress(r, s, 5, j);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            j = datum;
            addr = ExcelCellBase.GetAddress(6, j);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Each of the four columns gets the same width of 6.63.
            ws.Column(j).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, ++j);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(j).Width = 6.63;

            // second of two group
            addr = ExcelCellBase.GetAddress(6, ++j);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(j).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, ++j);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(j).Width = 6.63;

            // A thin outer border encloses the whole block, from row 4 down to the last record row
            // at 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            j = datum + 3;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, j),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, j), ExcelBorderStyle.Thin);

            // 온도 (설정/측정)
            j = datum + 3;
            addr = ExcelCellBase.GetAddress(5, datum, 5, j);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            j = datum;
            j += 3;
            addr = ExcelCellBase.GetAddress(6, datum, 6, j);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            j = datum;
            j++;
            // Dotted left and right borders on columns datum+1 and datum+2 separate setting from
            // measure inside each group, from row 6 to the last record row.
            addr = ExcelCellBase.GetAddress(6, j, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, j + 1);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            j = datum;
            j++;
            // A thin right border on column datum+1 marks the split between the two groups from
            // row 5 down. It is set after the dotted borders.
            addr = ExcelCellBase.GetAddress(5, j, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, j);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The char from Convert.ToChar converts back to int, so j is datum+3, the last column
            // of the block.
            j = Convert.ToChar(datum + 3);
            // Dotted bottom borders go on record rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the last record row is left to the thin outer
            // border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, j);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each address, writes the record at row r+7: its guide text in the group's first
        /// column and its avg in the next. The loop indexes records up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, so each array must hold at least that many entries.
        /// </summary>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws is null)
                return;

            if (logValues is null)
                return;

            int j;
            string addr = string.Empty;

            // #1 설정 온도
            // 설정 온도(값)
            j = datum;
            // j is the value column. Column datum keeps the guide text, which sits on the grey
            // background.
            j++;  // 회색 배경 제외
            // A missing address leaves that group's cells empty but still keeps the layout drawn
            // earlier.
            if (logValues.ContainsKey(0x00DD) == true)
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(0x00DD, out temp) == true)
                {
                    int r;
                    if (temp != null)
                    {
                        for (r = 0; r < DAILY_REPORT_TOTAL_RECORD_COUNT; r++)
                        {
                            // Records whose bSet is false are skipped, so their cells stay blank.
                            if (temp[r].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(r + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[r].guide);
                                addr = ExcelCellBase.GetAddress(r + 7, j);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[r].avg);
                            }
                        }
                    }
                }
            }

            // #2 제상설정 온도
            // 제상설정 온도(값)
            datum += 2;
            // datum was moved to the second group's first column. It is a by-value copy, so the
            // caller's datum is unaffected.
            j = datum;
            j++;  // 회색 배경 제외
            if (logValues.ContainsKey(0x00DE) == true)
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(0x00DE, out temp) == true)
                {
                    int r;
                    if (temp != null)
                    {
                        for (r = 0; r < DAILY_REPORT_TOTAL_RECORD_COUNT; r++)
                        {
                            if (temp[r].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(r + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[r].guide);
                                addr = ExcelCellBase.GetAddress(r + 7, j);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[r].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////
        #region [step #900] 기타 기능
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when items is null. Otherwise the list is cleared and filled with the two
            // names, in the same order as the addresses in GetTrendDataItemAddress, and 2 is
            // returned.
            if (items is null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));
            return items.Count();
        }

        /// <summary>
        /// 트랜드 차트에서 Excel Export시 사용되는 테이블 값
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xffff.
            ushort addr = 0xffff;
            switch (index)
            {
                case 0:
                    addr = 0x00DD;
                    break;
                case 1:
                    addr = 0x00DE;
                    break;
            }
            return addr;
        }
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Returns an empty string for any address not listed. Each case formats the item name,
            // a "changed" label and a value; some cases map special values to words.
            string strResult = string.Empty;
            switch (address)
            {
                case 0x00C8:   // #200 냉방설정온도 단위:온도  Dword
                case 0x00C9:   // #201 난방설정온도 단위:온도  Dword
                case 0x00CC:   // #204 예약종료 시   단위:분   Word
                case 0x00D4:   // #212 압축기 최소	단위:분   Byte
                case 0x00D6:   // #214 압축기 최대	단위:분   Byte
                case 0x00D9:   // #217 Hysteresis	단위:온도 Word
                case 0x00DA:   // #218 출수 온도각도	단위::    Word
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00CA:   // #202 비율초과시 COMP 강제 내림 단위:   Byte
                case 0x00CD:   // #205 외기보상 OFF 단위: 온도 Word
                case 0x00CE:   // #206 외기보상 GAIN 단위: 온도 Word
                case 0x00D7:   // #215 마스코트 풍량예열 단위: 분 Byte
                case 0x00DF:   // #223 펌프 동작조건
                    // For these addresses a value of 0 is shown as "unused" instead of a number.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00CF:   // #207 LEV OPEN ON -> 0.1:온도
                case 0x00D0:   // #208 LEV OPEN OFF -> 0.1:온도
                    // The double is compared exactly with 1.9; only that value is shown as
                    // "unused".
                    if (value == 1.9) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00CB:   // #203 제상 모드 Word
                    if (value == 0) strResult = string.Format("{0} 변경 : 제상설정", itemName);
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00D1:   // #209 제상종료 Word 0 : 자연, 1 : 히터, 2 : 물
                    // 0 maps to natural, 1 to heater, and any other value to water defrosting.
                    strResult = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("natural") : ((value == 1) ? Res2Str("heater") : Res2Str("water_defrosting")));
                    if (value == 2) strResult = string.Format("{0} 변경 : {1}", itemName, Res2Str("water_defrosting"));
                    break;
                case 0xD2:   // #210 수동-자동 Word
                    strResult = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 0xD3:   // #211 팬 ON 선정 단위: 초 Word
                    // A value of 0 reads as "unused" when recent_data[0x0D] is 0, and as "LP"
                    // otherwise. Values 1-59 are seconds. Larger values are minutes after
                    // subtracting 59, so 65 becomes 6분.
                    if (value == 0)
                    {
                        if (controller.recent_data[0x0D] == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else strResult = string.Format("{0} 변경 : LP", itemName);
                    }
                    else
                    {
                        if (value <= 59) strResult = string.Format("{0} 변경 : {1}초", itemName, value);
                        else strResult = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    }
                    break;
                case 0x00D5:   // #213 팬 OFF On 선정 단위: 초 Word
                    // Same seconds/minutes split as address 0xD3, without the zero case: 30 shows
                    // 30초 and 61 shows 2분.
                    if (value <= 59) strResult = string.Format("{0} 변경 : {1}초", itemName, value);
                    else strResult = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                case 0xD8:   // #216 운전-정지 Word
                    strResult = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 0x00E1:   // #225 제상시작 단위: Word
                    // The option names depend on ProtocolKey. Values outside 0-4 leave strResult
                    // empty, so the message ends with a blank value.
                    if (controller.ProtocolKey.Equals("UCDDC2012SV312001"))
                    {
                        if (value == 0) strResult = Res2Str("hours");
                        else if (value == 1) strResult = Res2Str("temper");
                        else if (value == 2) strResult = Res2Str("time_temp");
                        else if (value == 3) strResult = Res2Str("comp_run_time");
                        else if (value == 4) strResult = Res2Str("input");
                    }
                    else
                    {
                        if (value == 0) strResult = Res2Str("cycle");
                        else if (value == 1) strResult = Res2Str("temper");
                        else if (value == 2) strResult = Res2Str("cycle_temp");
                        else if (value == 3) strResult = Res2Str("comp_run_time");
                        else if (value == 4) strResult = Res2Str("input");
                    }

                    strResult = string.Format("{0} 변경 : {1}", itemName, strResult);
                    break;
                case 0x00F3:    // #243 WATER TEMP	단위:  Word
                case 0x00F4:    // #244 CODE_MODE	단위:  Word
                    // Values outside 0-3 leave strResult empty before it is formatted into the
                    // message.
                    if (value == 0) strResult = "냉방비례";
                    else if (value == 1) strResult = "난방비례";
                    else if (value == 2) strResult = "제어온도레코드";
                    else if (value == 3) strResult = "제상온도레코드";
                    strResult = string.Format("{0} 변경 : {1}", itemName, strResult);
                    break;
                case 0xF5:    // #245 HOT_WATER1_H	단위:  Word
                case 0xF6:    // #246 HOT_WATER1_L	단위:  Word
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return strResult;
        }
        #endregion

        #region [step #200] 실시간 모니터링 & 데이터 변환

        /// <summary>
        /// polling data type 0x11
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Returns -1 with no data; GetPollingData returns null and CheckRecvData returns
            // false.
            return -1;
        }

        /// <summary>
        /// polling data type 0x11
        /// no data.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// polling data type 0x11
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 200 is the width of both groups in PrintLogData at 100 units each.
            return 200;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Printing starts 70 units down. The title takes 30, the group names 20 and the
            // setting/measure headings 20, and the rows from PrintLogDataItem start below those.
            int topOffset = 70;
            int tableWidth = GetPrintPageWidth();

            // controllerName title
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, tableWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // message group (group name)
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            // group message (set/measure)
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Group별로, 평균,최소,최대값을 설정/측정값에 대하여 각각 표시
            int nextTopOffset = topOffset;
            bool hasVariableValue = true;
            // Each group is printed by PrintLogDataItem at its own left offset from the same top
            // offset.
            PrintLogDataItem(g, 0x00DD, logValues, leftOffset, topOffset, hasVariableValue, PageNo);
            // hasVariableValue is true, so the second group starts 100 units to the right, below
            // its group name; 50 would fit a single column.
            leftOffset += ((hasVariableValue) ? 100 : 50);
            hasVariableValue = true;
            PrintLogDataItem(g, 0x00DE, logValues, leftOffset, topOffset, hasVariableValue, PageNo);
        }
        #endregion [step #200] 실시간 모니터링 & 데이터 변환

        #region [step #300] DetailView용, 제어기 아이템
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView newDetailView = new DV_UCDWDDC201V310(controller, controller.Name);
            // The view's UI is initialized here, before it is returned.
            newDetailView.InitializeUI();
            return newDetailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The two labels start at "0℃" until UpdateUIForControllerItem writes values from a
            // packet.
            ControllerItem item = new ControllerItem(controller.ConverterID,
                                                            controller.ID,
                                                            controller.Name,
                                                            Res2Str("temper"),
                                                            "0℃",
                                                            Res2Str("defrost_temper"),
                                                            "0℃",
                                                            "",
                                                            "",
                                                            "",
                                                            "",
                                                            2, // Theme : 4line+2 or 5line+2
                                                            false,   // 기본값은 1라인만 표시해 준다.
                                                            false,
                                                            false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each temperature is read with the high byte first (packet[0x2D], then [0x2E]), so
            // the bytes are swapped into word before BitConverter reads them on a little-endian
            // machine. It is read as a signed Int16: bytes 0x00,0xFD give 253, shown as "25.3℃",
            // and 0xFF,0x9C give -100, shown as "-10.0℃".
            byte[] word = new byte[2];
            Int16 temp = 0;

            word[0] = packet[0x2E];
            word[1] = packet[0x2D];
            temp = BitConverter.ToInt16(word, 0);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            // 후열 유무에 따라서 후열 표시 유무를 판단하고 UI에 표시한다.
            if (packet[0x24] > 0)
            {
                item.IsShowValue2 = true;
                word[0] = packet[0x30];
                word[1] = packet[0x2F];
                temp = BitConverter.ToInt16(word, 0);
                item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected because a packet was received; NoReplyForControllerItem resets the
            // item when no reply comes.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the shared BaseFPPProcess instance unchanged.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region [step #400] 모든 일반 제어기에 적용되는 기능들
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 0xDB, 1 and bRun to the manager's ChangeBit, with "Run"/"Stop" as the
            // labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xDB, 1, bRun, "Run", "Stop");
        }


        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
