/*
 * Translates this controller's register values into log text, alarm lists, running and warning
 * flags, trend statistics, a daily Excel block, a printed page section and list-view text. A
 * single shared instance is handed out through Instance(). TrendDataLogging adds one sample per
 * trend slot to controller.loggingDataForStatus on each call. SummaryTrendData later turns those
 * slots into trend items for addresses 255 and 281–284, then clears the buffer. The same five
 * addresses, in the same order, also drive the Excel template, the Excel daily block, the printed
 * columns and the trend item list, so all five places must change together.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from its singleton, so one object can serve every controller of this type;
    /// all per-controller data lives on the Controller passed into each call.
    /// </summary>
    class PT_UC1CycleSepMonitoring4PortV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which sees a non-null reference outside the lock also
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_UC1CycleSepMonitoring4PortV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_UC1CycleSepMonitoring4PortV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepMonitoring4PortV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the history text for a setting change at the given register address. Text mostly
        /// has the form "name changed-label : value+unit", but some codes are replaced by fixed
        /// labels. Any address not listed below, and any value with no branch under its address,
        /// leaves the result empty. For example, address 205 with value 3 returns String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string str = String.Empty;

            // value is a double, so every comparison below is an exact match on whole numbers such
            // as 0, 1 or -1.
            switch (address)
            {
                // Plain numeric settings: the value and unit are always shown, with no special
                // code. For example, value 5 with unit "℃" gives "name changed : 5℃".
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 276:
                case 277:
                case 278:
                case 279:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses, 0 is shown as the "unused" label instead of a number, and
                // any other value is shown with its unit.
                case 202:
                case 203:
                case 204:
                case 208:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264:
                case 271:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Value 0 gives the "unused" label, and 1 and 2 give fixed Korean labels. Any
                // other value gives an empty string.
                case 205:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 교반", itemName);
                    break;
                // Two special codes here, 0 for "unused" and -1 for a fixed label. Every other
                // value, including other negative numbers, is printed with its unit.
                case 210:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1)
                        str = string.Format("{0} 변경 : LP", itemName);
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Addresses 211, 212 and 213 are two-state selections: 0 and 1 each map to their
                // own fixed label, and other values give an empty string.
                case 211:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 제상", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : OP", itemName);
                    break;
                case 212:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 역상", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 과냉", itemName);
                    break;
                case 213:
                    if (value == 0)
                        str = string.Format("{0} 변경 : INT", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 도어", itemName);
                    break;
                case 224:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3)
                        str = string.Format("{0} 변경 : 핫가스", itemName);
                    break;
                case 225:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3)
                        str = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4)
                        str = string.Format("{0} 변경 : 입력", itemName);
                    break;
                case 226:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 시간온도", itemName);
                    break;
                // On/off settings: 0 shows "unused", 1 shows "used", and other values give an
                // empty string.
                case 229:
                case 272:
                case 273:
                case 274:
                case 275:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // For these two addresses the "unused" code is -51 rather than 0, so a value of 0
                // is printed as a number with its unit.
                case 237:
                case 238:
                    if (value == -51)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Addresses 265 to 270 are selection codes with fixed labels for each listed
                // value, and 269 also treats 0 as "unused".
                case 265:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 전체정지", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 개별정지", itemName);
                    break;
                case 266:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 128회", itemName);
                    break;
                case 269:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 1스텝", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 2스텝", itemName);
                    break;
                case 270:
                    if (value == 0)
                        str = string.Format("{0} 변경 : 순차교번", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
            }

            // Returns String.Empty when no branch matched, so a caller can test for empty to skip
            // logging.
            return str;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit in the two bytes for address 245. It
        /// returns the number of entries, or -1 when items is null. Keys 0–7 come from the second
        /// byte and keys 8–13 from the first. For example, a second byte of 0x05 and a first byte
        /// of 0x01 give keys 0, 2 and 8, and the method returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means the dictionary holds only this packet's alarms, and it keeps
            // Add from failing on keys left from an earlier call.
            items.Clear();

            // pos is the offset of address 245's two bytes inside data; the tests below read
            // data[pos] and data[pos + 1], so data must hold at least pos + 2 bytes.
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Bits 0x01 to 0x80 of the second byte map in order to keys 0 to 7.
            if ((data[pos + 1] & (byte)0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));

            if ((data[pos + 1] & (byte)0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));

            if ((data[pos + 1] & (byte)0x04) > 0)
                items.Add(2, Res2Str("lp_alarm"));

            if ((data[pos + 1] & (byte)0x08) > 0)
                items.Add(3, Res2Str("hp_alarm"));

            if ((data[pos + 1] & (byte)0x10) > 0)
                items.Add(4, Res2Str("op_alarm"));

            if ((data[pos + 1] & (byte)0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));

            if ((data[pos + 1] & (byte)0x40) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));

            if ((data[pos + 1] & (byte)0x80) > 0)
                items.Add(7, Res2Str("int_alarm"));

            // Bits 0x01 to 0x20 of the first byte map to keys 8 to 13. Bits 0x40 and 0x80 of this
            // byte add no entry.
            if ((data[pos] & (byte)0x01) > 0)
                items.Add(8, Res2Str("defrost_alarm"));

            if ((data[pos] & (byte)0x02) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));

            if ((data[pos] & (byte)0x04) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));

            if ((data[pos] & (byte)0x08) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));

            if ((data[pos] & (byte)0x10) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));

            if ((data[pos] & (byte)0x20) > 0)
                items.Add(13, Res2Str("lp_unstable"));

            // Same value as items.Count, through the LINQ extension.
            return items.Count();
        }

        /// <summary>
        /// True only when bit 0x01 of the second byte at address 244 is set. RunControl writes to
        /// this same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(244);

            // Only the second byte is tested, so bits in the first byte at pos do not affect the
            // result.
            if ((data[pos + 1] & (byte)0x01) > 0)   //운전
                return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any bit in either byte of address 245 is set. This includes bits
        /// 0x40 and 0x80 of the first byte, which CheckWarningData does not list, so this can
        /// return true while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(245);
            // A byte is unsigned, so "> 0" means at least one bit is set.
            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the latest readings to the five running max/min/sum/count slots that
        /// SummaryTrendData later reads. Each raw reading is scaled by 0.1; for example, 235
        /// becomes 23.5. Slot 0 always takes recent_data[55]. Slots 1 to 4 take recent_data[81] to
        /// [84], but only while recent_data[72] to [75] are above zero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;
            int logIndex = 0; // 1st data logging
            value = controller.recent_data[55] * 0.1;
            // A count of 0 marks an empty slot: the first sample seeds max, min and sum directly,
            // so earlier values in those fields are ignored.
            if (controller.loggingDataForStatus[logIndex].count == 0)
            {
                controller.loggingDataForStatus[logIndex].max = value;
                controller.loggingDataForStatus[logIndex].min = value;
                controller.loggingDataForStatus[logIndex].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[logIndex].max)
                    controller.loggingDataForStatus[logIndex].max = value;
                if (value < controller.loggingDataForStatus[logIndex].min)
                    controller.loggingDataForStatus[logIndex].min = value;
                controller.loggingDataForStatus[logIndex].sum += value;
            }
            // count is the number of samples in sum, so the average is sum / count.
            controller.loggingDataForStatus[logIndex].count++;

            logIndex++; // 2nd data logging
            // The slot is gated by recent_data[72]. While that value is zero or below, the else
            // branch sets count to 0, so the slot is skipped in the summary and restarts from the
            // next valid sample. For example, samples 20.0 and 22.0, then a gated-off call, then
            // 25.0 leave max = min = sum = 25.0 with count 1.
            if (controller.recent_data[72] > 0)
            {
                value = controller.recent_data[81] * 0.1;
                if (controller.loggingDataForStatus[logIndex].count == 0)
                {
                    controller.loggingDataForStatus[logIndex].max = value;
                    controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logIndex].max)
                        controller.loggingDataForStatus[logIndex].max = value;
                    if (value < controller.loggingDataForStatus[logIndex].min)
                        controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum += value;
                }
                controller.loggingDataForStatus[logIndex].count++;
            }
            else
                controller.loggingDataForStatus[logIndex].count = 0;

            logIndex++; // 3rd data logging
            // Same pattern as slot 1: recent_data[73] gates recent_data[82].
            if (controller.recent_data[73] > 0)
            {
                value = controller.recent_data[82] * 0.1;
                if (controller.loggingDataForStatus[logIndex].count == 0)
                {
                    controller.loggingDataForStatus[logIndex].max = value;
                    controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logIndex].max)
                        controller.loggingDataForStatus[logIndex].max = value;
                    if (value < controller.loggingDataForStatus[logIndex].min)
                        controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum += value;
                }
                controller.loggingDataForStatus[logIndex].count++;
            }
            else
                controller.loggingDataForStatus[logIndex].count = 0;


            logIndex++; // 4th data logging
            // Same pattern: recent_data[74] gates recent_data[83].
            if (controller.recent_data[74] > 0)
            {
                value = controller.recent_data[83] * 0.1;
                if (controller.loggingDataForStatus[logIndex].count == 0)
                {
                    controller.loggingDataForStatus[logIndex].max = value;
                    controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logIndex].max)
                        controller.loggingDataForStatus[logIndex].max = value;
                    if (value < controller.loggingDataForStatus[logIndex].min)
                        controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum += value;
                }
                controller.loggingDataForStatus[logIndex].count++;
            }
            else
                controller.loggingDataForStatus[logIndex].count = 0;

            logIndex++; // 5th data logging
            // Same pattern: recent_data[75] gates recent_data[84].
            if (controller.recent_data[75] > 0)
            {
                value = controller.recent_data[84] * 0.1;
                if (controller.loggingDataForStatus[logIndex].count == 0)
                {
                    controller.loggingDataForStatus[logIndex].max = value;
                    controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logIndex].max)
                        controller.loggingDataForStatus[logIndex].max = value;
                    if (value < controller.loggingDataForStatus[logIndex].min)
                        controller.loggingDataForStatus[logIndex].min = value;
                    controller.loggingDataForStatus[logIndex].sum += value;
                }
                controller.loggingDataForStatus[logIndex].count++;
            }
            else
                controller.loggingDataForStatus[logIndex].count = 0;
        }

        /// <summary>
        /// Turns each non-empty logging slot into a trend item with max, average and min rounded to
        /// one decimal, then empties the buffer. Call it only after TrendDataLogging has gathered
        /// samples for the period. Slots with count 0 add no item, so the result can hold zero to
        /// five entries.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems newLogItems = new TrendLogItems(controller);

            int logIndex = 0;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                // The average comes from the unrounded sum. For example, sum 70.5 over count 3
                // gives 23.5. The count > 0 test above rules out division by zero.
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                // Only address 255 carries a setting value, recent_data[0] scaled by 0.1, with the
                // flag true. The other four addresses pass 0 and false.
                newLogItems.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            logIndex++;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                // Slots 1 to 4 map to addresses 281 to 284 in order, matching
                // GetTrendDataItemAddress.
                newLogItems.AddTrendItem(281, max, avg, min, 0, false);
            }

            logIndex++;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                newLogItems.AddTrendItem(282, max, avg, min, 0, false);
            }

            logIndex++;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                newLogItems.AddTrendItem(283, max, avg, min, 0, false);
            }

            logIndex++;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                newLogItems.AddTrendItem(284, max, avg, min, 0, false);
            }

            // Clearing resets the slots so the next period starts fresh, and the start time is
            // reset along with it. A second call right away would find every count at zero and
            // return an empty set of items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return newLogItems;
        }
        /// <summary>
        /// Writes one controller's daily block starting at column datum. On success it moves datum
        /// six columns on for the next controller. Any exception is caught and reported as false.
        /// In that case datum is not moved, though cells written before the exception stay in the
        /// sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // The layout goes first so that the data pass can write values into the header and
                // record cells it prepared.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);

                // Six columns: datum for the setting, datum + 1 for the measured value, and datum
                // + 2 to datum + 5 for the four other readings.
                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns: one temperature group whose setting and measured columns
        /// both use address 255, followed by single columns for 281 to 284. This is the same order
        /// used by the print and trend-list methods.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(
                        controller.Name, //group name
                        new ExcelTrenditems
                        [] //trend item array
                        {
                                            new ExcelTrenditems
                                            (
                                                Res2Str("temper"), //"온도",
                                                new ExcelTrenditem[] //trend item array
                                                {
                                                    new ExcelTrenditem(Res2Str("setting"),255, true), //"설정온도"
                                                    new ExcelTrenditem(Res2Str("measure"),255, false) //"온 도"
                                                }
                                            ),
                                            new ExcelTrenditems
                                            (
                                                "품온온도1",
                                                281
                                            ),
                                            new ExcelTrenditems
                                            (
                                                "품온온도2",
                                                282
                                            ),
                                            new ExcelTrenditems
                                            (
                                                "품온온도3",
                                                283
                                            ),
                                            new ExcelTrenditems
                                            (
                                                "품온온도4",
                                                284
                                            )
                        }
                    );
            return group;
        }

        /// <summary>
        /// Draws the fixed header and borders for one controller across columns datum to datum + 5.
        /// EPPlus GetAddress takes the row before the column, so the variable row often holds a
        /// column index here. Rows are fixed: row 4 is the name, rows 5 and 6 are headers, and
        /// records run from row 7 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            // Ends the merged name cell on row 4 at column datum + 5.
            row = datum + 5;

            //ID Name 지정
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            // Merges row 4 across all six columns and writes the controller name in it.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //온도 (컬럼)
            row = datum;
            row++;
            // The temperature header spans columns datum and datum + 1 on row 5, above the setting
            // and measured cells on row 6.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //품온온도1 (컬럼)
            int col = 5;
            // For each of the four other readings, the merge covers rows 5 to 6 in a single
            // column, starting at datum + 2 and moving one column further each time.
            int rowTemp = row + 1;
            row = rowTemp;
            address = ExcelCellBase.GetAddress(col, rowTemp, col + 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온1");

            //품온온도2 (컬럼)
            col = 5;
            rowTemp = row + 1;
            row = rowTemp;
            address = ExcelCellBase.GetAddress(col, rowTemp, col + 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온2");

            //품온온도3 (컬럼)
            col = 5;
            rowTemp = row + 1;
            row = rowTemp;
            address = ExcelCellBase.GetAddress(col, rowTemp, col + 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온3");

            //품온온도4 (컬럼)
            col = 5;
            rowTemp = row + 1;
            row = rowTemp;
            address = ExcelCellBase.GetAddress(col, rowTemp, col + 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온4");

            //설정
            row = datum;
            // Row 6, column datum gets the "setting" label.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column index, so this widens column datum. The next width call
            // does the same for datum + 1.
            ws.Column(row).Width = 6.63;

            //측정
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            // This widens only the two temperature columns; columns datum + 2 to datum + 5 keep
            // their existing width.
            ws.Column(row).Width = 6.63;

            /*******************************
             * 데이터 상단 부분 border 설정
             *******************************/
            row = datum + 5;

            //전체영역 Around Border
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);


            //항목 (컬럼) --> top, bottom border
            row = datum + 5;

            // Thin top and bottom borders on row 5 across all six columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //온도, 설정, 측정 (컬럼) --> bottom border
            row = datum;
            row += 5;

            //bottom border
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            // A thin line under the row 6 labels separates the header from the records.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //right border
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // Dotted right border on column datum from row 6 through the last record row, between
            // the setting and measured values.
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //품온1 Row - left, right border
            row = datum + 2;
            // Thin left and right borders on column datum + 2 through every record row. The next
            // block does the same for datum + 4, which also edges columns datum + 3 and datum + 5.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //품온3 Row - left, right border
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            /**************************
             * 데이터 하단 border 설정
             **************************/

            int asciiAddress = System.Convert.ToChar(datum + 5);

            // Convert.ToChar followed by the conversion back to int leaves the value unchanged, so
            // asciiAddress equals datum + 5. The loop then adds a dotted bottom border to each
            // record row except the last one, across columns datum to datum + 5.
            for (int idx = 0; idx < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); idx++)
            {
                address = ExcelCellBase.GetAddress(idx + 7, datum, idx + 7, asciiAddress);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes record values into the block prepared by the layout method. Row 7 + idx holds
        /// record idx. For address 255, the setting (guide) goes into column datum and the average
        /// into datum + 1. Averages for 281 to 284 go into columns datum + 2 to datum + 5. Records
        /// whose bSet is false leave their cells blank.
        /// </summary>
        void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;

            // A null log dictionary leaves the layout without data but raises no error.
            if (logValues == null) return;

            int row;
            string address = string.Empty;
            // row is a column index here, starting at datum + 1 for the measured temperature.
            row = datum;
            row++;

            LogValue[] values;

            if (logValues.ContainsKey(255))
            {
                // 온도
                values = null;
                if (logValues.TryGetValue(255, out values))
                {
                    if (values != null)
                    {
                        // Each values array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, because the loop indexes up to that count without checking the
                        // array length.
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                // The guide value goes into column datum and the average into
                                // column datum + 1, on the same record row.
                                address = ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].guide);
                                address = ExcelCellBase.GetAddress(idx + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            // The column moves forward even when an address is missing, so each reading stays in
            // its fixed column and its cells are simply left empty.
            row++;
            if (logValues.ContainsKey(281))
            {
                // 품온온도1
                values = null;
                if (logValues.TryGetValue(281, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = ExcelCellBase.GetAddress(idx + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(282))
            {
                // 품온온도2
                values = null;
                if (logValues.TryGetValue(282, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = ExcelCellBase.GetAddress(idx + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(283))
            {
                // 품온온도3
                values = null;
                if (logValues.TryGetValue(283, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = ExcelCellBase.GetAddress(idx + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(284))
            {
                // 품온온도4
                values = null;
                if (logValues.TryGetValue(284, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = ExcelCellBase.GetAddress(idx + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists the trend item names in the same order as the indexes used by
        /// GetTrendDataItemAddress. Returns 5, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add("품온온도1");
            items.Add("품온온도2");
            items.Add("품온온도3");
            items.Add("품온온도4");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its register address: 0 gives 255, and 1 to 4 give 281 to
        /// 284. Any other index, such as 5 or -1, returns ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 255;
            else if (index == 1)
                address = 281;
            else if (index == 2)
                address = 282;
            else if (index == 3)
                address = 283;
            else if (index == 4)
                address = 284;

            return address;
        }

        /// <summary>
        /// Returns -1 for every controller of this type, the same value other methods here use for
        /// "none".
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// Returns null for every id and index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 300 is the width of the printed columns below: 100 for the temperature pair plus 4 × 50
        /// for the other readings.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws this controller's section of a printed log page. It draws a name row, a row of
        /// item headers and a row of sub-headers, then one column of values per address through
        /// PrintLogDataItem. Each column's left edge must match its header, which is why the
        /// offsets below add up as they do.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {

            // Vertical layout: 30 for the name and 20 for each header row, so the values start at
            // top = 70 + 30 + 20 + 20 = 140.
            int top = 70;
            int width = GetPrintPageWidth();

            //controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            top += 30;

            //온도 with Border
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter); //온도
            // Each other reading gets a 50-wide header starting at 100, 150, 200 and 250, to the
            // right of the 100-wide temperature header.
            DrawTextWithRect("품온온도1", g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도2", g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도3", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도4", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            //설정, 측정  with Border
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            // bSetting is true only for address 255, so that column prints its setting value as
            // well as the measured value.
            Boolean bSetting = true;

            PrintLogDataItem(g, 255, logValues, leftOffset, top, bSetting, PageNo);

            // The offset step is read before bSetting is cleared, so 255 advances by 100 and each
            // later item by 50. For a left offset L, the columns start at L, L+100, L+150, L+200
            // and L+250, matching the headers.
            leftOffset += bSetting ? 100 : 50;
            bSetting = false;

            PrintLogDataItem(g, 281, logValues, leftOffset, top, bSetting, PageNo);

            leftOffset += bSetting ? 100 : 50;
            bSetting = false;

            PrintLogDataItem(g, 282, logValues, leftOffset, top, bSetting, PageNo);

            leftOffset += bSetting ? 100 : 50;
            bSetting = false;

            PrintLogDataItem(g, 283, logValues, leftOffset, top, bSetting, PageNo);

            leftOffset += bSetting ? 100 : 50;
            bSetting = false;

            PrintLogDataItem(g, 284, logValues, leftOffset, top, bSetting, PageNo);



        }

        /// <summary>
        /// Calls InitializeUI before returning, so callers receive a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView newDetailView = new DV_UC1CycleSepMonitoring4PortV100(controller, controller.Name);
            newDetailView.InitializeUI();
            return newDetailView;
        }

        /// <summary>
        /// Builds the list entry with the temperature label and the placeholder text "-0℃".
        /// UpdateUIForControllerItem replaces that text once a packet arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                        Res2Str("temper"), "-0℃",
                        "", "", "", "", "", "", 1,
                        false, false, false);

        }

        /// <summary>
        /// Used when the controller does not reply; clearing the item is left to its own
        /// InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows the temperature from packet bytes 113 and 114. The running and warning flags are
        /// copied from the controller, not read from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped before conversion, so on a little-endian machine byte 113
            // becomes the high byte. For example, 0x00 and 0xEB give 235, shown as "23.5℃". 0xFF
            // and 0x9C give -100, shown as "-10.0℃".
            Int16 temp = BitConverter.ToInt16(new byte[2] { packet[114], packet[113] }, 0) ;
            item.Value1Current = string.Format("{0:F1}℃", (temp * 0.1));

            // These flags come from the Controller, so they are only as current as the values last
            // stored on it.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan updates are handled by the shared BaseFPPProcess instance for every
        /// controller passed in.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starts or stops the controller through a bit write at address 244, the register
        /// CheckControllerIsRunning reads. The value 1 and bRun are passed unchanged to ChangeBit,
        /// along with the "Run" and "Stop" texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// The body is empty, so calling this sends nothing to the controller.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
