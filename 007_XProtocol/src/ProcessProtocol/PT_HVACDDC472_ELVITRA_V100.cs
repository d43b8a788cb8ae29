/*
 * Implements the process-protocol handler for one controller type, which turns its register data
 * into screen values, warning lists, run and warning flags, trend logs, daily Excel sheets and
 * printed pages. The single shared instance builds four measurement items at registers 224 to 227,
 * with a scale of 0.1 and no setting column. The Excel, print, trend and template methods all walk
 * that same list, so their column counts and widths stay in step with each other. Writes to the
 * controller go through XProtocolManager: a run/stop bit on register 240, and a clock block
 * starting at register 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;


using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;

using Common;
using Common.ExcelDraw;
using Util;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Works with the base class's _mi list and helpers. Every lookup and layout loop below depends
    /// on _mi having been filled by the private constructor.
    /// </summary>
    internal class PT_HVACDDC472_ELVITRA_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that sees the field as non-null after the outer check also sees a
        /// fully built object.
        /// </summary>
        private static volatile PT_HVACDDC472_ELVITRA_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking: the first check skips the lock once the instance exists,
        /// and the second check inside the lock stops two racing threads from each building one.
        /// </summary>
        public static PT_HVACDDC472_ELVITRA_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC472_ELVITRA_V100();
                }
            }

            return _instance;
        }


        /// <summary>
        /// Private, so the only way to get an instance is Instance(). It fills _mi once, and that
        /// list then drives every report layout.
        /// </summary>
        private PT_HVACDDC472_ELVITRA_V100()
        {
            _mi = new List<MeasurementItem>();

            // None of the four items sets UseSettingValue, so every branch below that adds a
            // setting column takes the single-column path for this controller. Each item spans one
            // column and 50 print units.
            _mi.Add(new MeasurementItem
            {
                Address = 224,
                Name = "온도",
                Unit = "℃",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });

            _mi.Add(new MeasurementItem
            {
                Address = 225,
                Name = "습도",
                Unit = "%",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });

            _mi.Add(new MeasurementItem
            {
                Address = 226,
                Name = "풍속",
                Unit = "m/sec",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });

            _mi.Add(new MeasurementItem
            {
                Address = 227,
                Name = "양압",
                Unit = "mmAq",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
        }


        /// <summary>
        /// Builds the log text for a control change, based on which register was written. Registers
        /// 274 to 289 show the raw value with its unit. Registers 266 to 269 map 0 to 7 onto AI1 to
        /// AI8. The listed registers from 244 to 258 show the "unused" resource text when the value
        /// is 0. Any other address, or an out-of-range selector, returns the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 274:

                case 275:

                case 276:

                case 277:

                case 278:

                case 279:

                case 280:

                case 281:

                case 282:

                case 283:

                case 284:

                case 285:

                case 286:

                case 287:

                case 288:

                case 289:

                    // For example, value 30 with unit "%" gives "<itemName> <changed text> : 30%".
                    // The value is printed as given, with no scaling.
                    str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;


                case 266:

                case 267:

                case 268:

                case 269:
                    // The value is a double compared with whole numbers. A value of 8, or a
                    // fraction such as 1.5, matches no branch, so str stays empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI1");

                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI2");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI3");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI4");
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI5");
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI6");
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI7");
                    else if (value == 7)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), "AI8");

                    break;


                case 244:

                case 245:

                case 248:

                case 249:

                case 251:

                case 252:

                case 253:

                case 254:

                case 255:

                case 256:

                case 257:

                case 258:

                    // Zero on these registers is shown as "unused" rather than "0" plus the unit.
                    // Any non-zero value falls through to the value-and-unit form.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;
            }

            return str;
        }


        /// <summary>
        /// Rebuilds the items dictionary from two 16-bit words. Bits 0 to 15 of register 241 become
        /// keys 0 to 15, and bits 0 to 4 of register 242 become keys 16 to 20. Returns how many
        /// bits were set, or -1 when items is null. For example, register 241 = 0x0101 and register
        /// 242 = 0x0002 produce keys 0, 8 and 17, and the method returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the fixed keys from colliding with entries from a previous
            // call, because Dictionary.Add throws on a duplicate key.
            items.Clear();

            int pos = CalAddress.mGetConverterAddrToUInt16(data, 241);

            if ((pos & 0x0001) > 0)
                items.Add(0, "AI1센서점검");

            if (((pos >> 1) & 0x0001) > 0)
                items.Add(1, "AI2센서점검");

            if (((pos >> 2) & 0x0001) > 0)
                items.Add(2, "AI3센서점검");

            if (((pos >> 3) & 0x0001) > 0)
                items.Add(3, "AI4센서점검");

            if (((pos >> 4) & 0x0001) > 0)
                items.Add(4, "AI5센서점검");

            if (((pos >> 5) & 0x0001) > 0)
                items.Add(5, "AI6센서점검");

            if (((pos >> 6) & 0x0001) > 0)
                items.Add(6, "AI7센서점검");

            if (((pos >> 7) & 0x0001) > 0)
                items.Add(7, "AI8센서점검");

            if (((pos >> 8) & 0x0001) > 0)
                items.Add(8, "온도센서점검");

            if (((pos >> 9) & 0x0001) > 0)
                items.Add(9, "습도센서점검");

            if (((pos >> 10) & 0x0001) > 0)
                items.Add(10, "풍속센서점검");

            if (((pos >> 11) & 0x0001) > 0)
                items.Add(11, "양압센서점검");


            if (((pos >> 12) & 0x0001) > 0)
                items.Add(12, "팬EOCR센서점검");

            if (((pos >> 13) & 0x0001) > 0)
                items.Add(13, "고온점검");

            if (((pos >> 14) & 0x0001) > 0)
                items.Add(14, "저온점검");

            if (((pos >> 15) & 0x0001) > 0)
                items.Add(15, "고습점검");

            // Bits 5 to 15 of register 242 are not checked, so they never add an entry.
            pos = CalAddress.mGetConverterAddrToUInt16(data, 242);

            if ((pos & 0x0001) > 0)
                items.Add(16, "저습점검");

            if (((pos >> 1) & 0x0001) > 0)
                items.Add(17, "고풍량점검");

            if (((pos >> 2) & 0x0001) > 0)
                items.Add(18, "저풍량점검");

            if (((pos >> 3) & 0x0001) > 0)
                items.Add(19, "고압점검");

            if (((pos >> 4) & 0x0001) > 0)
                items.Add(20, "저압점검");


            return items.Count();
        }


        /// <summary>
        /// Reports running when mask 0x02 (bit 1) is set in the byte at offset pos + 1 of register
        /// 240's slot in the packet.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(240);

            if ((data[pos + 1] & 0x02) > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 241's packet position
        /// is non-zero. It does not look at individual bits the way CheckWarningData does.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(241);

            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 해당 제어기의 그래프 데이터를 수집합니다.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Each call passes a trend index 0 to 3 together with the 0.1 scale. These indexes
            // match the positions 0 to 3 used by SummaryTrendData and the order of _mi.
            AccumTrend(controller, 24, 0.1, 0);
            AccumTrend(controller, 25, 0.1, 1);
            AccumTrend(controller, 26, 0.1, 2);
            AccumTrend(controller, 27, 0.1, 3);
        }

        /// <summary>
        /// 요약로깅을 위하여 수집된 데이터를 평균 및 합계 처리함. 
        /// 데이터베이스에 요약로깅 데이터 전송 전에 불려짐.
        /// </summary>
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            // Each call pairs a register 224 to 227 with the same index 0 to 3 that
            // TrendDataLogging used to collect it.
            StatTrendData(controller, items, 224, 0, 1, 0.0, false);
            StatTrendData(controller, items, 225, 1, 1, 0.0, false);
            StatTrendData(controller, items, 226, 2, 1, 0.0, false);
            StatTrendData(controller, items, 227, 3, 1, 0.0, false);

            // The buffer is cleared only after all four statistics have been taken from it.
            // Resetting the time starts the next summary period at this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }



        /// <summary>
        /// 일 리포트 엑셀 출력
        /// </summary>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            // Draws the header, then the values, into columns starting at datum. Any exception
            // from either step makes the method return false and leaves datum unchanged.
            try
            {
                //기본 레이 아웃
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                //데이터 출력
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves the caller's column cursor past this controller's block so the next
                // controller starts to the right. 4 equals the column count of the four
                // single-column items.
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 출력 기본 레이아웃 
        /// <para>columns</para>
        /// <para>:4 =>제어기명 </para>
        /// <para>[5] =>측정목록 </para>
        /// <para>[6] =>측정값</para>
        /// <para>[7~30]></para>
        /// </summary>
        /// <param name="ws"></param>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // merge_count is the number of columns this controller uses, minus one. With four
            // single-column items it is 4 - 1 = 3, so a block starting at column datum = 2 covers
            // columns 2 to 5.
            if (ws == null) return;

            int col_start = 0;
            string cell_range_str = string.Empty;

            // 측정요소와 설정온도가 같이 쓰는 요소는 둘다 더해 준다.
            int merge_count = 0;
            foreach(var mi in _mi)
                merge_count += mi.UseSettingValue ? 2 : 1;

            // The minus one turns the column count into an offset, because a merge from datum to
            // datum + merge_count includes both ends.
            merge_count--;

            col_start = datum + merge_count;

            //1.센터/제어기 그룹명 
            cell_range_str = ExcelCellBase.GetAddress(4, datum, 4, col_start);
            // Row 4 is one merged cell that spans the whole block and holds the controller name.
            ws.Cells[cell_range_str].Merge = true;
            SetExcelText(ws, cell_range_str, 10.0F, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //2.측정목록(측정요소,설정온도)           
            col_start = datum;

            foreach (MeasurementItem mi in _mi)
            {

                // An item with a setting value takes two columns in row 5, and all others take
                // one. For this controller every item gets a single cell at col_start.
                int col_end = (mi.UseSettingValue ? col_start + 1 : col_start);

                cell_range_str = ExcelCellBase.GetAddress(5, col_start, 5, col_end);
                ws.Cells[cell_range_str].Merge = true;
                SetExcelText(ws, cell_range_str, 10.0F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);

                // Moves col_start to the column just after the cell that was merged.
                col_start = col_end;
                col_start ++;
            }

            //3.측정요소 , 측정값
            col_start = datum;
            // Row 6 puts a "setting" label before the "measure" label when an item has a setting
            // value. Each column used is set to width 9.
            foreach (MeasurementItem mi in _mi)
            {
                //3.1 측정요소 
                if (mi.UseSettingValue)
                {
                    cell_range_str = ExcelCellBase.GetAddress(6, col_start);
                    SetExcelText(ws, cell_range_str, 9.0F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col_start).Width = 9.0;
                    col_start++;
                }


                cell_range_str = ExcelCellBase.GetAddress(6, col_start);
                SetExcelText(ws, cell_range_str, 9.0F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col_start).Width = 9.0;
                col_start++;

            }

            // Resets to the last column of the block for the outer frame, which runs from row 4
            // down to the last data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            col_start = datum + merge_count;

            //배경색 넣은 부분
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, col_start),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col_start),
                                ExcelBorderStyle.Thin);


            // 외곽선 - 측정항목 상단.
            col_start = datum + merge_count;
            // Adds thin lines above and below row 5, the item-name row, across the whole block.
            cell_range_str = ExcelCellBase.GetAddress(5, datum, 5, col_start);
            ws.Cells[cell_range_str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            // 외곽선 - 측정항목 하단.
            ws.Cells[cell_range_str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 외곽선 - 측정요소 상단
            col_start = datum;
            col_start += merge_count;
            cell_range_str = ExcelCellBase.GetAddress(6, datum, 6, col_start);
            ws.Cells[cell_range_str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 내부 - 테두리
            col_start = datum;
            // Gives the first column a dotted right edge from row 6 to the last data row.
            cell_range_str = ExcelCellBase.GetAddress(6, col_start, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col_start);
            ws.Cells[cell_range_str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            
            // Starts one column to the left, so that each step below lands on the last column of
            // the item. With datum = 2 and four single-column items, the thin right borders fall
            // on columns 2, 3, 4 and 5.
            col_start = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) col_start += 2;
                else col_start++;

                cell_range_str = ExcelCellBase.GetAddress(5, col_start, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col_start);
                ws.Cells[cell_range_str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (mi.UseSettingValue)
                {
                    // 내부 - 테두리 - 셋팅값 표시부분 .
                    ws.Cells[cell_range_str].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                    
                }

            }

            // 하단선
            col_start = datum + merge_count;
            // Adds dotted separators under data rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last row is left to the outer frame's bottom
            // edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell_range_str = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col_start);
                ws.Cells[cell_range_str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }


        /// <summary>
        /// 출력데이타 뿌리기
        /// </summary>
        /// <param name="ws"></param>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            //체크
            if (ws == null) return;
            // Both checks return silently, so a null log leaves only the header drawn and
            // ExcelPrintData still reports success.
            if (logValues == null) return;

            //x.측정로그 
            foreach (MeasurementItem mi in _mi)
            {
                // Each item's values go into the column where ExcelBaseLayoutForDaily placed its
                // header. datum is a local copy, so these steps do not change the caller's cursor.
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue) datum +=2;
                else datum ++;
            }

        }





        /// <summary>
        /// 엑셀 출력 그룹 정보
        /// </summary>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {

            // Builds one group titled with the controller name, with one entry per measurement
            // item in _mi order. Items with a setting value also get a "setting" sub-entry at the
            // same address, flagged true.
            ExcelTrendGroup g = new ExcelTrendGroup();
            g.GroupTitle = controller.Name;
            ExcelTrenditems trenditm = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    trenditm = new ExcelTrenditems 
                    (mi.Name,
                      new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                      new ExcelTrenditem(Res2Str("setting"), mi.Address, true)
                    );

                }
                else
                {
                    trenditm = new ExcelTrenditems 
                    (mi.Name,
                      new ExcelTrenditem(Res2Str("measure"), mi.Address, false)
                    );
                }

                g.list.Add(trenditm);
            }

            return g;
        }


        /// <summary>
        /// Replaces the list contents with the item names in _mi order, so list position i matches
        /// GetTrendDataItemAddress(i). Returns -1 when the list is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is the out-of-range marker returned for any index at or past the item count,
            // which is 4 here.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }


        /// <summary>
        /// Always returns -1, and the next two methods always return null and false. This handler
        /// builds no polling packets of its own and accepts no packets through CheckRecvData.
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


        /// <summary>
        /// Uses 50 units per single-column item and 100 per item with a setting value. Four
        /// single-column items give 200. PrintLogData uses the same widths, so the title bar spans
        /// exactly the item columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    width += 100;
                else
                    width += 50;

            }

            return width;
        }


        /// <summary>
        /// 인쇄 처리하는 부분.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {

            // The layout stacks a title bar 30 high at top = 70, a name row 20 high at 100, a
            // label row at 120, and the log values from 140 down.
            int offset = 0;
            int top = 70;

            int wTotal = GetPrintPageWidth();


            int wCelValue = 50;                 // 측정, 설정온도 셀의 넓이
            int wCurValue = (wCelValue * 2);    // 현재운전 셀의 넓이.

            int hTmp = 20;                      // 일반적인 셀의 높이.
            int hCelNumber = 30;                // 제어기  이름셀의 높이.



            // The controller name is drawn across wTotal, the sum of all item column widths.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, wTotal, hCelNumber, mSFAlignmentCenter);


            //임시
            offset = 0;
            top += hCelNumber;



            // 측정요소 / 측정값.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offset, top, wCurValue, hTmp, mSFAlignmentCenter);
                    offset += wCurValue;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offset, top, wCelValue, hTmp, mSFAlignmentCenter);
                    offset += wCelValue;
                }
            }

            top += hTmp;

            offset = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offset, top, wCelValue, hTmp, mSFAlignmentCenter);
                    offset += wCelValue;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, top, wCelValue, hTmp, mSFAlignmentCenter);
                    offset += wCelValue;

                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, top, wCelValue, hTmp, mSFAlignmentCenter);
                    
                    offset += wCelValue;
                }
            }



            // 마지막 그냥시간를 뺀 갯수만큼 더 인쇄.
            top  += hTmp;

            int orgTop = top;

            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset is advanced by each item's width after its column is drawn. With
                // leftOffset = 10 the four items print at x = 10, 60, 110 and 160.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, top, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += wCurValue;
                else
                    leftOffset += wCelValue;
            }
        }










        //-----------------------------------------------------------------------------
        // Abstract 멤버 선언부
        //-----------------------------------------------------------------------------
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a view whose UI
            // is already built.
            BaseDetailView dv = new DetailView.DV_HVACDDC472_ELVITRA_V100(controller);
            dv.InitializeUI();

            return dv;
        }


        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The four name/unit pairs and the field count of 4 repeat the _mi entries in the same
            // order. They must change together with the constructor and with
            // UpdateUIForControllerItem's Value1 to Value4.
            return new ControllerItem(controller.ConverterID,                 // 제어기 컨버터 아이디
                                              controller.ID,                  // 제어기 아이디
                                              controller.Name,                // 제어기명 
                                              "온도",                         // 측정요소1
                                              "℃",                             // 단위1
                                              "습도",                   // 측정요소2
                                              "%",                             // 단위2
                                              "풍속",                         // 측정요소3
                                              "m/sec",                              // 단위3
                                              "양압",                        // 측정요소4
                                              "mmAq",                               // 단위4
                                              4,                      // 출력 필드갯수 4
                                              false,                        // 경보
                                              false,                   // 예약
                                              false,                  // 재상
                                              false,                 // 열수교환
                                              false);                // 초저온
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // 기존 데이타를 -로 처리해줌.
            item.InitDataForNoReply();
        }


        /// <summary>
        /// Each field reads a signed 16-bit register and multiplies it by 0.1, then formats it with
        /// one decimal place. For example, raw 253 becomes "25.3℃" and raw -15 becomes "-1.5℃". The
        /// signed read keeps values below zero negative.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {

            /// 각각의 인덱스가 하는 역활은 MeasurementItems.xml정의 파일의 address필드를 참조.. 
            /// 이걸 참조해서 데이타 처리를 
            short data;
            // 온도 Update
            data = CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value1Current = string.Format("{0:F1}℃", data * 0.1);
            // 습도 Update
            data = CalAddress.mGetConverterAddrToInt16(packet, 225);
            item.Value2Current = string.Format("{0:F1}%", data * 0.1);
            // 풍속 Update
            data = CalAddress.mGetConverterAddrToInt16(packet, 226);
            item.Value3Current = string.Format("{0:F1}m/sec", data * 0.1);
            // 양압 Update
            data = CalAddress.mGetConverterAddrToInt16(packet, 227);
            item.Value4Current = string.Format("{0:F1}mmAq", data * 0.1);





            // Power상태 useage여부 Update
            item.ScheduleControl = controller.ScheduleControlUse;

            // 전제상태 처리부
            item.ShowDefrosting = false; // 초기화되면 표시하지 않도록...

            // 운전 Update
            item.IsRunning = controller.IsRunning;

            // 경보 Update
            item.IsWarning = controller.IsWarning;

            // Connection 상태 Update
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // All floor-plan updates go to the shared BaseFPPProcess instance. This handler adds
            // nothing of its own.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Asks the manager to set or clear bit 1 of register 240, using "Run" or "Stop" as the
            // labels for bRun true or false.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 240, 1, bRun, "Run", "Stop");
        }

        public  void SetClock(Common.Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Writes seven values starting at register 200: hour, minute, second, day, month,
            // two-digit year and weekday. For example, year 2024 is sent as 24. If GetFC16Packet
            // returns null, nothing is sent.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);

        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6. The default branch also returns 0.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }



    }
}
