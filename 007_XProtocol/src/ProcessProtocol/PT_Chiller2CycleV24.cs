/*
 * Implements one chiller controller type's protocol handler as a lazily created singleton. It
 * decodes alarm, run and warning flags from fixed bytes of a status packet and turns control
 * writes into log sentences. It also accumulates two temperature series and renders daily reports
 * to Excel and to printed pages. TrendDataLogging adds one sample per call into
 * controller.loggingDataForStatus, and SummaryTrendData later turns those running totals into
 * TrendLogItems and clears them, so each summary covers only the samples logged since the previous
 * one. Both report writers share a four-column layout: temperature setting and measure, then room
 * temperature setting and measure. The polling hooks return -1, null or false, and SetClock does
 * nothing.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public class PT_Chiller2CycleV24 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading _instance outside the lock in Instance() sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_Chiller2CycleV24 _instance = null;
        /// <summary>
        /// Lock object guarding the one-time creation in Instance().
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Registers this handler names, as its detail view writes and reads them: 210 warm-up or
        /// freeze protection, 211 remote run (bit 0), 213 water temperature, 214 room temperature,
        /// 220 system mode (chiller or oil) and 221 room temperature sensor use.
        /// </summary>
        private enum ADDRESS : ushort
        {
            HEAT_HEAT_MODE = 210,
            REMOTE = 211,
            TEMPERATURE = 213,
            ROOM_TEMPER = 214,
            DRIVE_USER_MODE = 220,
            PRODUCTSELECTION_USEROPT01 = 221,
        }

        /// <summary>
        /// Slots in controller.loggingDataForStatus, in trend-item order.
        /// </summary>
        private enum LOG_IDS
        {
            TEMPER_SV = 0,
            ROOM_TEMPER = 1,
        }

        /// <summary>
        /// Plain ushort copies of the two trend addresses, returned by GetTrendDataItemAddress for
        /// indices 0 and 1.
        /// </summary>
        private const ushort sTEMPERATURE = (ushort)ADDRESS.TEMPERATURE;
        private const ushort sROOM_TEMPER = (ushort)ADDRESS.ROOM_TEMPER;

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_Chiller2CycleV24 Instance()
        {
            // 인스턴스가 생성이 안되있다면 Lock
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller2CycleV24();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Fills items with one localized alarm name per set bit, keyed 0 to 11, and returns how
        /// many were added, or -1 when items is null. The dictionary is cleared first, so it never
        /// holds alarms from an earlier packet. The data array must be at least 29 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Byte 28 maps bits 0 to 7 onto keys 0 to 7. For example, a value of 0x05 sets bits 0
            // and 2 and yields comp2 (key 0) and pump (key 2).
            ushort word_address = 28;

            if ((data[word_address] & 0x01) > 0)
                items.Add(0, Res2Str("comp2"));
            if ((data[word_address] & 0x02) > 0)
                items.Add(1, Res2Str("lp1"));
            if ((data[word_address] & 0x04) > 0)
                items.Add(2, Res2Str("pump"));
            if ((data[word_address] & 0x08) > 0)
                items.Add(3, Res2Str("comp1"));
            if ((data[word_address] & 0x10) > 0)
                items.Add(4, Res2Str("rp"));
            if ((data[word_address] & 0x20) > 0)
                items.Add(5, Res2Str("water_circulation"));
            if ((data[word_address] & 0x40) > 0)
                items.Add(6, Res2Str("sensor"));
            if ((data[word_address] & 0x80) > 0)
                items.Add(7, Res2Str("lp2"));


            // Byte 27 maps only its low four bits onto keys 8 to 11. Keys 6 and 11 both use the
            // "sensor" text but stay separate entries because their keys differ.
            word_address = 27;

            if ((data[word_address] & 0x01) > 0)
                items.Add(8, Res2Str("low_water_level"));
            if ((data[word_address] & 0x02) > 0)
                items.Add(9, Res2Str("lp1_unstable_alarm"));
            if ((data[word_address] & 0x04) > 0)
                items.Add(10, Res2Str("lp2_unstable"));
            if ((data[word_address] & 0x08) > 0)
                items.Add(11, Res2Str("sensor"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 26; every other bit of that byte is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            {
                if ((data[26] & 0x01) > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Reports a warning when any bit of byte 27 or byte 28 is set, without decoding which one.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            {
                if ((data[27] > 0) || (data[28] > 0))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Adds one sample to each of the two running statistics slots. Raw values are tenths of a
        /// degree, so a raw 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            {
                double value = controller.recent_data[13] * 0.1;

                // The first sample after a clear seeds max, min and sum directly. Comparing it
                // against leftover values from an earlier period would skew the extremes.
                if (controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].count == 0)
                {
                    controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].max = value;
                    controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].min = value;
                    controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].sum = value;
                }
                else
                {
                    if (value >  controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].max)
                        controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].max = value;

                    if (value < controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].min)
                        controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].min = value;

                    controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].sum += value;
                }

                // count is incremented after the update so that the zero test above identifies the
                // first sample. SummaryTrendData divides sum by this count.
                controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].count++;


                // Second series: same min, max and sum bookkeeping, fed from recent_data[14].
                value = controller.recent_data[14] * 0.1;

                if (controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].count == 0)
                {
                    controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].max = value;
                    controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].min = value;
                    controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].max)
                        controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].max = value;

                    if (value < controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].min)
                        controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].min = value;

                    controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].sum += value;
                }

                controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].count++;
            }            
        }

        /// <summary>
        /// Converts the accumulated statistics into TrendLogItems, one item per series that has at
        /// least one sample. It then empties the buffers and restarts the logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            {
                double max = 0;
                double min = 0;
                double avg = 0;

                TrendLogItems trendItems = new TrendLogItems(controller);

                // A series with a count of zero is skipped entirely, which also avoids dividing by
                // zero when computing the average.
                if (controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].count > 0)
                {
                    max = controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].max;
                    max = Math.Round(max, 1);

                    min = controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].min;
                    min = Math.Round(min, 1);

                    // Average is sum over count, rounded to one decimal. For example, samples
                    // 23.5, 24.0 and 24.4 give a sum of 71.9 over 3, which is 23.966…, rounded to
                    // 24.0.
                    avg = (double)controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].sum / controller.loggingDataForStatus[(int)LOG_IDS.TEMPER_SV].count;
                    avg = Math.Round(avg, 1);

                    // The last numeric argument comes from recent_data[0] in tenths, separate from
                    // the sampled series itself.
                    trendItems.AddTrendItem((ushort)ADDRESS.TEMPERATURE, max, avg, min, (double)controller.recent_data[0] * 0.1, true);
                }

                if (controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].count > 0)
                {
                    max = controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].max;
                    max = Math.Round(max, 1);

                    min = controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].min;
                    min = Math.Round(min, 1);

                    avg = (double)controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].sum / controller.loggingDataForStatus[(int)LOG_IDS.ROOM_TEMPER].count;
                    avg = Math.Round(avg, 1);

                    // The room temperature item takes its extra value from recent_data[18], also
                    // in tenths.
                    trendItems.AddTrendItem((ushort)ADDRESS.ROOM_TEMPER, max, avg, min, (double)controller.recent_data[18] * 0.1, true);
                }

                // Clearing here and restarting first_data_logging_time means the next summary
                // starts with fresh counts, so TrendDataLogging seeds min and max again on its
                // next call.
                controller.ClearLoggingBuffer();
                controller.first_data_logging_time = DateTime.Now;

                return trendItems;
            }
        }

        /// <summary>
        /// Writes one controller's block into a daily sheet: layout first, then values. datum is
        /// the block's first column, and on success it advances by 4 so the next controller's block
        /// sits to the right. If either step throws, datum is left unchanged and the method returns
        /// false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                {
                    ExcelBaseLayoutForChiller2Cycle24Daily(ws, datum, controller.Name);
                    ExcelPrintDataForChiller2Cycle24Daily(ws, datum, log);
                    datum += 4;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend columns for export: two groups, temperature and room temperature.
        /// Each group has a setting entry (flag true) and a measure entry (flag false) on the same
        /// address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            {
                #region //---Trend
                string groupItemName = controller.Name;

                ExcelTrenditems[] trendItems = new ExcelTrenditems[]
                {
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), (ushort)ADDRESS.TEMPERATURE, true),
                        new ExcelTrenditem(Res2Str("measure"), (ushort)ADDRESS.TEMPERATURE, false)
                    }),

                    new ExcelTrenditems("실온온도", new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), (ushort)ADDRESS.ROOM_TEMPER, true),
                        new ExcelTrenditem(Res2Str("measure"), (ushort)ADDRESS.ROOM_TEMPER, false)
                    }),
                };

                ExcelTrendGroup trendGroup = new ExcelTrendGroup(groupItemName, trendItems);

                #endregion

                return trendGroup;
            }
        }

        /// <summary>
        /// Draws the header and borders of a four-column block. ExcelCellBase.GetAddress takes the
        /// row first and the column second, so datum here is a column. Row 4 holds the controller
        /// name, row 5 the two series titles, row 6 the setting and measure captions, and rows 7
        /// onward hold the records.
        /// </summary>
        private void ExcelBaseLayoutForChiller2Cycle24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            {
                if (ws == null)
                    return;


                string range = string.Empty;
                int rowNext = datum + 3;

                //---
                range = ExcelCellBase.GetAddress(4, datum, 4, rowNext);
                ws.Cells[range].Merge = true;

                SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


                //---
                rowNext = datum;

                rowNext++;
                // Row 5, columns datum and datum+1, merged for the temperature title.
                range = ExcelCellBase.GetAddress(5, datum, 5, rowNext);
                ws.Cells[range].Merge = true;

                SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

                int col = 5;
                int rowStart = rowNext + 1;

                rowNext = rowStart;
                // Row 5, columns datum+2 and datum+3, merged for the room temperature title; the
                // pre-increment makes the end column datum+3.
                range = ExcelCellBase.GetAddress(col, rowStart, 5, ++rowNext);
                ws.Cells[range].Merge = true;

                SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("room_temp"));


                //---
                rowNext = datum;

                // Row 6 gets the captions setting, measure, setting, measure in columns datum to
                // datum+3, with shading alternating between the two cell colours.
                range = ExcelCellBase.GetAddress(6, rowNext);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                ws.Column(rowNext + 1).Width = 6.63; ;

                range = ExcelCellBase.GetAddress(6, ++rowNext);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowNext + 1).Width = 6.63; ;

                range = ExcelCellBase.GetAddress(6, ++rowNext);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                ws.Column(rowNext + 1).Width = 6.63; ;

                range = ExcelCellBase.GetAddress(6, ++rowNext);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowNext + 1).Width = 6.63; ;


                //---
                rowNext = datum + 3;
                // Passes the four corners of rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT and
                // columns datum to datum+3 for a thin outline around the whole block.
                SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowNext), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNext), ExcelBorderStyle.Thin);

                rowNext = datum + 3;
                // Thin lines above and below the row 5 titles across the block's four columns.
                range = ExcelCellBase.GetAddress(5, datum, 5, rowNext);
                ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                rowNext = datum;
                rowNext += 3;
                range = ExcelCellBase.GetAddress(6, datum, 6, rowNext);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                rowNext = datum;
                col = 6;
                rowStart = rowNext + 1;
                // Rows 6 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT in column datum+1 get dotted
                // left and right edges. These separate setting from measure within the temperature
                // pair and mark the edge of the room temperature pair.
                range = ExcelCellBase.GetAddress(col, rowStart, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++rowNext);
                ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

                rowNext = datum;
                rowNext++;
                // A thin right edge on column datum+1 from row 5 down to the last record row
                // divides the temperature pair from the room temperature pair.
                range = ExcelCellBase.GetAddress(5, rowNext, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNext);
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                rowNext = datum + 3;
                // Dotted bottom lines on record rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT.
                // The last record row is left out because the outer thin border already closes it.
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
                {
                    range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowNext);
                    ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                }
            }
        }

        /// <summary>
        /// Fills the record rows under the header drawn by ExcelBaseLayoutForChiller2Cycle24Daily.
        /// Record i goes to row i+7, its guide value in the left column of a pair and its avg in
        /// the right. The method returns quietly when the sheet or the log dictionary is null. Each
        /// present array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForChiller2Cycle24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            {
                if (ws == null)
                    return;

                if (logValues == null)
                    return;

                string range = string.Empty;
                int rowNext;

                rowNext = datum;
                rowNext++;

                if (logValues.ContainsKey((ushort)ADDRESS.TEMPERATURE))
                {
                    LogValue[] logValue = null;

                    if (logValues.TryGetValue((ushort)ADDRESS.TEMPERATURE, out logValue))
                    {
                        if (logValue != null)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                // Records with bSet false are skipped, so their cells stay empty
                                // under the layout's borders.
                                if (logValue[i].bSet)
                                {
                                    range = ExcelCellBase.GetAddress(i + 7, datum);
                                    SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                    range = ExcelCellBase.GetAddress(i + 7, rowNext);
                                    SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                                }
                            }
                        }
                    }
                }

                // Moves two columns right so the room temperature pair lands in columns datum+2
                // and datum+3.
                datum += 2;
                rowNext = datum;
                rowNext++;

                if (logValues.ContainsKey((ushort)ADDRESS.ROOM_TEMPER))
                {
                    LogValue[] logValue = null;

                    if (logValues.TryGetValue((ushort)ADDRESS.ROOM_TEMPER, out logValue))
                    {
                        if (logValue != null)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                if (logValue[i].bSet)
                                {
                                    range = ExcelCellBase.GetAddress(i + 7, datum);
                                    SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                    range = ExcelCellBase.GetAddress(i + 7, rowNext);
                                    SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the two trend names in index order 0 then 1, matching GetTrendDataItemAddress.
        /// It returns -1 without changes when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            {
                if (items == null)
                    return -1;

                items.Clear();
                items.Add(Res2Str("temper"));
                items.Add(Res2Str("room_temp"));
                return items.Count();
            }
        }

        /// <summary>
        /// Maps a trend index to its register address: 0 gives 213, 1 gives 214, and any other
        /// index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            {
                ushort address = 0xFFFF;

                switch (index)
                {
                    case 0:
                        address = sTEMPERATURE;
                        break;
                    case 1:
                        address = sROOM_TEMPER;
                        break;
                }

                return address;
            }
        }

        /// <summary>
        /// Builds the log sentence for a control write. The listed numeric addresses show the raw
        /// value followed by its unit. Addresses 210, 220 and 221 map 0 to one label and any other
        /// value to the second. Any address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            {
                string ctrlItemValue = string.Empty;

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
                    case 209:
                    case 218:
                    case 219:
                    case 222:
                        ctrlItemValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    case (ushort)ADDRESS.HEAT_HEAT_MODE:
                        // value is compared to exactly 0.0, so for example a write of 1 or 2 to
                        // address 210 both produce the "freeze" text.
                        ctrlItemValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("warmingup") : Res2Str("freeze")));
                        break;
                    case (ushort)ADDRESS.DRIVE_USER_MODE:
                        ctrlItemValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("chiller") : Res2Str("oil")));
                        break;
                    case (ushort)ADDRESS.PRODUCTSELECTION_USEROPT01:      
                        ctrlItemValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("unused") : Res2Str("used")));
                        break;
                }

                return ctrlItemValue;
            }
        }

        /// <summary>
        /// Returns -1, so this handler supplies no polling frames.
        /// </summary>
        public int GetPollingDataCount()
        {
            {
                return -1;
            }
        }

        public byte[] GetPollingData(byte id, int index)
        {
            {
                return null;
            }
        }

        /// <summary>
        /// Always returns false, so this handler accepts no received packet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            {
                return false;
            }
        }

        /// <summary>
        /// 200 equals the four 50-wide columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one printed page of the daily report: a controller name band, a title row, a
        /// caption row, then one 20-high row per record. Temperature is drawn at x offsets 0 and 50
        /// and room temperature at 100 and 150, each cell 50 wide.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            {
                int topOffset = 70;//10 + 10 + 20 + 10 + 10 + 10;
                int paperWidth = GetPrintPageWidth();
                int recordCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

                // The final page uses its own record count. This test runs before the decrement
                // below, so it compares the caller's page number.
                if (PageNo == DAILY_REPORT_PAGE_COUNT)
                    recordCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

                // Converts a page number that starts at 1 to a zero-based index, while 0 stays 0.
                // For example, page 3 becomes 2, and its records start at index 2 ×
                // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                if (PageNo != 0)
                    PageNo--;

                DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, paperWidth, 30, mSFAlignmentCenter);
                topOffset += 30;
                DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
                DrawTextWithRect(Res2Str("room_temp"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

                topOffset += 20;

                DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                topOffset += 20;

                // The first record row's y position is saved so the room temperature column can
                // restart at the same height after the temperature column has moved topOffset
                // down.
                int yOffset = topOffset;

                // logValues is dereferenced without a null test, so callers must pass a
                // dictionary.
                if (logValues.ContainsKey((ushort)ADDRESS.TEMPERATURE))
                {
                    LogValue[] logValue = null;

                    if (logValues.TryGetValue((ushort)ADDRESS.TEMPERATURE, out logValue))
                    {
                        if (logValue != null)
                        {
                            for (int i = 0; i < recordCnt; i++)
                            {
                                if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                                }

                                topOffset += 20;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < recordCnt; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                        topOffset += 20;
                    }
                }

                // Rewinds to the first record row so both series share the same row heights.
                topOffset = yOffset;

                if (logValues.ContainsKey((ushort)ADDRESS.ROOM_TEMPER))
                {
                    LogValue[] logValue = null;

                    if (logValues.TryGetValue((ushort)ADDRESS.ROOM_TEMPER, out logValue))
                    {
                        if (logValue != null)
                        {
                            for (int i = 0; i < recordCnt; i++)
                            {
                                if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                                }

                                topOffset += 20;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < recordCnt; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                        topOffset += 20;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the detail view for this controller and calls InitializeUI before returning it,
        /// so the caller receives a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            {
                BaseDetailView view = new DV_Chiller2CycleV24(controller, controller.Name);
                view.InitializeUI();
                return view;
            }
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            {
                // The list item starts with the temperature label and a placeholder value until
                // UpdateUIForControllerItem receives the first packet.
                return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
            }
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            {
                item.InitDataForNoReply();
            }
        }

        /// <summary>
        /// Refreshes the controller list item from a status packet, showing the temperature in
        /// tenths of a degree.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            {
                // Bytes 29 (high) and 30 (low) form a signed big-endian value; they are swapped
                // because BitConverter reads little-endian on common hardware. For example, 0x00,
                // 0xEB gives 235, shown as "23.5℃", and 0xFF, 0xF6 gives -10, shown as "-1.0℃".
                short ConvFlowInTemp = BitConverter.ToInt16(new byte[] { packet[30], packet[29] }, 0);
                item.Value1Current = string.Format("{0:F1}℃", ConvFlowInTemp * 0.1);

                // Running and warning flags are copied from the controller's stored state rather
                // than decoded from this packet.
                item.IsRunning = controller.IsRunning;
                item.IsWarning = controller.IsWarning;
                item.IsConnected = true;
            }
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            {
                // Floor plan updates are handed to the shared BaseFPPProcess singleton.
                BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
            }
        }

        /// <summary>
        /// Starts or stops the unit through XProtocolManager.ChangeBit on the REMOTE address (211).
        /// bRun selects between the "Run" and "Stop" labels, and the run_handling text names the
        /// action.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            {
                XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)ADDRESS.REMOTE, 1, bRun, "Run", "Stop");
            }
        }

        public void SetClock(Controller controller)
        {
            {
            }
        }
    }
}
