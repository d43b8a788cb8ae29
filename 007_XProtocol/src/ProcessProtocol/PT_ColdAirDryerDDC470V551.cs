/*
 * Translates one dryer controller's register data into log text, warning lists, run and warning
 * flags, trend statistics, Excel and printed daily reports, and list-item display values. Polling
 * takes two read requests, index 0 and then index 1, and CheckRecvData joins the two replies into
 * the controller's buffer. The warning and status checks then read from that buffer.
 * TrendDataLogging adds samples to the controller's two logging slots until SummaryTrendData turns
 * them into one item and clears them. Registers 213 (temperature) and 214 (humidity) link the
 * trend, Excel and print code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Common;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using XProtocol.DetailView;
using Util;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    public class PT_ColdAirDryerDDC470V551 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance; volatile so the unlocked null check in Instance sees a fully
        /// built object.
        /// </summary>
        private static volatile PT_ColdAirDryerDDC470V551 _instance = null;

        private static object syncRoot = new Object();

        public static PT_ColdAirDryerDDC470V551 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops a second thread that waited on the lock from building another
            // one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470V551();
                }
            }
            return _instance;
        }
        #region Protocol Function

        /// <summary>
        /// Builds the log line for a write of value to register address, in the form "name changed
        /// : text". An address with no case returns String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sRtn = String.Empty;
            switch (address)
            {
                // Two-state setting: 0 shows the refrigeration label, and any other value shows
                // the dry label.
                case 257:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("refrigeration_mode") : Res2Str("dry_mode"));
                    break;
                // Plain numeric settings are shown as the raw value followed by itemUnit, with no
                // translation.
                case 261://PVD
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
                case 324://IPVD
                case 328://PV
                case 331://IP
                case 332:
                case 359://OP
                case 360:
                case 365://EV
                case 366:
                case 367:
                case 368:
                case 371://EP
                case 372:
                case 379://FN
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
                    sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers a value of exactly 0 prints "unused" instead of a number, so
                // 0 never shows as "0" plus the unit.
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
                case 334://IPPSN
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
                    if (value == 0)
                        sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("heater") : Res2Str("natural"));
                    break;
                case 253:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Only 1 selects step 1. Every other value, 0 included, prints the step 2 label.
                case 254:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 1 ? Res2Str("comp_step1") : Res2Str("comp_step2"));
                    break;
                case 255:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
                    break;
                // Nested choice: 0, 1 and 2 pick their own labels, and any other value (3, or even
                // 7) falls to dry_start.
                case 258:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), 
                        (value == 0 ? Res2Str("step_run") : (value == 1 ? Res2Str("repeat_run") : (value == 2 ? Res2Str("dry_refrigeration") : Res2Str("dry_start")))));
                    break;
                // Shown one higher than stored, so a stored 0 prints as "1" plus the unit.
                case 259:
                    sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value+1, itemUnit);
                    break;
                case 326:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("upper_limit") : Res2Str("lower_limit"));
                    break;
                case 330:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                // Values 0 to 5 each pick a label. Any other value leaves sRtn empty, so the line
                // ends in an empty label after the colon.
                case 361:
                case 362:
                case 363:
                case 364://OP
                    if (value == 0)
                        sRtn = Res2Str("air_blow");
                    else if (value == 1)
                        sRtn = Res2Str("damper");
                    else if (value == 2)
                        sRtn = Res2Str("temper");
                    else if (value == 3)
                        sRtn = Res2Str("humi");
                    else if (value == 4)
                        sRtn = Res2Str("cooling");
                    else if (value == 5)
                        sRtn = Res2Str("heating");
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"),sRtn);
                    break;
                case 375:
                case 376:
                    sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // The exact value -20.1 marks these settings unused. Any other value, even -20.0,
                // is printed with its unit.
                case 377://SP
                case 378:
                case 382://USL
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
                    if(value==-20.1)
                        sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same rule as above, but with -0.1 as the unused marker.
                case 402://LSL
                    if(value==-0.1)
                        sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero means the step at stop. A nonzero value prints as a number with its unit.
                case 447:
                    if(value==0)
                        sRtn = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_at_stop"));
                    else
                        sRtn = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return sRtn;
        }

        //경고 ,데이터가 없는 경우 Zero, 경고항목을 대변하는 숫자
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, String> items)
        {
            // Returns -1 when there is no dictionary to fill. Otherwise it returns the number of
            // active warnings, and 0 means none.
            if (items == null)
                return -1;

            // Clearing first means the keys added below are new, so Add cannot hit a duplicate
            // key.
            items.Clear();

            // Register 245 holds 16 flags. Bits 0 to 7 of the byte at index + 1 map to keys 0 to
            // 7, and bits of the byte at index map to keys 8 to 15. For example, 0x05 at index + 1
            // adds keys 0 and 2.
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[index + 1]&1) > 0)
                items.Add(0, Res2Str("air_blower"));
            if ((data[index + 1] & 2) > 0)
                items.Add(1, Res2Str("comp1"));
            if ((data[index + 1] & 4) > 0)
                items.Add(2, Res2Str("comp2"));
            if ((data[index + 1] & 8) > 0)
                items.Add(3, "LP1");
            if ((data[index + 1] & 16) > 0)
                items.Add(4, "LP2");
            if ((data[index + 1] & 32) > 0)
                items.Add(5, "HP1");
            if ((data[index + 1] & 64) > 0)
                items.Add(6, "HP2");
            if ((data[index + 1] & 128) > 0)
                items.Add(7, "OP1");

            if ((data[index + 0] & 1) > 0)
                items.Add(8, "INT1");
            if ((data[index + 0] & 2) > 0)
                items.Add(9, "INT2");
            if ((data[index + 0] & 4) > 0)
                items.Add(10, Res2Str("heater"));
            if ((data[index + 0] & 8) > 0)
                items.Add(11, Res2Str("low_temper"));
            if ((data[index + 0] & 16) > 0)
                items.Add(12, Res2Str("high_temper"));
            if ((data[index + 0] & 32) > 0)
                items.Add(13, Res2Str("low_humi"));
            if ((data[index + 0] & 64) > 0)
                items.Add(14, Res2Str("high_humi"));
            if ((data[index + 0] & 128) > 0)
                items.Add(15, Res2Str("temp_sensor"));

            // Register 246 adds keys 16 to 21 from bits 0 to 5 of its byte at index + 1. Its other
            // bits are not listed.
            index = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[index + 1] & 1) > 0)
                items.Add(16, Res2Str("humi_sensor"));
            if ((data[index + 1] & 2) > 0)
                items.Add(17, Res2Str("lp1_unstable"));
            if ((data[index + 1] & 4) > 0)
                items.Add(18, Res2Str("lp2_unstable"));
            if ((data[index + 1] & 8) > 0)
                items.Add(19, "OP2");
            if ((data[index + 1] & 16) > 0)
                items.Add(20, "EOCR1");
            if ((data[index + 1] & 32) > 0)
                items.Add(21, "EOCR2");

            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of the byte at index + 1 for register 244 is
        /// set. RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(244);

            if ((data[index + 1]&0x1) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Returns true if any of the four bytes starting at register 245's position is
            // nonzero. This is a raw byte check, not a check of the itemized flags.
            int index = Util.CalAddress.mGetConverterAddressPos(245);

            if (data[index]  > 0 ||
                data[index + 1] > 0 ||
                data[index + 2]  > 0 ||
                data[index + 3] > 0)
                return true;
            
            return false;
        }

        /// <summary>
        /// Adds one sample to each of the controller's two logging slots. Slot 0 comes from
        /// recent_data[13] and slot 1 from recent_data[14], both scaled by 0.1, so 235 becomes
        /// 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //trend logging
            double value = controller.recent_data[13] * 0.1;
            // The first sample since the last reset seeds max, min and sum. Later samples widen
            // the range and add to the sum. count always goes up, and SummaryTrendData divides by
            // it.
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
        /// Summarises what was gathered since the last call, then resets the buffers, so each call
        /// covers one interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems item = new TrendLogItems(controller);
            // A slot with no samples adds no item, which also avoids dividing by zero. For
            // example, samples 23.5 and 24.1 give max 24.1, min 23.5 and average 47.6 / 2 = 23.8,
            // stored under register 213.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                item.AddTrendItem(213, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                item.AddTrendItem(214, max, avg, min, 0, false);
            }

            // The reset happens whether or not any item was added, so the next interval starts
            // empty and is timed from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            
            return item;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet and moves datum past it. An exception
        /// returns false and leaves datum unchanged, because the += 2 comes after both writes.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForDDC470ColdAirDryerV52Daily(worksheet, datum, log);

                // The block takes two positions: one for temperature and one for humidity.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets up two chart groups, temperature and humidity. Each pairs a setting series (true)
        /// with a measured series (false), and both are keyed on the same register, 213 or 214.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[2];

            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] { 
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),213,true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),213,false)
            });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] { 
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),214,true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),214,false)
            });

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controllerName, items);

            return group;
        }
        #endregion

        #region Excel Func
        /// <summary>
        /// In EPPlus, GetAddress takes row before column, so datum is this block's first column.
        /// Temperature uses column datum and humidity uses datum + 1. The name sits in rows 4 to 5,
        /// the labels in row 6, and records start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int iRow = 0;
            string rowString = String.Empty;

            iRow = datum + 1;
            // Merges rows 4 to 5 across both columns for the controller name.
            rowString = ExcelCellBase.GetAddress(4, datum, 5, iRow);
            ws.Cells[rowString].Merge = true;
            SetExcelText(ws, rowString, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            iRow = datum;
            // Temperature label in row 6 of column datum. The humidity label goes beside it in
            // column datum + 1.
            rowString = ExcelCellBase.GetAddress(6, datum, 6, iRow);
            SetExcelText(ws, rowString, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            int icol = 6;
            iRow = datum + 1;
            rowString = ExcelCellBase.GetAddress(icol, iRow, 6, iRow);
            SetExcelText(ws, rowString, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            iRow = datum + 1;
            // Outer thin box from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // both columns, as passed to SetBorderAround.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iRow),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow),
                                ExcelBorderStyle.Thin);

            iRow = datum + 1;
            rowString = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[rowString].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[rowString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iRow = datum;
            iRow++;
            rowString = ExcelCellBase.GetAddress(6, datum, 6, iRow);
            ws.Cells[rowString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iRow = datum;
            // A thin right border on column datum from row 5 to the last record row splits
            // temperature from humidity.
            rowString = ExcelCellBase.GetAddress(5, iRow, 6+DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[rowString].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iRow = datum + 1;
            // Dotted lines under each record row except the last. The last row's bottom edge is
            // drawn by the outer box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                rowString = ExcelCellBase.GetAddress(i + 7, datum, i + 7, iRow);
                ws.Cells[rowString].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each stored average into row i + 7. Temperature goes in column datum, then datum
        /// is increased locally and humidity goes in the next column. Records whose bSet is false
        /// stay blank.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            int iRow = 0;
            string rowString = String.Empty;

            iRow = datum;
            if (logValues.ContainsKey(213))
            {
                LogValue[] tempLog = null;
                if (logValues.TryGetValue(213, out tempLog))
                {
                    if (tempLog != null)
                    {

                        // Reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the log array must be
                        // at least that long.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempLog[i].bSet)
                            {
                                rowString = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, rowString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                tempLog[i].avg);
                            }
                        }
                    }
                }
            }
            datum++;
            iRow = datum;
            if (logValues.ContainsKey(214))
            {
                LogValue[] humiLog = null;
                if (logValues.TryGetValue(214, out humiLog))
                {
                    if (humiLog != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (humiLog[i].bSet)
                            {
                                rowString = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, rowString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                humiLog[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Function for Logging Data
        /// <summary>
        /// Returns -1 for a null list, otherwise 2. The order here must match the index to register
        /// mapping in GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 213;
                    break;
                case 1:
                    address = 214;
                    break;
            }

            return address;
        }
        #endregion

        #region Function for Process Data Communication

        /// <summary>
        /// Must match the indexes that GetPollingData handles. Index 0 is sent before index 1, and
        /// CheckRecvData expects that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request in the Modbus RTU form: slave id, function 03, start register,
        /// register count, then two CRC bytes. Any index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 u16Value;
            byte[] buf = null;

            if (index == 0)
            {
                byte[] req = new byte[8];

                req[0] = id;
                req[1] = (byte)03;

                u16Value = 200;
                // On a little-endian host buf[1] is the high byte, so start register 200 goes out
                // high byte first. The same applies to the count.
                buf = BitConverter.GetBytes(u16Value);
                req[2] = buf[1];
                req[3] = buf[0];

                // 124 registers from 200 cover registers 200 to 323. A normal reply is 3 header
                // bytes, 248 data bytes and 2 CRC bytes, 253 in all.
                u16Value = 124;
                buf = BitConverter.GetBytes(u16Value);
                req[4] = buf[1];
                req[5] = buf[0];

                // The CRC is computed over the first six bytes, and its two bytes are written in
                // the same swapped order as the fields above.
                u16Value = Util.CRC.GetCRC16(req, 6);
                buf = BitConverter.GetBytes(u16Value);
                req[6] = buf[1];
                req[7] = buf[0];

                return req;
            }
            else if (index == 1)
            {
                byte[] req = new byte[8];

                req[0] = id;
                req[1] = (byte)03;

                // The second block starts at 324 and reads 126 registers, up to 449. Its reply is
                // 3 + 252 + 2 = 257 bytes.
                u16Value = 324;
                buf = BitConverter.GetBytes(u16Value);
                req[2] = buf[1];
                req[3] = buf[0];

                u16Value = 126;
                buf = BitConverter.GetBytes(u16Value);
                req[4] = buf[1];
                req[5] = buf[0];

                u16Value = Util.CRC.GetCRC16(req, 6);
                buf = BitConverter.GetBytes(u16Value);
                req[6] = buf[1];
                req[7] = buf[0];

                return req;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies into one buffer and returns true only when the second reply
        /// completes it. A reply of the wrong length clears the buffer, and the cycle starts again
        /// from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, Int32 length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: the 3 header bytes are kept so that register offsets line up, and
                // length - 2 cuts off the CRC.
                if (length == 253)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 257)
                {
                    // Second reply: starts after its 3 header bytes with count length - 3, so it
                    // follows on from the first block's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        #region Function for Printing
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// PageNo counts from 1 and is changed to count from 0 below. For example, page 2 with N
        /// records per page reads indices N to 2N - 1. The last page, DAILY_REPORT_PAGE_COUNT,
        /// draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            // Name across the full 200-unit width. Below it are four 50-unit columns: temperature
            // setting and measured, then humidity setting and measured.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);

            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            int currY = y;
            if (logValues.ContainsKey(213))
            {
                LogValue[] tempLog = null;
                if (logValues.TryGetValue(213, out tempLog))
                {
                    if (tempLog != null)
                    {
                        for (int i = 0; i < recordCnt; i++)
                        {
                            // Each stored record shows guide as the setting and avg as the
                            // measured value. A record with no value, or a missing log, gets empty
                            // boxes so the grid stays whole.
                            if (tempLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(),
                                                 g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(tempLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                 g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // y goes back to the first record row so the humidity columns line up beside the
            // temperature rows.
            y = currY;
            if (logValues.ContainsKey(214))
            {
                LogValue[] humiLog = null;
                if (logValues.TryGetValue(214, out humiLog))
                {
                    if (humiLog != null)
                    {
                        for (int i = 0; i < recordCnt; i++)
                        {
                            if (humiLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(humiLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(),
                                                 g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(humiLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                 g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                    y += 20;
                }
            }
        }

        #endregion

        #region Function for Process Detail View
        /// <summary>
        /// Builds the detail view for this controller and calls InitializeUI before handing it
        /// back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            DV_ColdAirDryerDDC470V551 detailView;
            detailView = new DV_ColdAirDryerDDC470V551(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }
        #endregion

        #region Function for Control Item
        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" and "-0%" are shown until UpdateUIForControllerItem fills in real values.
            ControllerItem item = new
            ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// packet holds the joined buffer, with the 3 header bytes first. Bytes 29 to 30 are
        /// register 213, since 3 + 2 × (213 - 200) = 29, and bytes 31 to 32 are register 214.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 tempUI16 = 0;
            byte[] tempValue = new byte[2];
            // The bytes are swapped so that BitConverter on a little-endian host reads the value
            // big-endian and signed. For example, 0x00 0xFA gives 250, shown as "25.0℃", and 0xFF
            // 0xF6 gives -10, shown as "-1.0℃".
            tempValue[0] = packet[30];
            tempValue[1] = packet[29];
            tempUI16 = BitConverter.ToInt16(tempValue, 0);
            item.Value1Current = String.Format("{0:F1}℃", tempUI16 * 0.1);

            tempValue[0] = packet[32];
            tempValue[1] = packet[31];
            tempUI16 = BitConverter.ToInt16(tempValue, 0);
            item.Value2Current = String.Format("{0:F1}%", tempUI16 * 0.1);

            // The run and warning states come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region Function for Floor Plan
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Interlocking Schedule

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to register 244, the register whose bit 0 CheckControllerIsRunning reads.
            // "Run" or "Stop" is passed along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");

            return;
        }

        public void SetClock(Controller controller)
        {
            return;
        }
        #endregion
    }
}
