/*
 * Turns raw controller bytes for one two-cycle chiller model into readable text, warning lists,
 * running and warning flags, trend statistics, printed pages, Excel report blocks and list-item
 * values. Two temperature channels run through all of it under keys 233 and 234: TrendDataLogging
 * accumulates them, SummaryTrendData turns them into trend items and clears the buffer, and the
 * export and print methods read logged values under the same keys. Bit 0 of recent_data[24] picks
 * the label pair used in every view, and bit 0 of data[52] changes how one warning bit is named.
 * One shared instance is handed out through Instance().
 */
using System;
using System.Linq;
using System.Windows;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller2CycleV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton class
        /// <summary>
        /// Declared volatile so that a second thread passing the unlocked null check sees a fully
        /// built instance, not a half-written reference.
        /// </summary>
        private static volatile PT_Chiller2CycleV30 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check avoids taking the lock once the instance exists,
        /// and the inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_Chiller2CycleV30 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller2CycleV30();
                }
            }

            return _instance;
        }
        #endregion Singleton class

        #region IProcessProtocol
        /// <summary>
        /// Builds the change message for a written setting at the given address; any address not
        /// listed falls through and returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sResult = string.Empty;

            switch (address)
            {
                // Plain numeric settings, shown as name, the resolved "changed" text, then value
                // and unit, e.g. value 5 with unit "℃" ends in ": 5℃".
                case 200:
                case 201:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 211:
                case 217:
                case 218:
                case 220:
                case 221:
                case 225:
                case 226:
                    sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero is shown as the "unused" text instead of a number; any other value is shown
                // with its unit.
                case 202:
                    if (value == 0)
                        sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero is shown as the literal text LP rather than a number.
                case 203:
                    if (value == 0)
                        sResult = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-state settings: 0 maps to the "stop" text and any other value to "run".
                case 209:
                case 210:
                    sResult = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;

                case 212:
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;

                // Threshold is 1.9 rather than zero, so 0, 1 and 1.9 all read as unused while 2
                // and above are shown with the unit.
                case 213:
                case 214:
                    if (value <= 1.9)
                        sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 215:
                case 216:
                    if (value == 0)
                        sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 219:
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;

                case 237:
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("sequencial_switching") : Res2Str("integral_shift"));
                    break;
            }

            return sResult;
        }

        /// <summary>
        /// Fills items with the active warning bits of bytes 68 and 67 and returns how many there
        /// are, or -1 if items is null. Keys are fixed per bit (0–15), so callers can look up a
        /// warning by key; the dictionary is cleared first, so each key appears at most once.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, System.Collections.Generic.Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            ushort nAddr = 68;
            // Bit 0 of byte 52 decides which meaning bit 5 of byte 68 carries below: key 5 when
            // set, key 6 when clear, never both.
            bool bUsedOP = ((data[52] & 1) > 0);

            if ((data[nAddr] & 1) > 0)
                items.Add(0, Res2Str("comp2"));
            if ((data[nAddr] & 2) > 0)
                items.Add(1, "LP1");
            if ((data[nAddr] & 4) > 0)
                items.Add(2, Res2Str("pump"));
            if ((data[nAddr] & 8) > 0)
                items.Add(3, Res2Str("comp1"));
            if ((data[nAddr] & 16) > 0)
                items.Add(4, Res2Str("rp"));
            if (bUsedOP)
            {
                if ((data[nAddr] & 32) > 0)
                    items.Add(5, Res2Str("water_circulation"));
            }
            else
            {
                if ((data[nAddr] & 32) > 0)
                    items.Add(6, Res2Str("op"));
            }
            if ((data[nAddr] & 64) > 0)
                items.Add(7, Res2Str("temper_sensor"));
            if ((data[nAddr] & 128) > 0)
                items.Add(8, "LP2");

            // Byte 67 bits 0–6 map to keys 9–15; bit 7 has no entry here, though
            // CheckControllerIsWarning still counts it as a warning.
            nAddr = 67;
            if ((data[nAddr] & 1) > 0)
                items.Add(9, Res2Str("low_temper"));
            if ((data[nAddr] & 2) > 0)
                items.Add(10, Res2Str("lp1_unstable"));
            if ((data[nAddr] & 4) > 0)
                items.Add(11, Res2Str("lp2_unstable"));
            if ((data[nAddr] & 8) > 0)
                items.Add(12, Res2Str("room_temp_sensor"));
            if ((data[nAddr] & 16) > 0)
                items.Add(13, Res2Str("supercooling"));
            if ((data[nAddr] & 32) > 0)
                items.Add(14, Res2Str("condenser"));
            if ((data[nAddr] & 64) > 0)
                items.Add(15, Res2Str("high_temper"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running state is bit 0 of byte 66 alone.
            if ((data[66] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero bit in either warning byte read by CheckWarningData counts as a warning,
            // so this can be true while that method lists no item (bit 7 of byte 67).
            if (data[67] > 0 || data[68] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample; feeds running max, min, sum and count for two channels in
        /// controller.loggingDataForStatus, which SummaryTrendData later reads and clears.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Raw value is in tenths, so 215 becomes 21.5.
            double value = controller.recent_data[33] * 0.1;

            // The first sample after a reset seeds max, min and sum, so a leftover max or min from
            // an earlier period never wins the comparison.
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
            controller.loggingDataForStatus[0].count++;

            // The second channel is sampled only while bit 1 of recent_data[24] is set.
            if ((controller.recent_data[24] & 0x02) > 0)
            {
                value = controller.recent_data[34] * 0.1;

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
            }
            else
            {
                // Zeroing the count when the channel is off means the next sample after it turns
                // on reseeds max, min and sum, and SummaryTrendData skips the channel while the
                // count is zero.
                controller.loggingDataForStatus[1].count = 0;
            }
        }

        /// <summary>
        /// Converts the buffers filled by TrendDataLogging into trend items, then clears them so
        /// the next period starts empty. E.g. samples 21.0, 22.5 and 23.0 give max 23.0, min 21.0
        /// and avg 66.5/3 = 22.17, rounded to 22.2.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            // A channel with no samples adds no item, so the count is never zero in the division.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Key 233 pairs with the current value recent_data[0] in tenths; the same key is
                // used by the Excel template, trend address lookup and report printing.
                items.AddTrendItem(233, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(234, max, avg, min, controller.recent_data[25] * 0.1, true);
            }

            // Clearing and restamping must come after both items are built, since both read the
            // buffers being cleared.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one report block starting at column datum and moves datum four columns on for the
        /// next controller; any exception is caught and reported as false, and datum is then left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum,
                                   Common.Controller controller, System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForChiller2Cycle29Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller2Cycle29Daily(ws, datum, log);

                datum += 4;
            }
            catch { return false; }

            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Bit 0 of recent_data[24] chooses the indoor/real label pair over the outlet/inlet
            // pair; GetTrendDataItems, PrintLogData and GetControllerItem make the same choice.
            bool bUsedAirTemperature = ((controller.recent_data[24] & 0x01) > 0);
            string temperTypeString1 = (bUsedAirTemperature) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string temperTypeString2 = (bUsedAirTemperature) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            string controllerName = controller.Name;

            // Two groups, each with a setting and a measure series for the same key, told apart by
            // the boolean flag.
            Common.ExcelDraw.ExcelTrendGroup groupItems = new Common.ExcelDraw.ExcelTrendGroup(controllerName, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(temperTypeString1, new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)233, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)233, false)
                }),
                new Common.ExcelDraw.ExcelTrenditems(temperTypeString2, new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)234, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)234, false)
                })
            });

            return groupItems;
        }

        /// <summary>
        /// Draws the fixed frame of one block. GetAddress takes the row first, so datum is a column
        /// index: the block spans columns datum to datum+3, with headers in rows 4–6 and data rows
        /// from 7 onward.
        /// </summary>
        private void ExcelBaseLayoutForChiller2Cycle29Daily(OfficeOpenXml.ExcelWorksheet ws, int datum,
                                                    string controllerName)
        {
            if (ws == null) return;

            int curRow;

            //init excel base layout
            string cellAddress = string.Empty;
            curRow = datum + 3;
            // Row 4, columns datum to datum+3 merged for the controller name.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, curRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            curRow = datum;
            ++curRow;
            // Row 5, the first two columns of the block merged under the first temperature
            // heading.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            int nRow;
            int nColumn = 5;
            nRow = curRow + 1;
            curRow = nRow;
            ++curRow;
            // Row 5, columns datum+2 and datum+3 merged under the second heading.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(nColumn, nRow, 5, curRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("room_temp"));

            curRow = datum;
            // Row 6 holds setting, measure, setting, measure across the four columns, matching
            // where ExcelPrintDataForChiller2Cycle29Daily puts guide and avg values.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, curRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(curRow + 1).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(curRow + 1).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(curRow + 1).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(curRow + 1).Width = 6.63;

            curRow = datum + 3;
            // Outer thin border from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
            // last data row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, curRow), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            curRow = datum + 3;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[cellAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            curRow = datum;
            curRow += 3;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, curRow);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            curRow = datum;
            nColumn = 6;
            nRow = curRow + 1;
            curRow = nRow;
            ++curRow;
            // Dotted lines on both sides of the two middle columns, from the label row down to the
            // last data row.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(nColumn, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            curRow = datum;
            ++curRow;
            // A thin right edge on column datum+1, from row 5 down, splits the two heading pairs.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, curRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow);
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            curRow = datum + 3;
            // Dotted bottoms for every data row except the last, which the outer thin border
            // already closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, curRow);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows 7 onward: key 233 into columns datum and datum+1, key 234 into datum+2
        /// and datum+3, each row holding a guide then an avg value. Records whose bSet is false
        /// leave their cells blank.
        /// </summary>
        private void ExcelPrintDataForChiller2Cycle29Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int curRow;

            string cellAddress = string.Empty;
            curRow = datum;
            ++curRow;
            Common.LogValue[] logElements;
            int i;

            if (logValues.ContainsKey(233))
            {
                logElements = null;
                if (logValues.TryGetValue(233, out logElements))
                {
                    if (logElements != null)
                    {
                        // Row i+7 holds record i, e.g. record 0 lands in row 7.
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logElements[i].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logElements[i].guide);
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, curRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logElements[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so moving it two columns only shifts the second channel
            // and does not reach ExcelPrintData.
            datum += 2;
            curRow = datum;
            ++curRow;

            if (logValues.ContainsKey(234))
            {
                logElements = null;
                if (logValues.TryGetValue(234, out logElements))
                {
                    if (logElements != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logElements[i].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logElements[i].guide);
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, curRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logElements[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the two channel labels in the order that GetTrendDataItemAddress maps indexes to
        /// keys, or -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            bool bUsedAirTemperature = ((controller.recent_data[24] & 0x01) > 0);
            string temperTypeString1 = (bUsedAirTemperature) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string temperTypeString2 = (bUsedAirTemperature) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            items.Add(temperTypeString1);
            items.Add(temperTypeString2);

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 233 and 1 to 234; any other index yields 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            switch (index)
            {
                case 0:
                    addr = 233;
                    break;

                case 1:
                    addr = 234;
                    break;
            }

            return addr;
        }
        #endregion IProcessProtocol

        #region IProcessPacketSet
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 200 is the total width of the four 50-wide columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page: controller name, two channel labels, setting/measure headers, then one
        /// 20-high row per record for each channel side by side.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller,
                                 System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> logValues,
                                 int leftOffset, int PageNo)
        {
            int y = 70;

            int PAGE_WIDTH = GetPrintPageWidth();
            int RECORD_COUNT = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last page uses its own record count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RECORD_COUNT = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo arrives 1-based and becomes a 0-based offset, so page 2 starts reading at
            // record DAILY_REPORT_RECORD_COUNT_PER_PAGE; a PageNo of 0 is left as 0.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, PAGE_WIDTH, 30, mSFAlignmentCenter);
            y += 30;

            bool bUsedAirTemperature = ((controller.recent_data[24] & 0x01) > 0);
            string temperTypeString1 = (bUsedAirTemperature) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string temperTypeString2 = (bUsedAirTemperature) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            DrawTextWithRect(temperTypeString1, g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(temperTypeString2, g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            int startY = y;
            Common.LogValue[] log_elements;
            int i;

            if (logValues.ContainsKey(233))
            {
                log_elements = null;
                if (logValues.TryGetValue(233, out log_elements))
                {
                    if (log_elements != null)
                    {
                        for (i = 0; i < RECORD_COUNT; i++)
                        {
                            if (log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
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
                // With no key 233 logged, empty boxes keep the grid complete.
                for (i = 0; i < RECORD_COUNT; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // Rewinding y puts the second channel's rows beside the first instead of below.
            y = startY;

            if (logValues.ContainsKey(234))
            {
                log_elements = null;
                if (logValues.TryGetValue(234, out log_elements))
                {
                    if (log_elements != null)
                    {
                        for (i = 0; i < RECORD_COUNT; i++)
                        {
                            if (log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log_elements[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < RECORD_COUNT; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, y, 50, 20);
                    y += 20;
                }
            }
        }

        /// <summary>
        /// The view is initialized before it is returned.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_Chiller2CycleV30(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// The item labels follow bit 0 of recent_data[24], the same as the other views.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            bool bUsedAirTemperature = ((controller.recent_data[24] & 0x01) > 0);
            string temperTypeString1 = (bUsedAirTemperature) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string temperTypeString2 = (bUsedAirTemperature) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                temperTypeString1, "", temperTypeString2, "",
                                                "", "", "", "", 2,
                                                false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values are big-endian 16-bit signed tenths: the bytes are swapped before BitConverter,
        /// which on a little-endian machine makes packet[69] the high byte. E.g. 0x00,0xFA gives
        /// 250, shown as "25.0℃"; 0xFF,0xF6 gives -10, shown as "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            buffer[0] = packet[70];
            buffer[1] = packet[69];

            short value = BitConverter.ToInt16(buffer, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // The second value is shown only while bit 1 of packet[52] is set, and hidden
            // otherwise.
            if ((packet[52] & 0x02) > 0)
            {
                buffer[0] = packet[72];
                buffer[1] = packet[71];

                value = BitConverter.ToInt16(buffer, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Flags come from the controller, not from this packet, so they reflect what was last
            // stored there.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_CHDDC2012SV290001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Delegates to XProtocolManager.ChangeBit at address 231, passing the resolved
        /// "run_handling" text and the Run/Stop labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 231, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
        #endregion IProcessPacketSet
    }
}
