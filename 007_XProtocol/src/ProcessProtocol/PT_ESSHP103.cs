/*
 * Handles one controller model polled with Modbus RTU style read requests (function 0x03 plus a
 * CRC). It builds two requests, joins their replies into one buffer, and decodes that buffer into
 * run, warning, defrost and temperature or pressure readings. Those readings feed the controller
 * list item, the floor plan, a trend logger that collects samples per channel and summarises them
 * as max, average and min, and daily reports that are exported to Excel or printed. The thirteen
 * trend channels are register addresses 213–218, 229–232 and 238–240, and every method that logs,
 * summarises, labels, exports or prints them uses the same order, so adding or reordering a
 * channel means changing all of them together. GetControllingString turns a setting that was
 * written back into a "changed" log line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// This class declares no instance fields, so each controller's data reaches these methods only
    /// through the Controller argument or the packet.
    /// </summary>
    internal class PT_ESSHP103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that a thread taking the fast path in Instance never sees a
        /// reference to an object that is only partly built.
        /// </summary>
        private static volatile PT_ESSHP103 _instance = null;
        /// <summary>
        /// This lock object is used only while the single instance is first created.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Uses double-checked lazy creation. The outer test skips the lock once the instance
        /// exists, and the inner test stops a thread that was waiting on the lock from building a
        /// second instance.
        /// </summary>
        public static PT_ESSHP103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHP103();
                }
            }
            return _instance;
        }
        
        /// <summary>
        /// Builds the event-log line for a new value written to a setting register, in the form
        /// "name changed : text". The address decides how the value is shown: enumerated modes
        /// (302, 314) become resource strings, plain numeric settings print the value followed by
        /// the unit, and several groups treat one sentinel value as "unused". An address not
        /// listed, or an enumerated value outside its cases, leaves the result as an empty string
        /// instead of throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                // This is the operation mode: 0, 1 and 2 map to cooling, heating and combined
                // cooling-heating. Any other value returns the empty string.
                case 302:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_heating"));
                    break;
                    
                // These settings always print as a number in default double formatting directly
                // followed by the unit; for example, 7.5 with unit "℃" appears as "7.5℃" after the
                // label.
                case 303: case 304: case 310: case 311: case 312: case 313: case 316: case 318: case 320: case 323:
                case 327: case 328: case 329: case 331: case 332: case 333: case 335: case 336: case 337: case 338:
                case 339: case 340: case 343: case 344: case 345: case 346: case 347: case 348: case 349: case 350:
                case 394: case 395: case 396: case 400: case 401: case 405: case 406: case 407: case 411: case 412:
                case 416: case 417: case 418: case 422: case 423: case 427: case 428: case 429: case 433: case 434: case 439:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For this group, 0 means the setting is switched off and prints the unused text.
                // Any other value, including a negative one, prints as a number with its unit.
                case 306: case 307: case 308: case 309: case 315: case 317: case 319: case 321: case 322: case 324:
                case 353: case 354: case 355: case 356: case 357: case 358: case 359: case 360: case 361: case 364:
                case 371: case 372: case 373: case 374: case 375: case 376: case 377: case 378: case 391: case 392:
                case 393: case 397: case 398: case 399: case 402: case 403: case 404: case 408: case 409: case 410:
                case 413: case 414: case 415: case 419: case 420: case 421: case 424: case 425: case 426: case 430:
                case 431: case 432:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 325 uses -40.1 as its off value. The test is exact equality on a
                // double, so only a value equal to the literal -40.1 prints as unused; -40.0, for
                // example, prints as a number.
                case 325:
                    if (value == -40.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These three registers follow the same pattern, with -1.1 as the value that
                // prints as unused.
                case 326: case 330: case 440:
                    if (value == -1.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 438 uses -50.1 as its off value, again compared by exact equality.
                case 438:
                    if (value == -50.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // This is a three-state setting: 0 prints unused, 1 prints the always2 resource
                // text and 2 prints run. Other values give the empty string.
                case 314:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills items with one entry for each active warning bit in registers 298–301. Each entry
        /// is keyed by a fixed code from 0 to 39, so callers can identify a warning without relying
        /// on its localized text. Returns -1 when items is null and otherwise the number of
        /// entries. The dictionary is cleared first so it reflects only this packet, and since each
        /// key is added at most once per call, Add never meets a duplicate.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            // mGetConverterAddressPos gives the byte position of a register inside data. The
            // second byte (item + 1) carries codes 0–7 and the first byte (item) carries codes
            // 8–15. For example, a second byte of 0x05 adds codes 0 and 2 (pump and fan2).
            int item = Util.CalAddress.mGetConverterAddressPos(298);
            if ((data[item + 1] & 1) > 0) items.Add(0, Res2Str("pump"));
            if ((data[item + 1] & 2) > 0) items.Add(1, Res2Str("fan1"));
            if ((data[item + 1] & 4) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[item + 1] & 8) > 0) items.Add(3, Res2Str("comp"));
            // Some codes use fixed English labels instead of resource lookups, so they read the
            // same in every language.
            if ((data[item + 1] & 16) > 0) items.Add(4, "WFS1");
            if ((data[item + 1] & 32) > 0) items.Add(5, "WFS2");
            if ((data[item + 1] & 64) > 0) items.Add(6, "NPR");
            if ((data[item + 1] & 128) > 0) items.Add(7, Res2Str("cooling_water_outlet_low_temp"));

            if ((data[item] & 1) > 0) items.Add(8, Res2Str("heating_water_out_high_temp"));
            if ((data[item] & 2) > 0) items.Add(9, Res2Str("heating_water_out_low_temp"));
            if ((data[item] & 4) > 0) items.Add(10, Res2Str("cooling_water_outlet_high_temp"));
            if ((data[item] & 8) > 0) items.Add(11, Res2Str("defrost_unstable"));
            if ((data[item] & 16) > 0) items.Add(12, Res2Str("lp_unstable"));
            if ((data[item] & 32) > 0) items.Add(13, Res2Str("oa_inhale_temp_diff"));
            if ((data[item] & 64) > 0) items.Add(14, Res2Str("discharge_temper"));
            if ((data[item] & 128) > 0) items.Add(15, Res2Str("hp"));

            // Register 299 defines only the four lowest bits of its second byte (codes 16–19). Any
            // other bit set in it adds no item.
            item = Util.CalAddress.mGetConverterAddressPos(299);
            if ((data[item + 1] & 1) > 0) items.Add(16, Res2Str("lp"));
            if ((data[item + 1] & 2) > 0) items.Add(17, Res2Str("emergency_hp"));
            if ((data[item + 1] & 4) > 0) items.Add(18, Res2Str("freeze"));
            if ((data[item + 1] & 8) > 0) items.Add(19, "OCS");

            // Register 300 uses all sixteen bits: codes 20–27 come from its second byte and codes
            // 28–35 from its first byte.
            item = Util.CalAddress.mGetConverterAddressPos(300);
            if ((data[item + 1] & 1) > 0) items.Add(20, Res2Str("oa_temper"));
            if ((data[item + 1] & 2) > 0) items.Add(21, "Coil In");
            if ((data[item + 1] & 4) > 0) items.Add(22, "Coil Out");
            if ((data[item + 1] & 8) > 0) items.Add(23, "Comp In");
            if ((data[item + 1] & 16) > 0) items.Add(24, "Comp Out");
            if ((data[item + 1] & 32) > 0) items.Add(25, "DRH");
            if ((data[item + 1] & 64) > 0) items.Add(26, "AI7");
            if ((data[item + 1] & 128) > 0) items.Add(27, "AI8");
            if ((data[item] & 1) > 0) items.Add(28, Res2Str("water_inlet"));
            if ((data[item] & 2) > 0) items.Add(29, Res2Str("water_outlet"));
            if ((data[item] & 4) > 0) items.Add(30, "PHE In");
            if ((data[item] & 8) > 0) items.Add(31, "PHE Out");
            if ((data[item] & 16) > 0) items.Add(32, "MC-8NT PORT5");
            if ((data[item] & 32) > 0) items.Add(33, "MC-8NT PORT6");
            if ((data[item] & 64) > 0) items.Add(34, "MC-8NT PORT7");
            if ((data[item] & 128) > 0) items.Add(35, "MC-8NT PORT8");

            // Register 301 defines four bits, codes 36–39, all in its second byte.
            item = Util.CalAddress.mGetConverterAddressPos(301);
            if ((data[item + 1] & 1) > 0) items.Add(36, Res2Str("hp_sensor"));
            if ((data[item + 1] & 2) > 0) items.Add(37, Res2Str("lp_sensor"));
            if ((data[item + 1] & 4) > 0) items.Add(38, Res2Str("pressure_sensor_comm"));
            if ((data[item + 1] & 8) > 0) items.Add(39, Res2Str("mc8nt_comm"));
            // This count is zero when no defined bit is set, even if other bits in these registers
            // are set.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of the second byte of register 297, the same register that
        /// RunControl passes to ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int item = 0;
            item = Util.CalAddress.mGetConverterAddressPos(297);
            if ((data[item + 1] & 1) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of the eight bytes starting at register 298's position is
        /// non-zero. It tests whole bytes rather than the separate bits that CheckWarningData
        /// names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int item = 0;
            item = Util.CalAddress.mGetConverterAddressPos(298);
            if (data[item] > 0 || data[item + 1] > 0 || data[item + 2] > 0 || data[item + 3] > 0
                || data[item + 4] > 0 || data[item + 5] > 0 || data[item + 6] > 0 || data[item + 7] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Appends one sample per trend channel to controller.loggingDataForStatus, reading from
        /// controller.recent_data. Buffer k here must be the same channel that SummaryTrendData
        /// reports under its k-th address. Raw values are scaled by 0.1, so a raw 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double result;
            // index steps through buffers 0–12 in the same order as SummaryTrendData's address
            // list 213…240.
            int index = 0;
            // Bits 0–5 of recent_data[134] gate the first six channels. Each data index is the
            // trend address minus 200 (13 for 213, 18 for 218), and 134 matches register 334 in
            // the same way; UpdateUIForControllerItem tests bit 0 of register 334 before showing
            // the 213 reading.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // The sample is stored without rounding. SummaryTrendData rounds max, min and
                // average to one decimal later.
                result = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();
            
            // When a channel's enable bit is clear, the else branch empties its buffer instead of
            // skipping it. Its count then drops to zero, samples taken before the bit cleared are
            // lost, and SummaryTrendData leaves that channel out.
            index++;
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                result = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                result = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                result = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                result = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                result = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            // Bits 0–3 of recent_data[235] gate channels 6–9 (addresses 229–232). Index 235
            // matches register 435, whose bits 0 and 1 UpdateUIForControllerItem tests before
            // showing the 229 and 230 readings.
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                result = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                result = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                result = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & 0x08) > 0)
            {
                result = controller.recent_data[32] * 0.1;
                controller.loggingDataForStatus[index].AddValue(result);
            }
            else controller.loggingDataForStatus[index].Clear();

            // The last three channels (238, 239 and 240) have no enable bit. They always receive a
            // sample, rounded here to one decimal; a raw 123, for example, is stored as 12.3.
            index++;
            result = Math.Round(controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(result);
            index++;
            result = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(result);
            index++;
            result = Math.Round(controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(result);
        }

        /// <summary>
        /// Turns the collected buffers into one TrendLogItems record. For each buffer holding at
        /// least one sample, it adds max, average and min, each rounded to one decimal, under that
        /// channel's register address. An empty buffer adds nothing, which also avoids dividing by
        /// a zero count. For example, samples 21.5, 22.0 and 22.6 give max 22.6, min 21.5 and
        /// average 66.1 / 3 = 22.03, stored as 22.0.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double average = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                // The cast forces floating-point division whatever numeric type sum has.
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(213, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(214, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(215, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(216, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(217, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(218, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(229, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(230, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(231, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(232, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(238, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(239, maxValue, average, minValue, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                average = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                average = Math.Round(average, 1);
                items.AddTrendItem(240, maxValue, average, minValue, 0, false);
            }
            // Buffers are cleared and the start time reset only after every channel has been read,
            // so the next summary covers only samples taken after this one. The period restarts
            // even when no item was added.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's daily block into the worksheet starting at column datum, then
        /// moves datum forward by 13, one column per channel, so the next controller's block starts
        /// right after it. Any exception makes it return false, and datum then stays unchanged even
        /// if part of the block was already written.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //일일 Report 출력
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                // The values go into the same columns the layout just labelled, because both
                // methods walk the channels in the same order.
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Thirteen columns are used: datum through datum + 12.
                datum += 13;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the thirteen export columns as a label plus a register address, in the same
        /// channel order used everywhere else.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            var items = new Common.ExcelDraw.ExcelTrenditems[13];
            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 213) { horizontalWidth = 10 };
            items[1] = new Common.ExcelDraw.ExcelTrenditems("Coil In", 214) { horizontalWidth = 10 };
            items[2] = new Common.ExcelDraw.ExcelTrenditems("Coil Out", 215) { horizontalWidth = 10 };
            items[3] = new Common.ExcelDraw.ExcelTrenditems("Comp In", 216) { horizontalWidth = 10 };
            items[4] = new Common.ExcelDraw.ExcelTrenditems("Comp Out", 217) { horizontalWidth = 10 };
            items[5] = new Common.ExcelDraw.ExcelTrenditems("DRH", 218) { horizontalWidth = 10 };
            items[6] = new Common.ExcelDraw.ExcelTrenditems("Water In", 229) { horizontalWidth = 10 };
            items[7] = new Common.ExcelDraw.ExcelTrenditems("Water Out", 230) { horizontalWidth = 10 };
            items[8] = new Common.ExcelDraw.ExcelTrenditems("PHE In", 231) { horizontalWidth = 10 };
            items[9] = new Common.ExcelDraw.ExcelTrenditems("PHE Out", 232) { horizontalWidth = 10 };
            // The last three entries keep the default horizontalWidth, while the ten before them
            // use 10.
            items[10] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("superheat_degree"), 238);
            items[11] = new Common.ExcelDraw.ExcelTrenditems("HP", 239);
            items[12] = new Common.ExcelDraw.ExcelTrenditems("LP", 240);
            var tlItem = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, items);

            return tlItem;
        }


        /// <summary>
        /// Draws the frame of one controller's block. The controller name is merged across row 4, a
        /// heading goes in each column, and borders run from row 4 down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. EPPlus GetAddress takes the row before the column, so
        /// datum, lastrow and firstcol are all column numbers here, whatever their names suggest.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int i, j;
            string address = string.Empty;
            // rowSpan 12 is the offset from datum to the last of the block's 13 columns.
            int rowSpan = 12;
            //Controller Name   
            int lastrow = datum + rowSpan;
            // This covers row 4 from column datum to datum + 12; for example, datum 2 gives
            // "B4:N4".
            address = ExcelCellBase.GetAddress(4, datum, 4, lastrow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //제목
            i = datum;
            // Each heading goes to column i and then i moves on, so heading k sits in column datum
            // + k. This order must match the address order in ExcelPrintDataForDaily.
            ExcelDrawTrendItem(ws, i++, Res2Str("oa_temper"), ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "Coil In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, "Coil Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "Comp In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, "Comp Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "DRH", ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, "Water In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "Water Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, "PHE In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "PHE Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, Res2Str("superheat_degree"), ref excelCellColor4);
            ExcelDrawTrendItem(ws, i++, "HP", ref excelCellColor3);
            ExcelDrawTrendItem(ws, i++, "LP", ref excelCellColor4);

            //Border Around
            lastrow = datum + rowSpan;
            // The outer border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the block and is given by its four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, lastrow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastrow), ExcelBorderStyle.Thin);

            //구분선
            lastrow = datum + rowSpan;
            // Row 5 gets top and bottom lines across the whole block.
            address = ExcelCellBase.GetAddress(5, datum, 5, lastrow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Item Border
            int firstcol = datum;
            firstcol += rowSpan;
            // Row 6 gets a bottom line across the block, from datum to datum + 12.
            address = ExcelCellBase.GetAddress(6, datum, 6, firstcol);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Data Border
            for (i = datum + 1; i < datum + rowSpan; i += 2)
            {
                // The loop visits columns datum + 1, datum + 3, … up to datum + 11. Giving each of
                // them left and right lines from row 5 to the last record row draws a separator
                // between every pair of neighbouring columns in the block.
                address = ExcelCellBase.GetAddress(5, i, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // firstcol again ends up as datum + 12, the block's last column.
            firstcol = Convert.ToChar(datum + rowSpan);
            // Puts dotted bottom lines on record rows 7 through DAILY_REPORT_TOTAL_RECORD_COUNT +
            // 5, leaving the last record row to the thin outer border. With a count of 24, for
            // example, rows 7–29 get dotted lines and row 30 is the outer edge.
            for (j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(j + 7, datum, j + 7, firstcol);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each channel's logged values into column datum + k, matching the headings. It
        /// returns without writing when the worksheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int i;
            string address = string.Empty;

            i = datum;
            ExcelPrintLogValues(ws, logValues, 213, i++);
            ExcelPrintLogValues(ws, logValues, 214, i++);
            ExcelPrintLogValues(ws, logValues, 215, i++);
            ExcelPrintLogValues(ws, logValues, 216, i++);
            ExcelPrintLogValues(ws, logValues, 217, i++);
            ExcelPrintLogValues(ws, logValues, 218, i++);
            ExcelPrintLogValues(ws, logValues, 229, i++);
            ExcelPrintLogValues(ws, logValues, 230, i++);
            ExcelPrintLogValues(ws, logValues, 231, i++);
            ExcelPrintLogValues(ws, logValues, 232, i++);
            ExcelPrintLogValues(ws, logValues, 238, i++);
            ExcelPrintLogValues(ws, logValues, 239, i++);
            ExcelPrintLogValues(ws, logValues, 240, i++);
        }

        /// <summary>
        /// Fills items with the thirteen channel labels in channel order, so position k matches
        /// GetTrendDataItemAddress(k). Returns -1 for a null list and otherwise 13.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("oa_temper"));
            items.Add("Coil In");
            items.Add("Coil Out");
            items.Add("Comp In");
            items.Add("Comp Out");
            items.Add("DRH");
            items.Add("Water In");
            items.Add("Water Out");
            items.Add("PHE In");
            items.Add("PHE Out");
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");
            return items.Count();
        }

        /// <summary>
        /// Maps a channel position from 0 to 12 to its register address. Any other index gives
        /// 0xFFFF, which is not one of the thirteen addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0: address = 213; break;
                case 1: address = 214; break;
                case 2: address = 215; break;
                case 3: address = 216; break;
                case 4: address = 217; break;
                case 5: address = 218; break;
                case 6: address = 229; break;
                case 7: address = 230; break;
                case 8: address = 231; break;
                case 9: address = 232; break;
                case 10: address = 238; break;
                case 11: address = 239; break;
                case 12: address = 240; break;
            }
            return address;
        }
        
        /// <summary>
        /// One polling cycle is two requests, matching the indexes 0 and 1 that GetPollingData
        /// accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: slave id, function 0x03, start register, register count,
        /// then two CRC bytes computed over the first six bytes. Index 0 reads 120 registers from
        /// 200 (200–319) and index 1 reads 121 from 320 (320–440), so together they cover 200–440
        /// without a gap. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // crc is also used as a scratch variable for the start and the count before it holds
            // the checksum.
            ushort crc;
            byte[] packet;
            byte[] data = null;
            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                crc = 200;
                // BitConverter returns bytes in host order, so on a little-endian machine data[1]
                // is the high byte and the field goes out high byte first. For example, 200
                // (0x00C8) becomes 00 C8 and 120 becomes 00 78.
                data = BitConverter.GetBytes((UInt16)crc);
                packet[2] = data[1];
                packet[3] = data[0];

                crc = 120;
                data = BitConverter.GetBytes((UInt16)crc);
                packet[4] = data[1];
                packet[5] = data[0];

                // The checksum covers bytes 0–5 and goes into bytes 6 and 7 in the same data[1],
                // data[0] order as the fields above.
                crc = Util.CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes((UInt16)crc);
                packet[6] = data[1];
                packet[7] = data[0];
                return packet;
            }
            else if (index == 1)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                // The second request starts at 320 (01 40) and asks for 121 registers (00 79).
                crc = 320;
                data = BitConverter.GetBytes((UInt16)crc);
                packet[2] = data[1];
                packet[3] = data[0];

                crc = 121;
                data = BitConverter.GetBytes((UInt16)crc);
                packet[4] = data[1];
                packet[5] = data[0];

                crc = Util.CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes((UInt16)crc);
                packet[6] = data[1];
                packet[7] = data[0];
                return packet;
            }
            return null;
        }

        /// <summary>
        /// Joins the two replies of one polling cycle in the controller's data buffer and returns
        /// true only once the second reply has been added. A 120-register reply is 3 header bytes +
        /// 240 data bytes + 2 CRC bytes = 245, and a 121-register reply is 3 + 242 + 2 = 247.
        /// Replies must arrive in request order: a wrong length in either phase clears the buffer,
        /// and the cycle restarts with the next 245-byte reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // For the first reply, it keeps the header and the 240 data bytes (length - 2 =
                // 243 bytes from offset 0) and drops the last two. It returns false because the
                // second reply is still missing.
                if (length == 245) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 247)
                {
                    // For the second reply, it copies from offset 3, skipping that reply's header,
                    // so its data follows the first reply's data in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }
            return false;
        }
        
        /// <summary>
        /// 650 pixels is thirteen columns of 50 pixels, one per channel.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 650;
        }

        /// <summary>
        /// Draws one controller's page: its name in a 30-pixel band at top 70, then a 40-pixel
        /// heading row of thirteen 50-pixel columns, then each channel's logged values from top 140
        /// in the matching column. Column k starts at leftOffset + 50·k; HP (k = 11), for example,
        /// starts at leftOffset + 550.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil In", g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil Out", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp In", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp Out", g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("DRH", g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water In", g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water Out", g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE In", g, mNormalFont, leftOffset + 400, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE OUt", g, mNormalFont, leftOffset + 450, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 500, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 550, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 600, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 40;
            int offset = topOffset;
            // leftOffset is a value parameter, so moving it one column at a time affects only this
            // call. The headings above use the same 50-pixel steps, so the values line up beneath
            // them.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }

        /// <summary>
        /// Creates this model's detail view and initialises its UI before returning it, so callers
        /// receive a view that is ready to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_ESSHP103(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// The list item shows four values: inlet water, outlet water, outside air and superheat.
        /// Each starts as the "-℃" placeholder until UpdateUIForControllerItem fills it.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("inlet_water_temper"), "-℃", Res2Str("water_outlet_temper"), "-℃", Res2Str("oa_temper"), "-℃", Res2Str("superheat_degree"), "-℃");
        }

        /// <summary>
        /// When there is no reply, the item resets its own display state; the controller argument
        /// is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a reply packet. Values 1 and 2 (registers 229 and 230) show
        /// only while bits 0 and 1 of register 435 are set, and value 3 (register 213) only while
        /// bit 0 of register 334 is set. Value 4 (register 238) is always written. Readings are
        /// signed 16-bit tenths formatted with one decimal, so a raw 235 shows 23.5℃ and a raw -15
        /// shows -1.5℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short value;

            // The enable bits for the two water readings are bits 0 and 1 of the second byte of
            // register 435.
            int pos = Util.CalAddress.mGetConverterAddressPos(435);
            if ((packet[pos + 1] & 0x01) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
                item.Value1Current = string.Format("{0:F1}℃", Convert.ToDouble(value * 0.1));
                item.IsShowValue1 = true;
            }
            else
            {
                // Only IsShowValue1 changes when the reading is disabled, so the earlier text
                // stays in place but is hidden.
                item.IsShowValue1 = false;
            }

            if ((packet[pos + 1] & 0x02) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                item.Value2Current = string.Format("{0:F1}℃", Convert.ToDouble(value * 0.1));
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            pos = Util.CalAddress.mGetConverterAddressPos(334);
            if ((packet[pos + 1] & 0x01) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", Convert.ToDouble(value * 0.1));
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Superheat has no enable bit here and is refreshed on every call.
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);
            item.Value4Current = string.Format("{0:F1}℃", Convert.ToDouble(value * 0.1));

            // The running and warning flags come from the controller's stored state, not from this
            // packet. Defrost is read directly from bit 4 (0x10) of register 297's second byte,
            // the register whose bit 0 is the running flag.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            pos = Util.CalAddress.mGetConverterAddressPos(297);
            item.IsDefrosting = (packet[pos + 1] & 0x10) > 0 ? true : false;
            // Reaching this point means a reply was received, so the item is marked as connected.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is delegated to the FPP_ESSHP101 singleton, which gets the same
        /// controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through XProtocolManager.ChangeBit with register 297 and 1, the register
        /// whose bit 0 CheckControllerIsRunning reads. bRun picks the state, and a localized action
        /// label and the texts "Run" and "Stop" are passed along.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
