/*
 * Decodes and reports one controller model over a register-read protocol. GetPollingData builds
 * two read requests, CheckRecvData joins their replies in the controller's buffer and signals
 * completion only after the second, and the Check methods read run and alarm bits from fixed byte
 * offsets. TrendDataLogging folds each sample into seven running max/min/sum/count slots on the
 * controller, and SummaryTrendData turns them into trend items keyed 218 to 224 and then clears
 * them, so it must follow the logging calls. The same seven keys, in the same order, drive the
 * Excel sheet, the printed page and the label lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Data;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Printing;
using System.Drawing;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Reached through the shared object from Instance(); its own fields hold only that singleton,
    /// and all per-controller data lives on the Controller each method receives.
    /// </summary>
    public class PT_BRDDC470V20 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so a thread that skips the lock in Instance() sees the fully built object
        /// rather than a stale null.
        /// </summary>
        private static volatile PT_BRDDC470V20 _instance = null;
        /// <summary>
        /// Lock object guarding the one construction in Instance().
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists.
        /// </summary>
        public static PT_BRDDC470V20 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test inside the lock stops two threads that both passed the outer
                    // test from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_BRDDC470V20();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a written setting: item name, the changed label, then either the
        /// value with its unit or a named state. The address picks the wording, and an address
        /// matching no case returns an empty string. The value prints with default double
        /// formatting, so value 5 with unit "℃" gives "Name &lt;changed&gt; : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // Addresses where 0 is shown as the unused label instead of a number; every other
                // value prints with its unit.
                case 256:
                case 257:
                case 260:
                case 262:
                case 263:
                case 264:
                case 265:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 345:
                case 347:                    
                case 349:                              
                    {
                        // Exact double comparison: only a value equal to zero takes this branch,
                        // and any nonzero value, however small, prints as a number.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Same wording as the group above, plus one extra named state.
                case 348:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 15.1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_open"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // For these two addresses -201, not 0, is the value shown as unused, so 0 prints
                // as a plain number here.
                case 290:
                case 291:
                    {
                        if (value == -201)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Addresses always printed as the number with its unit; no value has a special
                // meaning.
                case 248:
                case 249:
                case 254:
                case 255:
                case 266:
                case 267:
                case 268:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 340:
                case 342:
                case 343:
                case 344:               
                case 351:
                case 352:
                case 353:                
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:                
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:                    
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Two-state setting: 0 shows the temper label and any other value the always
                // label; the unit is not printed.
                case 366:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    }
                    break;

                // On/off setting: 0 shows unused and anything else used, without the unit.
                case 316:
                case 317:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with the active alarms read bit by bit from bytes 94, 93 and 96 of data and
        /// returns how many were added, or -1 when items is null. Keys run 0 to 19 in the order
        /// checked, so byte 94 bit 0 is key 0 and byte 96 bit 3 is key 19; data[94] = 0x05 adds
        /// keys 0 and 2. data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Cleared first so alarms from an earlier packet never remain; each key is then added
            // at most once, so Add cannot throw on a duplicate.
            items.Clear();

            // Byte 94 is checked first and supplies keys 0 to 7, lowest bit first.
            ushort addr = 94;

            if ((data[addr] & 0x01) > 0)
                items.Add(0, Res2Str("circulation_pump"));
            if ((data[addr] & 0x02) > 0)
                items.Add(1, Res2Str("set_134_comp_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(2, Res2Str("set_134_lp_alarm"));
            if ((data[addr] & 0x08) > 0)
                items.Add(3, Res2Str("set_134_hp_alarm"));
            if ((data[addr] & 0x10) > 0)
                items.Add(4, Res2Str("set_410_comp_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add(5, Res2Str("set_410_lp_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add(6, Res2Str("set_410_hp_alarm")); 
            if ((data[addr] & 0x80) > 0)
                items.Add(7, Res2Str("evaporator_fan"));   

            // Byte 93 follows with keys 8 to 15, one per bit from the lowest.
            addr = 93;

            if ((data[addr] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[addr] & 0x02) > 0)
                items.Add(9, Res2Str("boiled_water_outlet_sensor_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(10, Res2Str("boiled_water_inlet_sensor_alarm"));
            if ((data[addr] & 0x08) > 0)
                items.Add(11, Res2Str("oa_sensor_alarm"));
            if ((data[addr] & 0x10) > 0)
                items.Add(12, Res2Str("gas_sensor_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add(13, Res2Str("discharge1_sensor_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add(14, Res2Str("discharge2_sensor_alarm"));
            if ((data[addr] & 0x80) > 0)
                items.Add(15, Res2Str("cooling_water_outlet_sensor_alarm"));     
       
            // Only the low four bits of byte 96 are mapped, as keys 16 to 19.
            addr = 96;
          
            if ((data[addr] & 0x01) > 0)
                items.Add(16, Res2Str("cooling_water_inlet_sensor_alarm"));
            if ((data[addr] & 0x02) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x04) > 0)
                items.Add(18, Res2Str("evaporator_sub_fan"));
            if ((data[addr] & 0x08) > 0)
                items.Add(19, Res2Str("alarm_rp"));
         

            // The result equals the number of set bits among the 20 mapped ones, so it lies
            // between 0 and 20.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 92; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // With data holding the first reply and its three leading bytes, byte 92 is the low
            // byte of register 244, the address RunControl passes to ChangeBit.
            ushort addr = 92;

            if ((data[addr] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 93 through 96 is nonzero. This covers byte 95 and
        /// the upper half of byte 96, which CheckWarningData does not map, so this can be true
        /// while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort addr = 93;

            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Folds the latest sample into seven running statistics slots on the controller; slot k
        /// reads recent_data[18 + k] scaled by 0.1, so a raw 235 becomes 23.5. Each slot keeps max,
        /// min, sum and count until SummaryTrendData reads them and the buffer is cleared.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[18] * 0.1;
            // A count of 0 marks an empty slot, so the first sample sets max, min and sum outright
            // instead of comparing against leftover values.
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
            // count rises once per accepted sample and is the divisor SummaryTrendData uses for
            // the average.
            controller.loggingDataForStatus[0].count += 1;

            // Slots 1 to 3 repeat the same pattern with recent_data[19] to [21].
            value = controller.recent_data[19] * 0.1;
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
            controller.loggingDataForStatus[1].count += 1;

            value = controller.recent_data[20] * 0.1;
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
            controller.loggingDataForStatus[2].count += 1;

            value = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max)
                    controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min)
                    controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count += 1;

            // Slot 4 is sampled only while recent_data[116] is positive; slot 5 below depends on
            // recent_data[117] the same way.
            if (controller.recent_data[116] > 0)
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count += 1;
            }
            else
            {
                // Setting count to 0 drops this slot's period so far: max, min and sum stay in
                // memory, but the next accepted sample overwrites them, and SummaryTrendData skips
                // the slot if no sample arrives before it runs.
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[117] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count += 1;
            }
            else
            {
                // Same reset for slot 5 when recent_data[117] is not positive.
                controller.loggingDataForStatus[5].count = 0;
            }

            // Slot 6 is sampled on every call, like slots 0 to 3.
            value = controller.recent_data[24] * 0.1;
            if (controller.loggingDataForStatus[6].count == 0)
            {
                controller.loggingDataForStatus[6].max = value;
                controller.loggingDataForStatus[6].min = value;
                controller.loggingDataForStatus[6].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[6].max)
                    controller.loggingDataForStatus[6].max = value;
                if (value < controller.loggingDataForStatus[6].min)
                    controller.loggingDataForStatus[6].min = value;
                controller.loggingDataForStatus[6].sum += value;
            }
            controller.loggingDataForStatus[6].count += 1;
        }

        /// <summary>
        /// Turns each slot holding at least one sample into a trend item keyed 218 + slot, with
        /// max, average and min rounded to one decimal, then clears the buffer and restarts the
        /// period, so each call reports only samples since the previous one. Example: sum 70.5 over
        /// count 3 gives avg 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot and overwritten before each AddTrendItem
            // call, so nothing carries over between slots.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // The count test skips empty slots, which also keeps the average from dividing by
            // zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Math.Round with one digit rounds half to even by default, so a stored 23.25
                // becomes 23.2, not 23.3.
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(218, max, avg, min);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(219, max, avg, min);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(220, max, avg, min);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(221, max, avg, min);
            }

            // Slots 4 and 5 can be empty here after a reset in TrendDataLogging and then add no
            // item.
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(222, max, avg, min);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(223, max, avg, min);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(224, max, avg, min);
            }
            // Clearing and stamping the start time open a new logging period; both run even when
            // no slot had samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's block to the daily sheet starting at column datum, then moves
        /// datum on by the seven columns the block occupies, so the next controller's block sits
        /// beside it. Any exception returns false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advanced only after both calls finish, so on failure datum stays put, though
                // cells already written remain on the sheet.
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the same seven trend items for export in column order, each tied to its key
        /// 218 to 224; the two gas columns are 13 wide and the rest 10, matching the widths
        /// ExcelBaseLayoutForDaily sets.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup et = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[]
                    {
                     new ExcelTrenditems(Res2Str("water_outlet_temper"), 218){horizontalWidth = 10 },
                     new ExcelTrenditems(Res2Str("inlet_water_temper"), 219){horizontalWidth = 10},
                     new ExcelTrenditems(Res2Str("oa_sensor"), 220){horizontalWidth = 10},
                     new ExcelTrenditems(Res2Str("set_410_gas"), 221){horizontalWidth = 13},
                     new ExcelTrenditems(Res2Str("discharge1_sensor"), 222){horizontalWidth = 10},
                     new ExcelTrenditems(Res2Str("tank_sensor"), 223){horizontalWidth = 10},
                     new ExcelTrenditems(Res2Str("set_134_gas"), 224){horizontalWidth = 13}
                    });

            return et;
        }

        /// <summary>
        /// Draws the fixed frame of one controller's block. EPPlus GetAddress takes the row first,
        /// so datum and the local named row hold column numbers here: row 4 carries the merged
        /// controller name across columns datum to datum + 6, rows 5 and 6 are merged per column
        /// for each item label, and data rows start at 7. With datum = 1 the name spans A4:G4.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing; ExcelPrintData still returns true and advances datum.
            if (ws == null)
                return;

            int row;
            string text = string.Empty;

            //controller name            
            row = datum + 6;
            // row here is the last column of the block, datum + 6.
            text = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // From here row steps across the seven item columns, one label each, in key order 218
            // to 224.
            row = datum;
            text = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("water_outlet_temper"));
            // ws.Column takes a column number, which is what row holds, so each item column gets
            // its own width.
            ws.Column(row).Width = 10;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("inlet_water_temper"));
            ws.Column(row).Width = 10;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oa_sensor"));
            ws.Column(row).Width = 10;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("set_410_gas"));
            // The two gas columns are set wider, 13 instead of 10.
            ws.Column(row).Width = 13;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge1_sensor"));
            ws.Column(row).Width = 10;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("tank_sensor"));
            ws.Column(row).Width = 10;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[text].Merge = true;
            SetExcelText(ws, text, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("set_134_gas"));
            ws.Column(row).Width = 13;

            //border
            row = datum + 6;
            // Medium outline around the whole block, from row 4 to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, passed as the block's four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Medium);

            row = datum + 6;
            // Medium top and bottom edges on row 5 across the block's seven columns.
            text = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[text].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[text].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            row = row + 6;
            // Medium bottom edge on row 6 closes the label band above the first data row.
            text = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[text].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Vertical medium lines from row 5 to the last data row: both sides of columns datum +
            // 1 and datum + 3, then the left side of datum + 5 and datum + 6, splitting the block
            // into column groups.
            row = datum;
            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[text].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[text].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = row + 2;
            text = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[text].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[text].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = row + 2;
            text = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[text].Style.Border.Left.Style = ExcelBorderStyle.Medium;

            row = row + 1;
            text = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[text].Style.Border.Left.Style = ExcelBorderStyle.Medium;

            row = datum + 6;
            // Dotted lines under each data row except the last, whose bottom is the medium
            // outline; i + 7 runs from row 7 to row 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                text = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[text].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average of each recorded entry into the block: key 218 goes in column datum,
        /// 219 in datum + 1 and so on, with entry j in row j + 7. Entries whose bSet is false stay
        /// blank, and every array must have at least DAILY_REPORT_TOTAL_RECORD_COUNT elements.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // A null dictionary writes nothing, leaving the frame from ExcelBaseLayoutForDaily
            // empty.
            if (logValues == null)
                return;

            int row;
            string text = string.Empty;

            LogValue[] values;

            row = datum;

            // A missing key or a null array leaves this whole column blank.
            if (logValues.ContainsKey(218))
            {
                values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            // The column advances whether or not the previous key was found, so each key keeps its
            // fixed column.
            row = row + 1;
            if (logValues.ContainsKey(219))
            {
                values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row = row + 1;
            if (logValues.ContainsKey(220))
            {
                values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row = row + 1;

            if (logValues.ContainsKey(221))
            {
                values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row = row + 1;
            if (logValues.ContainsKey(222))
            {
                values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row = row + 1;
            if (logValues.ContainsKey(223))
            {
                values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row = row + 1;
            if (logValues.ContainsKey(224))
            {
                values = null;
                if (logValues.TryGetValue(224, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                text = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, text, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the seven trend labels in the order GetTrendDataItemAddress uses, so
        /// list index i pairs with key 218 + i; returns 7, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            items.Add(Res2Str("water_outlet_temper"));
            items.Add(Res2Str("inlet_water_temper"));
            items.Add(Res2Str("oa_sensor"));
            items.Add(Res2Str("set_410_gas"));
            items.Add(Res2Str("discharge1_sensor"));
            items.Add(Res2Str("tank_sensor"));
            items.Add(Res2Str("set_134_gas"));
            

            return items.Count();

        }

        /// <summary>
        /// Maps a trend list index 0 to 6 to its key 218 to 224; any other index, negative ones
        /// included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort ret = 0xFFFF;

            if (index == 0)
                ret = 218;
            else if (index == 1)
                ret = 219;
            else if (index == 2)
                ret = 220;
            else if (index == 3)
                ret = 221;
            else if (index == 4)
                ret = 222;
            else if (index == 5)
                ret = 223;
            else if (index == 6)
                ret = 224;           

            return ret;
        }

        /// <summary>
        /// Two request frames per polling cycle, built by GetPollingData for index 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus-style read-holding-registers frame: slave id, function 0x03,
        /// start register and register count each high byte first, then the CRC16 of the first six
        /// bytes. Index 0 reads 81 registers from 200 (200 to 280) and index 1 reads 94 from 281
        /// (281 to 374), so together they cover one unbroken range. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr = 0;
            byte[] intAddr = null;
            if (index == 0)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x03;

                addr = 200;
                // BitConverter.GetBytes follows the machine's byte order, little-endian on usual
                // hardware, so element 1 is the high byte; taking [1] then [0] puts the value on
                // the wire high byte first.
                intAddr = BitConverter.GetBytes(addr);
                cmd[2] = intAddr[1];
                cmd[3] = intAddr[0];

                // In the usual reply layout of id, function, byte count, data and a 2-byte CRC, 81
                // registers give 3 + 162 + 2 = 167 bytes, the first length CheckRecvData accepts.
                addr = 81;
                intAddr = BitConverter.GetBytes(addr);
                cmd[4] = intAddr[1];
                cmd[5] = intAddr[0];

                // The CRC covers exactly the first six bytes; its two bytes are stored in the same
                // [1], [0] order as the fields.
                addr = Util.CRC.GetCRC16(cmd, 6);
                intAddr = BitConverter.GetBytes(addr);
                cmd[6] = intAddr[1];
                cmd[7] = intAddr[0];

                return cmd;
            }
            else if (index == 1)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x03;

                addr = 281;
                intAddr = BitConverter.GetBytes(addr);
                cmd[2] = intAddr[1];
                cmd[3] = intAddr[0];

                // 94 registers give a reply of 3 + 188 + 2 = 193 bytes, the second length
                // CheckRecvData accepts.
                addr = 94;
                intAddr = BitConverter.GetBytes(addr);
                cmd[4] = intAddr[1];
                cmd[5] = intAddr[0];

                addr = Util.CRC.GetCRC16(cmd, 6);
                intAddr = BitConverter.GetBytes(addr);
                cmd[6] = intAddr[1];
                cmd[7] = intAddr[0];

                return cmd;
            }

            return null;
        }

        /// <summary>
        /// Pairs the two replies of a polling cycle and returns true only when the second has been
        /// buffered. With an empty buffer a 167-byte packet is buffered from offset 0 without its
        /// last two bytes; with a non-empty buffer a 193-byte packet is buffered from offset 3,
        /// skipping its three leading bytes. Any other length clears the buffer, so the cycle
        /// starts again from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 means the first reply is expected; a nonzero count means
            // it has already been taken.
            if (controller.DataBufferingCount == 0)
            {
                // A first reply of any other length resets the buffer and returns false.
                if (length == 167)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 193)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                // A wrong second length discards the stored first reply as well, so a stray packet
                // cannot pair with stale data.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 350 pixels: seven columns of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws one printed page of the daily log: controller name, one label per key 218 to 224,
        /// a measure row, then counts entries per column, each cell 50 pixels wide and 20 high.
        /// PageNo is 1-based and reduced by one, so page 1 starts at entry 0 and page 2 at
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE; a PageNo of 0 also starts at entry 0.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int counts = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page, PageNo equal to DAILY_REPORT_PAGE_COUNT, uses its own entry count;
            // this test has to run before PageNo is decremented.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                counts = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("water_outlet_temper"), g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_water_temper"), g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_sensor"), g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("set_410_gas"), g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1_sensor"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("tank_sensor"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("set_134_gas"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            // Each column restarts at backupTop so all seven columns share the same rows.
            int backupTop = top;
            // A missing key draws empty boxes; a present key whose array is null draws nothing for
            // that column.
            if (logValues.ContainsKey(218))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            // The entry index is j plus the page's start offset, so each array
                            // needs at least PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE + counts
                            // elements; unset entries are drawn as an empty box so the grid stays
                            // complete.
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    top += 20;
                }
            }


            // Each later column repeats this pattern 50 pixels further right, for keys 219 to 224.
            top = backupTop;
            if (logValues.ContainsKey(219))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            top = backupTop;
            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    top += 20;
                }
            }

            top = backupTop;
            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {

                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }

            top = backupTop;
            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                    top += 20;
                }
            }

            top = backupTop;
            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                    top += 20;
                }
            }

            top = backupTop;
            if (logValues.ContainsKey(224))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(224, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < counts; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < counts; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                    top += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so the caller gets it ready to show.
            BaseDetailView detailView = new DV_BRDDC470V20(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Tile with four values under the water_outlet, water_inlet, oa and gas labels, each
            // showing the placeholder "-0℃" until UpdateUIForControllerItem writes real readings.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("water_outlet"), "-0℃", Res2Str("water_inlet"), "-0℃", Res2Str("oa"), "-0℃", Res2Str("gas"), "-0℃", 4);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missed reply the tile resets through InitDataForNoReply; no packet is read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes four signed 16-bit readings stored high byte first at packet offsets 39, 41, 43
        /// and 45 and shows each scaled by 0.1 with one decimal. Example: bytes 0x00 0xEB give 235,
        /// shown as "23.5℃"; 0xFF 0x38 give -200, shown as "-20.0℃". If packet begins with the
        /// three leading bytes of the first reply, offset 39 starts register 218, the first trend
        /// key.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Bytes are swapped into b because BitConverter.ToInt16 reads in machine order,
            // little-endian on usual hardware.
            byte[] b = new byte[2];
            b[0] = packet[40];
            b[1] = packet[39];
            Int16 result = BitConverter.ToInt16(b, 0);
            // The F1 format uses the current culture's decimal separator.
            item.Value1Current = string.Format("{0:F1}℃", result * 0.1);            

            b[0] = packet[42];
            b[1] = packet[41];
            result = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}℃", result * 0.1);            

            b[0] = packet[44];
            b[1] = packet[43];
            result = BitConverter.ToInt16(b, 0);
            item.Value3Current = string.Format("{0:F1}℃", result * 0.1);            

            b[0] = packet[46];
            b[1] = packet[45];
            result = BitConverter.ToInt16(b, 0);
            item.Value4Current = string.Format("{0:F1}℃", result * 0.1);            

            // Run and warning states come from the controller's own properties, not from this
            // packet; the tile is marked connected because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update goes to the shared processor with the same packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register address 244 to ChangeBit, with bRun choosing between the Run and
            // Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// This model takes no clock write, so the call does nothing.
        /// </summary>
        public void SetClock(Controller controller)
        {
            // nothing to do
        }
    }
}
