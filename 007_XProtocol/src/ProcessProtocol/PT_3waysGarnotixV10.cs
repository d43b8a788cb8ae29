/*
 * Adapts one controller type to the shared protocol interface. It turns the controller's status
 * bytes into warning items and running or warning flags, builds hourly statistics for three
 * temperatures, lays those out in Excel and printed daily reports, and fills the list item with
 * live readings. The three temperatures take one path throughout: TrendDataLogging adds each
 * sample to controller.loggingDataForStatus slots 0–2, SummaryTrendData turns those slots into
 * trend items keyed 244, 245 and 246, and the export, print and chart code reads logged LogValue
 * arrays under the same three keys, one column each in that order. The polling and receive members
 * return fixed values (-1, null, false), and SetClock does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Windows.Controls;

using Common;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller model, reached through Instance(), so every controller
    /// of this model shares one object and keeps its own state only in the Controller passed in.
    /// </summary>
    public class PT_3waysGarnotixV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singletone
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance sees the fully
        /// built object, not a half-constructed one.
        /// </summary>
        static volatile PT_3waysGarnotixV10 _instance = null;
        static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_3waysGarnotixV10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_3waysGarnotixV10();
                }
            }
            return _instance;
        }
        #endregion


        #region Interface Methods
        #region Control 
        /// <summary>
        /// Builds the log text for a value written to a controller address; any address not listed
        /// returns an empty string. For example, an item "Temp" written with value 5 and unit "℃"
        /// gives "Temp" + the "changed" resource + " : 5℃".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 217:
                case 218:
                case 219:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 204:
                case 205:
                case 206:
                case 209:
                case 210:
                case 211:
                case 212:
                case 216:
                    {
                        // In this second group a zero is shown as the "unused" resource text
                        // rather than as a number, so 0 at address 204 logs "… : unused" with no
                        // unit.
                        if (value == 0)
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
            }
            return ret;
        }
        #endregion

        #region Warning

        /// <summary>
        /// Returns -1 when items is null, otherwise the number of warnings found. Bits 0–6 of
        /// data[72] each map to one warning, keyed by the bit position, and bit 7 is ignored.
        /// Example: data[72] = 0x14 sets bits 2 and 4, giving keys 2 ("three_ways_2") and 4
        /// ("tank1_sensor") and a return of 2. data[71] is not read here, so
        /// CheckControllerIsWarning can be true while this returns 0.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Cleared first because Dictionary.Add throws on a key already present from an earlier
            // call.
            items.Clear();
            ushort block = 72;
            if ((data[block] & 0x01) > 0)
                items.Add(0, Res2Str("three_ways_1"));
            if ((data[block] & 0x02) > 0)
                items.Add(1, Res2Str("hot_water_pump"));
            if ((data[block] & 0x04) > 0)
                items.Add(2, Res2Str("three_ways_2"));
            if ((data[block] & 0x08) > 0)
                items.Add(3, Res2Str("heat_exchange_pump"));
            if ((data[block] & 0x10) > 0)
                items.Add(4, Res2Str("tank1_sensor"));
            if ((data[block] & 0x20) > 0)
                items.Add(5, Res2Str("heat_exchange_sensor"));
            if ((data[block] & 0x40) > 0)
                items.Add(6, Res2Str("tank2_sensor"));
            return items.Count();
        }

        //warning status
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of data[70] decides the running state; the other bits of that byte are
            // not looked at.
            if ((data[70] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any set bit in either data[71] or data[72] counts as a warning.
            if (data[71] > 0 || data[72] > 0)
                return true;

            return false;
        }
        #endregion




        #region Trend
        /// <summary>
        /// Folds one sample of each of the three temperatures into the controller's logging slots.
        /// Each raw value is scaled by 0.1, so a raw 253 becomes 25.3. Example for one slot:
        /// samples 25.3, 24.8 and 26.0 leave max 26.0, min 24.8, sum 76.1 and count 3.
        /// SummaryTrendData later reads these slots and resets them.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;
            //Tank1 temperature
            value = controller.recent_data[44] * 0.1;
            // The first sample after a reset seeds max, min and sum. Whatever those fields held
            // before is overwritten, not compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count goes up in both branches; SummaryTrendData divides sum by it and treats
            // zero as "no data".
            controller.loggingDataForStatus[0].count++;

            //Heat exchange temperature
            value = controller.recent_data[45] * 0.1;
            // Same accumulation for slot 1 from recent_data[45].
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
            //Tank2 temperature
            value = controller.recent_data[46] * 0.1;
            // Same accumulation for slot 2 from recent_data[46].
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;
        }//TrendDataLogging()

        /// <summary>
        /// For each slot with at least one sample, rounds max and min to one decimal, takes avg =
        /// sum / count rounded the same way, and adds an item under 244, 245 or 246. A slot with
        /// count 0 adds no item and so never divides by zero. Afterwards the buffer and start time
        /// are reset, so each call covers only the samples since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);
            //244 //Hour Tank1 Rapidly Boiled Only Water temperature (°C)
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: sum 76.1 over count 3 gives 25.366…, which rounds to 25.4.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(244, max, avg, min, 0, false);
            }

            //245 //Hour Heat Exchange Temper (°C)	
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(245, max, avg, min, 0, false);
            }
            //246 //Hour Tank2 Pool Only Water temperature (°C)
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(246, max, avg, min, 0, false);
            }
            // Must come after all three slots are read; clearing first would drop this period's
            // data.
            controller.ClearLoggingBuffer();
            //로그 초기화시간
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }//SummaryTrendData()

        #region Export Excel
        /// <summary>
        /// Draws one controller's block starting at column datum, then moves datum right by 3 (one
        /// column per temperature) so the next controller's block follows it. Any exception returns
        /// false before the increment, leaving datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Column order and keys 244–246 match the daily layout, as do the widths 10, 13 and 13 set
        /// there.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[]{
                    new ExcelTrenditems(Res2Str("tank1_rapidly_boiled_only"), 244){horizontalWidth = 10.0},
                    new ExcelTrenditems(Res2Str("heat_exchange_temper"), 245){horizontalWidth = 13.0},
                    new ExcelTrenditems(Res2Str("tank2_pool_only"), 246){horizontalWidth = 13.0}


                });
            return group;
        }
        /// <summary>
        /// Draws the fixed frame of a daily block using OfficeOpenXml row/column addresses. Row 4
        /// holds the controller name across three columns, rows 5–6 hold one header per column, and
        /// data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Example: datum 2 gives the
        /// title in B4:D4 and headers in B5:B6, C5:C6 and D5:D6. A null worksheet returns without
        /// drawing.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            //시간, 타이틀	
            int count = 0;
            string str = string.Empty;


            // The title spans datum to datum + 2, the three temperature columns.
            count = datum + 2;
            str = ExcelCellBase.GetAddress(4, datum, 4, count);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //1
            count = datum;
            // Each header merges rows 5 and 6 of a single column.
            str = ExcelCellBase.GetAddress(5, count, 6, count);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("tank1_temper"));
            ws.Column(count).Width = 10;

            //2
            count++;
            str = ExcelCellBase.GetAddress(5, count, 6, count);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("heat_exchange_temper"));
            ws.Column(count).Width = 13;

            //3
            count++;
            str = ExcelCellBase.GetAddress(5, count, 6, count);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("tank2_temper"));
            ws.Column(count).Width = 13;


            // Passes the four corner cells of the block, from the title row to the last data row,
            // to draw the outer frame.
            count = datum + 2;

            //전체-배경테두리
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, count),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, count),
                ExcelBorderStyle.Thin);

            //상위row-하단위주 테두리
            count = datum + 2;
            // Top and bottom lines along header row 5 across all three columns.
            str = ExcelCellBase.GetAddress(5, datum, 5, count);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //하위row-상단위주 테두리
            count = datum + 1;
            // Only the middle column (datum + 1) gets left and right lines from row 5 to the last
            // data row; together they form the dividers between the three columns.
            str = ExcelCellBase.GetAddress(5, count, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, count);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //타이틀 row구분
            count = datum;
            count += 2;
            // Bottom line under header row 6 separates the headers from the data.
            str = ExcelCellBase.GetAddress(6, datum, 6, count);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            count = datum + 2;
            // Dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last data
            // row is skipped because the outer frame already draws its bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(i + 7, datum, i + 7, count);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }//ExcelBaseLayoutForDaily()

        /// <summary>
        /// Writes the avg of each record whose bSet is true into row i + 7 of that key's column;
        /// unset records and missing keys leave empty cells. Each array is read up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, and an index error there reaches the catch in
        /// ExcelPrintData, which returns false.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int count;
            string str = string.Empty;

            //타이틀 row구분
            count = datum;
            // Key 244 fills the first column, datum.
            if (logValues.ContainsKey(244))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(244, out values))//Hour Tank1 Rapidly Boiled Only Water Out Temperature
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str = ExcelCellBase.GetAddress(i + 7, count);
                                SetExcelText(ws, str, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // The column advances even when the previous key was absent, so each key stays under
            // its own header.
            count++;
            if (logValues.ContainsKey(245))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(245, out values))//Hour Heat Exchange Temperature
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str = ExcelCellBase.GetAddress(i + 7, count);
                                SetExcelText(ws, str, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            count++;
            if (logValues.ContainsKey(246))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(246, out values))//Hour Tank2 Pool Only Water Out Temperature
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str = ExcelCellBase.GetAddress(i + 7, count);
                                SetExcelText(ws, str, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Chart
        /// <summary>
        /// Item order must match the indexes in GetTrendDataItemAddress: 0→244, 1→245, 2→246.
        /// Returns -1 for a null list, otherwise 3.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("tank1_rapidly_boiled_only"));
            items.Add(Res2Str("heat_exchange_temper"));
            items.Add(Res2Str("tank2_pool_only"));

            //검침 항목수
            return items.Count();
        }//GetTrendDataItems

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0, 1 or 2.
            ushort addr = 65535;	//addr		name
            if (index == 0)
                addr = 244;	//Hour Tank1 Rapidly Boiled Only Water Out Temperature
            else if (index == 1)
                addr = 245;	//Hour Heat Exchange Temper
            else if (index == 2)
                addr = 246;	//Hour Tank2 Only Water Out Temperature

            return addr;
        }//GetTrendDataItemAddress()
        #endregion
        #endregion



        #region Polling
        /// <summary>
        /// Returns -1 here, and GetPollingData returns null, for every call.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// index를 기준으로 0부터 마지막 인덱스까지
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        #endregion


        #region IRecv
        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion


        #region Print
        /// <summary>
        /// 150 is three 50-unit columns, the widths PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }

        /// <summary>
        /// Draws one page of the daily log. The name row is at y 70 and 30 high, then a 20-high
        /// header row, a 20-high "measure" row, and 20-high record rows in three 50-wide columns at
        /// leftOffset, +50 and +100. PageNo arrives 1-based. Example: page 2 becomes index 1 and
        /// prints records from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int width = GetPrintPageWidth();
            int recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Compared before the decrement below, because DAILY_REPORT_PAGE_COUNT is matched
            // against the 1-based page number.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // A PageNo of 0 stays 0, so pages 0 and 1 both print from the first record.
            if (PageNo != 0)
                --PageNo;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, width, 30, mSFAlignmentCenter);

            offset += 30;
            DrawTextWithRect(Res2Str("tank1_temper"), g, mNormalFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heat_exchange_temper"), g, mNormalFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("tank2_temper"), g, mNormalFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            // Remembered so that each of the three columns starts its rows at the same height.
            int offsetForRow = offset;

            if (logValues.ContainsKey(244))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(244, out values))//Hour Tank1 Rapidly Boiled Only Water Out Temperature
                {
                    // A key present with a null array draws nothing for that column, unlike a
                    // missing key, which draws empty boxes.
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            // A record with bSet draws its avg in a box; otherwise an empty box
                            // keeps the grid complete.
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(""+values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg, g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                // A missing key still draws recordCount empty boxes, so the column has the same
                // grid as the others.
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                    offset += 20;
                }
            }

            // Back to the first record row for the second column.
            offset = offsetForRow;
            if (logValues.ContainsKey(245))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(245, out values))//Hour Heat Exchange Temperature
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(""+values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg, g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                    offset += 20;
                }
            }

            // Back to the first record row for the third column.
            offset = offsetForRow;
            if (logValues.ContainsKey(246))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(246, out values))//Hour Tank2 Pool Only Water Out Temperature
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(""+values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg, g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, offset, 50, 20);
                    offset += 20;
                }
            }
        }

        #endregion
        #region UI
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is built and initialised on every call; none is cached here.
            BaseDetailView detailView = new DV_3waysGarnotixV10(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion

        #region ControllerItem
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("tank1_rapidly_boiled_only"), "0℃", Res2Str("heat_exchange_temper"), "0℃", Res2Str("tank2_pool_only"), "0℃", "", "", 3, false, false, false);
            return item;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resetting the shown values is left entirely to the item.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Each reading is a signed 16-bit value stored high byte first (91/92, 93/94, 95/96). The
        /// bytes are reversed into the array because BitConverter reads in host byte order, which
        /// is little-endian on common hosts. Example: 0x01, 0x02 gives 258, shown as "25.8℃"; 0xFF,
        /// 0xF6 gives -10, shown as "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            //tank1 out temperature
            byte[] a = new byte[2];
            a[0] = packet[92];//low
            a[1] = packet[91];//high
            short scale = BitConverter.ToInt16(a, 0);
            item.Value1Current = string.Format("{0:F1}℃", scale * 0.1);

            a[0] = packet[94];//low
            a[1] = packet[93];//high
            scale = BitConverter.ToInt16(a, 0);
            item.Value2Current = string.Format("{0:F1}℃", scale * 0.1);

            a[0] = packet[96];//low
            a[1] = packet[95];//high
            scale = BitConverter.ToInt16(a, 0);
            item.Value3Current = string.Format("{0:F1}℃", scale * 0.1);

            // The running and warning flags are copied from the controller, not taken from this
            // packet, and the item is marked connected because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }
        #endregion ControllerItem
        #region FloorPlanPanel
        /// <summary>
        /// This model has no code of its own for the floor plan; the shared processor updates the
        /// panel from the packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            //프로토콜 전용 Class 존재시 또는 통합 프로토콜 모드에서 
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion FloorPlanPanel
        #endregion

        #region Control
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Hands the run state, with its log label and "Run"/"Stop" texts, to the shared
            // manager, which performs the write.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00E9, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Clock setting does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
