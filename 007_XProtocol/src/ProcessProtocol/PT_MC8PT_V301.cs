/*
 * Turns the raw data of an eight-sensor temperature controller into display text, warning lists,
 * running and warning flags, per-sensor trend statistics, Excel daily-report columns and printed
 * log pages. Every sensor label comes from a name dictionary stored under "MC8PT" in
 * controller.additional_List, which InitAdditionalData creates and SetAdditionalData fills. Most
 * other methods index that dictionary, so one of these two must run first. TrendDataLogging adds a
 * sample to controller.loggingDataForStatus on each call, and SummaryTrendData later turns those
 * sums into averages and clears them. The trend addresses 0xF0 to 0xF7 are the shared keys that
 * tie the trend summary, the Excel template, the Excel daily columns, the trend-item lookup and
 * the paper print together, with 0xF0 + n meaning sensor n + 1.
 */
using Common;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance, reached through Instance(), serves every controller. Per-controller
    /// state lives on the Controller object that each method is given, not in this class.
    /// </summary>
    public class PT_MC8PT_V301 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that the unlocked first check in Instance() reads the most
        /// recently published reference rather than a cached null.
        /// </summary>
        private static volatile PT_MC8PT_V301 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() while the single instance is being created.
        /// </summary>
        private static object syncRoot = new Object();
        public static PT_MC8PT_V301 Instance()
        {
            // Double-checked locking. The outer check skips the lock once the instance exists. The
            // inner check stops a second thread that also saw null from creating another instance
            // after the first thread releases the lock.
            if (_instance == null) lock (syncRoot) if (_instance == null) _instance = new PT_MC8PT_V301();
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting change at a register address, in the form "name
        /// changed : value+unit" or "name changed : unused". Addresses not listed in the switch,
        /// such as 226, 227 or 230 to 233, return String.Empty. Example: address 205 on a
        /// non-MC8PTV601001 controller with value -200 gives "name changed : unused", while -199.5
        /// gives "name changed : -199.5" followed by the unit.
        /// </summary>
        public string GetControllingString(Controller controller, String itemName, String itemUnit, ushort address, double value) {
            string result = String.Empty;
            switch (address) {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215: {
                        // Addresses 200 to 215 treat a value as "unused" below a threshold that
                        // depends on the protocol key. The key "MC8PTV601001" uses -1001 or lower;
                        // every other key uses -200 or lower. Example: -500 prints as a number for
                        // MC8PTV601001 but as "unused" for any other key.
                        if (controller.ProtocolKey == "MC8PTV601001") {
                            if (value <= -1001) result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        } else {
                            if (value <= -200) result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    // Falls out of the switch so result keeps the text built above.
                    break;
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                // Addresses 216 to 223 have no "unused" sentinel, so any value, including 0 or a
                // negative one, is printed with its unit.
                case 223: {
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 224:
                case 225:
                case 228:
                case 229:
                // For these five addresses only an exact 0 means "unused". Any other value, for
                // example 0.5, is printed with its unit.
                case 234: {
                        if (value == 0) result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }

            // The empty-string result for unlisted addresses reaches the caller unchanged.
            return result;
        }

        /// <summary>
        /// Rebuilds items with one entry per set alarm bit and returns how many there are. It
        /// returns -1 only when items is null. Keys are fixed: 0 to 7 high-temperature, 8 to 15
        /// low-temperature, 16 to 23 sensor alarm, 24 and 25 digital inputs. Bit n of each byte
        /// belongs to sensor n + 1.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            if (items == null) return -1;
            // The dictionary is cleared first, so alarms from the previous call do not survive and
            // the fixed keys below cannot collide with old entries in Add.
            items.Clear();

            // Sensor labels come from the name dictionary that InitAdditionalData or
            // SetAdditionalData stored under "MC8PT". The same S1 to S8 keys are used throughout
            // the file.
            Dictionary<string, string> addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);

            // Byte 80 holds the high-temperature bits. The reported temperature is read from
            // recent_data[40 + n] and scaled by 0.1, so a raw 253 is shown as 25.3℃ with the F1
            // format.
            ushort index = 80;
            if ((data[index] & 0x01) > 0) items.Add(0, String.Format("{0} {1}, {2:F1}℃", addList["S1"], Res2Str("alarm_high_temper"), (controller.recent_data[40] * 0.1)));
            if ((data[index] & 0x02) > 0) items.Add(1, String.Format("{0} {1}, {2:F1}℃", addList["S2"], Res2Str("alarm_high_temper"), (controller.recent_data[41] * 0.1)));
            if ((data[index] & 0x04) > 0) items.Add(2, String.Format("{0} {1}, {2:F1}℃", addList["S3"], Res2Str("alarm_high_temper"), (controller.recent_data[42] * 0.1)));
            if ((data[index] & 0x08) > 0) items.Add(3, String.Format("{0} {1}, {2:F1}℃", addList["S4"], Res2Str("alarm_high_temper"), (controller.recent_data[43] * 0.1)));
            if ((data[index] & 0x10) > 0) items.Add(4, String.Format("{0} {1}, {2:F1}℃", addList["S5"], Res2Str("alarm_high_temper"), (controller.recent_data[44] * 0.1)));
            if ((data[index] & 0x20) > 0) items.Add(5, String.Format("{0} {1}, {2:F1}℃", addList["S6"], Res2Str("alarm_high_temper"), (controller.recent_data[45] * 0.1)));
            if ((data[index] & 0x40) > 0) items.Add(6, String.Format("{0} {1}, {2:F1}℃", addList["S7"], Res2Str("alarm_high_temper"), (controller.recent_data[46] * 0.1)));
            if ((data[index] & 0x80) > 0) items.Add(7, String.Format("{0} {1}, {2:F1}℃", addList["S8"], Res2Str("alarm_high_temper"), (controller.recent_data[47] * 0.1)));

            // Byte 79 holds the low-temperature bits, and they map to keys 8 to 15. The
            // temperature source is the same recent_data[40..47] used for the high alarms.
            index = 79;
            if ((data[index] & 0x01) > 0) items.Add(8, String.Format("{0} {1}, {2:F1}℃", addList["S1"], Res2Str("alarm_low_temper"), (controller.recent_data[40] * 0.1)));
            if ((data[index] & 0x02) > 0) items.Add(9, String.Format("{0} {1}, {2:F1}℃", addList["S2"], Res2Str("alarm_low_temper"), (controller.recent_data[41] * 0.1)));
            if ((data[index] & 0x04) > 0) items.Add(10, String.Format("{0} {1}, {2:F1}℃", addList["S3"], Res2Str("alarm_low_temper"), (controller.recent_data[42] * 0.1)));
            if ((data[index] & 0x08) > 0) items.Add(11, String.Format("{0} {1}, {2:F1}℃", addList["S4"], Res2Str("alarm_low_temper"), (controller.recent_data[43] * 0.1)));
            if ((data[index] & 0x10) > 0) items.Add(12, String.Format("{0} {1}, {2:F1}℃", addList["S5"], Res2Str("alarm_low_temper"), (controller.recent_data[44] * 0.1)));
            if ((data[index] & 0x20) > 0) items.Add(13, String.Format("{0} {1}, {2:F1}℃", addList["S6"], Res2Str("alarm_low_temper"), (controller.recent_data[45] * 0.1)));
            if ((data[index] & 0x40) > 0) items.Add(14, String.Format("{0} {1}, {2:F1}℃", addList["S7"], Res2Str("alarm_low_temper"), (controller.recent_data[46] * 0.1)));
            if ((data[index] & 0x80) > 0) items.Add(15, String.Format("{0} {1}, {2:F1}℃", addList["S8"], Res2Str("alarm_low_temper"), (controller.recent_data[47] * 0.1)));

            // Byte 82 holds the sensor-alarm bits, mapped to keys 16 to 23. The text after the
            // name is the literal " sensor_alarm" and is not passed through Res2Str.
            index = 82;
            if ((data[index] & 0x01) > 0) items.Add(16, String.Format("{0} {1}", addList["S1"], " sensor_alarm"));
            if ((data[index] & 0x02) > 0) items.Add(17, String.Format("{0} {1}", addList["S2"], " sensor_alarm"));
            if ((data[index] & 0x04) > 0) items.Add(18, String.Format("{0} {1}", addList["S3"], " sensor_alarm"));
            if ((data[index] & 0x08) > 0) items.Add(19, String.Format("{0} {1}", addList["S4"], " sensor_alarm"));
            if ((data[index] & 0x10) > 0) items.Add(20, String.Format("{0} {1}", addList["S5"], " sensor_alarm"));
            if ((data[index] & 0x20) > 0) items.Add(21, String.Format("{0} {1}", addList["S6"], " sensor_alarm"));
            if ((data[index] & 0x40) > 0) items.Add(22, String.Format("{0} {1}", addList["S7"], " sensor_alarm"));
            if ((data[index] & 0x80) > 0) items.Add(23, String.Format("{0} {1}", addList["S8"], " sensor_alarm"));

            // Only bits 6 and 7 of byte 81 produce items, as DI1 (key 24) and DI2 (key 25). The
            // other bits of byte 81 add nothing here.
            index = 81;
            if ((data[index] & 0x40) > 0) items.Add(24, String.Format("DI1 {0}", Res2Str("warning")));
            if ((data[index] & 0x80) > 0) items.Add(25, String.Format("DI2 {0}", Res2Str("warning")));

            // The return value equals the number of alarm bits found among the 26 bits checked
            // above, so it ranges from 0 to 26.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running exactly when bit 0 of byte 78 is set. No other bit of
        /// that byte is looked at.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            if ((data[78] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in bytes 79 to 82 counts as a warning. This can return true while
        /// CheckWarningData lists nothing, for example when only bit 0 of byte 81 is set, because
        /// that method reads only bits 6 and 7 of byte 81.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            if (data[79] > 0 || data[80] > 0 || data[81] > 0 || data[82] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per enabled sensor to controller.loggingDataForStatus[0..7]. Bit n of
        /// recent_data[26] enables sensor n + 1, and its value is recent_data[40 + n] × 0.1.
        /// Example: samples 251, 249 and 255 give max 25.5, min 24.9, sum 75.5 and count 3.
        /// SummaryTrendData later turns these into rounded statistics.
        /// </summary>
        public void TrendDataLogging(Controller controller) {
            double temp;
            // Sensor 1 uses bit 0x01, register 40 and slot 0. The seven blocks after it repeat the
            // same steps for the next bit, register and slot.
            if ((controller.recent_data[26] & 0x01) > 0) {         //Sensor1
                temp = controller.recent_data[40] * 0.1;
                // A count of 0 means the slot holds no live data. The first sample therefore
                // overwrites max, min and sum instead of comparing with values left over from an
                // earlier period.
                if (controller.loggingDataForStatus[0].count == 0) {
                    controller.loggingDataForStatus[0].max = temp;
                    controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                    if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum += temp;
                }
                // The count goes up for every sample, including the first. SummaryTrendData
                // divides sum by this count.
                controller.loggingDataForStatus[0].count++;
            } else
                controller.loggingDataForStatus[0].count = 0;

            // Sensor 2: bit 0x02, register 41 and slot 1, with the same seeding and reset rules as
            // sensor 1.
            if ((controller.recent_data[26] & 0x02) > 0) {         //Sensor2
                temp = controller.recent_data[41] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0) {
                    controller.loggingDataForStatus[1].max = temp;
                    controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                    if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum += temp;
                }
                controller.loggingDataForStatus[1].count++;
            } else
                controller.loggingDataForStatus[1].count = 0;

            // Sensor 3: bit 0x04, register 42 and slot 2.
            if ((controller.recent_data[26] & 0x04) > 0) {         //Sensor3
                temp = controller.recent_data[42] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0) {
                    controller.loggingDataForStatus[2].max = temp;
                    controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = temp;
                    if (temp < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum += temp;
                }
                controller.loggingDataForStatus[2].count++;
            } else
                controller.loggingDataForStatus[2].count = 0;

            // Sensor 4: bit 0x08, register 43 and slot 3.
            if ((controller.recent_data[26] & 0x08) > 0) {          //Sensor4
                temp = controller.recent_data[43] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0) {
                    controller.loggingDataForStatus[3].max = temp;
                    controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = temp;
                    if (temp < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum += temp;
                }
                controller.loggingDataForStatus[3].count++;
            } else
                controller.loggingDataForStatus[3].count = 0;

            // Sensor 5: bit 0x10, register 44 and slot 4.
            if ((controller.recent_data[26] & 0x10) > 0) {          //Sensor5
                temp = controller.recent_data[44] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0) {
                    controller.loggingDataForStatus[4].max = temp;
                    controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = temp;
                    if (temp < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum += temp;
                }
                controller.loggingDataForStatus[4].count++;
            } else
                controller.loggingDataForStatus[4].count = 0;

            // Sensor 6: bit 0x20, register 45 and slot 5.
            if ((controller.recent_data[26] & 0x20) > 0) {          //Sensor6
                temp = controller.recent_data[45] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0) {
                    controller.loggingDataForStatus[5].max = temp;
                    controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = temp;
                    if (temp < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum += temp;
                }
                controller.loggingDataForStatus[5].count++;
            } else
                controller.loggingDataForStatus[5].count = 0;

            // Sensor 7: bit 0x40, register 46 and slot 6.
            if ((controller.recent_data[26] & 0x40) > 0) {          //Sensor7
                temp = controller.recent_data[46] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0) {
                    controller.loggingDataForStatus[6].max = temp;
                    controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = temp;
                    if (temp < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum += temp;
                }
                controller.loggingDataForStatus[6].count++;
            } else
                controller.loggingDataForStatus[6].count = 0;

            // Sensor 8: the highest bit 0x80, register 47 and slot 7.
            if ((controller.recent_data[26] & 0x80) > 0) {          //Sensor8
                temp = controller.recent_data[47] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0) {
                    controller.loggingDataForStatus[7].max = temp;
                    controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum = temp;
                } else {
                    if (temp > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = temp;
                    if (temp < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum += temp;
                }
                controller.loggingDataForStatus[7].count++;
            } else
                controller.loggingDataForStatus[7].count = 0;
        }

        /// <summary>
        /// Turns each slot with at least one sample into a trend item at address 0xF0 + slot,
        /// holding max, average and min rounded to one decimal. Empty slots are left out. Example:
        /// sum 75.5 over count 3 gives 25.1666…, stored as 25.2. It then clears the buffer and
        /// restarts the period timer, so each call covers only the samples taken since the previous
        /// call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller) {
            // These three locals are reused for every sensor. Each block assigns all three before
            // calling AddTrendItem, so no value leaks from one sensor into the next.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems collectValues = new TrendLogItems(controller);

            // The count > 0 guard both skips sensors with no data and keeps the average below from
            // dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0) {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // sum is divided by count as a double, so the average keeps its fraction before
                // rounding.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Address 0xF0 is the key that ExcelExportTemplate, GetTrendDataItemAddress and
                // the print methods use for sensor 1.
                collectValues.AddTrendItem((ushort)0xF0, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0) {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Sensor 2 is stored at address 0xF1. The following blocks continue up to 0xF7.
                collectValues.AddTrendItem((ushort)0xF1, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0) {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF2, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0) {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF3, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0) {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF4, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0) {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF5, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0) {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF6, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0) {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                collectValues.AddTrendItem((ushort)0xF7, max, avg, min, 0, false);
            }

            // The buffer is cleared only after all eight slots have been read. Calling it earlier
            // would make every count zero and the result would be empty.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period, which begins right after this summary.
            controller.first_data_logging_time = DateTime.Now;
            return collectValues;
        }

        /// <summary>
        /// Writes one controller's daily block: first the labels and borders, then the values. It
        /// then moves datum on by 8, one column per sensor, so the next controller starts to the
        /// right. Any exception returns false. In that case datum is not advanced, but cells
        /// written before the failure stay in the worksheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log) {
            try {
                ExcelBaseLayoutForMC8PTDaily(worksheet, datum, controller);
                ExcelPrintDataForMC8PTDaily(worksheet, datum, log);
                datum += 8;
            } catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the eight trend columns for an Excel export. Each column is labelled with the
        /// sensor's current name, uses address 0xF0 to 0xF7 in sensor order, and has a width of 10.
        /// These addresses match the keys written by SummaryTrendData.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            var addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);

            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                    new ExcelDraw.ExcelTrenditems[]{
                        new ExcelDraw.ExcelTrenditems(addList["S1"],(ushort)0xF0){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S2"],(ushort)0xF1){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S3"],(ushort)0xF2){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S4"],(ushort)0xF3){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S5"],(ushort)0xF4){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S6"],(ushort)0xF5){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S7"],(ushort)0xF6){ horizontalWidth=10 },
                        new ExcelDraw.ExcelTrenditems(addList["S8"],(ushort)0xF7){ horizontalWidth=10 }
                                                    });

            return trendGroup;
        }

        /// <summary>
        /// Lays out one controller's block. EPPlus GetAddress takes the row first, so datum here is
        /// a column: sensors occupy columns datum to datum + 7. Row 4 holds the controller name
        /// merged across those eight columns, rows 5 and 6 hold each sensor's name, and value rows
        /// start at 7.
        /// </summary>
        void ExcelBaseLayoutForMC8PTDaily(ExcelWorksheet ws, int datum, Controller controller) {
            // A null worksheet or controller returns before any cell is touched, and
            // ExcelPrintData still reports success.
            if (ws == null) return;
            if (controller == null) return;

            Dictionary<string, string> addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);

            int row_idx;
            string address = String.Empty;

            //1. 제어기 명칭
            row_idx = datum + 7;
            // Row 4, from column datum to datum + 7, is merged into one cell for the controller
            // name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            //  Sensors
            row_idx = datum;
            // Each sensor name is merged over rows 5 to 6 of its own column. The column steps
            // right by one for each of the eight sensors.
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S1"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S2"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S3"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S4"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S5"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S6"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S7"]);
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6, row_idx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, addList["S8"]);

            //3. 전체 영역 테두리 추가
            row_idx = datum + 7;
            // Draws a thin outer border from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the eight sensor columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row_idx), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx), ExcelBorderStyle.Thin);

            row_idx = datum + 7;
            // The thin top and bottom edges cover the header rows 5 to 6 across all eight columns,
            // which separates the names from the controller title and from the values.
            address = ExcelCellBase.GetAddress(5, datum, 6, row_idx);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row_idx = datum;
            // Dotted right edges, from row 5 to the last record row, are drawn for the first seven
            // columns only. The eighth column's right edge is the thin outer border.
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row_idx++;
            address = ExcelCellBase.GetAddress(5, row_idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_idx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Holds datum + 7, the last sensor column of the block.
            row_idx = Convert.ToChar(datum + 7);
            // Adds a dotted bottom edge to each record row except the last, across all eight
            // columns. The last row's bottom is the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row_idx);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value cells. Sensor n's column is datum + n and record r goes to row r + 7,
        /// holding that record's avg. A missing key or null array leaves a column blank, and a
        /// record with bSet false leaves its cell blank. Each array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise the IndexOutOfRangeException ends up
        /// in ExcelPrintData's catch.
        /// </summary>
        void ExcelPrintDataForMC8PTDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues) {
            if (ws == null) return;
            // A null log returns without writing anything, which leaves only the layout from
            // ExcelBaseLayoutForMC8PTDaily.
            if (logValues == null) return;

            int row_idx;
            string address = String.Empty;

            // This variable holds the current sensor's column and starts at datum for sensor 1.
            row_idx = datum;
            LogValue[] tmpLogValues;
            //#1
            if (logValues.ContainsKey((ushort)0xF0)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF0, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            // Only records marked bSet are written. Unset slots stay empty rather
                            // than showing 0.
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#2
            row_idx++;
            // The column moves one step right before each sensor, even when the previous key was
            // missing, so every sensor keeps its fixed column.
            if (logValues.ContainsKey((ushort)0xF1)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF1, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#3
            row_idx++;
            // Sensor 3 at 0xF2 goes in column datum + 2.
            if (logValues.ContainsKey((ushort)0xF2)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF2, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#4
            row_idx++;
            // Sensor 4 at 0xF3 goes in column datum + 3.
            if (logValues.ContainsKey((ushort)0xF3)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF3, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#5
            row_idx++;
            // Sensor 5 at 0xF4 goes in column datum + 4.
            if (logValues.ContainsKey((ushort)0xF4)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF4, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#6
            row_idx++;
            // Sensor 6 at 0xF5 goes in column datum + 5.
            if (logValues.ContainsKey((ushort)0xF5)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF5, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#7
            row_idx++;
            // Sensor 7 at 0xF6 goes in column datum + 6.
            if (logValues.ContainsKey((ushort)0xF6)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF6, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
            //#8
            row_idx++;
            // Sensor 8 at 0xF7 goes in the block's last column, datum + 7.
            if (logValues.ContainsKey((ushort)0xF7)) {
                tmpLogValues = null;
                if (logValues.TryGetValue((ushort)0xF7, out tmpLogValues)) {
                    if (tmpLogValues != null) {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (tmpLogValues[row].bSet) {
                                address = ExcelCellBase.GetAddress(row + 7, row_idx);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpLogValues[row].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the eight sensor names in sensor order and returns 8, or -1 if items is
        /// null. Position i in this list lines up with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items) {
            if (items == null) return -1;
            // The list is cleared first, so repeated calls return the same eight entries instead
            // of adding more.
            items.Clear();

            Dictionary<string, string> addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);

            items.Add(addList["S1"]);
            items.Add(addList["S2"]);
            items.Add(addList["S3"]);
            items.Add(addList["S4"]);
            items.Add(addList["S5"]);
            items.Add(addList["S6"]);
            items.Add(addList["S7"]);
            items.Add(addList["S8"]);

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list position to its address: 0 to 7 give 0xF0 to 0xF7, so index 3 gives
        /// 0xF3. Any other index, including negatives and 8, returns ushort.MaxValue (65535) as a
        /// not-found value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index) {
            ushort uAddress = ushort.MaxValue;

            if (index == 0) uAddress = (ushort)0xF0;
            else if (index == 1) uAddress = (ushort)0xF1;
            else if (index == 2) uAddress = (ushort)0xF2;
            else if (index == 3) uAddress = (ushort)0xF3;
            else if (index == 4) uAddress = (ushort)0xF4;
            else if (index == 5) uAddress = (ushort)0xF5;
            else if (index == 6) uAddress = (ushort)0xF6;
            else if (index == 7) uAddress = (ushort)0xF7;

            return uAddress;
        }

        /// <summary>
        /// Returns -1 for the polling count.
        /// </summary>
        public int GetPollingDataCount() {
            return -1;
        }

        /// <summary>
        /// Returns null for every id and index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index) {
            return null;
        }

        /// <summary>
        /// Returns false for every packet, whatever its length.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length) {
            return false;
        }

        /// <summary>
        /// 400 is eight sensor columns of 50 each, the width that PrintLogData uses for the name
        /// header.
        /// </summary>
        public int GetPrintPageWidth() {
            return 400;
        }

        /// <summary>
        /// Prints one controller's log page. It draws a 30-high name bar starting at y 70, a
        /// 20-high row of sensor names, a 20-high "measure" label row, and then each sensor's log
        /// column from PrintLogDataItem. Columns step 50 to the right: with leftOffset 10 they
        /// start at 10, 60, up to 360.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo) {
            int top = 70;
            int width = GetPrintPageWidth();
            Dictionary<string, string> addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);
            // The controller name spans the whole 400 width returned by GetPrintPageWidth.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            // Sensor names sit in 50-wide cells in the same order and at the same offsets as the
            // data columns printed below.
            DrawTextWithRect(addList["S1"], g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S2"], g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S3"], g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S4"], g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S5"], g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S6"], g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S7"], g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(addList["S8"], g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Records where the data area starts, after 70 + 30 + 20 + 20, so y is 140.
            int logTop = top;
            //#1
            PrintLogDataItem(g, (ushort)0xF0, logValues, leftOffset, top, false, PageNo);
            // Moves 50 to the right for the next sensor's column.
            leftOffset += 50;
            //#2
            PrintLogDataItem(g, (ushort)0xF1, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#3
            PrintLogDataItem(g, (ushort)0xF2, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#4
            PrintLogDataItem(g, (ushort)0xF3, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#5
            PrintLogDataItem(g, (ushort)0xF4, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#6
            PrintLogDataItem(g, (ushort)0xF5, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#7
            PrintLogDataItem(g, (ushort)0xF6, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            //#8
            PrintLogDataItem(g, (ushort)0xF7, logValues, leftOffset, top, false, PageNo);
        }

        /// <summary>
        /// Creates the detail view for this controller and runs InitializeUI before returning, so
        /// the caller gets a view that is ready to use.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller) {
            BaseDetailView view = new DV_MC8PT_V301(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller) {
            var addList = ((Dictionary<string, string>)controller.additional_List["MC8PT"]);

            // The item starts with each sensor's current name and a "0℃" placeholder.
            // UpdateUIForControllerItem later replaces the placeholders with live readings or "-".
            return new MC8PTControllerItem(controller.ConverterID, controller.ID, controller.Name, addList["S1"], "0℃", addList["S2"], "0℃", addList["S3"], "0℃", addList["S4"], "0℃", 4, addList["S5"], "0℃", addList["S6"], "0℃", addList["S7"], "0℃", addList["S8"], "0℃", false, false, false);
        }

        /// <summary>
        /// Only an MC8PTControllerItem is reset when no reply comes. Any other item type passes
        /// through unchanged.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller) {
            var view = item as MC8PTControllerItem;
            if (view != null) view.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a received packet. A sensor shows "-" when its bit in
        /// packet[56] is clear or its sensor-alarm bit in packet[82] is set. Otherwise its value is
        /// a signed 16-bit number with the high byte first, scaled by 0.1.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item1, Controller controller, byte[] packet) {
            var item = item1 as MC8PTControllerItem;
            if (item == null) return;

            // A two-byte buffer reused for every sensor. Each sensor overwrites both bytes before
            // the conversion.
            byte[] tmp = new byte[2];
            short value16 = 0;
            double dValue = 0;

            //1. Sesnor1 16bit
            if ((packet[56] & 0x01) == 0 || (packet[82] & 0x01) > 0) {
                item.Value1Current = "-";
            } else {
                // The two bytes are swapped so that BitConverter, on a little-endian host, reads
                // packet[83] as the high byte. Example: 83 = 0xFF and 84 = 0x9C give 0xFF9C, which
                // is -100, shown as -10℃.
                tmp[0] = packet[84];
                tmp[1] = packet[83];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value1Current = dValue.ToString() + "℃";
            }

            //2. Sesnor2 16bit
            if ((packet[56] & 0x02) == 0 || (packet[82] & 0x02) > 0) {
                item.Value2Current = "-";
            } else {
                tmp[0] = packet[86];
                tmp[1] = packet[85];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value2Current = dValue.ToString() + "℃";
            }

            //3. Sesnor3 16bit
            if ((packet[56] & 0x04) == 0 || (packet[82] & 0x04) > 0) {
                item.Value3Current = "-";
            } else {
                tmp[0] = packet[88];
                tmp[1] = packet[87];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value3Current = dValue.ToString() + "℃";
            }

            //4. Sesnor4 16bit
            if ((packet[56] & 0x08) == 0 || (packet[82] & 0x08) > 0) {
                item.Value4Current = "-";
            } else {
                tmp[0] = packet[90];
                tmp[1] = packet[89];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value4Current = dValue.ToString() + "℃";
            }

            //5. Sensor5 16bit
            if ((packet[56] & 0x10) == 0 || (packet[82] & 0x10) > 0) {
                item.Value5Current = "-";
            } else {
                tmp[0] = packet[92];
                tmp[1] = packet[91];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value5Current = dValue.ToString() + "℃";
            }

            //6. Sensor6 16bit
            if ((packet[56] & 0x20) == 0 || (packet[82] & 0x20) > 0) {
                item.Value6Current = "-";
            } else {
                tmp[0] = packet[94];
                tmp[1] = packet[93];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value6Current = dValue.ToString() + "℃";
            }

            //7. Sensor7 16bit
            if ((packet[56] & 0x40) == 0 || (packet[82] & 0x40) > 0) {
                item.Value7Current = "-";
            } else {
                tmp[0] = packet[96];
                tmp[1] = packet[95];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value7Current = dValue.ToString() + "℃";
            }

            //8. Sesnor8 16bit
            if ((packet[56] & 0x80) == 0 || (packet[82] & 0x80) > 0) {
                item.Value8Current = "-";
            } else {
                tmp[0] = packet[98];
                tmp[1] = packet[97];
                value16 = BitConverter.ToInt16(tmp, 0);
                dValue = (double)value16 * 0.1;
                item.Value8Current = dValue.ToString() + "℃";
            }

            // Visibility follows only the enable bits in packet[56]. An alarmed but enabled sensor
            // stays visible and shows "-".
            item.IsShowValue1 = ((packet[56] & 0x01) > 0);
            item.IsShowValue2 = ((packet[56] & 0x02) > 0);
            item.IsShowValue3 = ((packet[56] & 0x04) > 0);
            item.IsShowValue4 = ((packet[56] & 0x08) > 0);
            item.IsShowValue5 = ((packet[56] & 0x10) > 0);
            item.IsShowValue6 = ((packet[56] & 0x20) > 0);
            item.IsShowValue7 = ((packet[56] & 0x40) > 0);
            item.IsShowValue8 = ((packet[56] & 0x80) > 0);

            // Running and warning are copied from the controller's current flags, not read from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet has just been processed, so the item is marked connected.
            // NoReplyForControllerItem handles the opposite case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet) {
            // Floor-plan updates are passed to the FPP_MC8PTV301001 instance along with the same
            // panel, controller and packet.
            FPP_MC8PTV301001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Stores the default sensor names "Sensor1 Name" to "Sensor8 Name" under "MC8PT". Every
        /// method that reads the S1 to S8 keys depends on this or on SetAdditionalData having run.
        /// </summary>
        public override void InitAdditionalData(Controller controller) {
            Dictionary<string, string> addList = new Dictionary<string, string>();
            addList.Add("S1", "Sensor1 Name");
            addList.Add("S2", "Sensor2 Name");
            addList.Add("S3", "Sensor3 Name");
            addList.Add("S4", "Sensor4 Name");
            addList.Add("S5", "Sensor5 Name");
            addList.Add("S6", "Sensor6 Name");
            addList.Add("S7", "Sensor7 Name");
            addList.Add("S8", "Sensor8 Name");
            UpdateDictionaryValue(controller.additional_List, "MC8PT", addList);
        }

        /// <summary>
        /// Only the "MC8PT" key is handled; other keys are ignored. data must be a JSON object
        /// string with S1 to S8. If one is missing, GetValue returns null and the ToString call on
        /// it throws. An existing dictionary is updated in place, so anyone holding it sees the new
        /// names. Otherwise a new dictionary is stored.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data) {
            if (key == "MC8PT") {
                JObject json = JObject.Parse(((string)data));
                Dictionary<string, string> addList;
                if (controller.additional_List.ContainsKey(key)) {
                    // Assigning through the indexer replaces the values of the existing S keys and
                    // adds any that are absent, so this branch cannot fail on a duplicate key.
                    addList = (Dictionary<string, string>)controller.additional_List[key];
                    addList["S1"] = json.GetValue("S1").ToString();
                    addList["S2"] = json.GetValue("S2").ToString();
                    addList["S3"] = json.GetValue("S3").ToString();
                    addList["S4"] = json.GetValue("S4").ToString();
                    addList["S5"] = json.GetValue("S5").ToString();
                    addList["S6"] = json.GetValue("S6").ToString();
                    addList["S7"] = json.GetValue("S7").ToString();
                    addList["S8"] = json.GetValue("S8").ToString();
                } else {
                    // In this branch no dictionary exists yet, so all eight names are added to a
                    // new one and then stored under the key.
                    addList = new Dictionary<string, string>();
                    addList.Add("S1", json.GetValue("S1").ToString());
                    addList.Add("S2", json.GetValue("S2").ToString());
                    addList.Add("S3", json.GetValue("S3").ToString());
                    addList.Add("S4", json.GetValue("S4").ToString());
                    addList.Add("S5", json.GetValue("S5").ToString());
                    addList.Add("S6", json.GetValue("S6").ToString());
                    addList.Add("S7", json.GetValue("S7").ToString());
                    addList.Add("S8", json.GetValue("S8").ToString());
                    UpdateDictionaryValue(controller.additional_List, key, addList);
                }
            }
        }

        /// <summary>
        /// Returns the "MC8PT" names as compact JSON with keys S1 to S8, which is the same shape
        /// SetAdditionalData parses, so the output can be fed back in. An absent entry or any other
        /// key returns String.Empty.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key) {
            if (controller.additional_List.ContainsKey(key)) {
                if (key == "MC8PT") {
                    Dictionary<string, string> addList = (Dictionary<string, string>)controller.additional_List[key];
                    JObject json = new JObject();
                    json.Add("S1", addList["S1"]);
                    json.Add("S2", addList["S2"]);
                    json.Add("S3", addList["S3"]);
                    json.Add("S4", addList["S4"]);
                    json.Add("S5", addList["S5"]);
                    json.Add("S6", addList["S6"]);
                    json.Add("S7", addList["S7"]);
                    json.Add("S8", addList["S8"]);
                    // Formatting.None puts the JSON on one line with no indentation.
                    return json.ToString(Newtonsoft.Json.Formatting.None);
                }
            }
            return String.Empty;
        }

        public void RunControl(Controller controller, bool bRun) {
            // Starts or stops the controller by having XProtocolManager change bit 0x01 at address
            // 0xED according to bRun. The localized "run_handling" text and the "Run" and "Stop"
            // labels are passed along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)0xED, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// This controller has no clock setting, so the call does nothing.
        /// </summary>
        public void SetClock(Controller controller) { }
    }
}
