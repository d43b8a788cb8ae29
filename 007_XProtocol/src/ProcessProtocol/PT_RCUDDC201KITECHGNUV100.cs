/*
 * Turns one controller model's raw register data into history text, alarm lists, trend statistics,
 * printed log pages and Excel daily-report columns, as a singleton built on
 * BaseProcessProtocolData and IProcessProtocolData. Raw byte packets drive the running and warning
 * checks and the list-entry update. The controller's recent_data words feed TrendDataLogging,
 * which keeps max, min, sum and count per item in controller.loggingDataForStatus.
 * SummaryTrendData turns those accumulators into trend items and then clears the buffer, so each
 * call closes one logging period. The keys 307, 308 and 309 link the trend names, the trend
 * summary, the Excel template, the Excel report and the printed log.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    public class PT_RCUDDC201KITECHGNUV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that other threads see the fully assigned instance without taking the
        /// lock; every caller of Instance() shares it.
        /// </summary>
        private static volatile PT_RCUDDC201KITECHGNUV100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test under syncRoot stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_RCUDDC201KITECHGNUV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_RCUDDC201KITECHGNUV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the history text for a setting change at a register address, with each case
        /// choosing how value is shown: a number with its unit, a fixed label, or "unused" for a
        /// sentinel. An address with no case returns string.Empty, and controller is read only for
        /// 264 and 265.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // Speed setting 0, 1 and 2 map to three labels; any other value leaves str empty,
                // so the result ends with ": " and nothing after it.
                case 201:
                    if (value == 0)
                        str = "저속";
                    else if (value == 1)
                        str = "중속";
                    else if (value == 2)
                        str = "고속";
                    // Runs after the value has been turned into a label, wrapping it with the item
                    // name.
                    str = string.Format("{0} 변경 : {1}", itemName, str);
                    break;

                // Plain numeric settings print value as given followed by itemUnit; for example,
                // value 24 with unit "℃" gives the item name, the localized "changed" text, then
                // ": 24℃".
                case 202:
                case 204:
                case 207:
                case 208:
                case 214:
                case 215:
                case 219:
                case 220:
                case 221:
                case 222:
                case 226:
                case 227:
                case 266:
                case 267:
                case 268:
                case 269:
                case 282:
                case 283:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // On/off registers: 0 is stop and any non-zero value is run.
                case 203:
                case 284:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;

                // For these registers 0 means switched off, so it is shown as the localized
                // "unused" text instead of "0" plus the unit.
                case 205:
                case 206:
                case 209:
                case 210:
                case 211:
                case 212:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 251 is a sentinel with its own fixed label; every other value, 0 included, is
                // printed as a number with the unit.
                case 213:
                    if (value == 251)
                        str = string.Format("{0} 변경 : 항상켜짐", itemName);
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0 shows a fixed literal label, and every other value shows the localized "used"
                // text.
                case 216:
                case 217:
                case 281:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;

                case 218:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "스텝" : Res2Str("proportion"));
                    break;

                // Mode selector with seven known values, 0 to 6; a value outside that range leaves
                // the label empty.
                case 223:
                case 224:
                    if (value == 0)
                        str = Res2Str("unused");
                    else if (value == 1)
                        str = "BFU자동";
                    else if (value == 2)
                        str = "BFU수동";
                    else if (value == 3)
                        str = Res2Str("damper");
                    else if (value == 4)
                        str = "VAV";
                    else if (value == 5)
                        str = Res2Str("cooling");
                    else if (value == 6)
                        str = Res2Str("heating");
                    str = string.Format("{0} 변경 : {1}", itemName, str);
                    break;

                case 225:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "정비례" : Res2Str("inverse_prop"));
                    break;

                // Three-way selection, 0 to 2; other values give an empty label.
                case 228:
                    if (value == 0)
                        str = "CAVR";
                    else if (value == 1)
                        str = "배기댐퍼";
                    else if (value == 2)
                        str = "배기팬";
                    str = string.Format("{0} 변경 : {1}", itemName, str);
                    break;

                // -25.1 is the "unused" sentinel here; the test is an exact double comparison, so
                // only a value equal to that double takes the first branch.
                case 260:
                case 261:
                    if (value == -25.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern as above, with -0.1 as the sentinel.
                case 262:
                case 263:
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The "unused" sentinel depends on controller.recent_data[79]: -51 when that word
                // is 0, and -510 when it is 1. Any other pairing prints the number, so -510 while
                // the word is 0 prints "-510" plus the unit.
                case 264:
                case 265:
                    if (value == -51 && controller.recent_data[79] == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -510 && controller.recent_data[79] == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 270:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "통합경보" : "램프");
                    break;

                case 271:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;

                // 0 is the localized stop text; any non-zero value gets a fixed literal label.
                case 273:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : "운동");
                    break;

                // Four modes, 0 to 3; the literal label for 0 carries a trailing space, and values
                // outside the range leave the label empty.
                case 278:
                    if (value == 0)
                        str = "수동 ";
                    else if (value == 1)
                        str = Res2Str("temper");
                    else if (value == 2)
                        str = Res2Str("auto");
                    else if (value == 3)
                        str = Res2Str("dp");
                    str = string.Format("{0} 변경 : {1}", itemName, str);
                    break;

                // Pressure unit selector: 0 is mmAq and anything else is Pa, the same split
                // UpdateUIForControllerItem applies to packet[162].
                case 279:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "mmAq" : "Pa");
                    break;

                case 280:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "해제" : "인터록");
                    break;
            }

            return str;
        }

        /// <summary>
        /// Rebuilds items from alarm bits. Each set bit adds one entry keyed by its position across
        /// bytes 196, 195 and 198, taken in that order, so the keys run 0–7, 8–15 and 16–18.
        /// Returns the entry count, or -1 when items is null. Clearing first means Add never meets
        /// a duplicate key. Example: data[196]=0x05 with the other bytes 0 gives keys 0 and 2 and
        /// returns 2. data must hold at least 199 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Byte 196 is read before byte 195, so its low bit is key 0; the key order follows
            // this reading sequence, not the byte order.
            UInt16 offset = 196;
            if ((data[offset] & 0x01) > 0)
                items.Add(0, "FAN 경보");
            if ((data[offset] & 0x02) > 0)
                items.Add(1, "냉방1경보");
            if ((data[offset] & 0x04) > 0)
                items.Add(2, "난방1경보");
            if ((data[offset] & 0x08) > 0)
                items.Add(3, "필터차압");
            if ((data[offset] & 0x10) > 0)
                items.Add(4, "누수경보");
            if ((data[offset] & 0x20) > 0)
                items.Add(5, Res2Str("temper_sensor_alarm"));
            if ((data[offset] & 0x40) > 0)
                items.Add(6, "습도센서경보");
            if ((data[offset] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_low_temper"));

            offset = 195;
            if ((data[offset] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[offset] & 0x02) > 0)
                items.Add(9, "저습경보");
            if ((data[offset] & 0x04) > 0)
                items.Add(10, "고습경보");
            if ((data[offset] & 0x08) > 0)
                items.Add(11, "저차압경보");
            if ((data[offset] & 0x10) > 0)
                items.Add(12, "고차압경보");
            if ((data[offset] & 0x20) > 0)
                items.Add(13, "BFU1경보");
            if ((data[offset] & 0x40) > 0)
                items.Add(14, "BFU2경보");
            if ((data[offset] & 0x80) > 0)
                items.Add(15, "차압센서경보");

            // Only the three low bits of byte 198 are mapped; bits 3 to 7 add no entry here.
            offset = 198;
            if ((data[offset] & 0x01) > 0)
                items.Add(16, "냉방2경보");
            if ((data[offset] & 0x02) > 0)
                items.Add(17, "히터2경보");
            if ((data[offset] & 0x04) > 0)
                items.Add(18, "배기팬경보");

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 194; the other bits of that byte have no effect.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[194] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// A non-zero value in any of bytes 195, 196, 197 or 198 counts as a warning, whichever bit
        /// is set.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[196] > 0 || data[195] > 0 || data[198] > 0 || data[197] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample to add to the statistics in loggingDataForStatus slots 0 to 2,
        /// which SummaryTrendData later reads. recent_data[16] gates slots 0 and 1, and
        /// recent_data[17] gates slot 2. When a gate word is not 1, the slot counts are reset to 0,
        /// so the next accepted sample starts max, min and sum again.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;

            if (controller.recent_data[16] == 1)
            {
                // The raw word is in tenths, so 235 becomes 23.5.
                value = controller.recent_data[107] * 0.1;

                // A count of 0 marks a fresh period, so the first value seeds max, min and sum
                // instead of being compared with old numbers. Samples 23.5, 22.0 and 24.0 end with
                // max 24.0, min 22.0, sum 69.5 and count 3.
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

                // Word 108 is also in tenths and goes to slot 1 under the same gate.
                value = controller.recent_data[108] * 0.1;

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
                // Only count is reset; max, min and sum keep their old values until the count-0
                // branch overwrites them on the next accepted sample.
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }


            if (controller.recent_data[17] == 1)
            {
                // recent_data[79] picks the scale of word 109: when it is 1 the raw number is
                // kept, otherwise the word is in hundredths, so 123 becomes 1.23.
                if (controller.recent_data[79] == 1)
                    value = controller.recent_data[109];
                else
                    value = controller.recent_data[109] * 0.01;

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
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Builds one trend item per slot that has samples, under keys 307, 308 and 309. Each item
        /// carries max, average and min, all rounded to one decimal, plus the current setting
        /// value. Slots with count 0 are skipped, so the result can hold fewer than three items or
        /// none at all.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)    // 급기온도
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The average is sum over count; sum 69.5 and count 3 give 23.1666…, which rounds
                // to 23.2.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is the current setting, read from recent_data[4] in tenths;
                // humidity reads recent_data[82] the same way.
                items.AddTrendItem(307, max, avg, min, controller.recent_data[4] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)    // 급기습도
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(308, max, avg, min, controller.recent_data[82] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)    // 급기압
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                double setValue = 0;
                // The setting in word 7 follows the same recent_data[79] flag as the measured
                // pressure, but is scaled by tenths rather than hundredths when the flag is not 1.
                if (controller.recent_data[79] == 1)
                    setValue = controller.recent_data[7];
                else
                    setValue = controller.recent_data[7] * 0.1;
                items.AddTrendItem(309, max, avg, min, setValue, true);
            }

            // The buffer is cleared and the period start restamped whether or not any item was
            // added, so the next TrendDataLogging call begins a new period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into the daily report, first the layout and then the
        /// data. Only when both succeed does datum advance by six, the block's width in columns.
        /// Any exception is caught and returned as false, and datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRCUV247Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRCUV247Daily(worksheet, datum, log);
                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export chart in the fixed order temperature, humidity, pressure. Each
        /// group has a setting entry (flag true) and a measure entry (flag false) on the same key,
        /// 307 to 309, that SummaryTrendData writes.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name = controller.Name;

            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[3];

            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 307, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 307,false)
                });

            items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 308, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 308,false)
                });

            items[2] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("dp"),
                new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 309, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 309,false)
                });

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(name, items);

            return group;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes (fromRow, fromCol, toRow, toCol), so datum and the local
        /// named row are column indices here. A controller takes columns datum to datum+5: its name
        /// in sheet row 4, item names in row 5, setting/measure headers in row 6, and one record
        /// per row from row 7. With datum=10, the name spans columns 10–15, temperature 10–11,
        /// humidity 12–13 and pressure 14–15.
        /// </summary>
        private void ExcelBaseLayoutForRCUV247Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // Merges sheet row 4 across the block's six columns for the controller name.
            row = datum + 5;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            // controller name
            SetExcelText(ws, address, 10.0F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            // temper
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row++;
            // Arguments are evaluated left to right, so the start column is the current value and
            // the end column is one more, which is also stored back. With row at 12, this merges
            // columns 12–13 and leaves row at 13.
            address = ExcelCellBase.GetAddress(5, row, 5, row = row + 1);
            ws.Cells[address].Merge = true;
            // humi
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 5, row = row + 1);
            ws.Cells[address].Merge = true;
            // dp
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("dp"));

            row = datum;
            // Row 6 gets alternating setting and measure headers across the six columns, and each
            // of those columns is set to width 6.63.
            address = ExcelCellBase.GetAddress(6, row);
            // setting
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            // measure
            address = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // setting
            address = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            // measure
            address = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // setting
            address = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            // measure
            address = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, address, 10.0F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 5;
            // Passes the four corners of the block, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and from column datum to datum+5, with a medium
            // border style.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Medium);

            row = datum + 5;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            row = row + 5;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Thin right borders on every cell from row 6 down separate the individual columns.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Medium right borders on columns datum+1, datum+3 and datum+5, from row 5 down,
            // separate the three item groups.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            // Convert.ToChar yields a char whose value converts back to int implicitly, so row
            // becomes datum+5.
            row = Convert.ToChar(datum + 5);
            // Thin bottom borders go under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the loop stops one short, so the last record row gets none from it.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Fills record cells under the layout: record i goes to sheet row i+7, with guide under
        /// the setting column and avg under the measure column. Records whose bSet is false leave
        /// both cells blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
        /// or indexing throws, which ExcelPrintData catches.
        /// </summary>
        private void ExcelPrintDataForRCUV247Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // row is again a column index: datum is the temperature setting column and datum+1 its
            // measure column.
            row = datum;
            row++;

            Common.LogValue[] lv;
            int i;

            // temper
            if (logValues.ContainsKey(307))
            {
                lv = null;
                if (logValues.TryGetValue(307, out lv))
                {
                    if (lv != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }

            // humi
            row++;
            // After row++ the humidity pair uses columns datum+2 and datum+3, with row for guide
            // and row + 1 for avg.
            if (logValues.ContainsKey(308))
            {
                lv = null;
                if (logValues.TryGetValue(308, out lv))
                {
                    if (lv != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }

            // dp
            row += 2;
            // row += 2 moved to datum+4, so pressure uses columns datum+4 and datum+5.
            if (logValues.ContainsKey(309))
            {
                lv = null;
                if (logValues.TryGetValue(309, out lv))
                {
                    if (lv != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].guide);
                                
                                address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, address, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the three trend names in the same order that GetTrendDataItemAddress
        /// maps indexes to keys; returns 3, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi")); 
            items.Add(Res2Str("dp"));

            return items.Count();
        }

        /// <summary>
        /// Index 0, 1 and 2 map to 307, 308 and 309; any other index returns UInt16.MaxValue.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = UInt16.MaxValue;

            if (index == 0)
                address = 307;
            else if (index == 1)
                address = 308;
            else if (index == 2)
                address = 309;

            return address;
        }

        /// <summary>
        /// Fixed results: a polling count of -1, a null polling packet, and false from
        /// CheckRecvData whatever the packet.
        /// </summary>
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
        /// 300 wide: three item columns of 100, each split by PrintLogData into setting and measure
        /// halves of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws from y 70 downward: the controller name (30 high), item names (20),
        /// setting/measure headers (20), then each item's values from y 140. Items go left to right
        /// in the order 307, 308, 309, each 100 further right than the last.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, width, 30, mSFAlignmentCenter);
            offset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp"), g, mNormalFont, leftOffset + 200, offset, 100, 20, mSFAlignmentCenter);
            offset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, offset, 50, 20, mSFAlignmentCenter);
            offset += 20;

            PrintLogDataItem(g, 307, logValues, leftOffset, offset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 308, logValues, leftOffset, offset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 309, logValues, leftOffset, offset, true, PageNo);
        }

        /// <summary>
        /// Creates and initializes a detail view for the controller before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            var item = new DV_RCUDDC201PELLARIX_SELLAREN_V100(controller, controller.Name);
            item.InitializeUI();

            return item;
        }

        /// <summary>
        /// Creates the list entry with three labelled values whose placeholder texts remain until
        /// UpdateUIForControllerItem replaces them.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            var item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"),"-0℃", Res2Str("humi"),"-0%", Res2Str("dp"), "-0mmAq", string.Empty, string.Empty, 3, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each value is a signed 16-bit word with its high byte at the lower index; swapping the
        /// bytes suits BitConverter on a little-endian machine. packet[217]=0x00 and
        /// packet[218]=0xE6 give 230, shown as "23.0℃", while 0xFF and 0x9C give -100, shown as
        /// "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            bytes[0] = packet[218];
            bytes[1] = packet[217];

            short tmp = BitConverter.ToInt16(bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);

            bytes[0] = packet[220];
            bytes[1] = packet[219];

            tmp = BitConverter.ToInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}%", tmp * 0.1);

            bytes[0] = packet[222];
            bytes[1] = packet[221];

            // packet[162] picks the pressure display: 0 scales by 0.01 with two decimals, so 123
            // shows "1.23mmAq"; any other value shows the raw number, "123Pa".
            tmp = BitConverter.ToInt16(bytes, 0);

            if (packet[162] == 0)
                item.Value3Current = string.Format("{0:F2}mmAq", tmp * 0.01);
            else
                item.Value3Current = string.Format("{0}Pa", tmp);

            // packet[36] controls whether temperature and humidity are shown, and packet[38]
            // controls pressure.
            if(packet[36] == 1)
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            } else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }

            if (packet[38] == 1)
            {
                item.IsShowValue3 = true;
            } else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning flags come from the controller object, not from this packet, and
            // receiving a packet marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Passes the panel, controller and packet to the floor-plan handler's singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_RPCDDC201KITECHGNUV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes the change to XProtocolManager.ChangeBit for address 295 with argument 1, bRun as
        /// the new state, the localized run-handling text and the labels "Run" and "Stop".
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 295, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// The body is empty, so a call has no effect.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }

    }
}
