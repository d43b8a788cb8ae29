/*
 * Describes one controller model to the XProtocol layer. It covers how to poll the controller over
 * a Modbus-style serial link and how to check and buffer its replies. It also turns the buffered
 * register data into run and alarm flags, change messages, trend logs, list-view text, printed
 * pages and Excel daily reports. GetPollingData builds two read requests, and CheckRecvData
 * accepts the two matching replies in order, buffering them on the controller until the second
 * completes the set. The other methods read that data by register address through Util.CalAddress
 * or through controller.recent_data. Twelve trend items run through the file in one fixed order
 * (addresses 213, 214, 230–235, 241, 221–223), and the trend, Excel and print methods all rely on
 * that order staying aligned.
 */
using System.Collections.Generic;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Common.ExcelDraw;
using System.Linq;
using System;
using XProtocol.FPContainer;
using XProtocol;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller type, used through the shared object from Instance().
    /// Helpers and constants used here without a prefix, such as Res2Str, AccumTrend,
    /// DrawTextWithRect, the fonts and the DAILY_REPORT_* counts, are not declared in this class
    /// and come from BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470PreCoolingMidARPre6After6V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton pattern

        /// <summary>
        /// Marked volatile so a thread that sees a non-null value on the unlocked first check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470PreCoolingMidARPre6After6V101 _instance = null;
        /// <summary>
        /// Lock object used only to serialize creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under the lock stops two threads that both saw null from each creating an
        /// object.
        /// </summary>
        public static PT_HVACDDC470PreCoolingMidARPre6After6V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470PreCoolingMidARPre6After6V101();
                }
            }

            return _instance;
        }

        #endregion

        #region IProcessProtocolData

        /// <summary>
        /// Builds the message for a setting change at a register address, in the form itemName, the
        /// "changed" text, a colon, then the new value as text. The address decides how value is
        /// read. Some groups treat one sentinel as "unused", some map small integer codes to fixed
        /// texts, and the rest print the number followed by itemUnit. Any address not listed, and
        /// any code not matched in a group that has no final else, leaves the result as the empty
        /// string. controller is not read.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retValue = string.Empty;

            // The switch is on the register address alone; itemName and itemUnit are inserted
            // unchanged as the caller passes them.
            switch (address)
            {
                // For this group exactly 0 means unused. For example, value 0 ends the message
                // with the "unused" text, while value 12 with itemUnit "%" ends it with ": 12%".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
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
                case 308:
                case 309:
                case 368:
                case 369:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the unused sentinel is -20.1 instead of 0, so 0 on these two addresses
                // prints as a number. The test is exact floating-point equality, so the sentinel
                // matches only a value equal to the double -20.1.
                case 254:
                case 255:
                    if (value == -20.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same shape as the group above, with -0.1 as the unused sentinel.
                case 256:
                case 257:
                    if (value == -0.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no sentinel, so a value of 0 prints as "0" followed
                // by the unit.
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 372:
                case 373:
                case 374:
                case 375:
                    retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Code mapping for 265: 0 is unused, and 7 and 8 name the two proportional modes.
                // Any other value prints as the number followed by the "step" text instead of
                // itemUnit, so 3 gives "3" and then that text.
                case 265:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 7.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 8.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // 0 is unused and 1 is cooling; every other value, including 2 or a negative
                // number, falls through to the heating text.
                case 266:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same pattern as 265, but the proportional codes here are 2 and 3, so 1 or 4
                // print as steps.
                case 267:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // For 268 the proportional codes are 3 and 4, so 1, 2 and anything from 5 up print
                // as steps.
                case 268:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // On/off settings: only 0 and 1 produce text, and any other value leaves the
                // message empty.
                case 269:
                case 349:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Selects one of ten output functions by code 0–9, and here 0 is a real choice
                // rather than "unused". A value outside 0–9 matches no branch and returns the
                // empty string.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 5.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 6.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 7.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 8.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
                    else if (value == 9.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating"));

                    break;

                // 0 gives the "wl" text and any nonzero value gives the "dehumi" text.
                case 337:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // 0 gives the "sequencial" text and every other value gives the "runtime" text.
                case 339:
                case 341:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));

                    break;

                // Three-way code: 0 is unused, while 1 and 2 pick the "temper" and "pressure"
                // texts; other values return empty.
                case 350:
                case 351:
                case 352:
                    if (value == 0.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2.0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Decodes alarm bits from two status registers into items, keyed 0–31, and returns how
        /// many are set, or -1 when items is null. items is cleared first, so the Add calls never
        /// meet an existing key. Within each register data[pos+1] supplies keys 0–7 and data[pos]
        /// keys 8–15, so a key equals the bit number of a 16-bit word whose high byte is data[pos];
        /// register 246 adds 16. For example, data[pos] = 0x05 at register 245 adds keys 8 and 10.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            else
                items.Clear();

            // mGetConverterAddressPos turns a register address into the byte offset of that
            // register inside data; pos and pos+1 are both read.
            int pos = Util.CalAddress.mGetConverterAddressPos(245);

            // S/F and R/F are stored as literal labels; every other alarm uses a Res2Str text.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, "S/F");

            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, "R/F");

            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("comp5"));

            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp6"));

            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("ai1_sensor"));

            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("ai2_sensor"));

            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("ai3_sensor"));

            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("ai4_sensor"));

            if ((data[pos] & 0x01) > 0)
                items.Add(8, Res2Str("temper_sensor_alarm"));

            if ((data[pos] & 0x02) > 0)
                items.Add(9, Res2Str("humi_sensor_alarm"));

            if ((data[pos] & 0x04) > 0)
                items.Add(10, Res2Str("comp1"));

            if ((data[pos] & 0x08) > 0)
                items.Add(11, Res2Str("comp2"));

            if ((data[pos] & 0x10) > 0)
                items.Add(12, Res2Str("comp3"));

            if ((data[pos] & 0x20) > 0)
                items.Add(13, Res2Str("comp4"));

            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("heater"));

            if ((data[pos] & 0x80) > 0)
                items.Add(15, Res2Str("humidifier1"));

            // Second alarm register; its bits continue the key numbering from 16 in the same byte
            // order.
            pos = Util.CalAddress.mGetConverterAddressPos(246);

            if ((data[pos + 1] & 0x01) > 0)
                items.Add(16, Res2Str("wl"));

            if ((data[pos + 1] & 0x02) > 0)
                items.Add(17, Res2Str("humidifier2"));

            if ((data[pos + 1] & 0x04) > 0)
                items.Add(18, Res2Str("humidifier3"));

            if ((data[pos + 1] & 0x08) > 0)
                items.Add(19, Res2Str("low_temper"));

            if ((data[pos + 1] & 0x10) > 0)
                items.Add(20, Res2Str("high_temper"));

            if ((data[pos + 1] & 0x20) > 0)
                items.Add(21, Res2Str("low_humi"));

            if ((data[pos + 1] & 0x40) > 0)
                items.Add(22, Res2Str("high_humi"));

            if ((data[pos + 1] & 0x80) > 0)
                items.Add(23, Res2Str("water_supply"));

            if ((data[pos] & 0x01) > 0)
                items.Add(24, Res2Str("dp"));

            if ((data[pos] & 0x02) > 0)
                items.Add(25, Res2Str("comm"));

            if ((data[pos] & 0x04) > 0)
                items.Add(26, Res2Str("oa_temperhumi_sensor"));

            if ((data[pos] & 0x08) > 0)
                items.Add(27, Res2Str("ea_temperhumi_sensor"));

            if ((data[pos] & 0x10) > 0)
                items.Add(28, Res2Str("mix_temperhumi_sensor"));

            if ((data[pos] & 0x20) > 0)
                items.Add(29, Res2Str("humidifier4"));

            if ((data[pos] & 0x40) > 0)
                items.Add(30, Res2Str("humidifier5"));

            if ((data[pos] & 0x80) > 0)
                items.Add(31, Res2Str("mix_humi_sensor"));

            // Count() here is the LINQ extension over the dictionary, so it equals the number of
            // alarm keys added above.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of data[pos+1] for register 244; every other bit of that
        /// register is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            var pos = Util.CalAddress.mGetConverterAddressPos(244);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's position is
        /// nonzero. It is therefore true whenever CheckWarningData would find a bit in register
        /// 245, and also for any bit in the two bytes after it.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(245);

            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Feeds one sample per trend slot into the trend accumulators, with slots 0–11 in the same
        /// order as GetTrendDataItemAddress. Each AccumTrend call names a recent_data index, a 0.1
        /// scale and the slot. The indices pair with addresses used elsewhere in this class at an
        /// offset of 200, such as 13 with 213 and 30 with 230. Slots 0 and 1 are always sampled;
        /// the others are sampled only while their enable word is greater than zero, and otherwise
        /// InitTrend is called for that slot.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);

            // recent_data[153] enables both slots 2 and 3, and 154 and 155 gate the next two pairs
            // the same way. These indices pair with registers 353–355, which
            // UpdateUIForControllerItem uses to show or hide the matching values.
            if (controller.recent_data[153] > 0)
                AccumTrend(controller, 30, 0.1, 2);
            else
                InitTrend(controller, 2);

            if (controller.recent_data[153] > 0)
                AccumTrend(controller, 31, 0.1, 3);
            else
                InitTrend(controller, 3);

            if (controller.recent_data[154] > 0)
                AccumTrend(controller, 32, 0.1, 4);
            else
                InitTrend(controller, 4);

            if (controller.recent_data[154] > 0)
                AccumTrend(controller, 33, 0.1, 5);
            else
                InitTrend(controller, 5);

            if (controller.recent_data[155] > 0)
                AccumTrend(controller, 34, 0.1, 6);
            else
                InitTrend(controller, 6);

            if (controller.recent_data[155] > 0)
                AccumTrend(controller, 35, 0.1, 7);
            else
                InitTrend(controller, 7);

            // From here each enable word gates a single slot: 149 gates slot 8, and 150 to 152
            // gate slots 9 to 11.
            if (controller.recent_data[149] > 0)
                AccumTrend(controller, 41, 0.1, 8);
            else
                InitTrend(controller, 8);

            if (controller.recent_data[150] > 0)
                AccumTrend(controller, 21, 0.1, 9);
            else
                InitTrend(controller, 9);

            if (controller.recent_data[151] > 0)
                AccumTrend(controller, 22, 0.1, 10);
            else
                InitTrend(controller, 10);

            if (controller.recent_data[152] > 0)
                AccumTrend(controller, 23, 0.1, 11);
            else
                InitTrend(controller, 11);
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into a TrendLogItems record. It then
        /// clears the controller's logging buffer and stamps first_data_logging_time with the
        /// current time, so the next period starts empty. The statistics must be taken before
        /// ClearLoggingBuffer runs. Only the first two items pass a setting value, scaled from
        /// recent_data[59] and [60] by 0.1 (raw 235 gives 23.5), with the flag true; the rest pass
        /// 0 and false.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // A new record is created on each call, so nothing carries over from the previous
            // summary.
            Common.TrendLogItems trendLog = new Common.TrendLogItems(controller);

            StatTrendData(controller, trendLog, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, trendLog, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, trendLog, 230, 2, 1, 0, false);
            StatTrendData(controller, trendLog, 231, 3, 1, 0, false);
            StatTrendData(controller, trendLog, 232, 4, 1, 0, false);
            StatTrendData(controller, trendLog, 233, 5, 1, 0, false);
            StatTrendData(controller, trendLog, 234, 6, 1, 0, false);
            StatTrendData(controller, trendLog, 235, 7, 1, 0, false);
            StatTrendData(controller, trendLog, 241, 8, 1, 0, false);
            StatTrendData(controller, trendLog, 221, 9, 1, 0, false);
            StatTrendData(controller, trendLog, 222, 10, 1, 0, false);
            StatTrendData(controller, trendLog, 223, 11, 1, 0, false);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }

        /// <summary>
        /// Writes one controller's block into a daily report sheet starting at column datum. On
        /// success it moves datum on so the next call places its block beside this one. Any
        /// exception inside layout or data writing returns false and leaves datum unchanged,
        /// although cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // 14 matches the columns datum to datum + 13 that ExcelBaseLayoutForDaily formats.
                datum += 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export columns. Temperature and humidity each get a setting and a
        /// measure entry on the same address, told apart by the bool. The ten remaining items get
        /// one column each with horizontalWidth 10. The order matches GetTrendDataItems and
        /// GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var controllerName = controller.Name;

            ExcelTrendGroup excelTrendData = new ExcelTrendGroup(controllerName,
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelTrenditem(Res2Str("measure"), 213, false)),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelTrenditem(Res2Str("measure"), 214, false)),
                new ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10d },
                new ExcelTrenditems(Res2Str("pre_temper"), 241) { horizontalWidth = 10d },
                new ExcelTrenditems("AI2", 221) { horizontalWidth = 10d },
                new ExcelTrenditems("AI3", 222) { horizontalWidth = 10d },
                new ExcelTrenditems("AI4", 223) { horizontalWidth = 10d }
                );

            return excelTrendData;
        }

        /// <summary>
        /// Draws the fixed header and borders of one controller block. ExcelCellBase.GetAddress
        /// takes the row first and the column second, so the variables named firstRow and lastRow
        /// here hold column numbers. The block spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
        /// and columns datum to datum + 13. Row 4 holds the controller name, row 5 the item labels,
        /// row 6 the setting and measure subheaders, and the rows below the values from
        /// ExcelPrintDataForDaily.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            string addressRange = string.Empty;

            int lastRow = datum + 13;
            // Row 4, merged across all 14 columns of the block, holds the controller name.
            addressRange = ExcelCellBase.GetAddress(4, datum, 4, lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature label is merged over columns datum and datum+1 of row 5 because it
            // has both a setting and a measure column beneath it; with datum 7 it covers columns
            // 7–8.
            int firstRow = datum;
            lastRow = ++firstRow;
            addressRange = ExcelCellBase.GetAddress(5, datum, 5, lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Humidity takes the next pair of columns, datum+2 and datum+3.
            firstRow = lastRow + 1;
            lastRow = firstRow;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 5, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each item has only a measured value, so its label is merged down over rows
            // 5 and 6 in a single column. Each item advances one column, from oa_temper at datum+4
            // through AI4 at datum+13.
            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("pre_temper"));

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            firstRow = lastRow + 1;
            addressRange = ExcelCellBase.GetAddress(5, firstRow, 6, ++lastRow);
            ws.Cells[addressRange].Merge = true;
            SetExcelText(ws, addressRange, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            // Row 6 subheaders for the two paired items read setting, measure, setting, measure in
            // columns datum to datum+3, and each of those columns is set to width 6.63.
            int tableFirstRow = datum;
            int tableLastRow = tableFirstRow;

            addressRange = ExcelCellBase.GetAddress(6, datum);
            SetExcelText(ws, addressRange, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tableLastRow).Width = 6.63;

            addressRange = ExcelCellBase.GetAddress(6, ++tableLastRow);
            SetExcelText(ws, addressRange, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tableLastRow).Width = 6.63;

            addressRange = ExcelCellBase.GetAddress(6, ++tableLastRow);
            SetExcelText(ws, addressRange, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tableLastRow).Width = 6.63;

            addressRange = ExcelCellBase.GetAddress(6, ++tableLastRow);
            SetExcelText(ws, addressRange, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tableLastRow).Width = 6.63;

            lastRow = datum + 13;
            // Outline of the whole block, passed as the corner cells at rows 4 and 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum and datum + 13.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, lastRow), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow), ExcelBorderStyle.Thin);

            lastRow = datum + 13;
            // Thin lines above and below the label row across the block.
            addressRange = ExcelCellBase.GetAddress(5, datum, 5, lastRow);
            ws.Cells[addressRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lastRow = datum;
            lastRow += 13;
            // Thin line under the subheader row, separating the headers from the data.
            addressRange = ExcelCellBase.GetAddress(6, datum, 6, lastRow);
            ws.Cells[addressRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Vertical rules, each set on one column from row 6 (or 5) down to the last data row.
            // A dotted line at datum+1 separates temperature setting from measure, a thin line at
            // datum+2 separates temperature from humidity, and a dotted line at datum+3 splits
            // humidity's two columns.
            lastRow = datum + 1;
            addressRange = ExcelCellBase.GetAddress(6, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            lastRow = datum + 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            lastRow = datum + 3;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            // The right edge of datum+3, and both edges of every second column after it (datum+5,
            // +7, +9, +11), give a thin line between each single-column item. datum+13 gets only
            // its left edge, because the outline draws its right.
            ws.Cells[addressRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lastRow += 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lastRow += 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lastRow += 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lastRow += 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lastRow += 2;
            addressRange = ExcelCellBase.GetAddress(5, lastRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, lastRow);
            ws.Cells[addressRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted lines go under each data row from row 7 to row 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the last data row is left to the block outline.
            lastRow = datum + 13;
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addressRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, lastRow);
                ws.Cells[addressRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block; each ExcelPrintLogValues call gets an address and a
        /// column, despite the variable name row. Temperature and humidity pass true and advance
        /// two columns for their setting and measure pair, while every other item advances one. The
        /// column sequence must match the labels laid out by ExcelBaseLayoutForDaily. A null sheet
        /// or null log writes nothing and returns without error.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string addressRange = string.Empty;

            var row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 214, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 230, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 231, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 232, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 233, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 234, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 235, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 241, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 221, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 222, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 223, row, false);
        }

        /// <summary>
        /// Fills items with the display names of the twelve trend slots, index for index with
        /// GetTrendDataItemAddress. It returns 12, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            else
                items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("pre_temper"));
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot index to its register address. Any index outside 0–11 returns 65535,
        /// which is none of the addresses used here.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retValue = 65535;

            if (index == 0)
                retValue = 213;
            else if (index == 1)
                retValue = 214;
            else if (index == 2)
                retValue = 230;
            else if (index == 3)
                retValue = 231;
            else if (index == 4)
                retValue = 232;
            else if (index == 5)
                retValue = 233;
            else if (index == 6)
                retValue = 234;
            else if (index == 7)
                retValue = 235;
            else if (index == 8)
                retValue = 241;
            else if (index == 9)
                retValue = 221;
            else if (index == 10)
                retValue = 222;
            else if (index == 11)
                retValue = 223;

            return retValue;
        }

        /// <summary>
        /// Two requests make up each poll cycle, indices 0 and 1 of GetPollingData, and
        /// CheckRecvData expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read request (function 3): slave id, function, start
        /// address, register count and CRC. BitConverter returns the low byte first on a
        /// little-endian host, so taking [1] then [0] writes each 16-bit field high byte first.
        /// Index 0 reads 100 registers from 200 (200–299) and index 1 reads 91 from 300 (300–390).
        /// Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] addrBuffer = null;

            if (index == 0)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;
                addr = 200;	// Address
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[2] = addrBuffer[1];
                data[3] = addrBuffer[0];

                addr = 100;	// address count
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[4] = addrBuffer[1];
                data[5] = addrBuffer[0];

                // The CRC covers the first six bytes, and its two bytes are stored in the same
                // [1], [0] order as the other fields.
                addr = Util.CRC.GetCRC16(data, 6);
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[6] = addrBuffer[1];
                data[7] = addrBuffer[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;
                addr = 300;	// Address
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[2] = addrBuffer[1];
                data[3] = addrBuffer[0];

                addr = 91;	// address count
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[4] = addrBuffer[1];
                data[5] = addrBuffer[0];

                addr = Util.CRC.GetCRC16(data, 6);
                addrBuffer = System.BitConverter.GetBytes(addr);
                data[6] = addrBuffer[1];
                data[7] = addrBuffer[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Assembles the two poll replies into the controller's data buffer and returns true once
        /// both are in. With nothing buffered, a reply must be 205 bytes: 3 header bytes, 100
        /// registers × 2 = 200 data bytes and 2 CRC bytes. It is buffered from offset 0 with length
        /// - 2 (203), which drops the CRC. The next reply must be 187 bytes (3 + 91 × 2 + 2) and is
        /// buffered from offset 3, past its header, with length - 3. Any other length clears the
        /// buffer so the pair starts over.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Frame contents and CRC are not checked here, only lengths; false is returned
                // both after the first reply and after a rejected one.
                if (length == 187)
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
        /// 1000 units: two 100-wide columns for temperature and humidity plus ten 80-wide columns
        /// (2 × 100 + 10 × 80 = 1000), matching the x offsets in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 1000;
        }

        /// <summary>
        /// Draws one printed page for the controller. It places a 30-high name bar at y 70, item
        /// labels at y 100, setting and measure subheaders at y 120, and from y 140 one column of
        /// logged values per item. Columns run left to right in trend slot order: 100 wide for the
        /// two setting-and-measure items and 80 wide for the rest.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y_offset = 70;
            int nWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, nWidth, 30, mSFAlignmentCenter);

            y_offset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y_offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y_offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 280, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 360, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 440, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 520, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 600, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("pre_temper"), g, mNormalFont, leftOffset + 680, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 760, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 840, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 920, y_offset, 80, 20, mSFAlignmentCenter);

            y_offset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 280, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 360, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 440, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 520, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 680, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 760, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 840, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 920, y_offset, 80, 20, mSFAlignmentCenter);

            y_offset += 20;
            var org_offset = y_offset;
            // leftOffset advances after each column by that column's width. PrintLogDataItem
            // handles the two paired columns, and PrintLogDataItem80 handles the 80-wide ones.
            PrintLogDataItem(g, 213, logValues, leftOffset, y_offset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, y_offset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem80(g, 230, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 231, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 232, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 233, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 234, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 235, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 241, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 221, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 222, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 223, logValues, leftOffset, y_offset, false, PageNo);
        }

        /// <summary>
        /// Draws one 80-wide column of 20-high cells for an address on page PageNo. Pages are
        /// numbered from 1 and converted to a zero-based index, so record i on the page is items[i
        /// + index × DAILY_REPORT_RECORD_COUNT_PER_PAGE]. Page 2 therefore starts at record
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. The page numbered DAILY_REPORT_PAGE_COUNT draws
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE records instead. bUseSetup is not read.
        /// </summary>
        protected void PrintLogDataItem80(Graphics g, ushort address, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            int itemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                itemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo 0 is left as 0, so it reads the same records as page 1.
            if (PageNo != 0)
                PageNo--;

            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue(address, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < itemCount; i++)
                        {
                            // A record with bSet draws its avg inside the cell; an unset record
                            // draws an empty bordered cell, so the grid stays complete.
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 80, 20);
                            }

                            y_offset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for this address the column is still drawn as empty cells, while a
                // null array stored under the key draws nothing.
                for (int i = 0; i < itemCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 80, 20);
                    y_offset += 20;
                }
            }
        }

        /// <summary>
        /// Creates the detail view for this controller and runs InitializeUI before handing it
        /// back.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC470PreCoolingMidARPre6After6V101(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// List entry with four value slots and placeholder texts, which UpdateUIForControllerItem
        /// replaces from packet data.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                    Res2Str("temper_humi2"), "-0℃ / -0%",
                                                    Res2Str("oa_temper"), "-0℃",
                                                    Res2Str("ea_temper"), "-0℃",
                                                    Res2Str("mix_temp"), "-0℃", 4,
                                                    false, false, false);
        }

        /// <summary>
        /// On a missed reply the item resets its own values; controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a reply packet. Each value is read as a signed 16-bit
        /// register and scaled by 0.1 to one decimal, so raw 235 at 213 and 550 at 214 give "23.5℃
        /// / 55.0%". Values 2 to 4 (registers 230, 232, 234) are hidden when registers 353, 354 and
        /// 355, read with the high bit ignored, are zero. Running and warning flags are copied from
        /// the controller, and IsConnected is set because a packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            short data = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);

            item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", data * 0.1);

            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", data * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;


            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", data * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", data * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan rendering is handed to the shared FPP_HVDDC470PreCoolingV120 instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_HVDDC470PreCoolingV120.Instance.UpdateFPP(panel, controller, packet);
        }

       /// <summary>
       /// Start and stop go through ChangeBit on register 244, the same register whose bit 0x01
       /// CheckControllerIsRunning reads, with the "run_handling" text and the Run/Stop strings
       /// passed along.
       /// </summary>
       public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the PC clock into the controller as a function 16 packet starting at register
        /// 200. The fields are hour, minute, second, day, month, year minus 2000 and a weekday
        /// number with Sunday as 0. If GetFC16Packet returns null, nothing is sent.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            // DateTime.Now is read once, so all seven fields come from the same moment.
            DateTime now = DateTime.Now;
            byte[] sendBytes = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year-2000, DayOfWeekToInt(now.DayOfWeek) });

            if (sendBytes == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, sendBytes, sendBytes.Length);
        }

        /// <summary>
        /// Sunday through Saturday map to 0–6, the same numbers as the DayOfWeek values; any other
        /// value maps to 0.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch(dow)
            {
                case DayOfWeek.Sunday : return 0;
                case DayOfWeek.Monday : return 1;
                case DayOfWeek.Tuesday : return 2;
                case DayOfWeek.Wednesday : return 3;
                case DayOfWeek.Thursday : return 4;
                case DayOfWeek.Friday : return 5;
                case DayOfWeek.Saturday : return 6;
                default : return 0;
            }
        }
        #endregion
    }
}
