/*
 * Handles one cold-air dryer controller model through a single shared instance. It builds six read
 * requests in Modbus RTU layout that cover registers 200 to 547 in one unbroken run, and joins the
 * six replies into the controller's buffer. It then reads run, alarm, temperature and humidity
 * values out of that buffer. TrendDataLogging adds readings to controller.loggingDataForStatus,
 * and SummaryTrendData turns them into trend items under addresses 213 and 214 and then clears
 * them. The same two addresses pick the log arrays that the Excel export and the printed page
 * draw, and GetControllingString turns a written register value into a readable change message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using XLanguage;
using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no state of its own apart from the singleton fields, so every controller of this model
    /// shares the one instance and all state goes through the Controller argument.
    /// </summary>
    public class PT_ColdAirDryerDDC470V52 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Created lazily by Instance and never replaced after that.
        /// </summary>
        static PT_ColdAirDryerDDC470V52 _instance = null;
        /// <summary>
        /// A private lock object, so the lock in Instance cannot clash with outside code that locks
        /// on the type.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking: the first null test skips the lock once the instance
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// creating two instances.
        /// </summary>
        public static PT_ColdAirDryerDDC470V52 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again because another thread may have created the instance while
                    // this one waited for the lock.
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470V52();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Maps a register address and its new value to a localized message of the form "name
        /// changed : value". An address that no case lists returns an empty string, so callers must
        /// handle empty text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sMsg = string.Empty;

            switch (address)
            {
                case 257:
                    // A mode flag where 0 reads as refrigeration mode and any other value as dry
                    // mode.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("refrigeration_mode") : Res2Str("dry_mode"));
                    break;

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
                    // Plain numeric settings are shown as the value followed by the unit. For
                    // example, value 25.5 with unit "℃" gives "name changed : 25.5℃".
                    sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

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
                    // In these settings a value of exactly 0 means the feature is switched off, so
                    // the word "unused" replaces the number.
                    if (value == 0)
                        sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:
                    // 0 maps to heater and anything else to natural; address 330 below uses the
                    // opposite mapping.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("heater") : Res2Str("natural"));
                    break;

                case 253:
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;

                case 254:
                    // Only the value 1 gives step 1; 0, 2 and any other value all show as step 2.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 1 ? Res2Str("comp_step1") : Res2Str("comp_step2"));
                    break;

                case 255:
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
                    break;

                case 258:
                    // A three-way choice: 0 is step run, 1 is repeat run, and every other value is
                    // dry refrigeration.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("step_run") : (value == 1) ? Res2Str("repeat_run") : Res2Str("dry_refrigeration"));
                    break;

                case 259:
                    // The stored value counts from zero but is shown from one, so a stored 0
                    // appears as "1" plus the unit.
                    sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value + 1, itemUnit);
                    break;

                case 326:
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("upper_limit") : Res2Str("lower_limit"));
                    break;

                case 330:
                    // Note the reversed mapping here compared with address 206: 0 is natural and
                    // anything else is heater.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;

                case 361:
                case 362:
                case 363:
                case 364:
                    // sMsg first holds only the option label. A value outside 0 to 3 leaves it
                    // empty, so the message ends with ": " and no label.
                    if (value == 0)
                        sMsg = Res2Str("air_blow");
                    else if (value == 1)
                        sMsg = Res2Str("damper");
                    else if (value == 2)
                        sMsg = Res2Str("temper");
                    else if (value == 3)
                        sMsg = Res2Str("humi");

                    // Reuses the label held in sMsg as the value part of the final message.
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), sMsg);
                    break;

                case 375:
                case 376:
                    sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;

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
                    // These settings use -20.1 as their "unused" marker instead of 0. The double
                    // comparison is exact, so the value must arrive as that same double.
                    if (value == -20.1)
                        sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;


                case 402:
                    // This setting uses -0.1 as its "unused" marker, also compared exactly.
                    if (value == -0.1)
                        sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 447:
                    // A value of 0 means a step taken at stop and not a number of units.
                    if (value == 0)
                        sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_at_stop"));
                    else
                        sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return sMsg;
        }

        /// <summary>
        /// Decodes alarm bits from bytes 94, 93 and 96 of the buffered data into items, with ids 0
        /// to 21 in bit order. It returns the number of active alarms, or -1 when items is null.
        /// For example, data[94] = 0x06 with all other bytes zero gives comp1 (id 1) and comp2 (id
        /// 2) and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first is needed because Dictionary.Add throws on a key that already exists,
            // and the same dictionary is filled again on each call.
            items.Clear();

            // Byte 94 is read before byte 93, so ids 0 to 7 come from the later byte and ids 8 to
            // 15 from the earlier one.
            ushort wAddress = 94;
            if ((data[wAddress] & 0x01) > 0) items.Add(0, Res2Str("air_blower"));
            if ((data[wAddress] & 0x02) > 0) items.Add(1, Res2Str("comp1"));
            if ((data[wAddress] & 0x04) > 0) items.Add(2, Res2Str("comp2"));
            if ((data[wAddress] & 0x08) > 0) items.Add(3, "LP1");
            if ((data[wAddress] & 0x10) > 0) items.Add(4, "LP2");
            if ((data[wAddress] & 0x20) > 0) items.Add(5, "HP1");
            if ((data[wAddress] & 0x40) > 0) items.Add(6, "HP2");
            if ((data[wAddress] & 0x80) > 0) items.Add(7, "OP1");

            wAddress = 93;
            if ((data[wAddress] & 0x01) > 0) items.Add(8, "INT1");
            if ((data[wAddress] & 0x02) > 0) items.Add(9, "INT2");
            if ((data[wAddress] & 0x04) > 0) items.Add(10, Res2Str("heater"));
            if ((data[wAddress] & 0x08) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[wAddress] & 0x10) > 0) items.Add(12, Res2Str("alarm_high_temper"));
            if ((data[wAddress] & 0x20) > 0) items.Add(13, Res2Str("low_humi"));
            if ((data[wAddress] & 0x40) > 0) items.Add(14, Res2Str("high_humi"));
            if ((data[wAddress] & 0x80) > 0) items.Add(15, Res2Str("temper_sensor"));

            // Only the low six bits of byte 96 are decoded here, and byte 95 is not read by this
            // method.
            wAddress = 96;
            if ((data[wAddress] & 0x01) > 0) items.Add(16, Res2Str("humi_sensor"));
            if ((data[wAddress] & 0x02) > 0) items.Add(17, Res2Str("lp1_unstable"));
            if ((data[wAddress] & 0x04) > 0) items.Add(18, Res2Str("lp2_unstable"));
            if ((data[wAddress] & 0x08) > 0) items.Add(19, "OP2");
            if ((data[wAddress] & 0x10) > 0) items.Add(20, "EOCR1");
            if ((data[wAddress] & 0x20) > 0) items.Add(21, "EOCR2");

            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of byte 92. In the buffer layout built by CheckRecvData, that byte is
        /// the low byte of register 244, the same address that RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Reports a warning when any bit in bytes 93 to 96 is set. This covers byte 95 and the
        /// high bits of byte 96, which CheckWarningData does not list, so this method can return
        /// true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;

            return false;
        }

        /* For TrendData */
        public void TrendDataLogging(Controller controller)
        {
            // The raw reading is stored in tenths, so 235 becomes 23.5. Slot 0 of
            // loggingDataForStatus collects this value, and SummaryTrendData reports that slot
            // under address 213.
            double value = controller.recent_data[13] * 0.1;
            // The first sample of a window sets max, min and sum directly, so no leftover value
            // from an earlier window can win a comparison.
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
            // The count goes up in both branches, and SummaryTrendData divides sum by it to get
            // the average.
            controller.loggingDataForStatus[0].count++;

            // Same treatment for slot 1, which SummaryTrendData reports under address 214.
            value = controller.recent_data[14] * 0.1;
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

        /// <summary>
        /// Builds one trend item from each slot that has samples, rounding max, min and average to
        /// one decimal place. For example, samples 23.5, 24.0 and 24.6 give max 24.6, min 23.5 and
        /// an average of 72.1 / 3 = 24.03, rounded to 24.0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems ti = new TrendLogItems(controller);

            // A slot with no samples is skipped, which avoids a division by zero and means no item
            // is added for it.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The values are passed in the order max, avg, min under the temperature address
                // 213.
                ti.AddTrendItem(213, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                ti.AddTrendItem(214, max, avg, min, 0, false);
            }

            // The logging buffer is cleared only after both summaries are read, and the new start
            // time opens the next window. A second call without new samples therefore returns no
            // items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ti;
        }


        /* For Excel */
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the fixed frame and then the logged values into the same block. Any exception
            // returns false and skips the datum step, so the caller's position does not move after
            // a failure.
            try
            {
                /* Base Layout */
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(worksheet, datum, controller.Name);

                /* Dynamic Data */
                ExcelPrintDataForDDC470ColdAirDryerV52Daily(worksheet, datum, log);

                // Each controller takes two worksheet columns, temperature at datum and humidity
                // at datum + 1, so the next controller starts two columns further on.
                datum += 2; /* move next group */
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the Excel trend layout as two groups, temperature on address 213 and humidity
        /// on address 214. Each group has a "setting" entry, passed true, and a "measure" entry,
        /// passed false, on the same address.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string itemName = controller.Name;
            ExcelDraw.ExcelTrendGroup t = new ExcelDraw.ExcelTrendGroup(itemName,
                new ExcelDraw.ExcelTrenditems[] {
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
                    }),
                    new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
                        })
                });

            return t;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second, so datum here is a column.
        /// The frame spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over columns datum and
        /// datum + 1: the title is in rows 4 to 5, labels in row 6, and one data row per record
        /// from row 7.
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int x = 0;
            int y = 0;
            string strAddress = string.Empty;

            /* Title */
            y = datum + 1;
            // Merges rows 4 to 5 across both columns of this block to hold the controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 5, y);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            /* Sub Title */
            /* Name */
            y = datum;
            // Row 6 of the first column carries the temperature label.
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, y);
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            x = 6;
            y++;
            // Here x is row 6 and y is the next column, so the humidity label sits beside the
            // temperature label.
            strAddress = ExcelCellBase.GetAddress(x, y, 6, y);
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            /* Cell Border */
            y = datum + 1;
            // The four corner cells run from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across both columns, which puts a thin border around the whole block.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, y),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            /* Blank Line Style */
            y = datum + 1;
            // Row 5 across both columns gets top and bottom lines, which close off the title area.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y++;
            // Row 6 across both columns gets a bottom line, which separates the labels from the
            // data rows.
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            // The right border on the first column, from row 5 down to the last data row, draws
            // the divider between the temperature and humidity columns.
            strAddress = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            /* Line For Temp, Humi */
            y = datum + 1;
            // Draws dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row is left out because the outer border already closes it.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                strAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, y);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average of each set record into row i + 7, using column datum for address 213
        /// and datum + 1 for address 214. Records that are not set leave their cell blank with only
        /// the frame styling.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int x = 0;
            int y = 0;
            string strAddress = string.Empty;

            /* Remote Temper */
            y = datum;
            if (logValues.ContainsKey(213) == true)
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(213, out data) == true)
                {
                    if (data != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // otherwise indexing throws, and ExcelPrintData turns that into a false
                        // result.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet == true)
                            {
                                x = i + 7;
                                // Here x is the row and y the column, because GetAddress takes the
                                // row first.
                                strAddress = ExcelCellBase.GetAddress(x, y);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy, so this step moves only this method to the humidity column
            // and leaves the caller's value alone.
            datum++;

            /* Remote Humi */
            y = datum;
            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(214, out data) == true)
                {
                    if (data != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet == true)
                            {
                                x = i + 7;
                                strAddress = ExcelCellBase.GetAddress(x, y);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
        }


        /* For draw trend */
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Fills the list with the two trend names in an order that matches the indexes of
            // GetTrendDataItemAddress. It returns the count, or -1 when the list is null.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort wAddress = 0xFFFF;

            switch(index)
            {
                case 0: wAddress = 213; break;
                case 1: wAddress = 214; break;
            }

            return wAddress;
        }


        /* For ProcessConnect */
        public int GetPollingDataCount()
        {
            // The number of requests GetPollingData can build, indexes 0 to 5, and the number of
            // replies CheckRecvData expects.
            return 6;
        }
        /// <summary>
        /// Each request is 8 bytes: station id, function 0x03, start address high and low, register
        /// count high and low, then the CRC of the first six bytes. The six start and count pairs,
        /// 200+57, 257+58, 315+59, 374+57, 431+59 and 490+58, tile registers 200 to 547 with no
        /// gaps.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort wAddress;
            byte[] bAddress = null;

            if (index == 0)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 200;
                // On a little-endian machine BitConverter puts the low byte at index 0, so the
                // address is written high byte first. For example, 200 = 0x00C8 becomes bytes 0x00
                // and 0xC8.
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 57; // 0x39
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                // The CRC covers only the first six bytes. Its bytes are placed with index 1 of
                // the BitConverter result first, the same order used for the fields above.
                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }
            else if (index == 1)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 257;
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 58; // 0x3A
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }
            else if (index == 2)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 315;
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 59; // 0x3B
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }
            else if (index == 3)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 374;
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 57; // 0x39
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }
            else if (index == 4)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 431;
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 59; // 0x3B
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }
            else if (index == 5)
            {
                byte[] bytes = new byte[8];
                bytes[0] = id;
                bytes[1] = 0x03;

                wAddress = 490;
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[2] = bAddress[1];
                bytes[3] = bAddress[0];
                wAddress = 58; // 0x3A
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[4] = bAddress[1];
                bytes[5] = bAddress[0];

                wAddress = CRC.GetCRC16(bytes, 6);
                bAddress = BitConverter.GetBytes(wAddress);
                bytes[6] = bAddress[1];
                bytes[7] = bAddress[0];

                return bytes;
            }

            // Any index outside 0 to 5 gives null, with no request to send.
            return null;
        }
        /// <summary>
        /// Accepts the six replies in request order and checks each length against the reply size
        /// for its register count (5 + 2 × count: 57 gives 119, 58 gives 121, 59 gives 123). A
        /// reply of the wrong length clears the buffer, so a half-built block is never reported
        /// complete. It returns true only after the sixth reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply keeps its 3-byte header and drops its 2-byte CRC. Register r
                // then sits at buffer bytes 3 + 2 × (r − 200) and the next byte, high byte first,
                // so register 244 is bytes 91 and 92.
                if (length == 119)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // Later replies add only their register data by skipping the 3-byte header and the
                // 2-byte CRC, so the registers stay next to each other in the buffer.
                if (length == 121)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 2)
            {
                if (length == 123)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 3)
            {
                if (length == 119)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 4)
            {
                if (length == 123)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 121)
                {
                    // The last reply is copied from byte 3 to its end, so the buffer ends with
                    // that reply's CRC after the last register.
                    controller.BufferingData(packet, 3, length - 3);
                    return true; /* received full data */
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            // Matches the four 50-pixel columns drawn by PrintLogData.
            return 200;
        }
        /// <summary>
        /// Draws one page of the daily log as four 20-pixel-high columns: temperature guide and
        /// average, then humidity guide and average. Record slots that are not set, or a missing
        /// address, draw as empty boxes so the grid keeps its shape.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int boardWidth = GetPrintPageWidth();

            // The last page can hold a different number of records; the page number is compared
            // while it still counts from one.
            int lastPageCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                lastPageCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // The page number is changed to start from zero for indexing. For example, if
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE were 12, page 2 would show records 12 onward.
            if (PageNo != 0)
                PageNo--;

            // A 30-pixel title row, then a 20-pixel group header row and a 20-pixel
            // setting/measure row before the records start.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, boardWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            /* Group Temperature, Humidity */
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // remote temp setting
            int backTopOffset = topOffset;
            if (logValues.ContainsKey(213) == true)
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(213, out data) == true)
                {
                    if (data != null)
                    {
                        for (int i = 0; i < lastPageCount; i++)
                        {
                            // The value under guide goes in the "setting" column and the average
                            // goes in the "measure" column.
                            if (data[i + PageNo*BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(data[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < lastPageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Going back to the first record row lets the humidity columns line up with the
            // temperature rows.
            topOffset = backTopOffset;

            // remote humi setting
            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(214, out data) == true)
                {
                    if (data != null)
                    {
                        for (int i = 0; i < lastPageCount; i++)
                        {
                            if (data[i + PageNo*BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(data[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < lastPageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        /* for UI - DetailView */
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is built for this controller and has InitializeUI called on it before it is
            // returned, so callers get a view that is ready to use.
            XProtocol.DetailView.BaseDetailView bdv = new DetailView.DV_ColdAirDryerDDC470V52(controller, controller.Name);
            bdv.InitializeUI();
            return bdv;
        }

        /* For ControllerItem */
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts the tile with placeholder texts "-0℃" and "-0%" until the first
            // UpdateUIForControllerItem call writes real readings.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID,
                                controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Delegates entirely to the item, which resets its own display when the controller
            // does not reply.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit value in tenths, stored high byte first, so the
            // bytes are swapped into BitConverter's little-endian order. For example, 0xFF 0x38
            // gives -200 and shows as "-20.0℃".
            byte[] bytes = new byte[2];

            /* Current Temperature */
            bytes[0] = packet[30];
            bytes[1] = packet[29];
            Int16 temper = BitConverter.ToInt16(bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);

            /* Current Humidity */
            bytes[0] = packet[32];
            bytes[1] = packet[31];
            Int16 humi = BitConverter.ToInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}%", humi * 0.1);

            // Running and warning states come from the controller's own flags and are not read
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are not specific to this model and go to the shared floor-plan
            // processor.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager to address 244, the register whose low byte
            // CheckControllerIsRunning reads. The "run_handling" label and the "Run" and "Stop"
            // texts describe the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }

    }
}
