/*
 * Turns a chiller controller's register data into status flags, trend statistics and reports for
 * the shared process-protocol framework, through one lazily created instance. Incoming register
 * bytes are read for the running bit (215) and the warning byte (216). TrendDataLogging
 * accumulates two scaled readings into the controller's logging buffer, and SummaryTrendData turns
 * them into trend items for addresses 217 and 218 and then empties the buffer. Those two addresses
 * key the log values that the Excel and printed daily reports lay out as setting/measure column
 * pairs. The remaining members build the list, detail and floor-plan UI pieces and send the
 * run/stop bit.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller3304LDV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // The report code compares with TRUE; it is the plain true.
        private const bool TRUE = true;

        #region [ singleton ]
        /// <summary>
        /// Volatile so that a thread skipping the lock in Instance sees a fully constructed object
        /// once the reference is non-null.
        /// </summary>
        private static volatile PT_Chiller3304LDV100 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer test avoids the lock after the first call, and the
        /// inner test stops two threads that both saw null from creating two instances.
        /// </summary>
        public static PT_Chiller3304LDV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller3304LDV100();
                }
            }

            return _instance;
        }
        #endregion
       
        #region [ IProcessProtocolData ]
        /// <summary>
        /// Builds the log text for a setting change, for example item "temp", value 25.5, unit "℃"
        /// gives "temp &lt;changed&gt; : 25.5℃". Any address not listed below returns an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string s = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206:
                    // A raw -1 for address 206 (logged as -0.1, the value divided by the view's
                    // multiply 10) means the heating setting is switched off, so a fixed message is
                    // used in place of the value.
                    if( value == -0.1)
                        s = "난방 설정 변경: 사용 안함";
                    else
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return s;
        }

        /// <summary>
        /// Clears items, then adds one entry per set bit of the second byte of the register at 216,
        /// keyed by bit position 0 to 7. For example, byte 0x05 adds keys 0 and 2 and returns 2.
        /// Returns -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // Converts register address 216 to its byte offset in data; the flags are read from
            // the byte after that offset.
            int startPos = CalAddress.mGetConverterAddressPos(216);
            if ((data[startPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("comp"));
            if ((data[startPos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("water_circulation"));
            if ((data[startPos + 1] & 0x04) > 0)
                items.Add(2, "현재온도센서");
            if ((data[startPos + 1] & 0x08) > 0)
                items.Add(3, "실온센서");
            if ((data[startPos + 1] & 0x10) > 0)
                items.Add(4, "고온");
            if ((data[startPos + 1] & 0x20) > 0)
                items.Add(5, "역상");
            if ((data[startPos + 1] & 0x40) > 0)
                items.Add(6, "저수위경고");
            if ((data[startPos + 1] & 0x80) > 0)
                items.Add(7, "저수위경보");

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of the second byte of the register at 215, the same bit that RunControl
        /// writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int startPos = CalAddress.mGetConverterAddressPos(215);
            if ((data[startPos + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any non-zero flag byte counts as a warning, so this is true exactly when
        /// CheckWarningData would report at least one item for the same data.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int startPos = CalAddress.mGetConverterAddressPos(216);
            if (data[startPos + 1] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Folds one sample of each of two readings into slots 0 and 1 of the controller's logging
        /// buffer, keeping max, min, sum and count so that SummaryTrendData can derive the average.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are tenths, so a raw 253 is logged as 25.3.
            double v = controller.recent_data[17] * 0.1;
            // The first sample after the buffer is cleared seeds max, min and sum directly rather
            // than comparing against leftover values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = v;
                controller.loggingDataForStatus[0].min = v;
                controller.loggingDataForStatus[0].sum = v;
            }
            else
            {
                if (v > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = v;
                if (v < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = v;
                controller.loggingDataForStatus[0].sum += v;
            }
            // Count rises for every sample, including the seeding one, so sum / count is the mean
            // of all samples since the last summary.
            controller.loggingDataForStatus[0].count++;

            v = controller.recent_data[18] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = v;
                controller.loggingDataForStatus[1].min = v;
                controller.loggingDataForStatus[1].sum = v;
            }
            else
            {
                if (v > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = v;
                if (v < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = v;
                controller.loggingDataForStatus[1].sum += v;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Produces one trend item per slot that received samples: slot 0 becomes address 217 and
        /// slot 1 becomes address 218. Each item carries max, average and min, all rounded to one
        /// decimal, plus the current value from recent_data scaled by 0.1. For example, samples
        /// 25.0, 25.3 and 25.3 give max 25.3, min 25.0 and average 25.2. A slot with count 0 adds
        /// no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // recent_data[1] is passed with slot 0 and recent_data[2] with slot 1, both in
                // tenths like the logged samples.
                logItems.AddTrendItem(217, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(218, max, avg, min, controller.recent_data[2] * 0.1, true);
            }

            // Summarising consumes the window. The buffer is emptied and the start time reset, so
            // the next TrendDataLogging call seeds fresh values.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// Writes this controller's block, whose columns start at column datum. On success it moves
        /// datum 4 columns right for the next block. If any exception is thrown, it returns false
        /// and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns as two groups, one for address 217 and one for 218. Each
        /// group has a setting item (flag true) and a measure item (flag false), in the same order
        /// as the column pairs in the sheet layout.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[2];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[2]
                                {
                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),  217, true),
                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),  217, false)
                                });
            items[1] = new ExcelDraw.ExcelTrenditems("실온", new ExcelDraw.ExcelTrenditem[2]
                                {
                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),  218, true),
                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),  218, false)
                                });
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(name, items);
            return group;
        }
        #endregion

        #region [ private methods - excel ]
        /// <summary>
        /// Draws the fixed frame of a four-column block starting at column datum. Row 4 holds the
        /// merged controller name. Row 5 holds the two group titles, each over two columns. Row 6
        /// holds the setting/measure headers. Data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Here eRow holds a column number, because GetAddress
        /// takes row first and column second.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int eRow = 0;
            string eColumn = string.Empty;

            //***********************
            //***  Layout Setting ***
            //***********************
            //제목폰트
            eRow = datum + 3;
            eColumn = ExcelCellBase.GetAddress(4, datum, 4, eRow);
            ws.Cells[eColumn].Merge = true;
            SetExcelText(ws, eColumn, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            eRow = datum;
            eRow++;
            // Merges columns datum and datum+1 in row 5 for the first group title.
            eColumn = ExcelCellBase.GetAddress(5, datum, 5, eRow);
            ws.Cells[eColumn].Merge = true;
            SetExcelText(ws, eColumn, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // The pre-increment makes the start column datum+2, and the assignment then makes the
            // end column datum+3, so the second title spans the right-hand pair.
            eColumn = ExcelCellBase.GetAddress(5, ++eRow, 5, eRow = eRow + 1);
            ws.Cells[eColumn].Merge = true;
            SetExcelText(ws, eColumn, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "실온");

            eRow = datum;
            // Row 6 gets setting/measure headers in columns datum to datum+3, and each of those
            // columns is set to width 6.63.
            eColumn = ExcelCellBase.GetAddress(6, eRow);
            SetExcelText(ws, eColumn, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(eRow).Width = 6.63;
            eColumn = ExcelCellBase.GetAddress(6, ++eRow);
            SetExcelText(ws, eColumn, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(eRow).Width = 6.63;

            //설정 측정
            eColumn = ExcelCellBase.GetAddress(6, ++eRow);
            SetExcelText(ws, eColumn, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(eRow).Width = 6.63;
            eColumn = ExcelCellBase.GetAddress(6, ++eRow);
            SetExcelText(ws, eColumn, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(eRow).Width = 6.63;

            //바깥 테두리
            eRow = datum + 3;
            // Outlines the whole block, from row 4 through the last data row and across columns
            // datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                    ExcelCellBase.GetAddress(4, eRow),
                                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, eRow),
                                    ExcelBorderStyle.Thin
                                    );

            //안테두리 
            eRow = datum + 3;
            // Row 5 gets top and bottom lines across the four columns, and row 6 gets a bottom
            // line just below.
            eColumn = ExcelCellBase.GetAddress(5, datum, 5, eRow);
            ws.Cells[eColumn].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[eColumn].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            eRow = datum;
            eRow += 3;
            eColumn = ExcelCellBase.GetAddress(6, datum, 6, eRow);
            ws.Cells[eColumn].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            eRow = datum;
            // Columns datum+1 to datum+2, rows 6 to the last data row, get dotted sides. This dots
            // the line between setting and measure within each group.
            eColumn = ExcelCellBase.GetAddress(6, ++eRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, eRow = eRow + 1);
            ws.Cells[eColumn].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[eColumn].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            eRow = datum;
            eRow += 1;
            // A thin right edge on column datum+1 from row 5 down replaces the dotted line there,
            // so the two groups are split by a solid line.
            eColumn = ExcelCellBase.GetAddress(5, eRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, eRow);
            ws.Cells[eColumn].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            eRow = datum + 3;
            // Dotted lines go under every data row except the last one, which sits on the outer
            // border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                eColumn = ExcelCellBase.GetAddress(i + 7, datum, i + 7, eRow);
                ws.Cells[eColumn].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows 7 onward. For address 217, setting (guide) goes in column datum and
        /// measure (avg) in datum+1. For address 218, the same pair goes in datum+2 and datum+3.
        /// Records whose bSet is false leave their cells empty. A missing key leaves its pair of
        /// columns blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int eRow = 0;
            string eColumn = string.Empty;

            // eRow is the measure column, next to the setting column datum.
            eRow = datum;
            eRow++;
            
            if (logValues.ContainsKey(217) == TRUE)
            {
                LogValue[] lValues = null;
                if (logValues.TryGetValue(217, out lValues) == TRUE)
                {
                    if (lValues != null)
                    {
                        // Record i goes to row i + 7, so the log array needs at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        for( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValues[i].bSet)
                            {
                                eColumn = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, eColumn, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lValues[i].guide);

                                eColumn = ExcelCellBase.GetAddress(i + 7, eRow);
                                SetExcelText(ws, eColumn, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lValues[i].avg);
                            }
                            
                        }
                    }
                }
            }

            // Shifts to the second column pair: setting in datum+2 and measure in datum+3.
            datum += 2;
            eRow = datum + 1;

            if (logValues.ContainsKey(218) == TRUE)
            {
                LogValue[] lValues = null;
                if (logValues.TryGetValue(218, out lValues) == TRUE)
                {
                    if (lValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValues[i].bSet)
                            {
                                eColumn = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, eColumn, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lValues[i].guide);

                                eColumn = ExcelCellBase.GetAddress(i + 7, eRow);
                                SetExcelText(ws, eColumn, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lValues[i].avg);
                            }

                        }
                    }
                }
            }
        }
        #endregion

        #region [ interface for printing ]
        /// <summary>
        /// The names are added in the same order that GetTrendDataItemAddress maps indexes, so
        /// index 0 is address 217 and index 1 is address 218. Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("실온");
            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 yields 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            switch(index)
            {
                case 0: address = 217;          break;
                case 1: address = 218;          break;
            }
            return address;
        }
        #endregion

        #region [ interface not implemented ]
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

        #region [ interface for printResultControl ]
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws one printed page for this controller. Below the name there are two column pairs
        /// 100 pixels wide each: address 217 at leftOffset and address 218 at leftOffset + 100.
        /// Each pair has setting and measure cells 50 wide and 20 high, one row per record on the
        /// page.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page can hold a different number of records than the other pages.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo arrives counting from 1 and is turned into a zero-based page, so page 2
            // starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE. A PageNo of 0 is treated the
            // same as page 1.
            if (PageNo != 0)
                PageNo--;

            //Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("실온", g, mNormalFont, leftOffset+100, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            //Value
            top += 20;
            // The first row position is saved so that the second pair can be drawn on the same
            // rows.
            int tmpTop = top;
            if (logValues.ContainsKey(217) == TRUE)
            {
                LogValue[] lValues = null;
                if (logValues.TryGetValue(217, out lValues) == TRUE)
                {
                    if (lValues != null)
                    {
                        for (int i = 0; i < pageRecordCount; i++)
                        {
                            // Records whose bSet is true print guide and avg as text. Records
                            // whose bSet is false get empty boxes, so the grid stays complete.
                            if (lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // With no data for 217, the column pair is still drawn as empty boxes for every
                // record on the page.
                for (int i = 0; i < pageRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // top returns to the first data row so that the 218 values line up with the 217
            // values.
            top = tmpTop;
            if (logValues.ContainsKey(218) == TRUE)
            {
                LogValue[] lValues = null;
                if (logValues.TryGetValue(218, out lValues) == TRUE)
                {
                    if (lValues != null)
                    {
                        for (int i = 0; i < pageRecordCount; i++)
                        {
                            if (lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset+100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }
        #endregion

        #region [ interface for detailView ]
        /// <summary>
        /// The detail view is created and its UI is built before it is handed back, so the caller
        /// receives a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_Chiller3304LDV100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion

        #region [ interface for FPPControl ]
        /// <summary>
        /// Creates the list entry with the temperature label and "-0℃" as placeholder text, which
        /// UpdateUIForControllerItem replaces when data arrives.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Only the temperature text is taken from the packet. The running and warning flags come
        /// from the controller's stored state, and IsConnected is set because a packet was
        /// received.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tData = new byte[2];

            //Temperature
            short tVal = CalAddress.mGetConverterAddrToInt16(packet, 217);
            item.Value1Current = string.Format("{0:F1}℃", tVal * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed to the shared BaseFPPProcess instance with the same panel,
        /// controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop are bit 0 of address 215, sent through the protocol manager with Run
            // and Stop as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");//운전:정지
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
