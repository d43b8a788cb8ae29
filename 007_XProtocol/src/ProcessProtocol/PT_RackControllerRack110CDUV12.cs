/*
 * Adapts one rack controller model to the shared protocol interface. It turns setting changes into
 * history text, reads alarm and running bits from a status byte array, accumulates and summarises
 * two pressure trends (LP and HP), and draws daily reports into Excel and onto printed pages. Each
 * TrendDataLogging call folds one reading of each pressure into loggingDataForStatus slots 0 and
 * 1. SummaryTrendData reads those slots out under keys 228 and 229 and then clears them, so
 * logging must come before summarising in each period. The same keys 228 and 229 link the trend
 * item list, the Excel template, the Excel report and the print layout, and one shared instance is
 * handed out through Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;
using System.Windows;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Printing;
using XProtocol.DetailView;
using System.Windows.Threading;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Res2Str, SetExcelText, SetBorderAround, DrawTextWithRect, the Excel colour and font fields
    /// and the DAILY_REPORT_* constants are inherited from BaseProcessProtocolData and are used
    /// throughout this class.
    /// </summary>
    public class PT_RackControllerRack110CDUV12 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread doing the unlocked null check in Instance() sees a
        /// fully constructed object once another thread has assigned it.
        /// </summary>
        private static volatile PT_RackControllerRack110CDUV12 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists. The
        /// inner check, made under syncRoot, stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_RackControllerRack110CDUV12 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_RackControllerRack110CDUV12();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the history text for a value written to a register address. Any address not
        /// listed falls to default and returns an empty string. Example: address 200, value 5, unit
        /// "bar" gives itemName, then the resource text for "changed", then " : 5bar".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string _strResult = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 220:
                case 221:                                
                case 243:
                case 244:
                case 247:
                case 249:
                case 250:
                case 253:                                                                
                    // The value uses default double formatting and is followed directly by the
                    // unit with no space, so 2.5 with "bar" shows as "2.5bar".
                    _strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 218:
                case 219:
                    // Addresses 218 and 219 treat the value as a switch. Zero gives the fixed
                    // Korean label, and any non-zero value gives the "used" resource text. The
                    // number itself and itemUnit are not shown.
                    _strResult = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                case 248:
                    // For address 248, zero or a negative value shows the "unused" resource text
                    // instead of a number. Value 0 gives the unused text, while value 3 gives "3"
                    // plus the unit.
                    if(value <= 0) _strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else _strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 246:
                    // Address 246 picks one of two fixed range labels: 0 gives the first label and
                    // any other value gives the second.
                    _strResult = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : "-1~35Bar");
                    break;
                default:
                    break;
            }
            return _strResult;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits in bytes 50, 49 and 52 of data. Each bit has a fixed
        /// key from 0 to 16, so the same alarm always lands under the same key. It returns -1
        /// without reading data when items is null; otherwise it returns the number of set bits
        /// found. Example: data[50] = 0x11 adds keys 0 and 4 and returns 2. data must hold at least
        /// 53 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {   // Caution : 점검
            // Warning : 경보

            if (items == null)
                return -1;

            // Clearing first makes the result describe only this packet. It also keeps Add from
            // throwing on a key left over from an earlier call.
            items.Clear();

            ushort address = 50; // d1684
            if ((data[address] & 0x01) > 0)
                items.Add(0, "콤프1점검");
            if ((data[address] & 0x02) > 0)
                items.Add(1, "콤프2점검");
            if ((data[address] & 0x04) > 0)
                items.Add(2, "콤프3점검");
            if ((data[address] & 0x08) > 0)
                items.Add(3, "콤프4점검");
            if ((data[address] & 0x10) > 0)
                items.Add(4, "LP저압경보");
            if ((data[address] & 0x20) > 0)
                items.Add(5, "LP고압경보");
            if ((data[address] & 0x40) > 0)
                items.Add(6, "HP저압경보");
            if ((data[address] & 0x80) > 0)
                items.Add(7, "HP고압경보");

            // In this byte, bits 0x02 through 0x80 map to keys 8 to 14; bit 0x01 adds no item.
            address = 49; // d1683
            if ((data[address] & 0x02) > 0)
                items.Add(8, "응축팬1경보");
            if ((data[address] & 0x04) > 0)
                items.Add(9, "응축팬2경보");
            if ((data[address] & 0x08) > 0)
                items.Add(10, "응축팬3경보");
            if ((data[address] & 0x10) > 0)
                items.Add(11, "응축팬4경보");
            if ((data[address] & 0x20) > 0)
                items.Add(12, "오일압력경보");
            if ((data[address] & 0x40) > 0)
                items.Add(13, "RACK경보");
            if ((data[address] & 0x80) > 0)
                items.Add(14, "누수경보");

            // Only the two low bits of this byte are read, and they give keys 15 and 16.
            address = 52; // d1686
            if ((data[address] & 0x01) > 0)
                items.Add(15, "WFS경보");
            if ((data[address] & 0x02) > 0)
                items.Add(16, "토출센서알람");

            // Count() from LINQ gives the same number as the dictionary's Count property here.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 48 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[48] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero value in bytes 49 to 52 counts as a warning. This includes byte 51 and
            // bit 0x01 of byte 49, which add no entry in CheckWarningData, so this can return true
            // while that method returns 0.
            if (data[49] > 0 || data[50] > 0 || data[51] > 0 || data[52] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Each call adds one sample of each pressure to the running max, min, sum and count in
        /// loggingDataForStatus. LP scaling depends on recent_data[46]. Example: recent_data[28] =
        /// 250 gives 2.5 when recent_data[46] is 0 and 25.0 for any other mode value.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // LP
            double temp;

            //d1675	9합자 압력설정값		LP설정
            //d1676	10합자 압력설정값		HP설정(2500)
            if (controller.recent_data[46] == 0)
                temp = (controller.recent_data[28]) * 0.01;	// *0.01 = bar, *14.5959 = psig
            else
                temp = (controller.recent_data[28]) * 0.1;

            // The first sample of a period seeds max, min and sum so that comparisons do not start
            // from values left by an earlier period. Readings of 2.5 and then 2.0 give max 2.5,
            // min 2.0, sum 4.5 and count 2.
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

            //HP
            temp = (controller.recent_data[29]) * 0.1;
            // HP is always scaled by 0.1, whatever the mode byte holds.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated statistics into trend items and then starts a new period. A slot
        /// with count 0 adds no item, so an empty period returns results with no entries. Max, min
        /// and average are rounded to one decimal place with Math.Round's default to-even rule.
        /// Example: sum 4.5 over count 2 gives 2.25, which rounds to 2.2.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems results = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // The division cannot hit a zero count because the enclosing check requires count
                // > 0.
                avgValue = (double)(controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avgValue = Math.Round(avgValue, 1);

                // LP 셋팅은 동작모드인(*0.1), LP 계측은 압력(*0.01)으로 표현
                results.AddTrendItem(228, maxValue, avgValue, minValue, controller.recent_data[0]*0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)(controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count);
                avgValue = Math.Round(avgValue, 1);

                // ([m8,m9]*0.1 => 압력)               
                results.AddTrendItem(229, maxValue, avgValue, minValue, controller.recent_data[1] * 0.1, true);
            }

            // Clear Logging Buffer
            controller.ClearLoggingBuffer();
            // The buffer is cleared and the start time reset only after both slots have been read.
            // Clearing earlier would lose the period's statistics. The new period is timed from
            // this moment.
            controller.first_data_logging_time = DateTime.Now;

            return results;
        }

        /// <summary>
        /// Writes one controller's block with datum as its first column: first the borders and
        /// headers, then the values. datum then advances by 4, the four columns the block uses, so
        /// the next controller is placed to the right. Any exception returns false and leaves datum
        /// unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRackController_Rack100_19Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRackController_CDURK110_V12Daily(worksheet, datum, log);

                datum = datum + 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the export template with LP and HP groups. Each group has a setting entry (flag
        /// true) and a measure entry (flag false) on the same address, 228 for LP and 229 for HP.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelTrenditems[] _mExcelItem = new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("lp"), 
                                                                                        new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 228, true), new ExcelTrenditem(Res2Str("measure"), 228, false) }),
                                                                    new ExcelTrenditems(Res2Str("hp"), 
                                                                                        new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 229, true), new ExcelTrenditem(Res2Str("measure"), 229, false) })
            };

            ExcelTrendGroup results = new ExcelTrendGroup(controllerName, _mExcelItem);
            return results;

        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes (row, column) or (fromRow, fromCol, toRow, toCol), so
        /// datum is a column number here. The block covers columns datum to datum+3 and rows 4 to 6
        /// + DAILY_REPORT_TOTAL_RECORD_COUNT. Returns at once when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForRackController_Rack100_19Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int current = 0;
            string string_address = string.Empty;

            // TITLE
            current = datum + 3; // 4row
            string_address = ExcelCellBase.GetAddress(4, datum, 4, current);
            ws.Cells[string_address].Merge = true;
            SetExcelText(ws, string_address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // After the increment, current is datum+1, so the LP header in row 5 spans columns
            // datum and datum+1.
            current = datum;
            current++;
            string_address = ExcelCellBase.GetAddress(5, datum, 5, current); // 5B, 5C
            ws.Cells[string_address].Merge = true;
            SetExcelText(ws, string_address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            // C# evaluates arguments left to right, so the two pre-increments give columns datum+2
            // and datum+3. With datum = 2, LP covers columns 2 and 3 and HP covers columns 4 and
            // 5.
            string_address = ExcelCellBase.GetAddress(5, ++current, 5, ++current); // 5D, 5E
            ws.Cells[string_address].Merge = true;
            SetExcelText(ws, string_address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            // Data Field Main Title
            current = datum;
            string_address = ExcelCellBase.GetAddress(6, current); // 6B
            SetExcelText(ws, string_address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(current + 1).Width = 6.63;

            string_address = ExcelCellBase.GetAddress(6, ++current); // 6C
            SetExcelText(ws, string_address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(current + 1).Width = 6.63;

            string_address = ExcelCellBase.GetAddress(6, ++current); // 6D
            SetExcelText(ws, string_address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(current + 1).Width = 6.63;

            string_address = ExcelCellBase.GetAddress(6, ++current); // 6E
            SetExcelText(ws, string_address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(current + 1).Width = 6.63;

            // 테두리
            current = datum + 3;	// 4row
            // Data rows start at row 7, one per record, so row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // is the last data row. The thin outer frame reaches down to it.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, current), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, current), ExcelBorderStyle.Thin);

            // Title 바 테두리 및 하단 
            current = datum + 3;	// 4row
            string_address = ExcelCellBase.GetAddress(5, datum, 5, current);	// 5B ~ 5E
            ws.Cells[string_address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[string_address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 최상단 바 하단
            current = datum;
            current += 3;
            string_address = ExcelCellBase.GetAddress(6, datum, 6, current); // 6B ~ 6E
            ws.Cells[string_address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Title 바 제외한 화면 테두리 
            current = datum;
            // The two pre-increments select columns datum+1 and datum+2, the inner pair. These get
            // dotted side borders from row 6 to the last data row.
            string_address = ExcelCellBase.GetAddress(6, ++current, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++current);
            ws.Cells[string_address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[string_address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Title 바 제외한 화면 오른쪽 테두리
            current = datum;
            current++;
            // This is a thin right edge on column datum+1 from row 5 down, separating the LP pair
            // of columns from the HP pair.
            string_address = ExcelCellBase.GetAddress(5, current, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, current);
            ws.Cells[string_address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 오른쪽 바 제외한 하단 테두리
            current = datum + 3;	// 4row
            // The loop stops one short of the record count, so the last data row keeps the thin
            // bottom edge drawn by the outer frame instead of a dotted one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                string_address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, current);
                ws.Cells[string_address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted; // 7B ~ 7E
            }
        }

        /// <summary>
        /// Fills the data rows under the headers drawn by the layout method. Record i goes to row 7
        /// + i. For LP, guide goes in column datum and avg in datum+1. Records with bSet false
        /// leave their cells empty. Each LogValue array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForRackController_CDURK110_V12Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int current;
            string string_address = string.Empty;

            current = datum;
            current++;
            LogValue[] logs;

            if (logValues.ContainsKey(228))
            {
                logs = null;
                if (logValues.TryGetValue(228, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                string_address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, string_address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);
                                string_address = ExcelCellBase.GetAddress(i + 7, current);
                                SetExcelText(ws, string_address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a copy, so shifting it by 2 only moves the HP values to columns datum+2 and
            // datum+3 within this method. The caller's position is unaffected.
            datum = datum + 2;
            current = datum + 1;
            if (logValues.ContainsKey(229))
            {
                logs = null;
                if (logValues.TryGetValue(229, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                string_address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, string_address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);
                                string_address = ExcelCellBase.GetAddress(i + 7, current);
                                SetExcelText(ws, string_address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it refills items with the LP and HP names in
        /// the order whose index GetTrendDataItemAddress maps, and returns 2.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 228 and index 1 to 229. Any other index returns 65535, the largest
        /// ushort value, meaning no match.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort _matchAddress = 65535;

            if (index == 0)
                _matchAddress = 228; //d1700*0.1
            else if (index == 1)
                _matchAddress = 229; //d1701*0.1

            return _matchAddress;
        }

        /// <summary>
        /// Returns -1, and GetPollingData returns null for any id and index, so this class supplies
        /// no polling messages.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// Polling 명령 메시지 가져오기
        /// </summary>
        /// <param name="index">전체 메시지에서 전송할 인덱스</param>
        /// <returns>Byte 배열</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for any packet and length.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-wide columns drawn in PrintLogData and is also the width of
            // the controller name box.
            return 200;
        }

        /// <summary>
        /// Draws one printed page: a 30-high name box, a 20-high LP/HP header row, a 20-high
        /// setting/measure row, then pageRecordCount rows of 20 each. PageNo arrives 1-based. It is
        /// compared with DAILY_REPORT_PAGE_COUNT to pick the final-page row count, and only then
        /// made 0-based. Page 2 therefore starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printpageWidth = GetPrintPageWidth();
            int pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // The decrement must follow the final-page check, which compares the 1-based number. A
            // PageNo of 0 stays 0 and prints the same records as page 1.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printpageWidth, 30, mSFAlignmentCenter);

            topOffset = topOffset + 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            // Time Log
            topOffset += 20;
            // The top of the data area is saved so that the HP columns start on the same row as
            // the LP columns.
            int currentTopOffset = topOffset;
            if (logValues.ContainsKey(228))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(228, out logs))
                {
                    if (logs != null)
                    {
                        for (int j = 0; j < pageRecordCount; j++)
                        {
                            // A set record prints its guide and avg. An unset record still draws
                            // two empty boxes, so the grid has no gaps.
                            if (logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When key 228 is absent, an empty grid is drawn for the LP columns. When the key
                // is present with a null array, nothing is drawn for them.
                for (int j = 0; j < pageRecordCount; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Returning to the saved top places the HP rows beside the LP rows rather than below
            // them.
            topOffset = currentTopOffset;
            if (logValues.ContainsKey(229))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(229, out logs))
                {
                    if (logs != null)
                    {
                        for (int j = 0; j < pageRecordCount; j++)
                        {
                            if (logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // third data
                                DrawTextWithRect(logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

                                // fourth data
                                DrawTextWithRect(logs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < pageRecordCount; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // Each call creates a new detail view and runs InitializeUI on it before returning it.
            BaseDetailView results = new DV_RackControllerRack110CDUV12(controller, controller.Name);

            results.InitializeUI();
            return results;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts both value texts as "-0bar". They are replaced once UpdateUIForControllerItem
            // receives a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                    Res2Str("lp"), "-0bar", Res2Str("hp"), "-0bar", "", "", "", "",
                                    2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The no-reply reset is left entirely to the item itself.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Builds each pressure from a byte pair with the higher-indexed byte as the high half.
        /// Example, on a little-endian host: packet[59] = 0x01 and packet[60] = 0x2C give 0x012C =
        /// 300. That is 3.00bar with the 0.01 factor or 30.0 with 0.1. ToInt16 is signed, so pairs
        /// of 0x8000 and above give negative pressures.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            temp[0] = packet[60];	// 10합자 압력설정값
            temp[1] = packet[59];	// 9합자 압력설정값
            short whole = BitConverter.ToInt16(temp, 0);

            double tem;

            // The mode byte at packet[96] picks the LP scale in the same way recent_data[46] does
            // in TrendDataLogging.
            if (packet[96] == 0) //1695 d1529 냉매KIND // [96]8bit
                tem = whole * 0.01;	// *0.01 = bar, *14.5959 = psig
            else
                tem = whole * 0.1;

            // LP shows two decimals and HP one decimal.
            item.Value1Current = string.Format("{0:F2}bar", tem);

            temp[0] = packet[62];
            temp[1] = packet[61];
            whole = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}bar", whole * 0.1);

            // The running and warning flags are copied from the controller, not recomputed from
            // this packet. Reaching this point marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is handed to the shared FPP_RK110CDUV120001 instance.
            FPP_RK110CDUV120001.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Multi Item Control

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop request through the shared XProtocolManager as a bit change at
            // address 222. bRun selects the state and "Run"/"Stop" are passed as its labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this controller.
        /// </summary>
        public void SetClock(Controller controller) { }

        #endregion
    }
}
