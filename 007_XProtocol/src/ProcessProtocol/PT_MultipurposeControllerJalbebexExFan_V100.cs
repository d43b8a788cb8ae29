/*
 * Turns a controller's register bytes and cached samples into UI text, warning lists, trend
 * summaries, a daily Excel block, a printed page and ICT export records. Register bytes are found
 * through CalAddress positions: 0xDA holds the run bit, 0xDB holds the warning bytes, and
 * 0xD2/0xD3 hold the live values. The cached controller.recent_data bytes feed logging and export.
 * TrendDataLogging adds samples to two loggingDataForStatus slots, and SummaryTrendData consumes
 * them and clears the buffer. Keys 211 (temperature) and 210 (fan output) tie those summaries to
 * the Excel template, the daily sheet and the printed page. One shared instance is reached through
 * Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler: implements IProcessProtocolData on top of BaseProcessProtocolData, whose
    /// fonts, colours, report counts and drawing helpers it uses throughout.
    /// </summary>
    class PT_MultipurposeControllerJalbebexExFan_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singletone Instance

        /// <summary>
        /// volatile so that a thread passing the unlocked null check in Instance() sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_MultipurposeControllerJalbebexExFan_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check under syncRoot stops two racing threads from each creating one.
        /// </summary>
        public static PT_MultipurposeControllerJalbebexExFan_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_MultipurposeControllerJalbebexExFan_V100();
            }

            return _instance;
        }
        #endregion
        #region Implement
        /// <summary>
        /// Builds the log line for a changed setting. The address picks how value is shown, and an
        /// address outside the listed cases returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msgText = string.Empty;

            switch(address)
            {
                // Plain numeric settings always print the value followed by the unit, e.g.
                // itemName "X", value 25 and unit "℃" give "X <changed> : 25℃".
                case 0xE0:
                case 0xE1:
                case 0xE2:
                case 0xE3:
                case 0xE4:
                case 0xE6:
                case 0xE7:
                case 0xEC:
                    msgText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses a value of 0 is shown with the localized "unused" label
                // instead of a number; any other value prints with its unit.
                case 0xDE:
                case 0xDF:
                case 0xFD:
                    if (value == 0)
                    {
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        msgText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Two-state setting: 0 and 1 map to localized labels. Any other value matches
                // neither branch and leaves msgText empty; the same holds for the cases below.
                case 0xE5:
                    if (value == 0)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 0x100:
                case 0x101:
                    if (value == 0)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 0xE8:
                    if (value == 0)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("deviation"));
                    else if (value == 1)
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                // Value selects a fixed 1℃ or 10℃ step text rather than printing the raw value.
                case 0xFC:
                    if (value == 0)
                        msgText = string.Format("{0} {1} : 1℃", itemName, Res2Str("changed"));
                    else if (value == 1)
                        msgText = string.Format("{0} {1} : 10℃", itemName, Res2Str("changed"));
                    break;
                // Here the "unused" marker is the value -21, not 0, so 0 prints as an ordinary
                // number with its unit.
                case 0xFE:
                case 0xFF:
                    if (value == -21)
                    {
                        msgText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        msgText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }

            return msgText;
        }

        /// <summary>
        /// Fills items with one entry per warning bit set in the byte after the 0xDB position and
        /// returns how many were found. It returns -1 when items is null. Example: byte 0x21 adds
        /// keys 0 and 2 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Clearing first means items reflects only this packet; the fixed keys 0–2 can't
            // collide because each is added at most once.
            items.Clear();

            int nPos = CalAddress.mGetConverterAddressPos(0xDB);

            if ((data[nPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("control_sensor"));
            if ((data[nPos + 1] & 0x10) > 0)
                items.Add(1, Res2Str("high_temper"));
            if ((data[nPos + 1] & 0x20) > 0)
                items.Add(2, Res2Str("low_temper"));
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of the byte after the 0xDA position; RunControl writes the same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(0xDA);

            if ((data[nPos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes from the 0xDB position is non-zero. This is
        /// wider than CheckWarningData, so a set bit outside 0x01/0x10/0x20 (e.g. data[nPos] =
        /// 0x02) gives true with an empty warning list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(0xDB);
            if (data[nPos] > 0 || data[nPos + 1] > 0 || data[nPos + 2] > 0 || data[nPos + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of the two logging slots; loggingDataForStatus must hold at
        /// least two entries.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int index = 0;

            // Slot 0 takes recent_data[11] scaled by 0.1 (235 becomes 23.5) only while bit 0 of
            // recent_data[19] is clear; otherwise the slot is cleared, which discards samples it
            // had already gathered.
            if ((controller.recent_data[19] & 0x01) == 0)
            {
                value = controller.recent_data[11] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;

            // Slot 1 takes recent_data[10] unscaled.
            value = controller.recent_data[10];
            controller.loggingDataForStatus[index].AddValue(value, true);
        }

        /// <summary>
        /// Converts the accumulated slots into trend items and then resets the buffer, so each call
        /// summarizes only the samples logged since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);
            int index = 0;

            // A slot with no samples is skipped, which also avoids dividing by a zero count.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // Average is sum over count rounded to one decimal, e.g. sum 70.5 over 3 samples
                // gives 23.5.
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Temperature item under key 211, carrying recent_data[24] scaled by 0.1 as its
                // extra value with the flag set.
                trendLogItems.AddTrendItem((ushort)211, max, avg, min, controller.recent_data[24] * 0.1,true);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Fan item under key 210 with no extra value and the flag cleared.
                trendLogItems.AddTrendItem((ushort)210, max, avg, min, 0, false);
            }
            // Clearing and restamping the start time must come after both slots are read, or the
            // summary would see empty slots.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes this controller's three-column block at column datum and advances datum past it
        /// for the next controller. On any exception it returns false and leaves datum unchanged,
        /// though cells already written stay.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Three columns were used: temperature setting, temperature measure and fan
                // output.
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export layout: a temperature group whose setting (flag true) and measure
        /// (flag false) entries both read key 211, followed by fan output on key 210.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrenditems[] items = {    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                new Common.ExcelDraw.ExcelTrenditem (Res2Str("setting"), (ushort)211, true),
                new Common.ExcelDraw.ExcelTrenditem (Res2Str("measure"), (ushort)211,false)}),
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("fan_out"), (ushort)210)};
            Common.ExcelDraw.ExcelTrendGroup ret = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, items);
            return ret;
        }

        /// <summary>
        /// Draws the static frame of one controller block. In these EPPlus GetAddress calls datum
        /// and startCellRow are column numbers, so the block spans columns datum to datum+2. Rows 4
        /// to 6 hold the headers, and the data rows follow down to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int startCellRow = 0;
            string address = string.Empty;

            //////////////////////////////////////////////////////////////////
            // 일보 타이틀 작성
            //////////////////////////////////////////////////////////////////
            startCellRow = datum + 2;
            // Row 4, merged across all three columns, holds the controller name.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, startCellRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            //////////////////////////////////////////////////////////////////
            // 항목 작성
            //////////////////////////////////////////////////////////////////
            startCellRow = datum;
            startCellRow += 1;
            // Row 5: temperature is merged over the first two columns and fan output takes the
            // third.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, startCellRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, startCellRow + 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("fan_out"));

            // 설정, 실측 작성
            startCellRow = datum;
            // Row 6 labels each column and fixes its width, using setting, measure and setting
            // from left to right.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, startCellRow);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(startCellRow).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++startCellRow);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(startCellRow).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++startCellRow);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(startCellRow).Width = 6.63;

            //////////////////////////////////////////////////////////////////
            // 표 작성
            //////////////////////////////////////////////////////////////////
            // 첫 시작점
            startCellRow = datum + 2;
            // Outer thin border from row 4 to the last data row across the block's three columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, startCellRow), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startCellRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // 다중 시작점 // 2줄
            startCellRow = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, startCellRow);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            startCellRow = datum;
            startCellRow += 2;
            // Bottom edge under the row 6 column labels.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, startCellRow);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 다중 시작점 // 세줄
            startCellRow = datum;
            int startCellColumn = 6;
            startCellRow += 1;
            // Rows 6 to the last data row in column datum+1 get a dotted left edge, separating
            // setting from measure.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(startCellColumn, startCellRow, startCellColumn + DAILY_REPORT_TOTAL_RECORD_COUNT, startCellRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            startCellRow = datum;
            startCellRow += 1;
            // Thin right edge on column datum+1 from row 5 down, separating the temperature pair
            // from the fan column.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, startCellRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startCellRow);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 날짜 구별 선
            startCellRow = datum + 2;
            // Dotted lines under data rows 7 onward; the loop stops one short because the outer
            // border already draws the last row's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, startCellRow);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            return;
        }

        /// <summary>
        /// Fills the data rows of the block set up by ExcelBaseLayoutForDaily. Record i goes to row
        /// i+7, and entries with bSet false are left blank. Each LogValue array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int lineIndex;

            string address = string.Empty;

            lineIndex = datum;

            // 온도
            lineIndex += 1;
            LogValue[] value;
            // Key 211 supplies both the guide (setting) and avg (measure) columns.
            if (logValues.ContainsKey((ushort)211))
            {
                value = null;
                if (logValues.TryGetValue((ushort)211, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, lineIndex);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // Fan 출력
            datum += 2; // 3줄짜리 따로 실행
            // Key 210 fills only the third column with its average.
            if (logValues.ContainsKey((ushort)210))
            {
                value = null;
                if (logValues.TryGetValue((ushort)210, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trend item labels in index order, which GetTrendDataItemAddress maps to
        /// keys; returns -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("fan_out"));
            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to key 211 and index 1 to key 210, matching GetTrendDataItems; any other
        /// index yields 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0)
                addr = 211;
            else if(index == 1)
                addr = 210;
            return addr;
        }

        /// <summary>
        /// This protocol reports no polling requests: count -1, no packet, and CheckRecvData
        /// rejects every packet.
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
        /// Matches the printed table: two 50-wide temperature columns plus one 50-wide fan column.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }


        /// <summary>
        /// Draws one page of the daily log: the controller name, two header rows, then totalRecord
        /// rows of 20 units each. PageNo is 1-based here and shifted to a 0-based record offset.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int width = GetPrintPageWidth();
            int totalRecord = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final-page check uses the 1-based number before the decrement below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) totalRecord = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page 0 is left as 0 so it prints from the first record. Example: page 2 becomes 1,
            // so records start at index DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fan_out"), g, mNormalFont, leftOffset+ 100, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset+100, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            // initY marks the first data row so the fan column can restart there and line up with
            // the temperature rows.
            int initY = y;

            LogValue[] lv;
            if (logValues.ContainsKey((ushort)211))
            {
                lv = null;
                if (logValues.TryGetValue((ushort)211, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < totalRecord; i++)
                        {
                            // Records with bSet false print as empty boxes so the grid stays
                            // complete.
                            if (lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature data at all, the two columns are still drawn as empty boxes.
                for (int i = 0; i < totalRecord; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // Restart at the first data row for the fan column on the right.
            y = initY;
            if (logValues.ContainsKey((ushort)210))
            {
                lv = null;
                if (logValues.TryGetValue((ushort)210, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < totalRecord; i++)
                        {
                            if (lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < totalRecord; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                    y += 20;
                }
            }
        }

        /// <summary>
        /// Picks the detail view class from the controller's ProtocolKey; any unrecognized key
        /// falls through to the V120 view. InitializeUI runs before the view is returned.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv;
            if (controller.ProtocolKey.Equals("MUSFC5FV100000"))
                dv = new DetailView.DV_MultipurposeControllerJalbebexExFan_V100(controller);
            else if (controller.ProtocolKey.Equals("MUSFC5FV110000"))
                dv = new DetailView.DV_MultipurposeControllerJalbebexExFan_V110(controller);
            else if (controller.ProtocolKey.Equals("MUSFC5FV111000"))
                dv = new DetailView.DV_MultipurposeControllerJalbebexExFan_V111(controller);
            else if (controller.ProtocolKey.Equals("MUSFC5FV113000"))
                dv = new DetailView.DV_MultipurposeControllerJalbebexExFan_V113(controller);
            else
                dv = new DetailView.DV_MultipurposeControllerJalbebexExFan_V120(controller);


            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Two displayed values: temperature in slot 1 and fan output in slot 2, with the count
            // argument set to 2.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "", Res2Str("fan_out"), "", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a live packet. The temperature is hidden while bit 0 of the
        /// byte after 0xDB is set, the same bit CheckWarningData reports as the control sensor
        /// warning.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {            
            Int16 value;

            int offsetPos = CalAddress.mGetConverterAddressPos(0xDB);
            if ((packet[offsetPos + 1] & 0x01) == 0)
            {
                // Signed 16-bit value at 0xD3 scaled by 0.1, e.g. 235 shows as "23.5℃".
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xD3);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            // Fan output at 0xD2 is shown as an integer percentage.
            value = CalAddress.mGetConverterAddrToInt16(packet, 0xD2);
            item.Value2Current = string.Format("{0}%", value);

            // Running and warning come from the controller's stored flags, not from this packet;
            // reaching this method marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handed to the shared BaseFPPProcess handler.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion
        /// <summary>
        /// Sets or clears bit 0x01 at 0xDA, the bit CheckControllerIsRunning reads, through
        /// XProtocolManager with Run/Stop labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            //운전
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)0xda, (int)0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Appends up to two records. The measurement record (ES01) is added only while connected
        /// and bit 0 of recent_data[19] is clear. The run-state record (EC08) is added on every
        /// call.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData ictData;

            //Error가 발생하지 않은 경우만.
            if (controller.IsConnected && (controller.recent_data[19] & 0x01) == 0)
            {
                ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.ES01;
                ictData.EQPName = controller.Name;
                ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Val1 is recent_data[11] scaled by 0.1 (235 gives "23.5"); Val2 formats
                // recent_data[24] to one decimal without scaling.
                ictData.Val1 = string.Format("{0:F1}", controller.recent_data[11] * 0.1);
                ictData.Val2 = string.Format("{0:F1}", controller.recent_data[24]);
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ictData);
            }

            ictData = new ICTData();
            ictData.EQPCode = ICTData.EQPCODE.EC08;
            ictData.EQPName = controller.Name;
            ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // "1" only when the controller is both connected and running; otherwise "0".
            ictData.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                ictData.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(ictData);
        }

        /// <summary>
        /// Registers stall_type with an empty string so ExportICTData and GetAdditionalData find
        /// the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the supplied data. Any other key is still stored, but with null.
        /// An existing entry is overwritten and a missing one is added.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object objData = null;
            switch (key)
            {
                case "stall_type":
                    objData = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = objData;
            else
                controller.additional_List.Add(key, objData);
        }

        /// <summary>
        /// Returns the stored stall_type as a string, or an empty string for a missing or other
        /// key; a null stored value comes back as null.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                var retVal = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)retVal;
                }
            }
            return string.Empty;
        }
    }
}
