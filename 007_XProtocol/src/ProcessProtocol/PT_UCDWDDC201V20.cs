/*
 * Adapts one controller model to the shared protocol interface. It turns setting writes into
 * readable change messages and reads run and alarm bits from a status packet. It gathers two
 * temperature channels into per-interval trend statistics, draws the daily Excel sheet and the
 * printed page, and feeds the list item and floor-plan panel. TrendDataLogging and
 * SummaryTrendData share controller.loggingDataForStatus slots 0 and 1: the first adds a sample
 * per call, and the second reads the totals and then clears them. All values are tenths of a
 * degree scaled by 0.1, and trend, Excel and print code all key the two channels by addresses 221
 * and 222.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Used as a process-wide single instance through Instance(). It keeps no per-controller state
    /// of its own, so every controller of this model shares it and all data comes in through the
    /// Controller and packet arguments.
    /// </summary>
    public class PT_UCDWDDC201V20: BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singoton
        /// <summary>
        /// Marked volatile so another thread never sees a reference to an instance that is still
        /// being built during the unlocked first check.
        /// </summary>
        private static volatile PT_UCDWDDC201V20 _instance = null;
        private static object syncRoot = new object();

        public static PT_UCDWDDC201V20 Instance()
        {
            // Double-Checked Locking
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201V20();
                }
            }
            return _instance;
        }

        #endregion

        #region Public 인터페이스

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string aStr = string.Empty;

            switch (address)
            {
                case 200: case 201: case 202: case 203: case 204: case 205: case 206:
                case 212: case 214: case 215: case 217: case 218: case 223:
                    // These registers are shown as the raw value followed by the caller's unit,
                    // with no scaling.
                    aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207: case 208:
                    // Zero is the "unused" marker for these two registers; any other value prints
                    // with its unit.
                    if (value == 0)
                        aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // The value is an enum: 0 natural, 1 heater, and any other value
                    // water_defrosting. The check below sets the same text again when the value is
                    // exactly 2.
                    aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("natural") : ((value == 1) ? Res2Str("heater") : Res2Str("water_defrosting")));
                    if (value == 2)
                        aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting"));
                    break;
                case 210:
                    aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    if (value == 0)
                    {
                        // When the value is zero, the text depends on recent_data[13]: zero there
                        // gives "unused", anything else gives the literal "LP".
                        if (controller.recent_data[13] == 0)
                            aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            aStr = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        // Values 1 to 59 are seconds, and larger values count minutes starting
                        // from 60. For example, 30 prints as 30 sec, 60 as 1 minute and 65 as 6
                        // minutes.
                        if (value <= 59)
                            aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    }
                    break;
                case 213:
                    // Uses the same seconds/minutes encoding as address 211, but has no zero
                    // special case, so 0 prints as 0 sec.
                    if (value <= 59)
                        aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                    else
                        aStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                case 216:
                    // Zero means stop, and any non-zero value means run.
                    aStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
            }

            return aStr;
        }

        /// <summary>
        /// Fills items with the active alarms and returns how many there are, or -1 when items is
        /// null. Bits 0–7 of data[44] map to keys 0–7, and bits 0–2 of data[43] map to keys 8–10.
        /// For example, data[44]=0x05 and data[43]=0x04 give keys 0, 2 and 10 and return 3. Because
        /// the list is cleared first, alarms from an earlier call never carry over.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            if ((data[44] & 0x01) > 0)
                items.Add(0, Res2Str("temper_sensor_alarm"));
            if ((data[44] & 0x02) > 0)
                items.Add(1, Res2Str("fan_alarm"));
            if ((data[44] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_comp"));
            if ((data[44] & 0x08) > 0)
                items.Add(3, Res2Str("alarm_rp"));
            if ((data[44] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_water_pump_alarm"));
            if ((data[44] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[44] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[44] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));
            if ((data[43] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[43] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[43] & 0x04) > 0)
                items.Add(10, Res2Str("hp_alarm"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of data[42] decides the running state; the other bits are ignored here.
            if ((data[42] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests whole bytes, so a set bit in data[43] above 0x04 makes this true even though
            // CheckWarningData adds no item for it.
            if (data[43] > 0 || data[44] > 0)
                return true;

            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Channel 0 takes recent_data[21] as tenths, so a raw -185 is logged as -18.5.
            double value = controller.recent_data[21] * 0.1;
            // The first sample of an interval seeds max, min and sum, so the min/max comparisons
            // never start from a default zero.
            if (controller.loggingDataForStatus[(0)].count == 0)
            {
                controller.loggingDataForStatus[(0)].max = value;
                controller.loggingDataForStatus[(0)].min = value;
                controller.loggingDataForStatus[(0)].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[(0)].max)
                    controller.loggingDataForStatus[(0)].max = value;
                if (value < controller.loggingDataForStatus[(0)].min)
                    controller.loggingDataForStatus[(0)].min = value;
                controller.loggingDataForStatus[(0)].sum += value;
            }
            // Count goes up on both paths, so sum/count in SummaryTrendData is the mean of every
            // sample logged since the last clear.
            controller.loggingDataForStatus[0].count++;

            // Channel 1 repeats the same steps for recent_data[22] in slot 1.
            value = controller.recent_data[22] * 0.1;
            if (controller.loggingDataForStatus[(1)].count == 0)
            {
                controller.loggingDataForStatus[(1)].max = value;
                controller.loggingDataForStatus[(1)].min = value;
                controller.loggingDataForStatus[(1)].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[(1)].max)
                    controller.loggingDataForStatus[(1)].max = value;
                if (value < controller.loggingDataForStatus[(1)].min)
                    controller.loggingDataForStatus[(1)].min = value;
                controller.loggingDataForStatus[(1)].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the logged statistics into one trend item per channel, then starts a new interval.
        /// For example, samples -18.0 and -19.0 give max -18.0, min -19.0 and average -37.0/2 =
        /// -18.5, each rounded to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            // A slot with no samples is skipped, so it adds no trend item and no division by a
            // zero count happens.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The fifth argument is the current value from recent_data[0], not from the logged
                // recent_data[21], and is also scaled by 0.1.
                items.AddTrendItem(221, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Channel 1 passes recent_data[17] as its current value.
                items.AddTrendItem(222, max, avg, min, controller.recent_data[17] * 0.1, true);
            }

            // The clear must follow the reads above, or the summary would be built from emptied
            // slots. Resetting the first logging time starts the next interval's timing.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws this controller's block of the daily sheet starting at column datum. On success it
        /// moves datum four columns right so the next controller's block follows. Any exception
        /// returns false and leaves datum unchanged, because the advance comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string key = controller.Name;
            // The group key is the controller name, and each channel appears as a setting/measure
            // pair on the same address, 221 or 222.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(key,
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),     // 설정값/측정값으로 나누어지는 항목(냉매온도, 제상온도 등)
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 221, true),            // 설정값의 속성이며 온도,간격(분) 등
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 221, false)),          // 실측값 속성이며 온도,간격(분) 등
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 222, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 222, false)));

            return group;
        }
        #endregion

        #region Excel Print
        /// <summary>
        /// Draws the header and borders for four columns, datum to datum+3. Row 4 holds the
        /// controller name across all four. Row 5 holds temper over datum..datum+1 and
        /// defrost_temper over datum+2..datum+3. Row 6 has setting/measure labels in each column.
        /// Data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int column = 0;
            string address = string.Empty;

            column = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            column = datum;
            column++;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right, so with column = datum+1 this merges datum+2
            // through datum+3 and leaves column at datum+3.
            address = ExcelCellBase.GetAddress(5, (column + 1), 5, (column += 2));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            column = datum;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (column += 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (column += 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (column += 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            column = datum + 3;
            // A thin outer border from the name row down to the last data row frames the whole
            // block.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                ExcelBorderStyle.Thin);

            column = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            column = datum;
            column += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            column = datum;

            // Dotted left and right borders cover columns datum+1 and datum+2 from row 6 to the
            // last data row. For example, with datum 2 this is columns 3–4.
            address = ExcelCellBase.GetAddress(6, (column + 1), 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, (column += 2));
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            column = datum;
            column++;
            // This runs after the dotted borders above so that its thin right edge on column
            // datum+1 replaces the dotted one and separates the two channel groups.
            address = ExcelCellBase.GetAddress(5, column, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // The char conversion yields the code datum+3, which is stored back as the integer
            // datum+3, the block's last column.
            column = Convert.ToChar(datum + 3);

            // Dotted bottom borders go under every data row except the last one, whose bottom edge
            // is the thin outer border. With 24 records this covers rows 7–29, and row 30 is the
            // last data row.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, column);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each channel's records into rows 7 onward. For 221 the guide goes in column datum
        /// and the average in datum+1; for 222 they go in datum+2 and datum+3. The datum change
        /// below is local, because the caller's copy was already advanced separately.
        /// </summary>
        void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int column = datum;
            string address = string.Empty;

            column++; // 설정값 row
            LogValue[] values = null;
            if (logValues.ContainsKey(221)) // 냉매온도 설정값
            {
                values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                        // shorter one throws, and ExcelPrintData turns that into false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records whose bSet is false leave their row blank rather than
                            // writing a zero.
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, column);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // From here on, datum is the first column of the second channel group.
            datum += 2; // 측정 row
            column = datum + 1;
            if (logValues.ContainsKey(222))      // 제상온도 설정값
            {
                values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, (values[i].guide));

                                address = ExcelCellBase.GetAddress(7 + i, column);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, (values[i].avg));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Data
        /// <summary>
        /// The list order must match GetTrendDataItemAddress: index 0 is address 221 and index 1 is
        /// 222. Returns -1 when items is null, otherwise 2.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));          // 0
            items.Add(Res2Str("defrost_temper"));  // 1

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;
            if (index == 0)
                address = 221;            // 냉매온도 설정값
            else if (index == 1)
                address = 222;            // 제상온도 설정값

            return address;
        }

        #endregion

        #region Polling
        /// <summary>
        /// Returns -1 as the polling count, and the two methods below return null and false for any
        /// input.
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
        #endregion

        #region Print
        public int GetPrintPageWidth()
        {
            // The 200 width equals the two 100-wide channel groups drawn by PrintLogData.
            return 200;
        }

        /// <summary>
        /// Draws from top 70: a 30-high name row, a 20-high row with two 100-wide channel headers,
        /// and a 20-high row with four 50-wide setting/measure cells. Both channel columns are then
        /// printed from the same top.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = this.GetPrintPageWidth();

            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;
            this.DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            int originalTop = top;
            bool isSet = true;
            this.PrintLogDataItem(g, 221, logValues, leftOffset, top, isSet, PageNo);
            // With isSet true the offset moves 100, past the setting and measure columns of the
            // first channel, so 222 lines up under defrost_temper.
            leftOffset += isSet ? 100 : 50;
            isSet = true;
            this.PrintLogDataItem(g, 222, logValues, leftOffset, top, isSet, PageNo);
        }
        #endregion

        #region Graphic
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to use.
            BaseDetailView aDetailView = new DV_UCDWDDC201V20(controller, controller.Name);
            aDetailView.InitializeUI();
            return aDetailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Both values start as "0℃" until the first packet arrives through
            // UpdateUIForControllerItem.
            ControllerItem item = new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"), "0℃",
                Res2Str("defrost_temper"), "0℃",
                "", "", "", "",
                2,
                false,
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
            byte[] adata = new byte[2];
            short temp = 0;

            // The bytes are swapped into a two-byte buffer so BitConverter reads packet[45] as the
            // high byte on a little-endian host. For example, 0xFF then 0x38 give -200, shown as
            // -20.0℃.
            adata[0] = packet[46];
            adata[1] = packet[45];
            temp = BitConverter.ToInt16(adata, 0);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            // A non-zero packet[36] switches on the second value, read the same way from
            // packet[47] (high byte) and packet[48] (low byte). When it is zero, the second value
            // is hidden.
            if (packet[36] > 0)
            {
                item.IsShowValue2 = true;
                adata[0] = packet[48];
                adata[1] = packet[47];
                temp = BitConverter.ToInt16(adata, 0);
                item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Running and warning come from the controller's stored flags rather than this packet.
            // Connected is set because a reply has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is passed to that model's panel processor singleton along with
            // the raw packet.
            FPP_UCDDC201V200001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Controlling
        public void RunControl(Controller controller, bool bRun)
        {
            // Run/stop is sent through the shared protocol manager as a bit change at address 219,
            // with run_handling as the logged item name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region 필요에 의해 인터페이스에는 있지만, 특정 프로토콜에서는 수행하지 않는 함수들...
        /// <summary>
        /// Does nothing for this model, so clock sync calls have no effect on it.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
