/*
 * Translates one multipurpose exhaust-fan controller's raw register data into alarms, trend
 * statistics, UI values, reports and ICT export records. A single shared instance is used. Packets
 * from the controller are decoded by fixed register addresses: 0xD3 is temperature, 0xD2 is fan
 * output, 0xDA is the run bit and 0xDB holds the alarm bits. TrendDataLogging fills per-controller
 * buffers that SummaryTrendData later reduces and clears. The daily report, printout and export
 * template all lay out the same three columns: temperature setting, temperature measurement and
 * fan output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common;
using System.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using Common.ExcelDraw;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_MultipurposeControllerJalbebexExFan_V121 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread taking the unlocked null check in Instance sees a
        /// fully built object.
        /// </summary>
        private static volatile PT_MultipurposeControllerJalbebexExFan_V121 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking means at most one instance is created, even when several threads
        /// call at once; after creation, calls return without taking the lock.
        /// </summary>
        public static PT_MultipurposeControllerJalbebexExFan_V121 Instance()
        {
            if (PT_MultipurposeControllerJalbebexExFan_V121._instance == null)
            {
                lock (syncRoot)
                {
                    if (PT_MultipurposeControllerJalbebexExFan_V121._instance == null)
                        PT_MultipurposeControllerJalbebexExFan_V121._instance = new PT_MultipurposeControllerJalbebexExFan_V121();
                }
            }

            return PT_MultipurposeControllerJalbebexExFan_V121._instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to a register, choosing the wording from the
        /// register address and the written value. For example, address 0xE5 with value 1 gives
        /// itemName, the "changed" text, " : " and the "auto" text. Addresses not listed, including
        /// 0xE9 to 0xEB, return an empty string, as do values other than 0 or 1 for the two-state
        /// addresses.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // These addresses are plain numbers, shown as the value followed by the unit.
                case 0xE0: case 0xE1: case 0xE2: case 0xE3: case 0xE4:
                case 0xE6: case 0xE7:
                case 0xEC:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these addresses a value of 0 is shown as the "unused" text instead of a
                // number.
                case 0xDE: case 0xDF: case 0xFD:
                    if (value == (Double)0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Mode register: 0 is manual and 1 is auto; any other value leaves the result
                // empty.
                case 0xE5:
                    if (value == (Double)0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == (Double)1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // Control method: 0 is deviation and 1 is proportion.
                case 0xE8:
                    if (value == (Double)0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("deviation"));
                    else if (value == (Double)1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                // The two states are shown with fixed literal texts ("1℃" and "10℃"); the unit
                // argument is ignored.
                case 0xFC:
                    if (value == (Double)0)
                        result = string.Format("{0} {1} : 1℃", itemName, Res2Str("changed"));
                    else if (value == (Double)1)
                        result = string.Format("{0} {1} : 10℃", itemName, Res2Str("changed"));
                    break;

                // For these two addresses the value -21, not 0, is the one shown as "unused";
                // every other value, including 0, is printed with its unit.
                case 0xFE: case 0xFF:
                    if (value == (Double)(-21))
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0xE9:
                    break;
                case 0xEA:
                    break;
                case 0xEB:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with the active alarms, keyed 0, 1 and 2, and returns how many there are. It
        /// returns -1 when items is null. It reads three bits of the byte one past the packet
        /// position of address 0xDB. The dictionary is cleared first, so keys cannot collide and
        /// stale alarms never remain.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            // Util.CalAddress.mGetConverterAddressPos maps the register address to its byte offset
            // in the received data; every reader in this class uses that offset.
            int pos_address_DB = Util.CalAddress.mGetConverterAddressPos((ushort)0xDB);

            // Bit 0x01 is also the bit that UpdateUIForControllerItem checks before showing the
            // temperature.
            if ((data[pos_address_DB + 1] & 0x01) > 0x00)   //제어센서 불량
                items.Add(0, Res2Str("control_sensor"));

            if ((data[pos_address_DB + 1] & 0x10) > 0x00)   //배기홈 고온 경보
                items.Add(1, Res2Str("high_temper"));

            if ((data[pos_address_DB + 1] & 0x20) > 0x00)   //배기홈 저온 경보
                items.Add(2, Res2Str("low_temper"));

            return items.Count();
        }

        /// <summary>
        /// Only bit 0x01 of the byte one past the 0xDA position counts; the other bits are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos_address_DA = Util.CalAddress.mGetConverterAddressPos((ushort)0xDA);

            if ((data[pos_address_DA + 1] & 0x01) > 0 ) return true;

            return false;
        }

        /// <summary>
        /// Tests all four bytes starting at the 0xDB position, so any set bit counts. It can
        /// therefore report a warning where CheckWarningData, which looks at only three bits, lists
        /// none.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos_address_DB = Util.CalAddress.mGetConverterAddressPos((ushort)0xDB);

            if (data[pos_address_DB] > 0 || data[pos_address_DB + 1] > 0 || data[pos_address_DB + 2] > 0 || data[pos_address_DB + 3] > 0) return true;

            return false;
        }
        /// <summary>
        /// Adds one sample to each trend buffer. Index 0 is temperature and index 1 is fan output,
        /// the same order SummaryTrendData reads. This method must be called repeatedly before each
        /// summary.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;
            int i = 0;

            //온도
            if ((controller.recent_data[19] & 0x01) == 0x00)
            {
                // The raw byte is in tenths of a degree, so 253 is logged as 25.3.
                value = controller.recent_data[11] * 0.1;
                controller.loggingDataForStatus[i].AddValue(value, true);
            }
            else
            {
                // When bit 0x01 of recent_data[19] is set, no temperature sample is added and the
                // buffer is cleared instead. A sensor fault can therefore leave the count at 0,
                // and then the summary skips temperature.
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            //배기률
            value = controller.recent_data[10];
            // Fan output is logged unscaled, as a whole percentage.
            controller.loggingDataForStatus[i].AddValue(value, true);

            return;
        }

        /// <summary>
        /// Reduces the buffers that TrendDataLogging filled into one TrendLogItems, with max,
        /// average and min each rounded to one decimal place. For example, samples 25.0, 25.5 and
        /// 26.0 give max 26, min 25 and average 76.5/3 = 25.5. A buffer with no samples is left out
        /// of the result, which also prevents a divide by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trend = new TrendLogItems(controller);

            int i = 0;

            //온도
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min; min = Math.Round(min, 1);
                avg = (Double)controller.loggingDataForStatus[i].sum / (Double)controller.loggingDataForStatus[i].count; avg = Math.Round(avg, 1);
                // Temperature also carries the current setting, recent_data[24] scaled by 0.1; fan
                // output passes 0 and false because it has no setting.
                trend.AddTrendItem(0x00D3, max, avg, min, controller.recent_data[24] * 0.1, true);
            }

            i++;

            //배기률
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min; min = Math.Round(min, 1);
                avg = (Double)controller.loggingDataForStatus[i].sum / (Double)controller.loggingDataForStatus[i].count; avg = Math.Round(avg, 1);
                trend.AddTrendItem(0x00D2, max, avg, min, 0, false);
            }

            // Clearing the buffers and resetting the start time begins a new period, so each
            // summary covers only the samples logged since the previous one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trend;
        }

        //get controller excel printing data
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception in layout or data writing is swallowed and reported as false; datum
            // then stays unchanged.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each controller block is three columns wide, so the next controller starts three
                // columns to the right.
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        //get controller excel export data
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Temperature is exported as a two-column group read from the same address 0xD3, with
            // the true flag on the setting column and false on the measured column. Fan output is
            // a single column at 0xD2, which matches the daily report layout.
            ExcelTrendGroup eTG = new ExcelTrendGroup(controller.Name,
                                                        new ExcelTrenditems[] 
                                                        {
                                                            new ExcelTrenditems (Res2Str("temper"),new ExcelTrenditem[] { 
                                                                                                            new ExcelTrenditem(Res2Str("setting"), 0x00D3, true),
                                                                                                            new ExcelTrenditem(Res2Str("measure"), 0x00D3, false) 
                                                                                                        }),
                                                            new ExcelTrenditems(Res2Str("fan_out"), 0x00D2)
                                                        });
            return eTG;
        }

        /// <summary>
        /// Draws the fixed header and borders of one controller's three-column block in the daily
        /// sheet. EPPlus GetAddress takes the row first and the column second, so datum is the
        /// first column of the block. Row 4 holds the name, row 5 the group labels, row 6 the item
        /// labels, and rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 6 hold one record each.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int _x1 = 0, _y1 = 0, _y2 = 0;

            string strAddr = string.Empty;

            _y1 = datum;
            _y2 = datum + 2;

            //번호
            strAddr = ExcelCellBase.GetAddress(4, datum, 4, _y2);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10f,
                            "", true, ref excelFontColor, ref excelCellColor,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            _y1 = datum;

            _y1++;
            // The "temper" label spans the two columns datum and datum + 1, above the setting and
            // measured columns.
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, _y1);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10f,
                            "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The "fan_out" label sits in the third column, datum + 2, so it sits above the fan
            // output data.
            strAddr = ExcelCellBase.GetAddress(5, _y1 += 1);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10f,
                            "", false, ref excelFontColor, ref excelCellColor4,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fan_out"));

            _y1 = datum;

            //항목
            strAddr = ExcelCellBase.GetAddress(6, _y1);
            SetExcelText(ws, strAddr, 9f,
                            "", false, ref excelFontColor, ref excelCellColor5,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(_y1).Width = 6.63;

            strAddr = ExcelCellBase.GetAddress(6, _y1 += 1);
            SetExcelText(ws, strAddr, 9f,
                            "", false, ref excelFontColor, ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(_y1).Width = 6.63;

            strAddr = ExcelCellBase.GetAddress(6, _y1 += 1);
            SetExcelText(ws, strAddr, 9f,
                            "", false, ref excelFontColor, ref excelCellColor5,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(_y1).Width = 6.63;

            _y1 = datum;
            //BorderStyle
            _y2 = datum + 2;
            // Draws a thin outline around the whole block, from row 4 down to the last record row,
            // across the three columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, _y2),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, _y2)
                ,OfficeOpenXml.Style.ExcelBorderStyle.Thin 
            );

            _y2 = datum + 2;
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, _y2);
            ws.Cells[strAddr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            _y1 = datum;
            _y1 += 2;
            strAddr = ExcelCellBase.GetAddress(6, datum, 6, _y1);
            ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            _y1 = datum;

            _x1 = 6;
            _y2 = _y1 + 1;
            // A dotted line on the left of column datum + 1, from row 6 down, separates the
            // temperature setting from the measured value.
            strAddr = ExcelCellBase.GetAddress(_x1, _y2, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, _y2);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            _y1 = datum;
            _y1++;
            // A thin line on the right of column datum + 1, from row 5 down, separates the
            // temperature group from fan output.
            strAddr = ExcelCellBase.GetAddress(5, _y1, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, _y1);
            ws.Cells[strAddr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            _y1 = datum + 2;
            // The loop stops one row short of the last record, whose bottom edge is already drawn
            // by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, _y1);
                ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the record values into the block that ExcelBaseLayoutForDaily drew. Record i goes
        /// to row i + 7. Temperature guide and average go in columns datum and datum + 1, and fan
        /// average goes in datum + 2. Records whose bSet is false are left blank. Each value array
        /// is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string strAddr = string.Empty;
            int y1 = datum;

            y1++;
            LogValue[] values;
            //temper
            int i;
            if (logValues.ContainsKey(0x00D3))
            {
                values = null;
                if (logValues.TryGetValue(0x00D3, out values))
                {
                    if (values != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                strAddr = ExcelCellBase.GetAddress(i + 7, y1);
                                SetExcelText(ws, strAddr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so moving it to the fan column does not affect the
            // caller's position.
            datum += 2;

            //fan_out
            if (logValues.ContainsKey(0x00D2))
            {
                values = null;
                if (logValues.TryGetValue(0x00D2, out values))
                {
                    if (values != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list, otherwise 2. The order of the labels, temperature then fan
        /// output, must match the indexes GetTrendDataItemAddress accepts.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            
            //배기 온도
            items.Add(Res2Str("temper"));

            //배기률
            items.Add(Res2Str("fan_out"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to temperature (0xD3) and index 1 to fan output (0xD2); any other index
        /// returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 0xD3;
            else if (index == 1)
                addr = 0xD2;

            return addr;
        }

        /// <summary>
        /// Returns -1 while GetPollingData returns null and CheckRecvData returns false, so this
        /// protocol supplies no polling frames of its own.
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
        /// Equals the three 50-pixel columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }

        /// <summary>
        /// Draws one page of the daily printout: the controller name, two header rows, then one
        /// 20-pixel row per record. Columns start at leftOffset with temperature setting, at +50
        /// with measured value and at +100 with fan output. The last page uses
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. Records without bSet, or a missing
        /// address, get empty boxes, which keeps the grid complete.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = this.GetPrintPageWidth();
            int countPerPage = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                countPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo is 1-based, so page 2 starts at index DAILY_REPORT_RECORD_COUNT_PER_PAGE. A
            // PageNo of 0 is treated like page 1.
            if (PageNo != 0)
                PageNo--;

            this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, y, pageWidth, 30, this.mSFAlignmentCenter);
            y += 30;

            this.DrawTextWithRect(Res2Str("temper"), g, this.mNormalFont, leftOffset, y, 100, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("fan_out"), g, this.mNormalFont, leftOffset + 100, y, 50, 20, this.mSFAlignmentCenter);
            y += 20;
            
            this.DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset, y, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, y, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + 100, y, 50, 20, this.mSFAlignmentCenter);            
            y += 20;

            // Records the y of the first data row so the fan column can restart there and line up
            // with the temperature rows.
            int secondRowPos = y;

            LogValue[] valueItem;
            //temper
            if (logValues.ContainsKey(0x00D3))
            {
                valueItem = null;
                if (logValues.TryGetValue(0x00D3, out valueItem))
                {
                    if (valueItem != null)
                    {
                        for (int i = 0; i < countPerPage; i++)
                        {
                            if (valueItem[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(valueItem[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, this.mTimeFont, leftOffset, y, 50, 20, this.mSFAlignmentCenter);
                                DrawTextWithRect(valueItem[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 50, y, 50, 20, this.mSFAlignmentCenter);
                            }
                            else
                            {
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
                for (int i = 0; i < countPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }
            
            // Rewinds to the first data row before drawing the fan column.
            y = secondRowPos;
            //fan_out
            if (logValues.ContainsKey(0x00D2))
            {
                valueItem = null;
                if (logValues.TryGetValue(0x00D2, out valueItem))
                {
                    if (valueItem != null)
                    {
                        for (int i = 0; i < countPerPage; i++)
                        {
                            if (valueItem[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(valueItem[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 100, y, 50, 20, this.mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                            }

                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < countPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);                    
                    y += 20;
                }
            }

            return;
        }

        /// <summary>
        /// InitializeUI must be called before the view is returned, so callers receive a view that
        /// is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdv = new DV_MultipurposeControllerJalbebexExFan_V121(controller);
            bdv.InitializeUI();
            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                Res2Str("temper"), string.Empty, Res2Str("fan_out"), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes a list item from a received packet. Temperature is shown only while bit 0x01
        /// of the byte one past the 0xDB position is clear, that is, with no sensor alarm. It is
        /// read as a signed 16-bit value in tenths, so 253 is shown as "25.3℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short value;

            int pos_address_DB = Util.CalAddress.mGetConverterAddressPos((ushort)0xDB);
            if ((packet[pos_address_DB + 1] & 0x01) == 0x00) //control sensor not broken)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD3);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }            
            
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD2);
            // Fan output is shown as a whole percentage, with no scaling. The trend log also
            // keeps the raw byte unscaled.
            item.Value2Current = string.Format("{0}%", value);    
            // Running and warning come from the controller's stored state, not from this packet.
            // IsConnected is set to true because a packet has just arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }


        /// <summary>
        /// Writes the run bit through XProtocolManager.ChangeBit at 0xDA, the address
        /// CheckControllerIsRunning reads; "Run" and "Stop" label the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xDA, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        /// <summary>
        /// Appends up to two ICT records. The ES01 temperature record, with measured and setting
        /// values in tenths, is added only while the controller is connected and bit 0x01 of
        /// recent_data[19] is clear. The EC08 record is always added, with Val1 "1" only when the
        /// controller is both connected and running. Both records copy stall_type when it is
        /// present.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {  
            if(controller.IsConnected && (controller.recent_data[19] & 0x01) == 0x00)
            {
                ICTData item1 = new ICTData();
                item1.EQPCode = ICTData.EQPCODE.ES01;
                item1.EQPName = controller.Name;
                item1.EQPNo = string.Format("{0}-{1}",controller.ConverterID, controller.ID);
                item1.Val1 = string.Format("{0:F1}", controller.recent_data[11] * 0.1);
                item1.Val2 = string.Format("{0:F1}", controller.recent_data[24] * 0.1);
                item1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    item1.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item1);
            }

            ICTData item2 = new ICTData();
            item2.EQPCode = ICTData.EQPCODE.EC08;
            item2.EQPName = controller.Name;
            item2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            item2.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            item2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                item2.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(item2);
        }

        /// <summary>
        /// Seeds stall_type with an empty string so later lookups find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        /// <summary>
        /// Only stall_type keeps the given data. Any other key is still stored, but with a null
        /// value, because o stays null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object o = null;

            switch (key)
            {
                case "stall_type":
                    o = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = o;
            else
                controller.additional_List.Add(key, o);
        }

        /// <summary>
        /// Returns the stored stall_type as a string. Any other key, or a missing key, gives an
        /// empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object o = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)o;
                }
            }

            return string.Empty;
        }
    }
}
