/*
 * Implements the device-specific side of one controller protocol. It builds two register-read
 * requests and joins the two replies into one buffer on the Controller. It then decodes that
 * buffer for run state, fault bits and four readings: temperature, humidity, CO₂ and material
 * temperature. TrendDataLogging adds those readings to per-controller min/max/sum slots, which
 * SummaryTrendData turns into one trend record and then clears, so samples must be logged between
 * summaries. The trend addresses 236 to 239 also key the logged history that the Excel and printed
 * daily reports lay out as setting/measure column pairs. The remaining members build monitoring
 * items, the detail view, change-log text for written settings and the run/stop command, all
 * through the one instance returned by Instance().
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own: accumulators, receive buffers and recent data all
    /// live on the Controller argument, so one shared instance serves every controller of this
    /// kind.
    /// </summary>
    internal class PT_UC1SycleAverageControl : BaseProcessProtocolData, IProcessProtocolData
    {
        // Modbus function 3, read holding registers.
        private const byte READ_HOLDING_REGISTER = 0x03;

        /// <summary>
        /// volatile so that a thread reading _instance outside the lock in Instance() does not see
        /// a reference to an object whose construction has not finished.
        /// </summary>
        private static volatile PT_UC1SycleAverageControl _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock on every call once
        /// the instance exists. The inner test stops two threads that both passed the outer test
        /// from each creating an instance.
        /// </summary>
        public static PT_UC1SycleAverageControl Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1SycleAverageControl();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text recorded when a setting register is written. Addresses in the first
        /// group print the raw number with its unit, and the others map specific values to
        /// localized words. For an unlisted address, or an enumerated address whose value matches
        /// none of its cases, the result is an empty string. controller is not used.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string changeString = string.Empty;

            // Every comparison below uses exact double equality, so a value such as 1.0000001
            // matches no enumerated case and yields an empty string for those addresses.
            switch (address)
            {
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 282:
                case 283:
                case 284:
                case 285:
                case 291:
                case 301:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                    // Example: itemName "Set temp", value 25.5 and unit "℃" give "Set temp
                    // <changed> : 25.5℃", where the middle part is the localized "changed" text.
                    // The value uses the double's default formatting, so 25 prints as 25, not
                    // 25.0.
                    changeString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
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
                case 345:
                case 346:
                case 347:
                    // For these addresses 0 means the option is off and prints the localized
                    // "unused" instead of a number. Any nonzero value, negative ones included,
                    // prints as a number with its unit.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changeString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 343:
                case 344:
                    // Here -201 is the off marker instead of 0, so a value of 0 prints as a real
                    // reading with its unit for these two addresses.
                    if (value == -201)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changeString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 279:
                    // 0 prints the fixed text STHC-250, which is not passed through Res2Str, and 1
                    // prints the localized "material". Any other value leaves the result empty.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STHC-250");
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("material"));
                    break;
                case 280:
                case 281:
                    // Two-state setting: 0 is the localized "manual", 1 is "auto", and anything
                    // else gives an empty string.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 286:
                    // 0 prints the literal INT, which is not localized, and 1 prints the localized
                    // "rp". The same INT/rp pair appears as fault keys 15 and 16 in
                    // CheckWarningData.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    break;
                case 287:
                    // 0 maps to the localized "cooling" and 1 to "dehumi_output". Other values
                    // produce no text.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_output"));
                    break;
                case 289:
                    // Three choices, 0 to 2: "natural", "heater" and "hotgas". Values above 2 give
                    // an empty string.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 290:
                    // 0 maps to "cycle" and 1 to "input". Other values produce no text.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                    // All eight addresses share one list of nine choices, 0 to 8, with 0 being
                    // "unused". A value of 9 or more returns an empty string rather than the
                    // number.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost1"));
                    else if (value == 2)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    else if (value == 3)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
                    else if (value == 4)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_record"));
                    else if (value == 5)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 6)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 7)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ventilation"));
                    else if (value == 8)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;
                case 360:
                    // This is the same register UpdateUIForControllerItem uses to decide whether
                    // the first three readings are shown: 0 is "unused" and 1 is "used".
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 361:
                    // 0 selects "avg", and 1 to 4 select the four material temperature sensors by
                    // number.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("material_temper1"));
                    else if (value == 2)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("material_temper2"));
                    else if (value == 3)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("material_temper3"));
                    else if (value == 4)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("material_temper4"));
                    break;
                case 362:
                    // 0 maps to "always" and 1 to "interlock2". Other values produce no text.
                    if (value == 0)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 1)
                        changeString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // Addresses outside every group fall through here and the method returns the empty
                // string set at the start.
                default:
                    break;
            }

            return changeString;
        }

        /// <summary>
        /// Decodes the fault bits of registers 257 and 258 into items, each keyed by a fixed index
        /// 0 to 22 with its label, and returns how many are set. It returns -1 when items is null.
        /// items is cleared first, so keys from a previous call never collide with these Adds. data
        /// must be the joined buffer that CheckRecvData builds, because positions come from
        /// CalAddress. controller is not used.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            //주요 고장 0
            int nAddressPos = CalAddress.mGetConverterAddressPos(257);
            // In register 257 the byte at position+1 carries keys 0 to 4 (bits 0x01 to 0x10), and
            // the byte at position carries keys 5 to 12 (bits 0x01 to 0x80). Example: data[pos+1]
            // = 0x05 and data[pos] = 0x20 add keys 0, 2 and 10.
            if ((data[nAddressPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("discharge_temper"));
            if ((data[nAddressPos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("material_temper1"));
            if ((data[nAddressPos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("material_temper2"));
            if ((data[nAddressPos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("material_temper3"));
            if ((data[nAddressPos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("material_temper4"));
            if ((data[nAddressPos] & 0x01) > 0)
                items.Add(5, Res2Str("sthc_250_sensor"));
            if ((data[nAddressPos] & 0x02) > 0)
                items.Add(6, Res2Str("sthc_250_comm"));
            if ((data[nAddressPos] & 0x04) > 0)
                items.Add(7, Res2Str("cooler_fan"));
            if ((data[nAddressPos] & 0x08) > 0)
                items.Add(8, Res2Str("circulation_fan"));
            if ((data[nAddressPos] & 0x10) > 0)
                items.Add(9, Res2Str("comp"));
            if ((data[nAddressPos] & 0x20) > 0)
                items.Add(10, Res2Str("lp"));
            if ((data[nAddressPos] & 0x40) > 0)
                items.Add(11, Res2Str("hp"));
            if ((data[nAddressPos] & 0x80) > 0)
                items.Add(12, Res2Str("oil_level"));

            //주요 고장 1
            nAddressPos = CalAddress.mGetConverterAddressPos(258);
            // Register 258 continues the numbering. All eight bits of the byte at position+1 give
            // keys 13 to 20, and bits 0x01 and 0x02 of the byte at position give keys 21 and 22.
            // Key 15 uses the fixed text INT instead of a localized label.
            if ((data[nAddressPos + 1] & 0x01) > 0)
                items.Add(13, Res2Str("heater"));
            if ((data[nAddressPos + 1] & 0x02) > 0)
                items.Add(14, Res2Str("supercooling"));
            if ((data[nAddressPos + 1] & 0x04) > 0)
                items.Add(15, "INT");
            if ((data[nAddressPos + 1] & 0x08) > 0)
                items.Add(16, Res2Str("rp"));
            if ((data[nAddressPos + 1] & 0x10) > 0)
                items.Add(17, Res2Str("low_temper"));
            if ((data[nAddressPos + 1] & 0x20) > 0)
                items.Add(18, Res2Str("high_temper"));
            if ((data[nAddressPos + 1] & 0x40) > 0)
                items.Add(19, Res2Str("low_humi"));
            if ((data[nAddressPos + 1] & 0x80) > 0)
                items.Add(20, Res2Str("high_humi"));
            if ((data[nAddressPos] & 0x01) > 0)
                items.Add(21, Res2Str("lp_unstable"));
            if ((data[nAddressPos] & 0x02) > 0)
                items.Add(22, Res2Str("material_control_sensor"));

            // Count() is the LINQ extension here and returns the same number as the dictionary's
            // Count property.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of the byte at position+1 of register 256
        /// is set. Every other bit of that register is ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nAddress = CalAddress.mGetConverterAddressPos(256);
            if ((data[nAddress + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero byte across registers 257 to 260 counts as a warning. This can be true while
        /// CheckWarningData lists nothing, because that method decodes only registers 257 and 258
        /// and only some of their bits.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nAddress0 = CalAddress.mGetConverterAddressPos(257);
            int nAddress1 = CalAddress.mGetConverterAddressPos(258);
            int nAddress2 = CalAddress.mGetConverterAddressPos(259);
            int nAddress3 = CalAddress.mGetConverterAddressPos(260);
            if (data[nAddress0] > 0 || data[nAddress0 + 1] > 0 ||
                data[nAddress1] > 0 || data[nAddress1 + 1] > 0 ||
                data[nAddress2] > 0 || data[nAddress2 + 1] > 0 ||
                data[nAddress3] > 0 || data[nAddress3 + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of each of the four readings to controller.loggingDataForStatus[0] to
        /// [3]. Call it once per received data set, and let SummaryTrendData consume and reset the
        /// totals. Slots 0, 1 and 3 scale the raw value by 0.1, while slot 2 takes it unscaled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[36] * 0.1;
            // count == 0 marks an empty slot. The first sample seeds max, min and sum together, so
            // min is never compared against a leftover zero. Example: raw 215 then 230 give max
            // 23.0, min 21.5, sum 44.5 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // count rises on every call, including the first, so it always equals the number of
            // samples added to the slot.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[37] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // Unlike the other three slots, this one gets no 0.1 scaling, so its max, min and
            // average stay in raw units.
            value = controller.recent_data[38];
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            value = controller.recent_data[39] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems record for addresses 236 to 239, then
        /// clears the accumulators and restarts the window time. Each call therefore covers the
        /// samples logged since the previous call. A slot whose count is 0 is skipped, which leaves
        /// that address out of the record.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;
            TrendLogItems singleItem = new TrendLogItems(controller);

            //개별항목에 넣고, AddValue
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // The average is sum divided by count, rounded to one decimal with Math.Round's
                // default to-even rule. Example: sum 44.5 over 2 samples is 22.25, which rounds to
                // 22.2, not 22.3.
                avgValue = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // The extra argument is the current setting taken from recent_data[61] and scaled
                // by 0.1 like the reading. Humidity takes its setting from index 64, CO₂ from
                // index 67 unscaled, and material temperature passes 0.
                singleItem.AddTrendItem(236, maxValue, avgValue, minValue, controller.recent_data[61] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);

                avgValue = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);

                singleItem.AddTrendItem(237, maxValue, avgValue, minValue, controller.recent_data[64] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);

                avgValue = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);

                singleItem.AddTrendItem(238, maxValue, avgValue, minValue, controller.recent_data[67], true);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);

                avgValue = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);

                // Address 239 passes 0 and false where the other three pass a setting value and
                // true. This matches the single measure column that material temperature gets in
                // both reports.
                singleItem.AddTrendItem(239, maxValue, avgValue, minValue, 0, false);
            }

            //초기화
            controller.ClearLoggingBuffer();
            // The window start is restarted right after the buffer is cleared, so it marks when
            // the next batch of samples began.
            controller.first_data_logging_time = DateTime.Now;
            return singleItem;
        }

        /// <summary>
        /// Writes this controller's block of seven columns, starting at column datum, and fills it
        /// from log. It then advances datum by 7 so the next controller starts to the right. Any
        /// exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // datum is passed by value to both helpers, so their own column stepping does not
                // move the caller's position. Only the += 7 below does, and it runs only if both
                // calls finish without an exception.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns. Temperature, humidity and CO₂ each get a setting item
        /// (true) and a measure item (false) on addresses 236 to 238, while material temperature
        /// gets one entry on 239. This is the same address order GetTrendDataItemAddress returns.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 236, true),
                    new ExcelTrenditem(Res2Str("measure"), 236, false),
                }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 237, true),
                    new ExcelTrenditem(Res2Str("measure"), 237, false),
                }),
                new ExcelTrenditems("CO₂", new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 238, true),
                    new ExcelTrenditem(Res2Str("measure"), 238, false),
                }),
                new ExcelTrenditems(Res2Str("material_temper"), 239)
            });
            return trendGroup;
        }

        /// <summary>
        /// Lays out the headers and borders for one controller in columns datum to datum+6.
        /// ExcelCellBase.GetAddress takes the row first and then the column, so datum is a column.
        /// Row 4 holds the merged controller name, row 5 the group names, row 6 the setting/measure
        /// labels, and data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet is skipped silently, so ExcelPrintData still reports success and
            // advances datum.
            if (ws == null)
                return;

            int bottomLine = 0;
            string excelAddress = string.Empty;
            // Example with datum 3: the name cell covers row 4, columns 3 to 9, merged into one.
            bottomLine = datum + 6;
            excelAddress = ExcelCellBase.GetAddress(4, datum, 4, bottomLine);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            bottomLine = datum;
            bottomLine++;
            // Temperature's label covers row 5, columns datum and datum+1, which sit above its
            // setting and measure columns.
            excelAddress = ExcelCellBase.GetAddress(5, datum, 5, bottomLine);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            bottomLine++;
            // Arguments evaluate left to right, so the start column is read before ++ raises
            // bottomLine. With datum 3 this merges row 5, columns 5 to 6, and leaves bottomLine at
            // 6.
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 5, ++bottomLine);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            bottomLine++;
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 5, ++bottomLine);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");

            bottomLine++;
            // Material temperature has no setting column, so its label spans rows 5 and 6 in the
            // single column datum+6 instead of taking a row-6 label.
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 6, bottomLine);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("material_temper"));

            bottomLine = datum;
            // Row 6 alternates setting and measure labels across columns datum to datum+5.
            // ++bottomLine steps one column at a time, and each of these columns gets width 6.63.
            excelAddress = ExcelCellBase.GetAddress(6, bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(bottomLine).Width = 6.63;
            excelAddress = ExcelCellBase.GetAddress(6, ++bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(bottomLine).Width = 6.63;

            excelAddress = ExcelCellBase.GetAddress(6, ++bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(bottomLine).Width = 6.63;
            excelAddress = ExcelCellBase.GetAddress(6, ++bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(bottomLine).Width = 6.63;

            excelAddress = ExcelCellBase.GetAddress(6, ++bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(bottomLine).Width = 6.63;
            excelAddress = ExcelCellBase.GetAddress(6, ++bottomLine);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(bottomLine).Width = 6.63;

            bottomLine = datum + 6;
            // A thin outer border goes around the whole block: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+6, given by its four
            // corner addresses.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, bottomLine),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine), ExcelBorderStyle.Thin);

            bottomLine = datum + 6;
            // Row 5 gets top and bottom lines across the block, separating the name row from the
            // group labels and the group labels from row 6.
            excelAddress = ExcelCellBase.GetAddress(5, datum, 5, bottomLine);
            ws.Cells[excelAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            bottomLine = datum;
            bottomLine += 6;
            excelAddress = ExcelCellBase.GetAddress(6, datum, 6, bottomLine);
            ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders at columns datum+1, datum+3 and datum+5, from row 6 down, split
            // each setting column from its measure column.
            bottomLine = datum + 1;
            excelAddress = ExcelCellBase.GetAddress(6, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            bottomLine += 2;
            excelAddress = ExcelCellBase.GetAddress(6, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            bottomLine += 2;
            excelAddress = ExcelCellBase.GetAddress(6, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders at columns datum+2, datum+4, datum+6 and datum+7, from row 5 down,
            // separate the groups and draw the block's right edge.
            bottomLine = datum + 2;
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            bottomLine += 2;
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            bottomLine += 2;
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            bottomLine++;
            excelAddress = ExcelCellBase.GetAddress(5, bottomLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottomLine);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar gives the char whose code is datum + 6, and storing it back into the
            // int yields that same number, so bottomLine becomes the block's last column.
            bottomLine = Convert.ToChar(datum + 6);
            // Dotted bottom lines go under every data row except the last one, whose bottom edge
            // is already drawn by the thin outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, bottomLine);
                ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values into rows 7 onward of the block laid out above, with row i + 7
        /// holding entry i of each address's LogValue array. Each group writes guide into its first
        /// column and avg into its second, and entries with bSet false stay blank. Each array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int topLine = 0;
            string excelAddress = string.Empty;
            // topLine holds the group's second column, and datum its first. For address 236 these
            // are columns datum and datum+1.
            topLine = datum;
            topLine++;
            // ContainsKey and then TryGetValue both test the key. The null check after them skips
            // an address whose array was stored as null.
            if (logValues.ContainsKey(236))//운전설정값
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(236, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                excelAddress = ExcelCellBase.GetAddress(i + 7, topLine);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so stepping it by 2 moves to the next group's pair of
            // columns without affecting the caller. Address 237 writes to columns datum+2 and
            // datum+3 of the original position.
            datum += 2;
            topLine = datum + 1;
            if (logValues.ContainsKey(237))//운전설정값
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(237, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                excelAddress = ExcelCellBase.GetAddress(i + 7, topLine);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 238 writes to columns datum+4 and datum+5 of the original position.
            datum += 2;
            topLine = datum + 1;
            if (logValues.ContainsKey(238))//운전설정값
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(238, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                excelAddress = ExcelCellBase.GetAddress(i + 7, topLine);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            // After the third step datum equals the original datum+6. Material temperature writes
            // only avg, into that single column.
            topLine = datum;
            if (logValues.ContainsKey(239))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(239, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, topLine);
                                SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills in the display names of the four trend series in the order GetTrendDataItemAddress
        /// maps to 236 to 239, so list index i pairs with that method's index i. It returns 4, or
        /// -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("material_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its register address. Any index outside 0 to 3 returns
        /// 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            switch (index)
            {
                case 0:
                    address = 236;
                    break;
                case 1:
                    address = 237;
                    break;
                case 2:
                    address = 238;
                    break;
                case 3:
                    address = 239;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Two requests make up one poll cycle. GetPollingData builds them for index 0 and 1, and
        /// CheckRecvData expects their replies back in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read-holding-registers request for controller id: the id, the function
        /// code, then the start address and register count as high-byte-first 16-bit values, then
        /// the CRC of the first six bytes. Index 0 reads DATA_COUNT_100 registers from
        /// CONVERTER_ADDRESS_200, and index 1 reads 69 from CONVERTER_ADDRESS_300. Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort usTemp = 0;
            byte[] btArray = null;
            if (index == 0)
            {
                byte[] sendPacket = new byte[8];
                {
                    sendPacket[0] = id;
                    sendPacket[1] = READ_HOLDING_REGISTER;
                    usTemp = BaseProcessProtocolData.CONVERTER_ADDRESS_200;
                    // BitConverter.GetBytes uses the machine's byte order, which is little-endian
                    // on common x86/x64 hardware, so copying btArray[1] before btArray[0] puts the
                    // high byte first.
                    btArray = BitConverter.GetBytes(usTemp);
                    sendPacket[2] = btArray[1];
                    sendPacket[3] = btArray[0];
                    usTemp = BaseProcessProtocolData.DATA_COUNT_100;
                    btArray = BitConverter.GetBytes(usTemp);
                    sendPacket[4] = btArray[1];
                    sendPacket[5] = btArray[0];
                }

                // The CRC is computed over bytes 0 to 5 before it is appended. Its two bytes are
                // written in the same [1], [0] order as the fields above.
                usTemp = CRC.GetCRC16(sendPacket, 6);
                btArray = BitConverter.GetBytes(usTemp);
                sendPacket[6] = btArray[1];
                sendPacket[7] = btArray[0];
                return sendPacket;
            }
            else if (index == 1)//Warnings
            {
                byte[] sendPacket = new byte[8];
                {
                    sendPacket[0] = id;
                    sendPacket[1] = READ_HOLDING_REGISTER;
                    usTemp = BaseProcessProtocolData.CONVERTER_ADDRESS_300;
                    btArray = BitConverter.GetBytes(usTemp);
                    sendPacket[2] = btArray[1];
                    sendPacket[3] = btArray[0];
                    // 69 registers are requested here, which matches the 69 * 2 + 5 = 143-byte
                    // reply that CheckRecvData accepts as the second packet.
                    usTemp = 69;
                    btArray = BitConverter.GetBytes(usTemp);
                    sendPacket[4] = btArray[1];
                    sendPacket[5] = btArray[0];
                }

                usTemp = CRC.GetCRC16(sendPacket, 6);
                btArray = BitConverter.GetBytes(usTemp);
                sendPacket[6] = btArray[1];
                sendPacket[7] = btArray[0];
                return sendPacket;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies of a poll cycle in the controller's data buffer and returns true
        /// only once the second reply has been added. A reply of the wrong length for its turn
        /// clears the buffer and returns false, so the sequence restarts with the next first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the next reply is treated as the first one of the cycle.
            if (controller.DataBufferingCount == 0)//첫번째 패킷
            {
                // For the first reply, 100 registers of 2 bytes each plus the address, function,
                // byte-count and 2-byte CRC fields come to 205 bytes. The call passes offset 0 and
                // length - 2, leaving off the final two bytes.
                if (length == (100 * 2 + 5))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // For the second reply, 69 * 2 + 5 is 143 bytes. It is stored from offset 3, past
                // the address, function and byte-count bytes, so its header is not stored a second
                // time.
                if (length == (69 * 2 + 5))
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 350 pixels wide: three 100-wide setting/measure groups plus one 50-wide material column,
        /// matching the x offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws one page of the daily log for this controller as a table starting at leftOffset.
        /// It has a 30-high name bar at y 70, group labels at y 100, setting/measure labels at y
        /// 120, and 20-high data rows from y 140. The four column groups are drawn top to bottom
        /// one after another, with townLine reset to topLine between groups.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int townLine = 70;
            int pageWidth = GetPrintPageWidth();
            int pageCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page uses its own row count. Every other page, PageNo 0 included, uses the
            // regular per-page count.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                pageCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo counts from 1, so 0 and 1 both select the first block of records. Example:
            // PageNo 3 becomes 2 and reads entries from 2 * DAILY_REPORT_RECORD_COUNT_PER_PAGE
            // onward.
            if(PageNo != 0)
                PageNo = PageNo - 1;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, townLine, pageWidth, 30, mSFAlignmentCenter);
            townLine += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, townLine, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, townLine, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, townLine, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("material_temper"), g, mNormalFont, leftOffset + 300, townLine, 50, 20, mSFAlignmentCenter);
            townLine += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, townLine, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, townLine, 50, 20, mSFAlignmentCenter);
            townLine += 20;
            int topLine = townLine;
            // An address missing from logValues still gets empty boxes on every row, keeping the
            // grid complete. An address present with a null array draws nothing for that group.
            if (logValues.ContainsKey(236))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(236, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageCount; i++)
                        {
                            // The record index is i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            // The final page also starts at the regular per-page stride, and only
                            // its row count differs.
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, townLine, 50, 20, mSFAlignmentCenter);//running value
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, townLine, 50, 20, mSFAlignmentCenter);//measure value

                            }
                            else
                            {
                                // Unset entries get empty boxes the same size as the text cells,
                                // so the rows keep their grid lines.
                                g.DrawRectangle(Pens.Black, leftOffset, townLine, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, townLine, 50, 20);
                            }
                            townLine += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, townLine, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, townLine, 50, 20);
                    townLine += 20;
                }
            }
            // Each group restarts at the first data row, and only its x offset changes: humidity
            // at +100 and +150, CO₂ at +200 and +250, and material temperature at +300.
            townLine = topLine;
            if (logValues.ContainsKey(237))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(237, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageCount; i++)
                        {
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, townLine, 50, 20, mSFAlignmentCenter);//running value
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, townLine, 50, 20, mSFAlignmentCenter);//measure value

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, townLine, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, townLine, 50, 20);
                            }
                            townLine += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, townLine, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, townLine, 50, 20);
                    townLine += 20;
                }
            }
            townLine = topLine;
            if (logValues.ContainsKey(238))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(238, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageCount; i++)
                        {
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 200, townLine, 50, 20, mSFAlignmentCenter);//running value
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, townLine, 50, 20, mSFAlignmentCenter);//measure value

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, townLine, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 250, townLine, 50, 20);
                            }
                            townLine += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, townLine, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 250, townLine, 50, 20);
                    townLine += 20;
                }
            }
            townLine = topLine;
            if (logValues.ContainsKey(239))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(239, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageCount; i++)
                        {
                            if (values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // Material temperature has only a measure column, so only avg is
                                // drawn here.
                                DrawTextWithRect(values[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, townLine, 50, 20, mSFAlignmentCenter);//measure value
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, townLine, 50, 20);
                            }
                            townLine += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, townLine, 50, 20);
                    townLine += 20;
                }
            }
        }

        #region for Monitoring
        /// <summary>
        /// Creates the detail view and runs InitializeUI before returning it, so the caller gets a
        /// view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_UC1SycleAverageControl(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Builds the initial list item with the four series labels and placeholder readings "-0℃",
        /// "-0%", "-0ppm" and "-0℃". These are the same four series as the trend items and stay
        /// shown until UpdateUIForControllerItem writes real values.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,

                Res2Str("temper"),
                "-0℃",
                Res2Str("humi"),
                "-0%",
                "CO₂",
                "-0ppm",
                Res2Str("material_temper"),
                "-0℃",
                4,
                false,
                false,
                false,
                false);
        }

        /// <summary>
        /// controller is not used; the item resets its own display state.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the item from the joined data buffer. Register 360, which GetControllingString
        /// shows as used or unused, decides whether the first three values appear. When it reads 0
        /// they are hidden and their text is left as it was. Material temperature is rewritten on
        /// every call.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // buffer, usData's companion str and buffer are declared but the values below are read
            // through CalAddress directly from packet.
            byte[] buffer = new byte[2];
            short sData;
            ushort usData;
            string str = string.Empty;

            usData = CalAddress.mGetConverterAddrToUInt16(packet, 360);
            if (usData > 0)
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
                item.IsShowValue3 = true;
                // The reading is taken as signed 16-bit so values below zero keep their sign. Raw
                // -35 shows as -3.5℃ with F1 formatting.
                sData = CalAddress.mGetConverterAddrToInt16(packet, 236);
                item.Value1Current = string.Format("{0:F1}℃", sData * 0.1);
                sData = CalAddress.mGetConverterAddrToInt16(packet, 237);
                item.Value2Current = string.Format("{0:F1}%", sData * 0.1);
                sData = CalAddress.mGetConverterAddrToInt16(packet, 238);
                // CO₂ is shown unscaled, the same way TrendDataLogging stores its slot 2.
                item.Value3Current = string.Format("{0}ppm", sData);
            }
            else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
            }
            sData = CalAddress.mGetConverterAddrToInt16(packet, 239);
            item.Value4Current = string.Format("{0:F1}℃", sData * 0.1);

            // The defrost state comes straight from bit 0x40 of byte 116 of the buffer, not
            // through CalAddress.
            item.IsDefrosting = (packet[116] & 0x40) > 0;
            // The run and warning flags are copied from the controller rather than decoded from
            // packet here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set on every call. NoReplyForControllerItem is the path that resets the item when no
            // reply arrives.
            item.IsConnected = true;
        }
        #endregion

        #region for Total Location
        /// <summary>
        /// Delegates to the shared BaseFPPProcess instance. Nothing in this call is specific to
        /// this controller type.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region for Total Controller
        /// <summary>
        /// Sends the run/stop change through XProtocolManager on register 256, the register
        /// CheckControllerIsRunning reads. It passes the localized run_handling label and the texts
        /// Run and Stop.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 256, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
