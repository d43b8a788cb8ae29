#nullable disable
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;
using OfficeOpenXml.Drawing.Chart;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// HVAC DDC470 pre-cooling controller, V132. Same register map as the V120 pre-cooling handler
    /// (its detail view writes the same run register 244 and settings); the floor plan goes through
    /// FPP_HVAC_DDC470_PellaRix_PrecoolingV132.
    /// </summary>
    class PT_HVAC_DDC470_PellaRix_PrecoolingV132 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Singleton Instance
        private static volatile PT_HVAC_DDC470_PellaRix_PrecoolingV132 _instance = null;
        private static object syncRoot = new Object();

        public static PT_HVAC_DDC470_PellaRix_PrecoolingV132 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_PellaRix_PrecoolingV132();
                }
            }

            return _instance;
        }

        #region Implement interface, IProcessProtocolData
        /// <summary>
        /// Turns a written register value into a log line. Some registers use a sentinel for
        /// "unused": 0, -20.1 or -0.1, depending on the register. Mode registers map codes to
        /// names. An address not listed here, or a code not handled, returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strResult = string.Empty;
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 304:
                case 369:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // The exact double comparison assumes the value arrives as exactly -20.1 and
                    // not as a nearby result of scaling.
                    if (value == -20.1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    if (value == -0.1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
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
                case 306:
                case 307:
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
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Codes above 9 leave the result empty.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OA");
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "EA");
                    else if (value == 7)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RA");
                    else if (value == 8)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "SA");
                    else if (value == 9)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Free");
                    break;
                case 337:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269:
                case 349:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 350:
                case 351:
                case 352:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;
                case 368:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Decodes the alarm bits of registers 245 and 246 into items. The keys are fixed 0 to 28
        /// in the order the bits are tested. A null list returns -1. Otherwise the list is cleared
        /// and the number of active alarms is returned, which is 0 when nothing is set.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Within each register, data[addr + 1] holds the low byte and data[addr] the high
            // byte. The low-byte bits are tested first, so the low byte supplies the smaller keys.
            int addr = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[addr + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[addr + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[addr + 1] & 0x10) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[addr + 1] & 0x20) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[addr + 1] & 0x40) > 0)
                items.Add(4, Res2Str("monitoring_temper"));
            if ((data[addr + 1] & 0x80) > 0)
                items.Add(5, Res2Str("monitoring_humi"));

            // Register 245 high byte. All eight bits map to alarms, giving keys 6 to 13.
            if ((data[addr] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[addr] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[addr] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[addr] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[addr] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // Register 246. Its low byte gives keys 14 to 21. In its high byte, bit 0x02 is not
            // tested, so key 22 is followed directly by key 23 at bit 0x04.
            addr = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[addr + 1] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[addr + 1] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr + 1] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[addr + 1] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[addr + 1] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[addr + 1] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[addr + 1] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));

            if ((data[addr] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[addr] & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[addr] & 0x10) > 0)
                items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[addr] & 0x20) > 0)
                items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[addr] & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[addr] & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the low byte of register 244. RunControl writes the same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[addr + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// The controller counts as being in warning if any byte of registers 245 and 246 is
        /// nonzero. This includes bits that CheckWarningData does not list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[addr] > 0 ||
                data[addr + 1] > 0 ||
                data[addr + 2] > 0 ||
                data[addr + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Accumulates one sample per call into max, min, sum and count for 12 slots. The first
        /// sample in a slot sets all three values directly instead of comparing against stale data.
        /// Raw register values are in tenths, so a raw 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // PV
            double fValue = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fValue;
                controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = fValue;
                if (fValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum += fValue;
            }
            controller.loggingDataForStatus[0].count++;
                        
           // PH
            fValue = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fValue;
                controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = fValue;
                if (fValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum += fValue;
            }
            controller.loggingDataForStatus[1].count++;

            // AI2
            if (controller.recent_data[150] > 0)
            {
                fValue = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fValue;
                    controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = fValue;
                    if (fValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum += fValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // AI3
            if (controller.recent_data[151] > 0)
            {
                fValue = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = fValue;
                    controller.loggingDataForStatus[3].min = fValue;
                    controller.loggingDataForStatus[3].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = fValue;
                    if (fValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = fValue;
                    controller.loggingDataForStatus[3].sum += fValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            // AI4
            if (controller.recent_data[152] > 0)
            {
                fValue = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = fValue;
                    controller.loggingDataForStatus[4].min = fValue;
                    controller.loggingDataForStatus[4].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = fValue;
                    if (fValue < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = fValue;
                    controller.loggingDataForStatus[4].sum += fValue;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            // OA Temper
            if (controller.recent_data[153] > 0)
            {
                fValue = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = fValue;
                    controller.loggingDataForStatus[5].min = fValue;
                    controller.loggingDataForStatus[5].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = fValue;
                    if (fValue < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = fValue;
                    controller.loggingDataForStatus[5].sum += fValue;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // OA Humi
            if (controller.recent_data[153] > 0)
            {
                fValue = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = fValue;
                    controller.loggingDataForStatus[6].min = fValue;
                    controller.loggingDataForStatus[6].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = fValue;
                    if (fValue < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = fValue;
                    controller.loggingDataForStatus[6].sum += fValue;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // EA Temper
            if (controller.recent_data[154] > 0)
            {
                fValue = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = fValue;
                    controller.loggingDataForStatus[7].min = fValue;
                    controller.loggingDataForStatus[7].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = fValue;
                    if (fValue < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = fValue;
                    controller.loggingDataForStatus[7].sum += fValue;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // EA Humi
            if (controller.recent_data[154] > 0)
            {
                fValue = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = fValue;
                    controller.loggingDataForStatus[8].min = fValue;
                    controller.loggingDataForStatus[8].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = fValue;
                    if (fValue < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = fValue;
                    controller.loggingDataForStatus[8].sum += fValue;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }
            
            // Mix Temper
            if (controller.recent_data[155] > 0)
            {
                fValue = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = fValue;
                    controller.loggingDataForStatus[9].min = fValue;
                    controller.loggingDataForStatus[9].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = fValue;
                    if (fValue < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = fValue;
                    controller.loggingDataForStatus[9].sum += fValue;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            // Mix Humi
            if (controller.recent_data[155] > 0)
            {
                fValue = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = fValue;
                    controller.loggingDataForStatus[10].min = fValue;
                    controller.loggingDataForStatus[10].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[10].max)
                        controller.loggingDataForStatus[10].max = fValue;
                    if (fValue < controller.loggingDataForStatus[10].min)
                        controller.loggingDataForStatus[10].min = fValue;
                    controller.loggingDataForStatus[10].sum += fValue;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            // Pre Temper
            if (controller.recent_data[149] > 0)
            {
                fValue = controller.recent_data[41] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = fValue;
                    controller.loggingDataForStatus[11].min = fValue;
                    controller.loggingDataForStatus[11].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[11].max)
                        controller.loggingDataForStatus[11].max = fValue;
                    if (fValue < controller.loggingDataForStatus[11].min)
                        controller.loggingDataForStatus[11].min = fValue;
                    controller.loggingDataForStatus[11].sum += fValue;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Turns each slot with count &gt; 0 into a trend item and rounds max, min and average to
        /// one decimal. For example, sum 70.5 over count 3 gives an average of 23.5. Afterwards it
        /// clears the buffer and restarts the logging window, so the summaries do not overlap.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double fMax = 0;
            double fMin = 0;
            double fAvg = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);

            // PV
            if (controller.loggingDataForStatus[0].count > 0)
            {
                fMax = controller.loggingDataForStatus[0].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[0].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                fAvg = Math.Round(fAvg, 1);
                // Only temperature and humidity carry a setpoint: registers 59 and 60 in tenths,
                // passed with the flag true. The other items pass 0 and false.
                trendItems.AddTrendItem(213, fMax, fAvg, fMin, controller.recent_data[59] * 0.1, true);
            }

            // PH
            if (controller.loggingDataForStatus[1].count > 0)
            {
                fMax = controller.loggingDataForStatus[1].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[1].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(214, fMax, fAvg, fMin, controller.recent_data[60] * 0.1, true);
            }

            // AI2
            if (controller.loggingDataForStatus[2].count > 0)
            {
                fMax = controller.loggingDataForStatus[2].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[2].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(221, fMax, fAvg, fMin, 0, false);
            }

            // AI3
            if (controller.loggingDataForStatus[3].count > 0)
            {
                fMax = controller.loggingDataForStatus[3].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[3].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(222, fMax, fAvg, fMin, 0, false);
            }

            // AI4
            if (controller.loggingDataForStatus[4].count > 0)
            {
                fMax = controller.loggingDataForStatus[4].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[4].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(223, fMax, fAvg, fMin, 0, false);
            }

            // Oa Temper
            if (controller.loggingDataForStatus[5].count > 0)
            {
                fMax = controller.loggingDataForStatus[5].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[5].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(230, fMax, fAvg, fMin, 0, false);
            }

            // Oa Humi
            if (controller.loggingDataForStatus[6].count > 0)
            {
                fMax = controller.loggingDataForStatus[6].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[6].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(231, fMax, fAvg, fMin, 0, false);
            }

            // Ea Temper
            if (controller.loggingDataForStatus[7].count > 0)
            {
                fMax = controller.loggingDataForStatus[7].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[7].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(232, fMax, fAvg, fMin, 0, false);
            }
                        
            // Ea Humi
            if (controller.loggingDataForStatus[8].count > 0)
            {
                fMax = controller.loggingDataForStatus[8].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[8].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(233, fMax, fAvg, fMin, 0, false);
            }

            // Mix Temper
            if (controller.loggingDataForStatus[9].count > 0)
            {
                fMax = controller.loggingDataForStatus[9].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[9].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(234, fMax, fAvg, fMin, 0, false);
            }
            
            // Mix Humi
            if (controller.loggingDataForStatus[10].count > 0)
            {
                fMax = controller.loggingDataForStatus[10].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[10].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(235, fMax, fAvg, fMin, 0, false);
            }

            // Pre Temper
            if (controller.loggingDataForStatus[11].count > 0)
            {
                fMax = controller.loggingDataForStatus[11].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[11].min;
                fMin = Math.Round(fMin, 1);
                fAvg = (double)controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                fAvg = Math.Round(fAvg, 1);
                trendItems.AddTrendItem(241, fMax, fAvg, fMin, 0, false);
            }

            // This must run after every slot has been read. Clearing it first would give every
            // count as 0 and return no items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Each controller occupies 14 columns starting at datum, and datum is then advanced by 14
        /// for the next controller. Any exception in layout or printing makes the method return
        /// false, and datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum = datum + 14;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Temperature and humidity each get a setting column and a measure column. The other ten
        /// items get a single measure column each, giving 14 columns in total.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrenditems[] excelTrenditems = new ExcelTrenditems[12];
            excelTrenditems[0] = new ExcelTrenditems(Res2Str("temper"),
                new ExcelTrenditem(Res2Str("setting"), 213, true),
                new ExcelTrenditem(Res2Str("measure"), 213, false));
            excelTrenditems[1] = new ExcelTrenditems(Res2Str("humi"),
                new ExcelTrenditem(Res2Str("setting"), 214, true),
                new ExcelTrenditem(Res2Str("measure"), 214, false));
            excelTrenditems[2] = new ExcelTrenditems("AI2", 221) { horizontalWidth = 10 };
            excelTrenditems[3] = new ExcelTrenditems("AI3", 222) { horizontalWidth = 10 };
            excelTrenditems[4] = new ExcelTrenditems("AI4", 223) { horizontalWidth = 10 };
            excelTrenditems[5] = new ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
            excelTrenditems[6] = new ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
            excelTrenditems[7] = new ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
            excelTrenditems[8] = new ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
            excelTrenditems[9] = new ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };
            excelTrenditems[10] = new ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };
            excelTrenditems[11] = new ExcelTrenditems(Res2Str("pre_temper"), 241) { horizontalWidth = 10 };
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup(controllerName, excelTrenditems);
            return excelTrendGroup;
        }

        /// <summary>
        /// Row 4 holds the controller name across all 14 columns. Row 5 holds the item titles. Row
        /// 6 holds the setting and measure labels for the first four columns. Data rows start at
        /// row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int idx;
            string address = string.Empty;
            idx = datum + 13;
            address = ExcelCellBase.GetAddress(4, datum, 4, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            idx = datum;
            idx++;
            address = ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Both ++idx increments are evaluated left to right. With idx at datum + 1, humidity
            // spans datum + 2 to datum + 3.
            address = ExcelCellBase.GetAddress(5, ++idx, 5, ++idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            // For single-column items, rows 5 and 6 are merged vertically, because these items
            // have no setting or measure sub-header.
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            address = ExcelCellBase.GetAddress(5, ++idx, 6, idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("pre_temper"));

            idx = datum;
            address = ExcelCellBase.GetAddress(6, idx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(idx).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++idx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(idx).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++idx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(idx).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++idx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(idx).Width = 6.63;

            idx = datum + 13;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, idx), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx), ExcelBorderStyle.Thin);
            idx = datum + 13;
            address = ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            idx = datum;
            idx += 13;
            address = ExcelCellBase.GetAddress(6, datum, 6, idx);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            idx = datum + 1;
            address = ExcelCellBase.GetAddress(6, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            idx = datum + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            idx = idx + 1;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            idx = idx + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            idx = idx + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            idx = idx + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            idx = idx + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            idx = idx + 2;
            address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            idx = datum + 13;
            // The loop stops one row short, so the last data row keeps the thin outer border from
            // SetBorderAround instead of a dotted one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, idx);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the log arrays into the 14 columns, indexing each array from 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT - 1. A null worksheet or null log writes nothing, and a
        /// missing address leaves its column blank. For 213 and 214, the setpoint (guide) goes in
        /// the first column and the average in the next.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int idx;
            string address = string.Empty;

            idx = datum;
            idx++;
            if (logValues.ContainsKey(213))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(213, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves datum to the humidity setting column, datum + 2, with its measure column at
            // datum + 3. From then on idx steps one column per single item.
            datum += 2;
            idx = datum + 1;
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            idx++;
            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(230))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(230, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(231))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(231, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(232))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(232, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(233))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(234))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(234, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(235))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(235, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            idx++;
            if (logValues.ContainsKey(241))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(241, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order of this list is the index order used by GetTrendDataItemAddress,
        /// ExcelExportTemplate, the daily sheet columns and the printout columns. A null list
        /// returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("pre_temper"));

            return items.Count();
        }

        /// <summary>
        /// The indexes must match the order of GetTrendDataItems. An index outside 0 to 11 returns
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 221;
            else if (index == 3)
                address = 222;
            else if (index == 4)
                address = 223;
            else if (index == 5)
                address = 230;
            else if (index == 6)
                address = 231;
            else if (index == 7)
                address = 232;
            else if (index == 8)
                address = 233;
            else if (index == 9)
                address = 234;
            else if (index == 10)
                address = 235;
            else if (index == 11)
                address = 241;

            return address;
        }

        // Combined Read Function = 3
        public int GetPollingDataCount()
        {
            // This must match the number of indexes GetPollingData accepts and the two frame
            // lengths CheckRecvData expects.
            return 2;
        }

        /// <summary>
        /// Builds a Modbus function-3 read request. Index 0 reads 100 registers starting at 200,
        /// which covers 200 to 299. Index 1 reads 81 registers starting at 300, which covers 300 to
        /// 380. Any other index returns null. The count reported by GetPollingDataCount must stay
        /// equal to the number of indexes handled here.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] addr;
            UInt16 value;
            byte[] packet = null;

            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                value = 200;
                // BitConverter gives little-endian bytes on this platform, so addr[1] is the high
                // byte. Modbus sends the address high byte first, which is why the bytes are
                // swapped. For example, 200 is 0x00C8 and goes out as 00 C8.
                addr = BitConverter.GetBytes(value);
                packet[2] = addr[1];
                packet[3] = addr[0];
                value = 100;
                addr = BitConverter.GetBytes(value);
                packet[4] = addr[1];
                packet[5] = addr[0];
                // The CRC covers the first 6 bytes only, and it is written into packet[6] and
                // packet[7] in the same swapped order.
                value = CRC.GetCRC16(packet, 6);
                addr = BitConverter.GetBytes(value);
                packet[6] = addr[1];
                packet[7] = addr[0];

                return packet;
            }
            else if (index == 1)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                value = 300;
                addr = BitConverter.GetBytes(value);
                packet[2] = addr[1];
                packet[3] = addr[0];
                value = 81;
                addr = BitConverter.GetBytes(value);
                packet[4] = addr[1];
                packet[5] = addr[0];
                value = CRC.GetCRC16(packet, 6);
                addr = BitConverter.GetBytes(value);
                packet[6] = addr[1];
                packet[7] = addr[0];

                return packet;
            }
            return null;
        }

        /// <summary>
        /// Reassembles the two poll replies into one buffer. The first reply must be 205 bytes: a
        /// 3-byte header, 100 registers of 2 bytes each, and a 2-byte CRC. It is buffered without
        /// its 2 CRC bytes. The second reply must be 167 bytes: a 3-byte header, 81 registers of 2
        /// bytes each, and a 2-byte CRC. It is buffered from offset 3 to skip its header. Any other
        /// length clears the buffer, so a partial frame is never merged. The method returns true
        /// only when the second frame completes the set.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if(length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 167)
                {
                    // The length is length - 3 rather than length - 5, so the second frame's CRC
                    // bytes stay at the end of the buffer. Nothing shown reads past the 81
                    // registers.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            return 1000;
        }

        /// <summary>
        /// The column widths add up to the page width returned by GetPrintPageWidth: 100 + 100 + 10
        /// × 80 = 1000.
        /// </summary>
        public void PrintLogData(Graphics g,
                                Controller controller,
                                Dictionary<UInt16, LogValue[]> logValues,
                                int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // Print Controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset,
                             pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 200, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 280, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 360, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 440, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 520, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 600, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 680, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 760, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 840, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("pre_temper"), g, mNormalFont, leftOffset + 920, topOffset, 80, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 280, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 360, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 440, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 520, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 680, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 760, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 840, topOffset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 920, topOffset, 80, 20, mSFAlignmentCenter);
            topOffset += 20;
           
            // Every column starts at the same top, so only leftOffset moves, by the width of the
            // column just drawn.
            int td_offset = topOffset;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            
            PrintLogDataItem80(g, 221, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 235, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 241, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Draws one 80-wide column of a page. Pages are numbered from 1: page p starts at record
        /// (p - 1) times the per-page count. For example, with 24 rows per page, page 2 reads
        /// indexes 24 to 47. The final page draws the shorter final-page count. A missing address
        /// still draws empty boxes, so the grid stays aligned.
        /// </summary>
        protected void PrintLogDataItem80(Graphics g,
                                            UInt16 address,
                                            Dictionary<UInt16, LogValue[]> logValues,
                                            int leftOffset, int y_offset,
                                            bool bUseSetup,
                                            int PageNo)
        {
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page 0 is treated as the first page rather than giving a negative offset.
            if (PageNo != 0)
                PageNo --;

            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                                leftOffset, y_offset, 80, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 80, 20);
                    y_offset += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;
            detailView = new DV_HVAC_DDC470_PellaRix_PrecoolingV132(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // These placeholder strings show until the first reply arrives.
            ControllerItem item_air = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃",
                4, false, false, false);

            return item_air;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Temperature and humidity are signed tenths. Tiles 2 to 4 are hidden when their enable
        /// register (353 to 355) is 0, ignoring the high bit.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {

            byte[] address = new byte[2];
            Int16 value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            value = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVAC_DDC470_PellaRix_PrecoolingV132.Instance.UpdateFPP(panel, controller, packet);
        }

        // Send command additional data
        public void RunControl(Controller controller, bool bRun)
        {
            // This toggles bit 0x01 of register 244, the same bit CheckControllerIsRunning reads,
            // so the tile status follows the command.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        #endregion
    }
}
