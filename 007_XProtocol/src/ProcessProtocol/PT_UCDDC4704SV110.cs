/*
 * Implements a device protocol for a cooler controller with four units, polled over a Modbus-style
 * serial link. It turns the controller's register dump into alarms, trend statistics, tile state,
 * daily Excel sheets and printed log pages. GetPollingData builds the two read requests, and
 * CheckRecvData joins the two replies in the controller's buffer. The other methods read registers
 * from a packet or from controller.recent_data. The seven-entry _mi list sets the column layout of
 * the daily sheet, the printed page, the trend list and the Excel template, so changing it
 * reshapes all of them together. UpdateUIForControllerItem stores the latest packet in an instance
 * field that GetSignedIntValue then reads, so they must run in that order on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Relies on inherited helpers (Res2Str, SetExcelText, SetBorderAround, AccumTrend,
    /// StatTrendData, PrintLogDataItem, fonts) and on the inherited _polling and _mi lists that its
    /// constructor fills.
    /// </summary>
    public class PT_UCDDC4704SV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so a thread that finds a non-null reference outside the lock also sees a fully
        /// built object; syncRoot guards creation.
        /// </summary>
        private static volatile PT_UCDDC4704SV110 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lock: the outer test avoids locking once the instance exists, and the
        /// inner test stops two threads that both saw null from each building one.
        /// </summary>
        public static PT_UCDDC4704SV110 Instance()
        {
            if (PT_UCDDC4704SV110._instance == null)
            {
                lock (syncRoot)
                {
                    if (PT_UCDDC4704SV110._instance == null)
                        PT_UCDDC4704SV110._instance = new PT_UCDDC4704SV110();
                }
            }

            return PT_UCDDC4704SV110._instance;
        }

        /// <summary>
        /// Latest reply bytes, set by UpdateUIForControllerItem and read by GetSignedIntValue; null
        /// until the first tile update.
        /// </summary>
        private byte[] packet = null;
        /// <summary>
        /// Res2Str runs here, so item names are fixed in the resource language that is current when
        /// the object is constructed.
        /// </summary>
        public PT_UCDDC4704SV110()
        {
            // Two read blocks with function code 3, one from register 200 and one from register
            // 300, in the order GetPollingData sends them.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 300, Quantity = 88 });


            // Seven measured values in display order. Multiply 0.1 turns a raw 235 into 23.5.
            // Items with UseSettingValue also carry a setpoint at SettingAddress, so every report
            // gives them two cells (setting and measure) and gives the others one.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 211, Name = this.Res2Str("unit1") + this.Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 248, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 212, Name = this.Res2Str("unit2") + this.Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 213, Name = this.Res2Str("unit3") + this.Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 278, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 214, Name = this.Res2Str("unit4") + this.Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 293, UseSettingValue = true });
            // The average and current temperatures have no setpoint, so SettingAddress is 0 and
            // each takes a single column.
            _mi.Add(new MeasurementItem { Address = 224, Name = this.Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 225, Name = this.Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 226, Name = this.Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 308, UseSettingValue = true });
        }

        /// <summary>
        /// Rebuilds items from the alarm words at registers 243, 244 and 245, adding one entry per
        /// recognised set bit, and returns the count, or -1 when items is null. Register 243 maps
        /// bits 0-15 to keys 0-15. Register 244 maps bits 0-13 to keys 16-29. Register 245 maps
        /// bits 0-3 to keys 40-43 and bits 4-8 to keys 46-50. Example: if 243 is 0x0005, keys 0
        /// "AI1" and 2 "AI3" are added.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the keys unique, because Dictionary.Add throws when a key is
            // already present.
            items.Clear();

            int alarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if ((alarm & 0x0001) > 0)
                items.Add(0, string.Format("{0}{1}", "AI", 1));
            if ((alarm >> 0x01 & 0x01) > 0)
                items.Add(1, string.Format("{0}{1}", "AI", 2));
            if ((alarm >> 0x02 & 0x01) > 0)
                items.Add(2, string.Format("{0}{1}", "AI", 3));
            if ((alarm >> 0x03 & 0x01) > 0)
                items.Add(3, string.Format("{0}{1}", "AI", 4));
            if ((alarm >> 0x04 & 0x01) > 0)
                items.Add(4, string.Format("{0}{1}", "AI", 5));
            if ((alarm >> 0x05 & 0x01) > 0)
                items.Add(5, string.Format("{0}{1}", "AI", 6));
            if ((alarm >> 0x06 & 0x01) > 0)
                items.Add(6, string.Format("{0}{1}", "AI", 7));
            if ((alarm >> 0x07 & 0x01) > 0)
                items.Add(7, string.Format("{0}{1}", "AI", 8));
            // Bits 8 and 9 refer to the CP01 sensor: first its sensor alarm, then its
            // communication alarm.
            if ((alarm >> 0x08 & 0x01) > 0)
                items.Add(8, string.Format("{0}{1}", "CP01", this.Res2Str("sensor")));
            if ((alarm >> 0x09 & 0x01) > 0)
                items.Add(9, string.Format("{0}{1}{2}", "CP01", this.Res2Str("sensor"), this.Res2Str("comm")));
            if ((alarm >> 0x0A & 0x01) > 0)
                items.Add(10, string.Format("{0}{1}", this.Res2Str("cooler_fan"), 1));
            if ((alarm >> 0x0B & 0x01) > 0)
                items.Add(11, string.Format("{0}{1}", this.Res2Str("cooler_fan"), 2));
            if ((alarm >> 0x0C & 0x01) > 0)
                items.Add(12, string.Format("{0}{1}", this.Res2Str("cooler_fan"), 3));
            if ((alarm >> 0x0D & 0x01) > 0)
                items.Add(13, string.Format("{0}{1}", this.Res2Str("cooler_fan"), 4));
            if ((alarm >> 0x0E & 0x01) > 0)
                items.Add(14, string.Format("{0}{1}", "CDU", 1));
            if ((alarm >> 0x0F & 0x01) > 0)
                items.Add(15, string.Format("{0}{1}", "CDU", 2));

            // The second word continues the numbering at key 16. Its bits 14 and 15 are not
            // tested.
            alarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((alarm & 0x01) > 0)
                items.Add(16, string.Format("{0}{1}", "CDU", 3));
            if ((alarm >> 0x01 & 0x01) > 0)
                items.Add(17, string.Format("{0}{1}", "CDU", 4));
            if ((alarm >> 0x02 & 0x01) > 0)
                items.Add(18, string.Format("{0}{1}", this.Res2Str("lp"), 1));
            if ((alarm >> 0x03 & 0x01) > 0)
                items.Add(19, string.Format("{0}{1}", this.Res2Str("lp"), 2));
            if ((alarm >> 0x04 & 0x01) > 0)
                items.Add(20, string.Format("{0}{1}", this.Res2Str("lp"), 3));
            if ((alarm >> 0x05 & 0x01) > 0)
                items.Add(21, string.Format("{0}{1}", this.Res2Str("lp"), 4));
            if ((alarm >> 0x06 & 0x01) > 0)
                items.Add(22, string.Format("{0}{1}", this.Res2Str("lp_unstable"), 1));
            if ((alarm >> 0x07 & 0x01) > 0)
                items.Add(23, string.Format("{0}{1}", this.Res2Str("lp_unstable"), 2));
            if ((alarm >> 0x08 & 0x01) > 0)
                items.Add(24, string.Format("{0}{1}", this.Res2Str("lp_unstable"), 3));
            if ((alarm >> 0x09 & 0x01) > 0)
                items.Add(25, string.Format("{0}{1}", this.Res2Str("lp_unstable"), 4));
            if ((alarm >> 0x0A & 0x01) > 0)
                items.Add(26, string.Format("{0}{1}", this.Res2Str("low_temper"), 1));
            if ((alarm >> 0x0B & 0x01) > 0)
                items.Add(27, string.Format("{0}{1}", this.Res2Str("low_temper"), 2));
            if ((alarm >> 0x0C & 0x01) > 0)
                items.Add(28, string.Format("{0}{1}", this.Res2Str("low_temper"), 3));
            if ((alarm >> 0x0D & 0x01) > 0)
                items.Add(29, string.Format("{0}{1}", this.Res2Str("low_temper"), 4));

            // The third word starts at key 40, leaving keys 30-39 unused. It also skips 44 and 45
            // between the per-unit high temperature bits and the average sensor bit.
            alarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((alarm & 0x01) > 0)
                items.Add(40, string.Format("{0}{1}", this.Res2Str("high_temper"), 1));
            if ((alarm >> 0x01 & 0x01) > 0)
                items.Add(41, string.Format("{0}{1}", this.Res2Str("high_temper"), 2));
            if ((alarm >> 0x02 & 0x01) > 0)
                items.Add(42, string.Format("{0}{1}", this.Res2Str("high_temper"), 3));
            if ((alarm >> 0x03 & 0x01) > 0)
                items.Add(43, string.Format("{0}{1}", this.Res2Str("high_temper"), 4));
            if ((alarm >> 0x04 & 0x01) > 0)
                items.Add(46, string.Format("{0}{1}", this.Res2Str("avg_temp"), this.Res2Str("sensor")));
            if ((alarm >> 0x05 & 0x01) > 0)
                items.Add(47, string.Format("{0}{1}", this.Res2Str("defrost"), 1));
            if ((alarm >> 0x06 & 0x01) > 0)
                items.Add(48, string.Format("{0}{1}", this.Res2Str("defrost"), 2));
            if ((alarm >> 0x07 & 0x01) > 0)
                items.Add(49, string.Format("{0}{1}", this.Res2Str("defrost"), 3));
            if ((alarm >> 0x08 & 0x01) > 0)
                items.Add(50, string.Format("{0}{1}", this.Res2Str("defrost"), 4));
            // Equals the number of recognised set bits, or 0 when no alarm is active.
            return items.Count;
        }

        /// <summary>
        /// Draws this controller's header block starting at column datum, fills in the logged
        /// values, then moves datum past the columns used so the caller's next controller lands
        /// beside it. Any exception returns false and leaves datum unchanged, because the advance
        /// loop runs last.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                this.ExcelPrintDataForDaily(ws, datum, log);

                // With five setpoint items and two plain ones this adds 5*2 + 2 = 12. It must
                // match the span that ExcelBaseLayoutForDaily draws.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lays out the grid with measurements as columns. EPPlus GetAddress takes the row first,
        /// so row 4 holds the controller name, row 5 the item names, row 6 the setting/measure
        /// labels, and rows 7 onward the records. datum and the variable endRow are column numbers.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int endRow = 0;
            string position = string.Empty;

            // Column span of this controller: two per setpoint item and one otherwise, minus one
            // for an inclusive end. With the current list this is 12 - 1 = 11, so datum 3 covers
            // columns 3 to 14.
            int communicationCellCount = 0;
            foreach (MeasurementItem item in _mi)
            {
                communicationCellCount += ((item.UseSettingValue) ? 2 : 1);
            }
            communicationCellCount = communicationCellCount - 1;
            endRow = datum + communicationCellCount;

            // Row 4 across the whole span becomes one merged cell holding the controller name.
            position = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, endRow);
            ws.Cells[position].Merge = true;
            this.SetExcelText(ws, position, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            endRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Each item name is merged over its own one or two columns in row 5. The column
                // cursor then moves by the same width so each name stays above its data.
                position = OfficeOpenXml.ExcelCellBase.GetAddress(5, endRow, 5, ((item.UseSettingValue) ? endRow + 1 : endRow));
                ws.Cells[position].Merge = true;
                this.SetExcelText(ws, position, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);

                if (item.UseSettingValue)
                    endRow = endRow + 2;
                else
                    endRow = endRow + 1;
            }


            // Row 6 labels: setpoint items get "setting" then "measure". This matches
            // ExcelPrintLogValues, which writes guide at col and avg at col + 1.
            endRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    position = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow);
                    this.SetExcelText(ws, position, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("setting"));
                    // Width is set on the label's column, which here is the cursor named endRow.
                    ws.Column(endRow).Width = 9d;
                    endRow++;
                }

                position = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow);
                this.SetExcelText(ws, position, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("measure"));
                ws.Column(endRow).Width = 9d;
                endRow++;
            }

            endRow = datum + communicationCellCount;

            #region Border
            // Thin outer frame from row 4 to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across every column of this controller.
            base.SetBorderAround(ws
                , OfficeOpenXml.ExcelCellBase.GetAddress(4, datum)
                , OfficeOpenXml.ExcelCellBase.GetAddress(4, endRow)
                , OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                , OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow)
                , OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            endRow = datum + communicationCellCount;

            // Thin lines above and below the item name row.
            position = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[position].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[position].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            endRow = datum;
            endRow += communicationCellCount;
            // A thin line under the label row separates the headers from the records.
            position = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, endRow);
            ws.Cells[position].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            endRow = datum;
            // Dotted right edge on the first column from row 6 down. With the current list that
            // column is the first item's setting column, so the line splits setting from measure.
            position = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[position].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width puts the cursor on
            // each item's last column. With datum 3 the cursor lands on 4, 6, 8, 10, 11, 12 and
            // 14.
            endRow = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    endRow = endRow + 2;
                else
                    endRow++;

                // A thin right edge from row 5 to the bottom separates one item from the next.
                position = OfficeOpenXml.ExcelCellBase.GetAddress(5, endRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[position].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                // For two-column items the left edge of the measure column is dotted, which splits
                // it from the setting column.
                if (item.UseSettingValue)
                    ws.Cells[position].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            endRow = datum + communicationCellCount;
            // Dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // record row keeps the thin bottom edge from the outer frame.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                position = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, endRow);
                ws.Cells[position].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            #endregion
        }

        /// <summary>
        /// Writes each item's records into its columns, moving a local copy of datum by the same
        /// widths as the layout. A null worksheet or null log data writes nothing.
        /// </summary>
        protected void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                this.ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum = datum + 1;
            }
        }

        /// <summary>
        /// col is a column number, and records go to rows 7 onward. An address with no entry, or a
        /// null array, writes nothing. Records whose bSet is false leave their cells blank, so gaps
        /// in the day stay empty.
        /// </summary>
        protected void ExcelPrintLogValues(OfficeOpenXml.ExcelWorksheet ws, Dictionary<ushort, Common.LogValue[]> logValues, ushort address, int col, bool bUsedSetup)
        {
            if (logValues.ContainsKey(address))
            {
                string position;
                Common.LogValue[] log = null;
                if (logValues.TryGetValue(address, out log))
                {
                    if (log != null)
                    {
                        // Reads indexes up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so each log
                        // array must hold at least that many entries. Otherwise the indexer
                        // throws, and ExcelPrintData turns that into false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // guide goes into the setting column and avg into the measure
                                // column beside it.
                                if (bUsedSetup)
                                {
                                    position = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                    this.SetExcelText(ws, position, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].guide);

                                    position = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col + 1);
                                    this.SetExcelText(ws, position, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                                }
                                else
                                {
                                    position = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                    this.SetExcelText(ws, position, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 공통정보


        /// <summary>
        /// Bit 0 of register 247 tells whether the controller is running. RunControl writes the
        /// same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Registers are read with the byte at pos as high and pos + 1 as low, as in
            // GetSignedIntValue, so bits 0-7 sit at pos + 1.
            int pos = Util.CalAddress.mGetConverterAddressPos(247);
            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero bit in the three alarm words counts as a warning. Which bit is set does not
        /// matter here.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            ushort alarm1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            ushort alarm2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort alarm3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);

            if (alarm1 > 0 || alarm2 > 0 || alarm3 > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Feeds one sample into the trend accumulators. recent_data indexes equal the register
        /// address minus 200; for example, 148 is register 348, the sensor-use word that
        /// UpdateUIForControllerItem also reads. Each AccumTrend call passes such an index, the
        /// scale 0.1 and a trend slot, and SummaryTrendData later summarises the same slot numbers.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // 트랜드 항목들이 추가된다면 Accumulate 함수를 추가해 주세요.
            int temp = controller.recent_data[148];
            // BitConverter puts the low byte first on a little-endian machine, so art[0] holds
            // bits 0-7 of the value.
            byte[] art = BitConverter.GetBytes(temp);

            // Unit temperatures 211-214 (indexes 11-14, slots 0-3) are sampled only when that
            // unit's sensor-use bit is set.
            if (ExtractBits(art[0], 0x01, 0) == 0x01)
                this.AccumTrend(controller, 11, 0.1, 0);
            if (ExtractBits(art[0], 0x01, 1) == 0x01)
                this.AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(art[0], 0x01, 2) == 0x01)
                this.AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(art[0], 0x01, 3) == 0x01)
                this.AccumTrend(controller, 14, 0.1, 3);

            // Average temperature, register 224 in slot 6, is sampled on every call. Slots 4 and 5
            // are not used.
            this.AccumTrend(controller, 24, 0.1, 6);

            // Index 158 is register 358, the CP01 use word. Current temperature and humidity
            // (registers 225 and 226, slots 7 and 8) are sampled only while it is nonzero.
            temp = controller.recent_data[158];
            if (temp > 0)
            {
                this.AccumTrend(controller, 25, 0.1, 7);
                this.AccumTrend(controller, 26, 0.1, 8);
            }
        }

        /// <summary>
        /// Closes a trend period. It builds statistics for each slot that TrendDataLogging fills,
        /// then empties the logging buffer and restarts first_data_logging_time. It is therefore
        /// meant to run after a series of TrendDataLogging calls.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // 트랜드 항목들이 추가된다면 StatTrendData 함수를 추가해 주세요.
            Common.TrendLogItems item = new Common.TrendLogItems(controller);
            // Setpoints come from recent_data at the setting register minus 200, scaled by 0.1.
            // For example, a raw 50 at index 48 (register 248) passes 5.0 for unit 1.
            this.StatTrendData(controller, item, 211, 0, 1, controller.recent_data[48] * 0.1, true);
            this.StatTrendData(controller, item, 212, 1, 1, controller.recent_data[63] * 0.1, true);
            this.StatTrendData(controller, item, 213, 2, 1, controller.recent_data[78] * 0.1, true);
            this.StatTrendData(controller, item, 214, 3, 1, controller.recent_data[93] * 0.1, true);

            // Items without a setpoint pass 0.0 and false.
            this.StatTrendData(controller, item, 224, 6, 1, 0.0, false);
            this.StatTrendData(controller, item, 225, 7, 1, 0.0, false);
            this.StatTrendData(controller, item, 226, 8, 1, controller.recent_data[108] * 0.1, true);


            // Clearing here makes the next summary cover only samples taken after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// Returns the item names in _mi order, so a list position matches GetTrendDataItemAddress.
        /// Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count;
        }

        /// <summary>
        /// Maps a trend list position to its register: 0 gives 211 and 6 gives 226. Positions at or
        /// above the item count give 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count > index)
                return _mi[index].Address;
            else
                return 0xFFFF;
        }

        /// <summary>
        /// Builds the history text for a changed setting, choosing the format by register address.
        /// Plain numeric settings print the value and unit, and the other groups map codes to
        /// resource words. Example: address 229 with value 2 gives the texts for "changed" and
        /// "heater" after the item name. An address not listed, or a code outside its group's list,
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;

            switch (address)
            {
                // These settings are shown as the raw value followed by the unit.
                case 248:
                case 249:
                case 250:
                case 252:
                case 253:
                case 263:
                case 264:
                case 265:
                case 267:
                case 268:
                case 278:
                case 279:
                case 280:
                case 282:
                case 283:
                case 293:
                case 294:
                case 295:
                case 297:
                case 298:
                case 308:
                case 309:
                case 319:
                case 320:
                case 321:
                case 322:
                case 349:
                case 350:
                case 351:
                case 352:
                case 359:
                case 360:
                case 379:
                case 380:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                    log = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;
                // Zero prints the "unused" text instead of 0. Any other value prints as a number
                // with its unit.
                case 311:
                case 312:
                case 314:
                case 315:
                case 316:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 344:
                case 347:
                case 388:
                case 389:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;
                // Three-way mode: 0 unused, 1 natural, 2 heater. Any other value leaves the text
                // empty.
                case 229:
                case 266:
                case 281:
                case 296:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("natural"));
                    else if (value == 2)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("heater"));
                    break;
                case 310:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("indivisual"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("synchronization"));
                    break;
                case 317:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("always"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("interlock2"));
                    break;
                case 318:
                case 358:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("used"));
                    break;
                case 345:
                case 346:
                    // For these two addresses, -401 rather than 0 prints "unused". Every other
                    // value, including 0, prints as a number.
                    if (value == -401)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;
                case 357:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("indivisual"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("avg"));
                    break;
                case 377:
                case 378:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("temper"));
                    else if (value == 2)
                        log = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("humi"));
                    break;
            }

            return log;
        }

        /// <summary>
        /// Must match the indexes that GetPollingData answers, 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        //index 몇번째 패킷인지 알려준다. (0부터 시작)
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte read request for packet index 0 or 1: id, function 3, start
            // address, register count and CRC. Two-byte fields are written high byte first, taking
            // cTemp[1] then cTemp[0] from BitConverter on a little-endian machine. Index 0 reads
            // 100 registers from 200 (bytes 00 C8 00 64). Index 1 reads 90 from 300 (bytes 01 2C
            // 00 5A). Any other index returns null.
            ushort wTemp;
            byte[] cTemp = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 3; //function code

                //start address
                wTemp = 200;
                cTemp = BitConverter.GetBytes(wTemp);
                packet[2] = cTemp[1]; //High
                packet[3] = cTemp[0]; //LowW

                //read data length
                wTemp = 100;
                cTemp = BitConverter.GetBytes(wTemp);
                packet[4] = cTemp[1]; //High
                packet[5] = cTemp[0]; //LowW

                //CRC
                wTemp = Util.CRC.GetCRC16(packet, 6);
                // The CRC covers the first six bytes and is stored with the high byte of the
                // returned value first.
                cTemp = BitConverter.GetBytes(wTemp);
                packet[6] = cTemp[1]; //High
                packet[7] = cTemp[0]; //LowW

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 3; //function code

                //start address
                wTemp = 300;
                cTemp = BitConverter.GetBytes(wTemp);
                packet[2] = cTemp[1]; //High
                packet[3] = cTemp[0]; //LowW

                //read data length
                wTemp = 90;
                cTemp = BitConverter.GetBytes(wTemp);
                packet[4] = cTemp[1]; //High
                packet[5] = cTemp[0]; //LowW

                //CRC
                wTemp = Util.CRC.GetCRC16(packet, 6);
                cTemp = BitConverter.GetBytes(wTemp);
                packet[6] = cTemp[1]; //High
                packet[7] = cTemp[0]; //LowW

                return packet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the two replies in order, using the controller's buffer count to tell which reply
        /// is expected. An empty buffer expects 205 bytes: a 3-byte header, 100 registers of 2
        /// bytes and a 2-byte CRC. Otherwise 185 bytes (3 + 90*2 + 2) are expected. A wrong length
        /// clears the buffer, so the next reply is treated as a first one again. Returns true only
        /// after the second part is stored.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205) //100 * 2 + 5
                {
                    // The first reply is buffered from offset 0, so its header stays in front, and
                    // length - 2 = 203 is passed as the length.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 185) //90 * 2 + 5
                {
                    // The second reply is buffered from offset 3, which skips its header so its
                    // registers follow the first block. length - 3 = 182 is passed as the third
                    // argument.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }

        #endregion

        #region 차트 출력

        /// <summary>
        /// Sum of column widths in print units: 100 per setpoint item and 50 otherwise, which is
        /// 600 with the current list. PrintLogData also uses it as the width of the title cell.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int printPageWidth = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    printPageWidth += 100;
                else
                    printPageWidth += 50;
            }

            return printPageWidth;
        }

        /// <summary>
        /// Draws one controller's log block at leftOffset: a title 30 high at top 70, then a name
        /// row and a label row 20 high each, so records start at 140. Column widths follow the same
        /// 100/50 rule as GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int temp = 0;
            int offsetTop = 70;
            int printPageWidth = this.GetPrintPageWidth();
            int regularCellWidth = 50;
            int wideCellWidth = regularCellWidth * 2;
            int regularCellHeight = 20;
            int controllerTitleHeight = 30;

            base.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetTop, printPageWidth, controllerTitleHeight, mSFAlignmentCenter);
            offsetTop += controllerTitleHeight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    base.DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + temp, offsetTop, wideCellWidth, regularCellHeight, mSFAlignmentCenter);
                    temp += wideCellWidth;
                }
                else
                {
                    base.DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + temp, offsetTop, regularCellWidth, regularCellHeight, mSFAlignmentCenter);
                    temp += regularCellWidth;
                }
            }
            offsetTop += regularCellHeight;

            temp = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    base.DrawTextWithRect(this.Res2Str("setting"), g, mTimeFont, leftOffset + temp, offsetTop, regularCellWidth, regularCellHeight, mSFAlignmentCenter);
                    temp += regularCellWidth;
                    base.DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + temp, offsetTop, regularCellWidth, regularCellHeight, mSFAlignmentCenter);
                    temp += regularCellWidth;
                }
                else
                {
                    base.DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + temp, offsetTop, regularCellWidth, regularCellHeight, mSFAlignmentCenter);
                    temp += regularCellWidth;
                }
            }
            offsetTop += regularCellHeight;

            int heightResult = offsetTop;

            // leftOffset itself is advanced here, so each PrintLogDataItem call receives its own
            // item's left edge.
            foreach (MeasurementItem item in _mi)
            {
                this.PrintLogDataItem(g, item.Address, logValues, leftOffset, offsetTop, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += wideCellWidth;
                else
                    leftOffset += regularCellWidth;
            }
        }

        #endregion

        #region GUI
        /// <summary>
        /// InitializeUI runs before returning, so callers get a view that is ready to use.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detail = new XProtocol.DetailView.DV_UCDDC4704SV110(controller, controller.Name);
            detail.InitializeUI();
            return detail;
        }

        /// <summary>
        /// Creates the list tile in its disconnected default state: the four unit sensors and CP01
        /// shown, sensors 5 and 6 off, and every value at zero. UpdateUIForControllerItem later
        /// overwrites these from live data.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            XControls.MultiUnitCoolerControllerItem item = new XControls.MultiUnitCoolerControllerItem();
            item.IsCP01Use = true;
            item.IsSenser1Use = true;
            item.IsSenser2Use = true;
            item.IsSenser3Use = true;
            item.IsSenser4Use = true;
            item.IsSenser5Use = false;
            item.IsSenser6Use = false;
            item.IsShowValue1 = false;
            item.IsShowValue2 = false;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;


            item.ControllerID = controller.ID;
            item.ConverterID = controller.ConverterID;
            item.ControllerName = controller.Name;
            item.Value1Name = this.Res2Str("temper");
            item.Value1Current = "0";
            item.Value2Name = this.Res2Str("temper");
            item.Value2Current = "0";
            item.Value3Name = this.Res2Str("temper");
            item.Value3Current = "0";
            item.Value4Name = this.Res2Str("temper");
            item.Value4Current = "0";

            item.IsConnected = false;
            item.IsDefrosting = false;
            item.IsCooling = false;
            item.IsHeating = false;
            item.IsRunning = false;
            item.IsWarning = false;
            item.ShowDefrosting = false;

            item.TemperatureSenser1 = 0.0;
            item.TemperatureSenser2 = 0.0;
            item.TemperatureSenser3 = 0.0;
            item.TemperatureSenser4 = 0.0;
            item.TemperatureSenser5 = 0.0;
            item.TemperatureSenser6 = 0.0;
            item.CurrHumi = 0.0;
            item.Currtemper = 0.0;
            item.SettingHumi = 0.0;
            item.TemperAvg = 0.0;

            return item;
        }

        /// <summary>
        /// When no reply arrives, the tile resets its own data; the controller is not consulted.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a new reply. packet is stored first because GetSignedIntValue
        /// reads the field, not the parameter. The item is cast to MultiUnitCoolerControllerItem,
        /// as created by GetControllerItem.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            this.packet = packet;
            XControls.MultiUnitCoolerControllerItem ucItem = item as XControls.MultiUnitCoolerControllerItem;

            int temper1 = 0;
            int temper2 = 0;
            int temper3 = 0;
            int temper4 = 0;
            int humi = 0;
            int currentHumi = 0;
            int temperAvg = 0;
            int currentTemper = 0;

            // Values are signed 16-bit registers, so negative temperatures keep their sign. A raw
            // 0xFF38 reads as -200 and is shown as -20.0.
            temper1 = GetSignedIntValue(211);
            temper2 = GetSignedIntValue(212);
            temper3 = GetSignedIntValue(213);
            temper4 = GetSignedIntValue(214);
            // 308 is the humidity setpoint and 226 the measured humidity, matching the _mi entry
            // for current humidity.
            humi = GetSignedIntValue(308);
            currentHumi = GetSignedIntValue(226);
            temperAvg = GetSignedIntValue(224);
            currentTemper = GetSignedIntValue(225);

            ucItem.TemperatureSenser1 = temper1 * 0.1;
            ucItem.TemperatureSenser2 = temper2 * 0.1;
            ucItem.TemperatureSenser3 = temper3 * 0.1;
            ucItem.TemperatureSenser4 = temper4 * 0.1;
            ucItem.TemperAvg = temperAvg * 0.1;
            ucItem.Currtemper = currentTemper * 0.1;
            ucItem.CurrHumi = currentHumi * 0.1;
            ucItem.SettingHumi = humi * 0.1;

            // Bits 0-3 in the low byte of register 348 switch unit sensors 1-4 on the tile. The
            // same bits decide trend sampling in TrendDataLogging.
            int pos = Util.CalAddress.mGetConverterAddressPos(348);
            byte ts = packet[pos + 1];
            ucItem.IsSenser1Use = (ExtractBits(ts, 0x0001, 0) == 0x01);
            ucItem.IsSenser2Use = (ExtractBits(ts, 0x0001, 1) == 0x01);
            ucItem.IsSenser3Use = (ExtractBits(ts, 0x0001, 2) == 0x01);
            ucItem.IsSenser4Use = (ExtractBits(ts, 0x0001, 3) == 0x01);
            item.ShowDefrosting = true;

            // CP01 is enabled when the whole word 358 is nonzero, the same test TrendDataLogging
            // applies to index 158.
            ushort cp01 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 358);
            ucItem.IsCP01Use = (cp01 > 0) ? true : false;

            // Running and warning come from the controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

            // Low byte of status register 247: bit 2 cooling, bit 3 heating, bit 5 defrosting.
            // Example: 0x2C sets all three, while 0x01 (running only) sets none.
            pos = Util.CalAddress.mGetConverterAddressPos(247);
            ts = packet[pos + 1];

            ucItem.IsCooling = (ExtractBits(ts, 0x01, 2) == 0x01) ? true : false;
            ucItem.IsHeating = (ExtractBits(ts, 0x01, 3) == 0x01) ? true : false;
            item.IsDefrosting = (ExtractBits(ts, 0x01, 5) == 0x01) ? true : false;
        }

        //즉시 서비스 패킷에 대한 계산
        private int GetSignedIntValue(int address)
        {
            // Reads the register at address from the stored packet with the byte at pos as the
            // high byte. Swapping into temp gives the order that ToInt16 expects on a
            // little-endian machine, and the result is sign-extended into an int.
            byte[] temp = new byte[2];
            int pos = Util.CalAddress.mGetConverterAddressPos(address);
            temp[0] = packet[pos + 1];
            temp[1] = packet[pos];
            return BitConverter.ToInt16(temp, 0);
        }

        /// <summary>
        /// Shifts src right by loc bits and masks with area. Example: src 0x2C, loc 2 and area 0x01
        /// give 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte ret = (byte)((byte)(src >> loc) & area); // 인덱스에 해당하는 비트 추출
            return ret;
        }

        #endregion

        #region 플로어 플랜 패널 출력
        /// <summary>
        /// Floor plan drawing is delegated to the shared instance of the FPP_UCDDC4704SV105001
        /// handler.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_UCDDC4704SV105001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region 엑셀 출력
        /// <summary>
        /// Builds the Excel trend group for this controller, with one entry per _mi item. Setpoint
        /// items get a measure column followed by a setting column; both share the item's address,
        /// and the last flag tells them apart.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup templete = new Common.ExcelDraw.ExcelTrendGroup();
            templete.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (MeasurementItem item in this._mi)
            {
                if (item.UseSettingValue)
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), item.Address, false),
                        new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), item.Address, true));
                else
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), item.Address, false));

                templete.list.Add(items);
            }
            return templete;
        }
        #endregion

        #region 운전 제어
        /// <summary>
        /// Changes bit 0x01 of register 247, the bit CheckControllerIsRunning reads, through the
        /// protocol manager. It passes bRun along with the Run and Stop labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 247, 0x01, bRun, "Run", "Stop");
        }
        #endregion

        #region Clock
        public void SetClock(Common.Controller controller)
        {
        }
        #endregion
    }
}
