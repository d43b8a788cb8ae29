/*
 * Serves one controller type: it builds the two Modbus read requests that poll it, joins the two
 * replies into the controller's buffer, and reads run bits, warning bits, temperature and humidity
 * from that data. TrendDataLogging adds temperature and humidity readings to accumulators.
 * SummaryTrendData turns them into rounded max, average and min values and then empties the
 * accumulators, so the two methods run in that cycle. Stored hourly values keyed by registers 213
 * and 214 are written to an Excel sheet, two columns per controller, and drawn onto printed pages
 * four 50-pixel columns wide. The class also turns a changed setting register into a readable
 * message, fills list and detail UI items, and sends run/stop and clock-setting writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared object is handed out by Instance(). Each method reads or updates per-controller
    /// values on the Common.Controller passed to it.
    /// </summary>
    public class PT_ColdAirDryerDDC470PellarixV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance() never sees a reference
        /// assigned before the object is fully built.
        /// </summary>
        private static volatile PT_ColdAirDryerDDC470PellarixV100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();

        #endregion

        /// <summary>
        /// Creates the shared object on first use with double-checked locking. Once it exists, the
        /// outer test returns it without taking the lock.
        /// </summary>
        public static PT_ColdAirDryerDDC470PellarixV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // test. Only the first thread to enter creates the object.
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470PellarixV100();
                }
            }

            return _instance;
        }

        #region Controlling Data

        /// <summary>
        /// Builds a log line for a change to setting register `address`, in the form "name changed
        /// : text". The text is either a localized word chosen by the value, or the raw value
        /// followed by itemUnit. Addresses with no case return an empty string, and the controller
        /// argument is not read.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strAlarm = string.Empty;
            switch (address)
            {
                // 0 means refrigeration mode, and any other value means dry mode.
                case 257:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("refrigeration_mode") : Res2Str("dry_mode"));
                    break;
                // Plain numeric settings: the value prints as is, so 25 with unit "℃" gives "… :
                // 25℃".
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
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
                case 310:
                case 311:
                case 312:
                case 313:
                case 324:
                case 328:
                case 331:
                case 332:
                case 359:
                case 360:
                case 365:
                case 366:
                case 367:
                case 368:
                case 371:
                case 372:
                case 379:
                case 380:
                case 403:
                case 417:
                case 418:
                case 419:
                case 420:
                case 421:
                case 422:
                case 423:
                case 424:
                case 425:
                case 426:
                    strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Settings where 0 means unused: 0 prints the "unused" word, and any other value
                // prints with its unit.
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 314:
                case 315:
                case 316:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 325:
                case 327:
                case 329:
                case 333:
                case 334:
                case 335:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 381:
                case 427:
                case 428:
                case 429:
                case 430:
                case 431:
                case 432:
                case 433:
                case 434:
                case 435:
                case 436:
                case 437:
                case 438:
                case 439:
                case 440:
                case 441:
                case 442:
                case 443:
                case 444:
                case 445:
                case 446:
                    if (value == 0) strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 reads as heater and any nonzero value as natural. Register 330 below uses the
                // opposite mapping, with 0 meaning natural.
                case 206:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("heater") : Res2Str("natural"));
                    break;
                case 253:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Only 1 maps to step 1. A 0 or any other value reads as step 2.
                case 254:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 1) ? Res2Str("comp_step1") : Res2Str("comp_step2"));
                    break;
                case 255:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
                    break;
                // Four-way choice: 0, 1 and 2 each have a word, and every other value, not just 3,
                // falls to dry_start.
                case 258:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("step_run") : (value == 1) ? Res2Str("repeat_run") : (value == 2) ? Res2Str("dry_refrigeration") : Res2Str("dry_start"));
                    break;
                // Shown one higher than stored, so a stored 0 prints as 1 followed by the unit.
                case 259:
                    strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value + 1, itemUnit);
                    break;
                case 326:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("upper_limit") : Res2Str("lower_limit"));
                    break;
                // Opposite of register 206: here 0 is natural and nonzero is heater.
                case 330:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("natural") : Res2Str("heater"));
                    break;
                // Values 0 to 5 each select a word. Any other value leaves strAlarm empty, so the
                // message ends right after the colon.
                case 361:
                case 362:
                case 363:
                case 364:
                    if (value == 0) strAlarm = Res2Str("air_blow");
                    else if (value == 1) strAlarm = Res2Str("damper");
                    else if (value == 2) strAlarm = Res2Str("temper");
                    else if (value == 3) strAlarm = Res2Str("humi");
                    else if (value == 4) strAlarm = Res2Str("cooling");
                    else if (value == 5) strAlarm = Res2Str("heating");
                    // strAlarm is reused here: the word picked above becomes the argument of the
                    // usual change message.
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), strAlarm);
                    break;
                case 375:
                case 376:
                    strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;
                // -20.1 marks an unused setting. The test is exact double equality, so only a
                // value that compares equal to the literal -20.1 prints "unused".
                case 377:
                case 378:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 390:
                case 391:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                case 397:
                case 398:
                case 399:
                case 400:
                case 401:
                    if (value == -20.1) strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern, with -0.1 as the unused marker.
                case 402:
                    if (value == -0.1) strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 prints step_at_stop instead of a number.
                case 447:
                    if (value == 0) strAlarm = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_at_stop"));
                    else strAlarm = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

            }

            return strAlarm;
        }

        #endregion

        #region 경고 데이터 Check//

        /// <summary>
        /// Decodes the 22 warning bits in registers 245 and 246 into items, keyed by bit number 0
        /// to 21 with a localized or short label. Returns -1 when items is null, otherwise the
        /// number of bits set. items is cleared first, so reusing the same dictionary never hits a
        /// duplicate key.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Each register takes two bytes, high byte first: bits 0-7 come from byte +1 and bits
            // 8-15 from byte +0. For example, byte +1 = 0x05 adds keys 0 and 2.
            int baseAddress = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[baseAddress + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blower"));   
            if ((data[baseAddress + 1] & 0x02) > 0) items.Add(1, Res2Str("comp1"));   
            if ((data[baseAddress + 1] & 0x04) > 0) items.Add(2, Res2Str("comp2"));    
            if ((data[baseAddress + 1] & 0x08) > 0) items.Add(3, "LP1");    
            if ((data[baseAddress + 1] & 0x10) > 0) items.Add(4, "LP2");    
            if ((data[baseAddress + 1] & 0x20) > 0) items.Add(5, "HP1");   
            if ((data[baseAddress + 1] & 0x40) > 0) items.Add(6, "HP2");    
            if ((data[baseAddress + 1] & 0x80) > 0) items.Add(7, "OP1");    
            if ((data[baseAddress + 0] & 0x01) > 0) items.Add(8, "INT1");    
            if ((data[baseAddress + 0] & 0x02) > 0) items.Add(9, "INT2");    
            if ((data[baseAddress + 0] & 0x04) > 0) items.Add(10, Res2Str("heater"));    
            if ((data[baseAddress + 0] & 0x08) > 0) items.Add(11, Res2Str("low_temper"));   
            if ((data[baseAddress + 0] & 0x10) > 0) items.Add(12, Res2Str("high_temper"));   
            if ((data[baseAddress + 0] & 0x20) > 0) items.Add(13, Res2Str("low_humi"));    
            if ((data[baseAddress + 0] & 0x40) > 0) items.Add(14, Res2Str("high_humi"));    
            if ((data[baseAddress + 0] & 0x80) > 0) items.Add(15, Res2Str("temp_sensor")); 

            // Second warning register. Only its low six bits, keys 16 to 21, are named.
            baseAddress = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[baseAddress + 1] & 0x01) > 0) items.Add(16, Res2Str("humi_sensor"));    
            if ((data[baseAddress + 1] & 0x02) > 0) items.Add(17, Res2Str("lp1_unstable"));    
            if ((data[baseAddress + 1] & 0x04) > 0) items.Add(18, Res2Str("lp2_unstable"));    
            if ((data[baseAddress + 1] & 0x08) > 0) items.Add(19, "OP2");    
            if ((data[baseAddress + 1] & 0x10) > 0) items.Add(20, "EOCR1");    
            if ((data[baseAddress + 1] & 0x20) > 0) items.Add(21, "EOCR2");    

            return items.Count();
        }

        #endregion

        /// <summary>
        /// Running is bit 0 of register 244, the same bit RunControl writes. It sits in the low
        /// byte, at offset +1.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int baseAddress = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[baseAddress + 1] & 0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// Any nonzero byte among the four bytes starting at register 245 counts as a warning,
        /// even one whose bit has no name in CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int baseAddress = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[baseAddress + 0] > 0 || data[baseAddress + 1] > 0 || data[baseAddress + 2] > 0 || data[baseAddress + 3] > 0) return true;

            return false;
        }

        #region Trend Data Logging
        /// <summary>
        /// Adds one sample to each of two running accumulators (min, max, sum, count).
        /// recent_data[13] goes into slot 0 and recent_data[14] into slot 1, each scaled by 0.1, so
        /// a raw 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double val = controller.recent_data[13] * 0.1;
            // The first sample in an empty slot seeds max, min and sum. Comparing against whatever
            // the slot held before would otherwise keep stale extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            // count rises on every call, and SummaryTrendData divides by it.
            controller.loggingDataForStatus[0].count++;

            val = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the two accumulators into trend items for registers 213 and 214, each holding max,
        /// average and min rounded to one decimal. A slot with no samples adds no item, which also
        /// avoids dividing by zero.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0d;
            double min = 0d;
            double avg = 0d;
            Common.TrendLogItems tlis = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // For example, a sum of 70.5 over a count of 3 gives 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                tlis.AddTrendItem(213, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                tlis.AddTrendItem(214, max, avg, min, 0, false);
            }

            // The buffer is cleared and the start time reset only after both items are built, so
            // the totals are read before they are discarded.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tlis;
        }
        #endregion

        #region Excel export

        /// <summary>
        /// Writes one controller's block into a daily sheet at column datum, then moves datum two
        /// columns right for the next controller. Any exception returns false and leaves datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Both helpers get datum by value, so the header and the data land in the same two
                // columns.
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDDC470ColdAirDryerV52Daily(worksheet, datum, log);
                datum += 2;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Describes the export as two groups, temperature and humidity. Each group pairs a setting
        /// entry and a measured entry on the same register, 213 or 214; the flag is true on the
        /// setting entry and false on the measured one.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup result = new Common.ExcelDraw.ExcelTrendGroup(
                name, new Common.ExcelDraw.ExcelTrenditems[] 
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] 
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] 
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
                    })
                });

            return result;
        }

        /// <summary>
        /// Draws the fixed frame for one controller. EPPlus GetAddress takes row then column, so
        /// datum is a column here and `row` mostly holds datum + 1, the second column. Rows 4-5
        /// hold the merged controller name, row 6 holds the temperature and humidity labels, and
        /// rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT hold the hourly values.
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            int row = 0;
            string address = string.Empty;

            row = datum + 1;
            // Merged over rows 4 to 5 and columns datum to datum + 1.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 5, row);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Row 6 of the first column gets the temperature label. The next block puts humidity
            // in row 6 of the second column.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            this.SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            col = 6;
            row = row + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, 6, row);
            this.SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            row = datum + 1;
            // Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across both
            // columns, given by its four corner cells.
            this.SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            row = datum + 1;
            // Row 5 across both columns gets top and bottom lines.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row = row + 1;
            // Line under the label row, row 6, across both columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            // Right edge of the first column, from row 5 to the last hour row, separating
            // temperature from humidity.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 1;
            // Dotted lines go under each hour row except the last, whose bottom edge is already
            // the outline. idx 0 draws under row 7, and the loop ends at row 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; idx++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, datum, idx + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills hour rows 7 onward with average values: register 213 in column datum and register
        /// 214 in column datum + 1. Hours whose entry is not set stay blank. Each array must hold
        /// at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            row = datum;
            if (logValues.ContainsKey(213))
            {
                Common.LogValue[] lvs = null;
                if (logValues.TryGetValue(213, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; hour++)
                        {
                            if (lvs[hour].bSet)
                            {
                                // Hour 0 goes to row 7, hour 1 to row 8, and so on.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(hour + 7, row);
                                this.SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[hour].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy, so this shift only moves the humidity values into the second
            // column.
            datum = datum + 1;

            row = datum;
            if (logValues.ContainsKey(214))
            {
                Common.LogValue[] lvs = null;
                if (logValues.TryGetValue(214, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; hour++)
                        {
                            if (lvs[hour].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(hour + 7, row);
                                this.SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[hour].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Trend data layout
        /// <summary>
        /// Lists the trend names in index order, which must match GetTrendDataItemAddress: index 0
        /// is 213 and index 1 is 214. Returns -1 for a null list, otherwise 2.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));           

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // ushort.MaxValue (65535) is returned for any index other than 0 or 1.
            ushort addr = ushort.MaxValue;

            switch (index)
            {
                case 0: addr = 213; break;
                case 1: addr = 214; break;
            }

            return addr;
        }

        #endregion

        #region Polling & Analysis

        /// <summary>
        /// Must equal the number of indexes GetPollingData answers, which are 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an eight-byte Modbus read-holding-registers request (function 0x03): id,
        /// function, start register, register count and CRC. Index 0 reads 124 registers from 200,
        /// and index 1 reads 126 registers from 0x144 (324), so together they cover 200 to 449
        /// without a gap. Other indexes return null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] byt = null;

            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                addr = 200;
                byt = BitConverter.GetBytes(addr);
                // The start register goes high byte first. On a little-endian machine GetBytes
                // puts the low byte at [0], so [1] is written first and 200 becomes 0x00, 0xC8.
                data[2] = byt[1];
                data[3] = byt[0];
                // 0x7C = 124 registers, so the reply is 3 header bytes + 248 data bytes + 2 CRC
                // bytes = 253. That is the length CheckRecvData expects first.
                addr = 0x7C;
                byt = BitConverter.GetBytes(addr);
                data[4] = byt[1];
                data[5] = byt[0];
                // CRC over the first six bytes, with its two bytes stored in the same [1]-then-[0]
                // order.
                addr = Util.CRC.GetCRC16(data, 6);
                byt = BitConverter.GetBytes(addr);
                data[6] = byt[1];
                data[7] = byt[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                addr = 0x144;
                byt = BitConverter.GetBytes(addr);
                data[2] = byt[1];
                data[3] = byt[0];
                // 0x7E = 126 registers, giving a reply of 3 + 252 + 2 = 257 bytes, the length
                // expected second.
                addr = 0x7E;
                byt = BitConverter.GetBytes(addr);
                data[4] = byt[1];
                data[5] = byt[0];
                addr = Util.CRC.GetCRC16(data, 6);
                byt = BitConverter.GetBytes(addr);
                data[6] = byt[1];
                data[7] = byt[0];

                return data;
            }
            return null;
        }

        /// <summary>
        /// Joins the two poll replies in order. With nothing buffered, a 253-byte reply is stored
        /// without its last two bytes (251 bytes, header kept). With data buffered, a 257-byte
        /// reply is appended from offset 3, skipping its header, and true signals that the full set
        /// is ready. A wrong length at either step clears the buffer and returns false, so assembly
        /// starts again at the first reply.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 253)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 257)
                {
                    // For a 257-byte reply this passes 254 bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Four 50-pixel columns: temperature setting, temperature measured, humidity setting and
        /// humidity measured.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one printed page: the controller name, two header rows, then rcnt rows of 20
        /// pixels for registers 213 and 214, with guide under setting and avg under measure. Rows
        /// whose entry is not set, and a register missing from logValues, get empty boxes so the
        /// grid stays whole.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            int rcnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page equal to DAILY_REPORT_PAGE_COUNT uses the final-page row count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) rcnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Turns PageNo into a 0-based index: 1 and 0 both become 0, 2 becomes 1, and so on.
            // Index 1 starts reading at entry DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Saved so the humidity columns start at the same height as the temperature columns.
            int old_top = top;
            if (logValues.ContainsKey(213))
            {
                Common.LogValue[] lvs = null;
                if (logValues.TryGetValue(213, out lvs))
                {
                    // If the key exists with a null array, nothing is drawn in these two columns.
                    if (lvs != null)
                    {
                        for (int idx = 0; idx < rcnt; idx++)
                        {
                            if (lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < rcnt; idx++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Back to the first data row, so humidity is drawn beside temperature.
            top = old_top;
            if (logValues.ContainsKey(214))
            {
                Common.LogValue[] lvs = null;
                if (logValues.TryGetValue(214, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int idx = 0; idx < rcnt; idx++)
                        {
                            if (lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lvs[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < rcnt; idx++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }


        #region Setting UI

        /// <summary>
        /// Creates the detail view and runs InitializeUI before returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView x = new DetailView.DV_ColdAirDryerDDC470PellarixV100(controller, controller.Name);
            x.InitializeUI();

            return x;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // "-0℃" and "-0%" are the texts shown until UpdateUIForControllerItem writes the first
            // reading.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads two signed 16-bit values stored high byte first at packet offsets 29-30 and 31-32,
        /// scales each by 0.1 and shows it with one decimal. Run and warning flags are copied from
        /// the controller, not decoded from packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            var b = new byte[2];

            // Bytes are swapped into b because BitConverter.ToInt16 reads in machine order,
            // little-endian on common hardware. For example, packet[29]=0xFF and packet[30]=0x38
            // give -200, shown as -20.0℃.
            b[0] = packet[30];
            b[1] = packet[29];
            short sval = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F1}℃", sval * 0.1);

            b[0] = packet[32];
            b[1] = packet[31];
            sval = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}%", sval * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the shared BaseFPPProcess handler.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Controlling
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sets or clears bit 0x01 of register 244, the same bit CheckControllerIsRunning
            // reads. The "Run" and "Stop" strings are passed along with the wanted state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {           
            DateTime dt = DateTime.Now;
            // Writes seven registers from 200 with FC16: hour, minute, second, day, month, year,
            // and weekday as 0 to 6. The year is sent as its offset from 2000.
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });
            // When GetFC16Packet returns null, nothing is sent.
            if (data == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the same numbers DayOfWeek uses. The default
        /// branch only applies to values outside the enum's defined members.
        /// </summary>
        int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }
        #endregion
    }
}
