/*
 * Adapts one controller model to the shared process-protocol interface. It builds two Modbus RTU
 * read requests (function 3) and joins their two replies into the controller's buffer. It then
 * turns the buffered bytes into alarm lists, run and warning flags, list-view text and change-log
 * messages. Nine measured values follow one fixed order throughout: TrendDataLogging folds each
 * poll into per-slot max, min, sum and count on the Controller, SummaryTrendData turns those into
 * a TrendLogItems keyed by register address and clears them, and the Excel and print exporters lay
 * stored averages out by the same addresses. The slot order, the address list, the labels and the
 * report column positions must therefore be edited together, and one shared instance is handed out
 * by Instance().
 */
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Util;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Facilities;
using XControls;
using System.Windows.Documents;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XLanguage;
using XProtocol.DetailView;
using System.Drawing;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using FontStyle = System.Windows.FontStyle;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Label = System.Windows.Controls.Label;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Media.Animation;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares only the two static fields behind the shared instance. Everything that varies per
    /// controller is read from or written to the Controller, packet or collection passed into each
    /// method, so one instance can serve every controller of this model.
    /// </summary>
    public class PT_WDDDC470CyviTixV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference outside the lock also sees
        /// the fully constructed object.
        /// </summary>
        private static volatile PT_WDDDC470CyviTixV110 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test runs under syncRoot and stops two threads that both saw null from each
        /// creating an instance. Every call after the first returns the same object.
        /// </summary>
        public static PT_WDDDC470CyviTixV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_WDDDC470CyviTixV110();
                }
            }

            return _instance;
        }
        public PT_WDDDC470CyviTixV110()
        {
        }

        /// <summary>
        /// Builds the change-log line for a write to one setting register. The address picks a
        /// group, and the group decides whether value is printed as a number with itemUnit or
        /// replaced by a localized word from Res2Str. The controller argument is not used.
        /// Comparisons are exact on the double value, so a value such as 0.5 at an address that
        /// only knows 0 and 1 matches no branch.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msg = string.Empty;
            switch (address)
            {
                
                // Plain numeric settings append the value and unit directly. For example, itemName
                // "X", value 25 and unit "℃" give "X <changed> : 25℃", where <changed> is the
                // Res2Str text.
                case 258:
                case 259:
                case 260:
                case 305:
                case 306:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 334:
                case 335:
                case 336:
                case 337:
                case 342:
                case 343:
                case 355:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In these numeric settings, 0 stands for the unused state. Value 0 prints the
                // "unused" text instead of "0" and its unit, and any other value prints as a
                // number with the unit.
                case 248:
                case 249:
                case 250:
                case 251:
                case 253:
                case 261:
                case 262:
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
                case 351:
                case 353:
                case 354:
                case 356:
                case 357:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-state setting with no unit: 0 prints "unused" and every other value prints
                // "used".
                case 365:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Here the unused marker is -201 rather than 0, so 0 is an ordinary value and
                // prints as "0" plus the unit.
                case 254:
                case 255:
                    if (value == -201)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the unused marker is -1, so 0 and all other values print as numbers with
                // the unit.
                case 256:
                case 257:
                    if (value == -1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A choice of three: 0, 1 and 2 map to the unused, temperature and humidity words.
                // Any other value leaves msg empty.
                case 318:
                case 319:
                case 320:
                case 321:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;
                // 0 prints the manual word and 1 prints the auto word; other values give an empty
                // message.
                case 344:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // The format string puts a literal digit after the sensor word, so 0 prints sensor
                // 1 and 1 prints sensor 2. The digit itself is not localized.
                case 345:
                case 346:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("sensor"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("sensor"));
                    break;
                // Same pattern, with a trailing digit after each localized word. Values other than
                // 0 and 1 leave msg empty.
                case 347:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("temper_humi"));
                    break;
                // 0 prints the fixed text ON/OFF, which is not passed through Res2Str, and 1
                // prints the proportion word.
                case 350:
                    if (value == 0)
                        msg = string.Format("{0} {1} : ON/OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                // 0, 1 and 2 map to the unused, time and temperature words; other values fall
                // through with msg empty.
                case 352:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
            }
            // An empty string means no message was produced: either the address is in no case
            // list, or the value matched none of that group's branches.
            return msg;
        }
        /// <summary>
        /// Decodes the alarm bits into items, keyed 0 to 22, each with its label, and returns how
        /// many are set. It returns -1 only when items is null. Because data is indexed directly,
        /// it must reach past the positions CalAddress returns for registers 245 and 246.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so entries from an earlier call never remain. This also means no Add
            // below can hit a duplicate key.
            items.Clear();
            // Register 245 occupies two bytes. The byte at position+1 is read first and supplies
            // keys 0 to 7, one per bit from 0x01 up to 0x80.
            int nindex = Util.CalAddress.mGetConverterAddressPos(245)+1;

            if ((data[nindex] & 0x01) > 0)
                items.Add(0, Res2Str("air_blower"));            
            if ((data[nindex] & 0x02) > 0)
                items.Add(1, Res2Str("comp"));                
            if ((data[nindex] & 0x04) > 0)
                items.Add(2, Res2Str("lp"));              
            if ((data[nindex] & 0x08) > 0)
                items.Add(3, Res2Str("hp"));                
            if ((data[nindex] & 0x10) > 0)
                items.Add(4, Res2Str("comp_overheat")); 
            if ((data[nindex] & 0x20) > 0)
                items.Add(5, Res2Str("temper_damper"));                
            if ((data[nindex] & 0x40) > 0)
                items.Add(6, Res2Str("humi_damper"));
            if ((data[nindex] & 0x80) > 0)
                items.Add(7, Res2Str("humidify"));

            // Steps back to the register's other byte, whose bits 0x01 to 0x80 supply keys 8 to
            // 15. For example, a byte of 0x05 adds keys 8 and 10.
            nindex--;

            if ((data[nindex] & 0x01) > 0)
                items.Add(8, Res2Str("dehumi"));
            if ((data[nindex] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[nindex] & 0x04) > 0)
                items.Add(10, Res2Str("low_temper"));
            if ((data[nindex] & 0x08) > 0)
                items.Add(11, Res2Str("high_temper"));
            if ((data[nindex] & 0x10) > 0)
                items.Add(12, Res2Str("low_humi"));
            if ((data[nindex] & 0x20) > 0)
                items.Add(13, Res2Str("high_humi"));
            if ((data[nindex] & 0x40) > 0)
                items.Add(14, Res2Str("sensor1_temper"));
            if ((data[nindex] & 0x80) > 0) 
                items.Add(15, Res2Str("sensor1_humi"));

            // For register 246, only the byte at position+1 is read, and only its bits 0x01 to
            // 0x40, giving keys 16 to 22. Bit 0x80 of that byte and the register's other byte are
            // not read.
            nindex = Util.CalAddress.mGetConverterAddressPos(246) + 1;

            if ((data[nindex] & 0x01) > 0)
                items.Add(16, Res2Str("sensor2_temper"));
            if ((data[nindex] & 0x02) > 0)
                items.Add(17, Res2Str("sensor2_humi"));
            if ((data[nindex] & 0x04) > 0)
                items.Add(18, Res2Str("discharge1_sensor"));
            if ((data[nindex] & 0x08) > 0)
                items.Add(19, Res2Str("discharge2_sensor"));
            if ((data[nindex] & 0x10) > 0)
                items.Add(20, Res2Str("discharge1_overheat"));
            if ((data[nindex] & 0x20) > 0)
                items.Add(21, Res2Str("discharge2_overheat"));
            // This label is a literal string rather than a Res2Str lookup, so it does not change
            // with the selected language.
            if ((data[nindex] & 0x40) > 0)
                items.Add(22, "과냉센서");

            // The result is the number of set bits among the 23 checked, so it ranges from 0 to
            // 23.
            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of byte 92 of data; the other bits of that byte do not affect the
        /// result.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Any nonzero byte among 93 to 96 makes the controller count as warning. The individual
        /// bits are not decoded here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds the current reading of each of the nine trend slots to the Controller's
        /// loggingDataForStatus accumulators, which must hold at least nine entries. Each slot
        /// takes one recent_data element scaled by 0.1. The element index plus 200 equals the
        /// register address that SummaryTrendData later reports for that slot, for example
        /// recent_data[28] for 228.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int wndex = 0;
            // Raw readings are in tenths, so a stored 235 becomes 23.5.
            value = (controller.recent_data[28]) * 0.1;
            // The first sample of a period seeds max, min and sum. This keeps min from sticking at
            // a leftover 0 when all readings are positive.
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                // Later samples only widen max and min and add to sum. With samples 23.5, 24.1 and
                // 22.9, the slot ends with max 24.1, min 22.9, sum 70.5 and count 3.
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            // count grows on both paths. SummaryTrendData divides sum by it and skips the slot
            // while it is 0.
            controller.loggingDataForStatus[wndex].count++;

            // Slot 1 is recent_data[29], reported as 229. The remaining slots repeat the same
            // seed-or-update steps.
            wndex = 1;
            value = (controller.recent_data[29]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            // Slots 2 and 3 read recent_data[13] and [14], reported as 213 and 214.
            wndex = 2;
            value = (controller.recent_data[13]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            wndex = 3;
            value = (controller.recent_data[14]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            // Slots 4 and 5 read recent_data[26] and [27], reported as 226 and 227.
            wndex = 4;
            value = (controller.recent_data[26]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            wndex = 5;
            value = (controller.recent_data[27]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            // Slots 6, 7 and 8 read recent_data[20], [21] and [22], reported as 220, 221 and 222.
            wndex = 6;
            value = (controller.recent_data[20]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            wndex = 7;
            value = (controller.recent_data[21]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;

            wndex = 8;
            value = (controller.recent_data[22]) * 0.1;
            if (controller.loggingDataForStatus[wndex].count == 0)
            {
                controller.loggingDataForStatus[wndex].max = value;
                controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[wndex].max)
                    controller.loggingDataForStatus[wndex].max = value;
                if (value < controller.loggingDataForStatus[wndex].min)
                    controller.loggingDataForStatus[wndex].min = value;
                controller.loggingDataForStatus[wndex].sum += value;
            }
            controller.loggingDataForStatus[wndex].count++;
        }
        /// <summary>
        /// Closes a logging period. For each slot with at least one sample, it adds a trend item
        /// under the slot's register address with the rounded max, average and min. It then clears
        /// the accumulators and restarts the period clock. Slots with no samples are left out
        /// rather than reported as 0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double fMax = 0;
            double fMin = 0;
            double fValue = 0;

            // The result is built fresh on each call, so items from an earlier period never carry
            // over.
            TrendLogItems tem_items = new TrendLogItems(controller);
            //---------------------------------------------------------------------------
            int index = 0;
            // A slot with count 0 is skipped entirely, which also keeps the division below from
            // dividing by zero.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                // The average is sum over count, rounded to one decimal after the division. With
                // sum 70.5 and count 3 it is 23.5. Max and min are rounded the same way.
                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                // For the two control slots, the fifth argument comes from recent_data[58] or [59]
                // scaled by 0.1, and true is passed with it. That value is read once at summary
                // time, not accumulated over the period.
                tem_items.AddTrendItem((ushort)228, fMax, fValue, fMin, controller.recent_data[58]*0.1 , true);
            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)229, fMax, fValue, fMin, controller.recent_data[59] * 0.1, true);
            }

            index = 2;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                // Single-value slots pass 0 and false for the extra value, matching the
                // single-address entries in ExcelExportTemplate.
                tem_items.AddTrendItem((ushort)213, fMax, fValue, fMin, 0, false);
            }

            index = 3;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)214, fMax, fValue, fMin, 0, false);
            }

            index = 4;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)226, fMax, fValue, fMin, 0, false);
            }

            index = 5;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)227, fMax, fValue, fMin, 0, false);
            }

            index = 6;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)220, fMax, fValue, fMin, 0, false);
            }

            index = 7;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)221, fMax, fValue, fMin, 0, false);
            }

            index = 8;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                fMax = controller.loggingDataForStatus[index].max;
                fMax = Math.Round(fMax, 1);

                fMin = controller.loggingDataForStatus[index].min;
                fMin = Math.Round(fMin, 1);

                fValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                fValue = Math.Round(fValue, 1);

                tem_items.AddTrendItem((ushort)222, fMax, fValue, fMin, 0, false);
            }
            // Cleared only after all nine slots have been read, so every item describes the same
            // period. first_data_logging_time then marks the start of the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tem_items;
        }
        /// <summary>
        /// Each controller takes a block of 11 worksheet columns starting at datum. datum advances
        /// only when the layout and the data were both written. On an exception the method returns
        /// false and leaves datum unchanged, so the next controller reuses the same columns.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout is written before the data. If the data step throws, the layout cells
            // already written stay in the sheet under the unadvanced datum.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // 11 is the width of one block: columns datum to datum+10.
                datum += 11;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The nine entries must stay in the same order as the trend slots, GetTrendDataItems and
        /// GetTrendDataItemAddress. The two control entries map to two report columns each, so
        /// together the entries fill the 11 columns per controller.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string k1 = controller.Name;
            ExcelDraw.ExcelTrendGroup t_items;
            // The order matches slots 0 to 8. Each control entry lists its address twice: once
            // flagged true for the setting column and once false for the measured column. The
            // other seven entries name one address each.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[9]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)228, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)228, false)),
                new ExcelDraw.ExcelTrenditems(Res2Str("control_humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)229, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)229, false)),
                new ExcelDraw.ExcelTrenditems(Res2Str("temper1"), 213),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi1"), 214),
                new ExcelDraw.ExcelTrenditems(Res2Str("temper2"), 226),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi2"), 227),
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge1"), 220),
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge2"), 221),
                new ExcelDraw.ExcelTrenditems("과냉", 222),
                
            };
            // The group is keyed by the controller's name, which is also the title ExcelBaseLayout
            // writes over the block.
            t_items = new ExcelDraw.ExcelTrendGroup(k1, items);

            return t_items;
        }

        /// <summary>
        /// Draws the static headers and borders for one controller's block; it returns without
        /// drawing when ws is null. EPPlus's GetAddress takes the row first and the column second,
        /// so in this method the variable row mostly holds a column number. Headers use worksheet
        /// rows 4 to 6, record rows start at row 7, and columns start at datum. Nothing here
        /// depends on the log data.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string addr = string.Empty;
            //--------------------------------------------------------------------------------
            row = datum + 9;
            // Row 4 holds the controller name, merged across columns datum to datum+9.
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            
            row = datum;
            row++;
            // The two control items span two columns each: control temperature over datum..datum+1
            // and control humidity over datum+2..datum+3. The seven single items follow in
            // datum+4..datum+10. This must match the column pairs written in ExcelPrintData.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            
            row = datum;
            row += 2;
            // C# evaluates arguments left to right, so the first column argument is still datum+2
            // when ++row makes the second one datum+3. The merge spans those two columns.
            addr = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_humi"));

            row = datum;
            row+= 4;
            // Each single item merges rows 5 and 6 in its own column, so it needs no setting or
            // measure sub-header.
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            // Fill colors alternate between excelCellColor3 and excelCellColor4 from one column
            // group to the next.
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper1"));

            row = datum;
            row += 5;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi1"));

            row = datum;
            row += 6;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper2"));

            row = datum;
            row += 7;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi2"));

            row = datum;
            row += 8;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1"));

            row = datum;
            row += 9;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2"));

            row = datum;
            row += 10;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            // This literal label is not localized and matches the same literal in
            // GetTrendDataItems and PrintLogData.
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "과냉");

            row = datum;

            // Row 6 holds the sub-headers under the two control groups, alternating setting and
            // measure across columns datum to datum+3. The postfix row++ moves to the next column
            // after each address is taken.
            addr = ExcelCellBase.GetAddress(6, row++);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, row++);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, row++);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            //--------------------------------------------------------------------------------
            row = datum + 9;
            // A thin frame runs from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+9.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            //--------------------------------------------------------------------------------
            row = datum + 9;
            // Row 5, across columns datum to datum+9, gets thin top and bottom edges around the
            // group titles.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 9;
            // Row 6 gets a thin bottom edge that separates the headers from the first record row
            // at 7.
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge on column datum, from row 6 to the last record row, splits the
            // control temperature setting column from its measured column.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            // The same dotted edge on column datum+2 splits the control humidity setting column
            // from its measured column.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            // A thin left edge on column datum+2, from row 5 down, marks where the control
            // humidity group starts.
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            // Columns datum+4, datum+6 and datum+8 get thin edges on both sides, which also
            // outlines the single columns between them. Column datum+10 gets only a left edge.
            row = row + 2;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            //--------------------------------------------------------------------------------
            row = datum + 9;
            // Record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT get dotted bottom edges.
            // The last record row is left to the frame's thin bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows with one controller's logged values. Record index i goes to row i+7,
        /// and each register address owns a fixed column counted from datum. The two control
        /// addresses write guide and avg into two adjacent columns; the other seven write only avg.
        /// It returns without writing when ws or logValues is null, and a missing address leaves
        /// its column blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string addr = string.Empty;
            //--------------------------------------------------------------------------------
            row = datum;
            row++;
            LogValue[] arr_value;
            int index;

            if (logValues.ContainsKey(228))
            {
                arr_value = null;
                if (logValues.TryGetValue(228, out arr_value))
                {
                    if (arr_value != null)
                    {
                        // Each array must have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because the loop indexes that far without checking Length.
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            // Entries whose bSet is false leave their cell untouched, so gaps in
                            // the log show as empty cells.
                            if (arr_value[index].bSet == true)
                            {
                                // For 228, the guide goes to column datum and the average to
                                // column datum+1. Record 0 lands on row 7 and record 3 on row 10.
                                addr = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].guide);

                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 229 uses column datum+2 for guide and datum+3 for avg, the same pair the layout
            // titles as control humidity.
            row = datum + 2;
            if (logValues.ContainsKey(229))
            {
                arr_value = null;
                if (logValues.TryGetValue(229, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].guide);

                                addr = ExcelCellBase.GetAddress(index + 7, row + 1);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // row is now datum+4. Each following address advances one column, so these blocks must
            // stay in the same order as the titles in ExcelBaseLayout.
            row += 2;
            if (logValues.ContainsKey(213))
            {
                arr_value = null;
                if (logValues.TryGetValue(213, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }
            
            // 214 goes to column datum+5.
            row++;
            if (logValues.ContainsKey(214))
            {
                arr_value = null;
                if (logValues.TryGetValue(214, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 226 goes to column datum+6.
            row++;
            if (logValues.ContainsKey(226))
            {
                arr_value = null;
                if (logValues.TryGetValue(226, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 227 goes to column datum+7.
            row++;
            if (logValues.ContainsKey(227))
            {
                arr_value = null;
                if (logValues.TryGetValue(227, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 220 goes to column datum+8.
            row++;
            if (logValues.ContainsKey(220))
            {
                arr_value = null;
                if (logValues.TryGetValue(220, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 221 goes to column datum+9.
            row++;
            if (logValues.ContainsKey(221))
            {
                arr_value = null;
                if (logValues.TryGetValue(221, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }

            // 222 goes to column datum+10, the last column of the 11-column block.
            row++;
            if (logValues.ContainsKey(222))
            {
                arr_value = null;
                if (logValues.TryGetValue(222, out arr_value))
                {
                    if (arr_value != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arr_value[index].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arr_value[index].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills items with the nine trend labels in slot order, so list position i matches
        /// GetTrendDataItemAddress(i). It returns 9, or -1 when items is null, and clears any
        /// earlier contents first.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("temper1"));
            items.Add(Res2Str("humi1"));
            items.Add(Res2Str("temper2"));
            items.Add(Res2Str("humi2"));
            items.Add(Res2Str("discharge1"));
            items.Add(Res2Str("discharge2"));
            items.Add("과냉");

            return items.Count();
        }
        
        /// <summary>
        /// Maps a slot index 0 to 8 to its register address; for example, index 4 gives 226. Any
        /// other index, including negatives, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 228;
            else if (index == 1)
                addr = 229;
            else if (index == 2)
                addr = 213;
            else if (index == 3)
                addr = 214;
            else if (index == 4)
                addr = 226;
            else if (index == 5)
                addr = 227;
            else if (index == 6)
                addr = 220;
            else if (index == 7)
                addr = 221;
            else if (index == 8)
                addr = 222;

            return addr;
        }

        /// <summary>
        /// Two requests make up one poll cycle, so GetPollingData is asked for index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus RTU read request for device id. The bytes are id, function 3, a
        /// two-byte start register, a two-byte register count, and a two-byte CRC. Index 0 reads
        /// 100 registers from 200, index 1 reads 78 registers from 300, and any other index returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] convert = null;
            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                // Function code 3 reads holding registers.
                data[1] = 3;
                addr = 200;
                convert = BitConverter.GetBytes(addr);
                // BitConverter gives the low byte first on a little-endian host, so taking
                // convert[1] before convert[0] sends the high byte first. For example, start 200
                // goes out as 0x00 then 0xC8.
                data[2] = convert[1];
                data[3] = convert[0];
                // A 100-register reply is 1 id + 1 function + 1 byte count + 200 data + 2 CRC =
                // 205 bytes, the length CheckRecvData expects for the first frame.
                addr = 100;
                convert = BitConverter.GetBytes(addr);
                data[4] = convert[1];
                data[5] = convert[0];
                // The CRC covers the first six bytes and is written with convert[1] first, like
                // the other fields.
                addr = CRC.GetCRC16(data, 6);
                convert = BitConverter.GetBytes(addr);
                data[6] = convert[1];
                data[7] = convert[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 3;
                addr = 300;
                convert = BitConverter.GetBytes(addr);
                data[2] = convert[1];
                data[3] = convert[0];
                // A 78-register reply is 3 + 156 + 2 = 161 bytes, the length CheckRecvData expects
                // for the second frame.
                addr = 78;
                convert = BitConverter.GetBytes(addr);
                data[4] = convert[1];
                data[5] = convert[0];
                addr = CRC.GetCRC16(data, 6);
                convert = BitConverter.GetBytes(addr);
                data[6] = convert[1];
                data[7] = convert[0];
                return data;
            }
            return null;
        }

        /// <summary>
        /// Joins the two poll replies into the controller's buffer. It returns true only when a
        /// 161-byte frame arrives while data is already buffered, which is the point where the
        /// combined data is complete. Any frame of the wrong length for the current step clears the
        /// buffer and returns false, so the cycle restarts from the 205-byte frame.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first frame is stored from offset 0 with its last two CRC bytes dropped: 203
                // bytes, made of the 3-byte header and 200 data bytes.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 161)
                {
                    // The second frame skips its 3-byte header and appends the remaining 158 bytes
                    // after the first frame's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        /// <summary>
        /// The width is the sum of the column widths PrintLogData uses: two 100-wide control
        /// columns plus seven 50-wide columns gives 550.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 550;
        }
        /// <summary>
        /// Prints one controller's log in the printed page layout. The name row is 30 high at top
        /// 70, the item titles row starts at 100, the setting or measure row at 120, and the values
        /// start at 140. After each item, leftOffset advances by the item's width so the nine
        /// columns sit side by side.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = this.GetPrintPageWidth();
            // The name is centered across the full page width from GetPrintPageWidth, so the two
            // must stay in step.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // The control items get 100-wide titles, covering their setting and measure
            // sub-columns of 50 each; the other seven get 50.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper1"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi1"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper2"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi2"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("과냉", g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);


            // Under each control title, setting and measure each take 50. The single items show
            // only measure.
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            int lineStart = topOffset;
            bool bHastWO = true;
            // bHastWO is passed to PrintLogDataItem and also picks the step: 100 for the two
            // control items, 50 for the rest. The flag must match the title widths above, or
            // columns drift.
            PrintLogDataItem(g, (ushort)228, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = true;
            PrintLogDataItem(g, (ushort)229, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)226, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)227, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            PrintLogDataItem(g, (ushort)221, logValues, leftOffset, topOffset, bHastWO, PageNo);
            leftOffset += bHastWO ? 100 : 50;

            bHastWO = false;
            // The last item needs no offset step after it.
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, topOffset, bHastWO, PageNo);
        }


        /// <summary>
        /// Creates the detail view for this controller model and calls InitializeUI before
        /// returning it, so callers get a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView baseDetailView = new DetailView.DV_WDDDC470CyvitixV110(controller, controller.Name);
            baseDetailView.InitializeUI();
            return baseDetailView;
        }
        /// <summary>
        /// Creates the list item with four caption and value pairs. The values start as placeholder
        /// text until UpdateUIForControllerItem fills them. Several captions here are literal
        /// strings rather than Res2Str lookups.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "제어온도 / 제어습도", "-0℃/-0%",
                Res2Str("discharge1"), "-0℃",
                Res2Str("discharge2"), "-0℃",
                "과냉", "-0℃",
                4, false, false, false);
        }

        /// <summary>
        /// When the controller does not reply, the item's shown data is reset through
        /// InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from packet. Each value is a signed 16-bit register in tenths
        /// shown with one decimal: raw 235 shows as 23.5℃, and raw -15 as -1.5℃. The first value
        /// combines registers 228 and 229 into one temperature and humidity string.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            short val;
            val = CalAddress.mGetConverterAddrToInt16(packet, 228);
            short val2 = CalAddress.mGetConverterAddrToInt16(packet, 229);

            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}%", val * 0.1, val2 * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 220);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(packet, 221);
            item.Value3Current = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value4Current = string.Format("{0:F1}℃", val * 0.1);

            // Running and warning come from the controller's own flags rather than from packet.
            // The item is marked connected because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;            
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates go to the shared BaseFPPProcess instance, with nothing specific to
        /// this model added here.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starting or stopping goes through XProtocolManager.ChangeBit. The call passes register
        /// 244, 1 and bRun, the localized action name, and "Run" or "Stop" as the labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }

    }
}
