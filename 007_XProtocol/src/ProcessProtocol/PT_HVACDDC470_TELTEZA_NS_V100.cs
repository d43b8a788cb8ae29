/*
 * Handles one controller type that reports temperature and humidity, using Modbus-style read
 * requests (function code 3) with a CRC16 trailer. Two requests poll register blocks starting at
 * 200 and 300. CheckRecvData joins their replies in the controller's buffer. The other methods
 * decode that buffer: run and warning bits from registers 248 to 250, and the two measured values
 * at registers 213 and 214. Those same two addresses drive trend logging, the Excel daily report,
 * the printed log page and the controller list row, with slot 0 always temperature and slot 1
 * humidity. The class's own fields hold only the shared instance, and all buffers live on the
 * Controller passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using Util;
using Common;
using XControls;
using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using System.Windows.Controls;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Common.ExcelDraw;
namespace XProtocol.ProcessProtocol
{
    #region [PT_HVACDDC470_TELTEZA_NS_V100]
    /// <summary>
    /// Implements the protocol interface by combining helpers inherited from
    /// BaseProcessProtocolData (Res2Str, AccumTrend, StatTrendData, the Excel and print drawing
    /// helpers) with the register map of this controller.
    /// </summary>
    class PT_HVACDDC470_TELTEZA_NS_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference in the unlocked check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470_TELTEZA_NS_V100 _instance = null;
        private static object syncRoot = new object();

        #region [Singleton Method]
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_HVACDDC470_TELTEZA_NS_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_TELTEZA_NS_V100();
                }
            }
            return _instance;
        }
        #endregion

        #region [Data Logging for Controls]
        /// <summary>
        /// Builds the change-log line written when a user changes the setting at address. Setpoint
        /// registers log "itemName changed : value+unit", for example 25 with unit ℃ gives "... :
        /// 25℃". Enumerated registers log a localized option name instead. Values that match no
        /// option log the literal "unknown", and an address with no case returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strLog = string.Empty;

            switch (address)
            {
                // For these numeric settings, 0 means the feature is off, so it is logged as
                // unused rather than as "0" with a unit.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 262:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 379:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These two registers use -201 as the off value instead of 0, so 0 is a valid
                // setting here and is logged with its unit.
                case 258:
                case 259:
                    if (value != -201)
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                // Here -1 means off, so 0 and other non-negative values are logged as numbers.
                case 260:
                case 261:
                    if (value != -1)
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                // Plain numeric settings with no off value: every value, 0 included, is logged
                // with its unit.
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 316:
                case 317:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 349:
                case 350:
                case 351:
                case 352:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
                case 369:
                case 370:
                case 371:
                case 372:
                case 375:
                case 376:
                case 378:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:                    
                case 390:
                case 391:
                case 393:
                case 394:
                case 395:
                    strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The exact comparisons on a double work because the register values arriving here
                // are whole numbers; a fractional value such as 1.5 falls through to "unknown".
                case 269:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    else if (value == 5)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
                case 270:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
                // Same layout as 269 but with a fifth step, so direct and inverse proportional
                // move to 6 and 7.
                case 271:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    else if (value == 5)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step5"));
                    else if (value == 6)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
                case 272:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
                // Two-state on/off registers: 0 unused, 1 used.
                case 273:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
                // These registers select what an output or input is assigned to: 0 to 4 are
                // localized function names, 5 to 8 and 10 and 12 are logged as fixed labels, and 9
                // and 11 are the two fan names.
                case 329:
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OA");
                    else if (value == 6)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "EA");
                    else if (value == 7)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RA");
                    else if (value == 8)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "SA");
                    else if (value == 9)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
                    else if (value == 10)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MIX");
                    else if (value == 11)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_fan"));
                    else if (value == 12)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "BYPASS");
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
				case 341:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
				case 343:
				case 344:
				case 345:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
				// The two options are logged as fixed text rather than resource keys, so they
				// appear the same in every language.
				case 377:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
				case 392:
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;
            }
            return strLog;
        }
        #endregion

        #region [Controller State Method]
        /// <summary>
        /// Fills items with the warnings currently set in registers 249 and 250 and returns their
        /// count, or -1 when no dictionary is given. Keys 0 to 24 are fixed per bit, so callers can
        /// look up a warning by number. The list is cleared first, so each call reflects only this
        /// data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte [] data, Dictionary<int, string> items)
        {
			if(items == null)
			{
				return -1;
			}

			// Needed because Dictionary.Add throws on a duplicate key; without the clear, a second
			// call with the same dictionary would fail on the first repeated warning.
			items.Clear();

			// Converts the register number into its byte position in the buffered reply. Each
			// register is two bytes, with the high byte at offset and the low byte at offset + 1.
			int offset = Util.CalAddress.mGetConverterAddressPos(249);

			// Low byte of register 249: bits 0 and 1 are the two fans, and bits 4 to 7 are analog
			// sensors 1 to 4. Bits 2 and 3 are not reported.
			if ((data[offset + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
			if ((data[offset + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
			if ((data[offset + 1] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
			if ((data[offset + 1] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
			if ((data[offset + 1] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
			if ((data[offset + 1] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));

			// High byte of register 249: bits 0 to 6 map to keys 6 to 12, and bit 7 is not
			// reported.
			if ((data[offset] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor"));
			if ((data[offset] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor"));
			if ((data[offset] & 0x04) > 0) items.Add(8, Res2Str("comp1"));
			if ((data[offset] & 0x08) > 0) items.Add(9, Res2Str("comp2"));
			if ((data[offset] & 0x10) > 0) items.Add(10, Res2Str("comp3"));
			if ((data[offset] & 0x20) > 0) items.Add(11, Res2Str("comp4"));
			if ((data[offset] & 0x40) > 0) items.Add(12, Res2Str("heater"));
            
			// Register 250 continues the numbering at key 13. Its low byte holds the water-level,
			// sensor 5 and limit alarms (bit 2 and bit 7 unused).
			offset = Util.CalAddress.mGetConverterAddressPos(250);
			if ((data[offset + 1] & 0x01) > 0) items.Add(13, Res2Str("wl"));
			if ((data[offset + 1] & 0x02) > 0) items.Add(14, Res2Str("ai5_sensor"));
			if ((data[offset + 1] & 0x08) > 0) items.Add(15, Res2Str("low_temper"));
			if ((data[offset + 1] & 0x10) > 0) items.Add(16, Res2Str("high_temper"));
			if ((data[offset + 1] & 0x20) > 0) items.Add(17, Res2Str("low_humi"));
			if ((data[offset + 1] & 0x40) > 0) items.Add(18, Res2Str("high_humi"));

			// High byte of register 250: bits 2 to 7 are the outdoor, exhaust and mixed air
			// sensors. Bits 0 and 1 are not reported.
			if ((data[offset] & 0x04) > 0) items.Add(19, Res2Str("oa_temper_sensor"));
			if ((data[offset] & 0x08) > 0) items.Add(20, Res2Str("oa_humi_sensor"));
			if ((data[offset] & 0x10) > 0) items.Add(21, Res2Str("ea_temper_sensor"));
			if ((data[offset] & 0x20) > 0) items.Add(22, Res2Str("ea_humi_sensor"));
			if ((data[offset] & 0x40) > 0) items.Add(23, Res2Str("mix_temp_sensor"));
			if ((data[offset] & 0x80) > 0) items.Add(24, Res2Str("mix_humi_sensor"));			

			return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of the low byte of register 248 is set. This
        /// is the same register that RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte [] data)
        {
			int offset = Util.CalAddress.mGetConverterAddressPos(248);
			if ((data[offset+1] & 0x01) > 0) 	return true;
            else    return false;
        }

        /// <summary>
        /// Tests the four bytes starting at register 249's position. Any non-zero bit counts as a
        /// warning, including bits that CheckWarningData does not name, so this can be true while
        /// CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
			int offset = Util.CalAddress.mGetConverterAddressPos(249);
            if (data[offset] > 0 || data[offset + 1] > 0 || data[offset + 2] > 0 || data[offset + 3] > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region [Trend Data]
        /// <summary>
        /// Feeds one sample per call into the trend accumulators. Slot 0 takes recent_data index 13
        /// and slot 1 takes index 14, each scaled by 0.1, so a raw 235 accumulates as 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);
        }

        /// <summary>
        /// Closes one trend period and returns its statistics for addresses 213 and 214. The
        /// current value passed in is recent_data 63 or 64 times 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems titems = new TrendLogItems(controller);

            StatTrendData(controller, titems, 213, 0, 1, ((double)controller.recent_data[63] * 0.1), true);
            StatTrendData(controller, titems, 214, 1, 1, ((double)controller.recent_data[64] * 0.1), true);

            // Clearing here makes the next period start empty, and resetting the start time marks
            // when it began. Calling this twice in a row gives a second summary with no
            // accumulated samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return titems;
        }
        #endregion

        #region [Excel Printing]
        /// <summary>
        /// Draws one controller's block in the daily sheet starting at column datum, then moves
        /// datum four columns right for the next controller. On any exception it returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns. Each of the two groups pairs a setting entry (flag true)
        /// and a measure entry (flag false) read from the same address, 213 for temperature and 214
        /// for humidity.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string key = controller.Name;
            ExcelTrenditems[] items = new ExcelTrenditems[2];
            items[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), (ushort)213, true), new ExcelTrenditem(Res2Str("measure"), (ushort)213, false));
            items[1] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), (ushort)214, true), new ExcelTrenditem(Res2Str("measure"), (ushort)214, false));

            var group = new ExcelTrendGroup(key, items);

            return group;
        }

        /// <summary>
        /// Here datum is a column, not a row: EPPlus GetAddress takes (fromRow, fromCol, toRow,
        /// toCol), so each controller gets four columns, and rows 4 to 6 hold headers. Despite its
        /// name, rowNo mostly holds column numbers. Example with datum 3: C4:F4 holds the name,
        /// C5:D5 temperature, E5:F5 humidity, and C6 to F6 setting/measure/setting/measure.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowNo = datum;
            string addr = string.Empty;

            int merge_height = 3;

            // The name cell spans all four columns of the block, datum to datum + 3, in row 4.
            rowNo = datum + merge_height;
            addr = ExcelRangeBase.GetAddress(4, datum, 4, rowNo);
            ws.Cells[addr].Merge = true;

            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temperature heading: row 5, columns datum and datum + 1.
            rowNo = datum;
            rowNo++;
            addr = ExcelRangeBase.GetAddress(5, datum, 5, rowNo);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int pos = 5;

            // top becomes datum + 2 and the pre-increment makes the end column datum + 3, so
            // humidity covers the other two columns of row 5.
            int top = rowNo + 1;

            rowNo = top;

            addr = ExcelRangeBase.GetAddress(pos, top, 5, ++rowNo);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Row 6 sub-headers, one column each from datum to datum + 3. Each of these columns is
            // set to the same narrow width.
            rowNo = datum;
            addr = ExcelRangeBase.GetAddress(6, rowNo);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowNo).Width = 6.63;

            addr = ExcelRangeBase.GetAddress(6, ++rowNo);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;

            addr = ExcelRangeBase.GetAddress(6, ++rowNo);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowNo).Width = 6.63;

            addr = ExcelRangeBase.GetAddress(6, ++rowNo);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;			

			// Passes the four corner cells of the whole block, rows 4 to 6 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum + 3, to draw its outline.
			rowNo = datum + 3;

			SetBorderAround(ws, ExcelRangeBase.GetAddress(4, datum), ExcelRangeBase.GetAddress(4, rowNo), 
				ExcelRangeBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelRangeBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo), ExcelBorderStyle.Thin);

			// Thin lines above and below the row 5 headings across the block.
			rowNo = datum + 3;
			addr = ExcelRangeBase.GetAddress(5, datum, 5, rowNo);
			ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			rowNo = datum;

            rowNo += 3;

			// Thin line under the row 6 sub-headers, separating them from the data rows that start
			// at row 7.
			addr = ExcelRangeBase.GetAddress(6, datum, 6, rowNo);
			ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			
            // Dotted lines inside each pair: before column datum + 1 (temperature measure) here,
            // and before datum + 3 (humidity measure) next, from row 6 to the last data row.
            rowNo = datum+1;
			addr = ExcelRangeBase.GetAddress(6, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
			ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            rowNo += 2;
			addr = ExcelRangeBase.GetAddress(6, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
			ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;			 

            // Thin line before column datum + 2 from row 5 down, splitting the temperature pair
            // from the humidity pair.
            rowNo = datum + 2;
			addr = ExcelRangeBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
			ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;			

			// Dotted row separators under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
			// The last data row is left to the outer border.
			rowNo = datum + 3;
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				addr = ExcelRangeBase.GetAddress(7 + i, datum, 7 + i, rowNo);
				ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			}
        }

        /// <summary>
        /// Writes the logged values into the data rows. Temperature (213) fills columns datum and
        /// datum + 1, and humidity (214) fills datum + 2 and datum + 3, matching the headings drawn
        /// by ExcelBaseLayoutForDaily.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            
			string addr = string.Empty;

            ExcelPrintLogValues(ws, logValues, 213, datum, true);

			// Moves two columns to the humidity pair. datum is a by-value copy, so the caller's
			// position is not affected.
			datum += 2;

			ExcelPrintLogValues(ws, logValues, 214, datum, true);
        }
        #endregion
        
        #region [Trend Information]
        /// <summary>
        /// Lists the trend item names in index order; the index of each name is the index
        /// GetTrendDataItemAddress accepts. Returns -1 for a null list, otherwise 2.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if(items == null)
            {
                return -1;
            }

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0 or 1, so callers can detect an unknown
            // item.
            ushort addr = 65535;

            if (index == 0) addr = 213;
            else if (index == 1) addr = 214;

            return addr;
        }
        #endregion

       #region [Gather Information - Control polling data]
        /// <summary>
        /// Must match the indices GetPollingData answers; indices 0 and 1 each build one request.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request for polling step index: slave id, function 3, start
        /// register and register count (each written high byte first), then the CRC of the first 6
        /// bytes. Any other index returns null.
        /// </summary>
        public byte [] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte [] addrs = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = (byte)id;
                packet[1] = (byte)3;
                // BitConverter gives the low byte first on little-endian machines, so element 1 is
                // the high byte and goes first in the packet.
                addr = 200; //	START_ADDRESS_LO 200
                addrs = System.BitConverter.GetBytes(addr);
                packet[2] = addrs[1];
                packet[3] = addrs[0];
                // 100 registers from 200 is a 200-byte payload; the full reply is 3 header bytes
                // plus 200 data bytes plus 2 CRC bytes, which is the 205 checked in CheckRecvData.
                addr = 100;
                addrs = System.BitConverter.GetBytes(addr);
                packet[4] = addrs[1];
                packet[5] = addrs[0];

                // The CRC covers exactly the 6 bytes already written. Its two bytes are placed
                // with element 1 first, in the same order as the other fields.
                addr = Util.CRC.GetCRC16(packet, 6);
                addrs = System.BitConverter.GetBytes(addr);
                packet[6] = addrs[1];
                packet[7] = addrs[0];
                
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = (byte)id;
                packet[1] = (byte)3;
                addr = 300; //	START_ADDRESS_LO 300
                addrs = System.BitConverter.GetBytes(addr);
                packet[2] = addrs[1];
                packet[3] = addrs[0];
                // 99 registers from 300 gives 198 data bytes, so this reply is 3 + 198 + 2 = 203
                // bytes long.
                addr = 99;
                addrs = System.BitConverter.GetBytes(addr);
                packet[4] = addrs[1];
                packet[5] = addrs[0];

                addr = Util.CRC.GetCRC16(packet, 6);
                addrs = System.BitConverter.GetBytes(addr);
                packet[6] = addrs[1];
                packet[7] = addrs[0];
                
                return packet;
            }

            return null;
        }

        /// <summary>
        /// Joins the two polling replies into the controller's buffer. It returns true only once
        /// the second reply has been added, so callers act on complete data. A reply of the wrong
        /// length for its step discards everything buffered so far, and the cycle restarts at the
        /// first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte [] packet, int length) 
        {
			if (controller.DataBufferingCount == 0)
			{
                // First reply: stores 203 bytes from offset 0, which includes the slave id,
                // function and byte-count header but drops the 2 trailing bytes. It returns false
                // because the second block is still missing.
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, (length-2));
                }
                else
                {
                    controller.ClearDataBuffer();
                }
			}
            else
            {
                // Second reply: skips its 3 header bytes and passes length - 3, which is 200
                // bytes, so the data follows straight after the first block in the buffer.
                if (length == 203)
                {
                    controller.BufferingData(packet, 3, length-3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // Reached after the first reply or after any length mismatch; in both cases the data
            // is not yet usable.
            return false;
        }
        #endregion

        #region [Printing]
        /// <summary>
        /// Two value columns of 100 each, matching the offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one controller's printed column set from y = 70: a 30-high name row, a 20-high
        /// temperature/humidity row, and a 20-high setting/measure row. Values then start at y =
        /// 140, temperature at leftOffset and humidity at leftOffset + 100.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo) 
        {
            int baseTopOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, baseTopOffset, pageWidth, 30, mSFAlignmentCenter);

            baseTopOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, baseTopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, baseTopOffset, 100, 20, mSFAlignmentCenter);

            baseTopOffset += 20;
            // Each 100-wide group splits into two 50-wide sub-columns, in the same
            // setting-then-measure order as the Excel layout.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, baseTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, baseTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, baseTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, baseTopOffset, 50, 20, mSFAlignmentCenter);

            baseTopOffset += 20;
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, baseTopOffset, true, PageNo);
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset+100, baseTopOffset, true, PageNo);	
        }
        #endregion

        #region [Detail View]
        /// <summary>
        /// Each call creates a new detail view for the controller, and InitializeUI runs before it
        /// is returned, so callers receive a built view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detail = new DV_HVACDDC470_TELTEZA_NS_V100(controller);
            detail.InitializeUI();
            return detail;
        }
        #endregion

        #region [Control List Item]
        /// <summary>
        /// Creates the list row with "-" as the current temperature and humidity. These
        /// placeholders stay until UpdateUIForControllerItem receives a reply.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
					Res2Str("temper"), "-",
					Res2Str("humi"), "-",
                   "", "", "", "", 
                   2, false, false, false);
            return item;
        }

        /// <summary>
        /// Resets the row's shown values when the controller does not answer.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list row from a complete reply. Registers 213 and 214 are read as signed
        /// 16-bit values in tenths, so a raw 235 shows as "23.5℃" and a raw -50 as "-5.0℃". A reply
        /// reaching here marks the row as connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte [] packet)
        {
            short temp = 0;

            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value2Current = string.Format("{0:F1}%", temp * 0.1);
            // Copies the run and warning state already stored on the controller; it is not
            // recomputed from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region [FloorPlanPanel Display]
        /// <summary>
        /// Hands the panel update to the shared BaseFPPProcess instance, so this controller has no
        /// floor-plan logic of its own.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region [Control Function]
        /// <summary>
        /// Writes bit 1 of register 248 through XProtocolManager, passing "Run" or "Stop" as the
        /// text for the new state. Register 248 is also the register CheckControllerIsRunning
        /// reads.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region [Set Time On Control]
        public void SetClock(Common.Controller controller)
        {
        }        
        #endregion

    }
    #endregion
}
