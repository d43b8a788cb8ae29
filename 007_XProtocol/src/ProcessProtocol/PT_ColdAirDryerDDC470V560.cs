/*
 * Turns the register data of one dryer controller into UI text, alarm lists, trend statistics,
 * Excel columns and printed pages. Polling runs in a fixed order. GetPollingData builds two read
 * requests that together cover registers 200 to 449. CheckRecvData joins the two replies into the
 * controller's buffer. The status checks then read that buffer at positions given by CalAddress.
 * TrendDataLogging builds up temperature and humidity samples, which SummaryTrendData reduces to
 * max, average and min under addresses 213 and 214 before it clears the buffer. The Excel and
 * print writers read the log values stored under those same two keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using XControls;
using System.Drawing;
using System.Drawing.Printing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Linq;
using XProtocol.FPContainer;
using Util;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this type, so all per-controller state is
    /// passed in through the Controller argument and none is kept on the object.
    /// </summary>
    public class PT_ColdAirDryerDDC470V560 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so the double-checked lock in Instance never hands another thread a
        /// reference to an object that is not fully built.
        /// </summary>
        private static volatile PT_ColdAirDryerDDC470V560 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the first call creates the instance inside the lock, and every
        /// later call returns that same object without taking the lock.
        /// </summary>
        public static PT_ColdAirDryerDDC470V560 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked a second time inside the lock because another thread may have
                    // created the instance between the outer check and getting the lock.
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470V560();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for writing value to register address, in the form "itemName changed
        /// : text". Each address group decides how value is shown; an address not listed gives an
        /// empty string. Example: address 259 with value 2 and unit "h" gives "itemName changed :
        /// 3h".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;

            switch (address)
            {
                case 257:
                    // Only 0 maps to refrigeration; every other value, including values out of
                    // range, is shown as dry mode.
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("refrigeration_mode") : Res2Str("dry_mode"));
                    break;

                //온도,습도,주기와 관련된 읽기/쓰기 영역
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
                    // These addresses show the raw value with the unit right after it and no
                    // special cases; for example, 25 with "℃" shows as "25℃".
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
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
                    // Zero is shown as the "unused" text instead of a number; any other value is
                    // shown raw with its unit.
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //타겟 상태 읽기/쓰기
                case 206:
                    // 0 means heater and anything else means natural, which is the reverse of the
                    // mapping for address 330 below.
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("heater") : Res2Str("natural"));
                    break;

                case 253:
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;

                case 254:
                    // Here the test is value == 1, so 0 and every other value fall through to step
                    // 2.
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 1) ? Res2Str("comp_step1") : Res2Str("comp_step2"));
                    break;

                case 255:
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
                    break;

                case 258:
                    // Chained choice: 0, 1 and 2 have their own labels, and every other value,
                    // negatives included, is shown as dry start.
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        (value == 0) ? Res2Str("step_run") : (value == 1) ? Res2Str("repeat_run") :
                        (value == 2) ? Res2Str("dry_refrigeration") : Res2Str("dry_start"));
                    break;

                case 259:
                    // Shown one higher than the raw value, so a raw 0 displays as 1 and a raw 4 as
                    // 5.
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value + 1, itemUnit);
                    break;

                case 326:
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("upper_limit") : Res2Str("lower_limit"));
                    break;

                case 330:
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("natural") : Res2Str("heater"));
                    break;

                case 361:
                case 362:
                case 363:
                case 364:
                    // Only values 0 to 5 set a label. Any other value leaves strRet empty, and the
                    // line then ends right after the colon.
                    if (value == 0)
                        strRet = Res2Str("air_blow");
                    else if (value == 1)
                        strRet = Res2Str("damper");
                    else if (value == 2)
                        strRet = Res2Str("temper");
                    else if (value == 3)
                        strRet = Res2Str("humi");
                    else if (value == 4)
                        strRet = Res2Str("cooling");
                    else if (value == 5)
                        strRet = Res2Str("heating");

                    // strRet is reused: the label chosen above becomes the third format argument
                    // here.
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), strRet);
                    break;

                case 375:
                case 376:
                    strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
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
                    // Exact double comparison, so only a value equal to the literal -20.1 counts
                    // as "unused"; -20.0 or -20.2 is shown as a number.
                    if (value == -20.1)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 402:
                    // Same pattern as above, with -0.1 as the exact value shown as "unused".
                    if (value == -0.1)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 447:
                    // Zero gets its own label; any other value is shown with its unit.
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_at_stop"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            // Empty when address matched no case.
            return strRet;
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it fills items with one name per set alarm bit,
        /// keyed 0 to 21, and returns how many were added. Each register is read high byte at pos
        /// and low byte at pos+1. Example: a low byte of 0x05 in register 245 sets bits 0 and 2,
        /// which adds key 0 (air blower) and key 2 (comp2).
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because Add throws on a duplicate key, so a dictionary reused from an
            // earlier call would otherwise fail.
            items.Clear();

            // No length check is made: data must reach at least pos+1 here and pos+1 of register
            // 246 below, or indexing throws.
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blower"));

            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("comp1"));

            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("comp2"));

            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, "LP1");

            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, "LP2");

            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, "HP1");

            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, "HP2");

            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, "OP1");


            // The high byte of register 245 fills keys 8 to 15, following on after the low byte's
            // keys 0 to 7.
            if ((data[pos] & 0x01) > 0)
                items.Add(8, "INT1");

            if ((data[pos] & 0x02) > 0)
                items.Add(9, "INT2");

            if ((data[pos] & 0x04) > 0)
                items.Add(10, Res2Str("heater"));

            if ((data[pos] & 0x08) > 0)
                items.Add(11, Res2Str("low_temper"));

            if ((data[pos] & 0x10) > 0)
                items.Add(12, Res2Str("high_temper"));

            if ((data[pos] & 0x20) > 0)
                items.Add(13, Res2Str("low_humi"));

            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("high_humi"));

            if ((data[pos] & 0x80) > 0)
                items.Add(15, Res2Str("temp_sensor"));

            // Only bits 0x01 to 0x20 of register 246's low byte are listed, as keys 16 to 21; its
            // other bits and its high byte add nothing here.
            pos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(16, Res2Str("humi_sensor"));

            if ((data[pos + 1] & 0x02) > 0)
                items.Add(17, Res2Str("lp1_unstable"));

            if ((data[pos + 1] & 0x04) > 0)
                items.Add(18, Res2Str("lp2_unstable"));

            if ((data[pos + 1] & 0x08) > 0)
                items.Add(19, "OP2");

            if ((data[pos + 1] & 0x10) > 0)
                items.Add(20, "EOCR1");

            if ((data[pos + 1] & 0x20) > 0)
                items.Add(21, "EOCR2");

            // The count matches the number of keys added, because the dictionary was emptied at
            // the start.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running only when bit 0 of register 244's low byte is set; no
        /// other bit of that register is tested.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true if any bit of registers 245 or 246 is set. For example, 0x40 in register
        /// 246's low byte makes this true even though CheckWarningData adds no entry for that bit.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            // This also tests data[pos+2] and data[pos+3], the high and low bytes of register
            // 246; CheckWarningData lists the low byte of that register.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Folds one sample of temperature (recent_data[13]) and humidity (recent_data[14]) into
        /// running statistics in loggingDataForStatus slots 0 and 1. Raw values are scaled by 0.1,
        /// so a raw 253 is stored as 25.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double tmpDouble = controller.recent_data[13] * 0.1;
            // A count of zero means the buffer was just cleared. The first sample seeds max, min
            // and sum, so old or zero values never take part in the comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tmpDouble;
                controller.loggingDataForStatus[0].min = tmpDouble;
                controller.loggingDataForStatus[0].sum = tmpDouble;
            }
            else
            {
                if (tmpDouble > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tmpDouble;

                if (tmpDouble < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tmpDouble;

                controller.loggingDataForStatus[0].sum += tmpDouble;
            }

            // The count goes up on every call, and SummaryTrendData later divides sum by it.
            controller.loggingDataForStatus[0].count++;

            tmpDouble = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = tmpDouble;
                controller.loggingDataForStatus[1].min = tmpDouble;
                controller.loggingDataForStatus[1].sum = tmpDouble;
            }
            else
            {
                if (tmpDouble > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = tmpDouble;

                if (tmpDouble < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = tmpDouble;

                controller.loggingDataForStatus[1].sum += tmpDouble;
            }

            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the collected samples into trend items for the interval since the last summary.
        /// Each item is added only when samples exist. Max, min and average are rounded to one
        /// decimal, for example sum 76.2 over 3 samples gives an average of 25.4. The method then
        /// clears the buffer and restarts the interval clock.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            // The count check prevents division by zero; with no samples, no item is added for
            // that address.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Arguments go in the order max, avg, min, under address 213, the same key the
                // report writers read for temperature.
                items.AddTrendItem(213, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(214, max, avg, min, 0, false);
            }

            // Clearing has to happen after both slots are read. Setting the time afterwards marks
            // the start of the next interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet. Here datum is a column index: the
        /// block takes columns datum and datum+1, and datum moves on by 2 only after both writes
        /// succeed. On any exception it returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The layout is drawn first so that the value cells written next go into an
                // already framed grid.
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDDC470ColdAirDryerV52Daily(worksheet, datum, log);
                datum = datum + 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the two trend groups for Excel export, temperature and humidity. Each has a
        /// "setting" entry and a "measure" entry pointing at address 213 or 214. The flag is true
        /// on the setting entry and false on the measure entry.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string strName = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup tmpEtg;
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[2];
            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false) });
            items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false) });

            tmpEtg = new Common.ExcelDraw.ExcelTrendGroup(strName, items);
            return tmpEtg;
        }

        /// <summary>
        /// Draws the frame for one controller. With EPPlus's GetAddress(row, column, toRow,
        /// toColumn), rows 4 to 5 hold the merged controller name and row 6 holds the temperature
        /// and humidity labels. Data rows start at row 7, in columns datum (temperature) and
        /// datum+1 (humidity).
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int numRow = 0;
            string strAddress = string.Empty;

            numRow = datum + 1;
            // Rows 4 to 5 across columns datum and datum+1, merged into one cell for the
            // controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 5, numRow);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "",
                true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            numRow = datum;
            // Row 6, column datum: the temperature label above the temperature values.
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, numRow);
            SetExcelText(ws, strAddress, 10, "",
                false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));


            int beginCol = 6;
            int beginRow = datum + 1;

            numRow = beginRow;
            // beginCol holds 6 but is passed as the row here, giving row 6, column datum+1, the
            // humidity label.
            strAddress = ExcelCellBase.GetAddress(beginCol, beginRow, beginCol, numRow);
            SetExcelText(ws, strAddress, 10, "",
                false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // 외각 테두리를 만든다.
            numRow = datum + 1;
            // The four corner cells of the block, rows 4 to 6 plus the record count and columns
            // datum to datum+1, get a thin border around them.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, numRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, numRow), ExcelBorderStyle.Thin);

            // DATE+TIME 하단 테두리 그림
            numRow = datum + 1;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, numRow);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            numRow = datum;
            numRow++;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, numRow);
            // Thin line under the label row, which separates the headers from the first record at
            // row 7.
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 시간별 하단 테두리 그림
            numRow = datum;
            // A right border on column datum from row 5 to the last record row forms the vertical
            // divider between the two value columns.
            strAddress = ExcelCellBase.GetAddress(5, numRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, numRow);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            numRow = datum + 1;
            // Dotted lines go under record rows 7 to 5 plus the record count. The last record row
            // is left to the outer thin border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, numRow);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average of each set log entry: address 213 into column datum and 214 into
        /// column datum+1, one row per record from row 7. Entries with bSet false leave their cell
        /// blank. A missing or null array skips its column. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int numRow = 0;
            string strAddress = string.Empty;

            numRow = datum;
            if (logValues.ContainsKey(213))
            {
                Common.LogValue[] log = null;

                if (logValues.TryGetValue(213, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, numRow);
                                SetExcelText(ws, strAddress, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }

            }

            // datum is a by-value parameter, so this only moves to the humidity column here; the
            // caller does its own step of 2.
            datum++;

            numRow = datum;
            if (logValues.ContainsKey(214))
            {
                Common.LogValue[] log = null;

                if (logValues.TryGetValue(214, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, numRow);
                                SetExcelText(ws, strAddress, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it lists the two trend names in an order that
        /// matches GetTrendDataItemAddress: index 0 is temperature at 213 and index 1 is humidity
        /// at 214.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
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
            ushort tmpUshort = 0xFFFF;
            switch (index)
            {
                case 0:
                    tmpUshort = 213;
                    break;

                case 1:
                    tmpUshort = 214;
                    break;
            }

            return tmpUshort;
        }

        public int GetPollingDataCount()
        {
            // Matches the two request frames GetPollingData builds, for indexes 0 and 1.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, start register, register count, then
        /// the CRC of the first six bytes. Index 0 reads 124 registers from 200 (200 to 323). Index
        /// 1 reads 126 from 324 (324 to 449), so the two together cover one unbroken range. Any
        /// other index returns null.
        /// </summary>
        public Byte[] GetPollingData(byte id, int index)
        {
            ushort sendByte;
            Byte[] val = null;

            switch (index)
            {
                case 0:
                    Byte[] tmpByte = new Byte[8];
                    tmpByte[0] = id;                    //ID
                    tmpByte[1] = 0x03;                  //FUNCTION
                    sendByte = 200;                     //Register 시작 Address
                    val = BitConverter.GetBytes(sendByte);
                    // On a little-endian host BitConverter puts the low byte in val[0], so taking
                    // val[1] first writes the address high byte first; 200 (0x00C8) becomes 0x00,
                    // 0xC8.
                    tmpByte[2] = val[1];
                    tmpByte[3] = val[0];
                    sendByte = 124;                     //읽어 올 Register갯수
                    val = BitConverter.GetBytes(sendByte);
                    tmpByte[4] = val[1];
                    tmpByte[5] = val[0];
                    // The CRC covers only the six bytes already filled in, and is stored with the
                    // same val[1], val[0] order as the fields above.
                    sendByte = Util.CRC.GetCRC16(tmpByte, 6);
                    val = BitConverter.GetBytes(sendByte);
                    tmpByte[6] = val[1];
                    tmpByte[7] = val[0];
                    return tmpByte;

                case 1:
                    Byte[] tmpByte2 = new Byte[8];
                    tmpByte2[0] = id;                    //ID
                    tmpByte2[1] = 0x03;                  //FUNCTION
                    sendByte = 324;                     //Register 시작 Address
                    val = BitConverter.GetBytes(sendByte);
                    tmpByte2[2] = val[1];
                    tmpByte2[3] = val[0];
                    // 126 registers carry on from where the first request ends, up to register
                    // 449.
                    sendByte = 126;                     //읽어 올 Register갯수
                    val = BitConverter.GetBytes(sendByte);
                    tmpByte2[4] = val[1];
                    tmpByte2[5] = val[0];
                    sendByte = Util.CRC.GetCRC16(tmpByte2, 6);
                    val = BitConverter.GetBytes(sendByte);
                    tmpByte2[6] = val[1];
                    tmpByte2[7] = val[0];

                    return tmpByte2;
            }
            return null;
        }

        /// <summary>
        /// Joins the two poll replies into one buffer. An empty buffer accepts only a 253-byte
        /// reply (3 header bytes, 124 × 2 data bytes, 2 CRC bytes) and drops its last 2 bytes.
        /// Next, only a 257-byte reply (126 × 2 + 5) is accepted, copied from offset 3 onward, and
        /// this returns true. Any other length clears the buffer and starts the sequence again.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // Buffered from offset 0, so the 3-byte header stays at the front and register 200
                // begins at byte 3.
                if (length == 253)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 257)
                {
                    // Skipping the 3-byte header makes register 324 follow straight on from
                    // register 323 in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            // Two 100-pixel column pairs, as drawn in PrintLogData.
            return 200;
        }

        /// <summary>
        /// Prints one page: the controller name, then temperature in the left 100 pixels and
        /// humidity in the right 100, each as a setting (guide) and a measured (avg) cell, 20
        /// pixels per row. The page number is made zero-based and then picks entries i + page ×
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. logValues must not be null here, because it is used
        /// without a check.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int PrintPageWidth = GetPrintPageWidth();

            int RecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page numbered DAILY_REPORT_PAGE_COUNT is treated as the last page and prints
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // A 1-based page number becomes 0-based; page 0 stays 0, so pages 0 and 1 both print
            // the first slice.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PrintPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // The starting height is saved so the humidity column is drawn from the same row as
            // the temperature column.
            int tmpOffset = topOffset;
            if (logValues.ContainsKey(213))
            {
                Common.LogValue[] log = null;

                if (logValues.TryGetValue(213, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < RecordCountPerPage; i++)
                        {
                            // Example: on printed page 2, row 0 reads entry
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, the first entry after page 1's
                            // slice.
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset entries still get empty boxes so the grid stays complete.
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
                // With no temperature log at all, an empty grid of the same height is drawn.
                for (int i = 0; i < RecordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Back to the saved height for the humidity column.
            topOffset = tmpOffset;
            if (logValues.ContainsKey(214))
            {
                Common.LogValue[] log = null;

                if (logValues.TryGetValue(214, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < RecordCountPerPage; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                // With no humidity log, empty boxes fill the right-hand columns.
                for (int i = 0; i < RecordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView retValue;

            // InitializeUI is called before the view is returned, so callers get a view that is
            // ready to use.
            retValue = new DV_ColdAirDryerDDC470V551(controller, controller.Name);
            retValue.InitializeUI();

            return retValue;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Placeholders "-0℃" and "-0%" stay shown until UpdateUIForControllerItem writes the
            // first measured values.
            ControllerItem items = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);

            return items;
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// With the 3-byte reply header at the front, bytes 29 to 30 hold register 213 (3 + 2 × 13)
        /// and bytes 31 to 32 hold register 214, the same addresses used for the temperature and
        /// humidity trends.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            Byte[] data = new Byte[2];

            data[0] = packet[30];
            data[1] = packet[29];
            // The bytes are swapped so that little-endian ToInt16 reads the big-endian register.
            // The value is signed: bytes 0x00, 0xFB give 251, shown as "25.1℃", and bytes 0xFF,
            // 0x9C give -100, shown as "-10.0℃".
            short tmpShort = BitConverter.ToInt16(data, 0);
            item.Value1Current = String.Format("{0:F1}℃", tmpShort * 0.1);

            data[0] = packet[32];
            data[1] = packet[31];
            tmpShort = BitConverter.ToInt16(data, 0);
            item.Value2Current = String.Format("{0:F1}%", tmpShort * 0.1);

            // Running and warning flags are copied from the controller. Reaching this point means
            // a reply arrived, so the item is marked connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared processor instead of being handled here.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Changes register 244, whose low bit CheckControllerIsRunning reads as the running
            // state. "Run" and "Stop" are the texts passed for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }
    }
}
