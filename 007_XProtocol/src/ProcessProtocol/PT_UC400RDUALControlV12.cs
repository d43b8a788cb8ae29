/*
 * Turns setting changes into log text, decodes run and alarm bits from raw data blocks,
 * accumulates four trend channels, and renders them into daily Excel blocks, printed pages, list
 * entries and views for one controller model. Callers share one object obtained through
 * Instance(). TrendDataLogging is called repeatedly to fill the controller's loggingDataForStatus
 * slots 0–3, and SummaryTrendData later turns those slots into trend items keyed 276, 277, 280 and
 * 295 and clears the buffer. The same four addresses, in the same order, drive GetTrendDataItems,
 * GetTrendDataItemAddress, ExcelExportTemplate, the Excel daily layout and PrintLogData.
 * ExcelPrintData draws the Excel frame before the values and then moves the column cursor on by
 * seven.
 */
using XControls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC400RDUALControlV12 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread reading a non-null reference in the unlocked first check of
        /// Instance() also sees a fully constructed object.
        /// </summary>
        static volatile PT_UC400RDUALControlV12 _instance = null;
        /// <summary>
        /// Lock object used only by Instance(); it has default private access, so no outside code
        /// can take the same lock.
        /// </summary>
        static object syncRoot = new object();
        /// <summary>
        /// Creates the shared instance on first use. The outer null test skips the lock on every
        /// call after creation. The inner test, inside the lock, stops a second thread that also
        /// passed the outer test from building another instance.
        /// </summary>
        public static PT_UC400RDUALControlV12 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC400RDUALControlV12();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a value written to a data-point address, as "name changed :
        /// value+unit", or with a localized word instead of the number for enumerated settings.
        /// Addresses not listed fall through the switch and give an empty string. Enumerated
        /// addresses whose value matches no branch also give an empty string. All value tests are
        /// exact double equality, so they match only whole-number codes such as 0.0 or -100.0.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            // Cases are grouped as plain numbers, numbers where 0 means unused, numbers where -100
            // means unused, and per-address enumerations.
            switch (address)
            {
                // 이 dp들이 변경되었다.
                #region
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 212:
                case 213:
                case 227:
                case 228:
                case 229:
                case 230:
                case 238:
                case 239:
                case 240:
                case 241:
                case 244:
                case 245:
                case 246:
                case 247:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 290:
                case 291:
                    {
                        // The unit is appended with no space: itemName "Delay", value 5, unit
                        // "min" gives "Delay <changed> : 5min", where <changed> is the localized
                        // word.
                        str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                        break;
                    }
                #endregion
                // 이 dp들이 변경되었다. - 0이면 사용 안함
                #region
                case 206:
                case 207:
                case 208:
                case 209:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                    {
                        // Exactly 0 prints the localized "unused" word and drops the unit. Any
                        // other value, negatives included, prints as number plus unit.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                        break;
                    }
                #endregion
                // 이 dp들이 변경되었다. - 0이면 사용 안함
                #region
                case 217:
                case 223:
                case 224:
                case 225:
                case 226:
                case 231:
                case 253:
                case 254:
                    {
                        // Same rule as the group above: 0 prints the unused word and anything else
                        // prints the number with its unit.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                        break;
                    }
                #endregion
                // 이 dp들이 변경되었다. - -100이면 사용 안함
                #region
                case 232:
                case 233:
                case 234:
                case 235:
                    {
                        // Here the sentinel is -100, so 0 is shown as a real reading. For example,
                        // 0 with unit "℃" gives "... : 0℃", while -100 gives "... : <unused>".
                        if (value == -100.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                        break;
                    }
                #endregion
                case 210:
                    {
                        // 0 prints the fixed text LP, which is not passed through Res2Str. Any
                        // other value prints as number plus unit.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : LP", itemName, this.Res2Str("changed"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 211:
                    {
                        // Only 0, 1 and 2 are mapped, to manual, auto and switching. Any other
                        // value leaves str empty.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("manual"));
                        else if (value == 1.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("auto"));
                        else if (value == 2.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("switching"));
                        break;
                    }
                case 215:
                    {
                        // Codes 0 to 4 select the localized mode names. Code 3 is the one
                        // UpdateUIForControllerItem looks for at address 215 before it shows the
                        // average sensor value.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("simultaneous_control"));
                        else if (value == 1.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("step1_3"));
                        else if (value == 2.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("step2_3"));
                        else if (value == 3.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("average_control"));
                        else if (value == 4.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("indivisual_control"));
                        break;
                    }
                case 236:
                case 237:
                    {
                        // 0 maps to unused and 1 to 3 map to natural, heater and hotgas. Any other
                        // code gives an empty string.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                        else if (value == 1.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("natural"));
                        else if (value == 2.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("heater"));
                        else if (value == 3.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("hotgas"));
                        break;
                    }
                case 242:
                case 243:
                    {
                        // Only 0 prints NTC. Every other value, not just 1, prints PT.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : NTC", itemName, this.Res2Str("changed"));
                        else
                            str = string.Format("{0} {1} : PT", itemName, this.Res2Str("changed"));
                        break;
                    }
                case 255:
                case 292:
                    {
                        // 0 means linear switching; any nonzero value means integration switching.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("linear_switching"));
                        else
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("integration_switching"));
                        break;
                    }
                case 256:
                    {
                        // 0 means unused; any nonzero value means used.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("used"));
                        break;
                    }
            }
            // Empty when the address is not mapped or an enumerated value matched no branch.
            return str;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many there are, or -1 with
        /// nothing touched when items is null. Keys are alarm indexes: byte 130 gives 0–7, byte 129
        /// gives 8–15 and byte 132 gives 16–21, each from the bit position. For example, data[129]
        /// = 0x12 (bits 1 and 4) adds keys 9 and 12. Bit value 8 of bytes 129 and 130 is not
        /// tested, so keys 3 and 11 never appear. data must be at least 133 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this data block. Each key is added at most
            // once per call, so Add never meets a duplicate key.
            items.Clear();

            ushort addr = 130;
            // In byte 130 the numbered labels get the suffix 1, for example fan + "1"; the
            // matching bits of byte 129 get the suffix 2.
            if ((data[addr] & 1) > 0) items.Add(0, string.Format("{0}{1}", this.Res2Str("fan"), 1));
            if ((data[addr] & 2) > 0) items.Add(1, string.Format("{0}{1}", this.Res2Str("comp"), 1));
            if ((data[addr] & 4) > 0) items.Add(2, string.Format("{0}{1}", this.Res2Str("lp"), 1));
            if ((data[addr] & 16) > 0) items.Add(4, this.Res2Str("lp1_unstable_alarm"));
            if ((data[addr] & 32) > 0) items.Add(5, string.Format("{0}{1}", this.Res2Str("defrost1"), 1));
            if ((data[addr] & 64) > 0) items.Add(6, string.Format("{0}{1}", this.Res2Str("low_temper"), 1));
            if ((data[addr] & 128) > 0) items.Add(7, string.Format("{0}{1}", this.Res2Str("high_temper"), 1));

            addr = 129;
            if ((data[addr] & 1) > 0) items.Add(8, string.Format("{0}{1}", this.Res2Str("fan"), 2));
            if ((data[addr] & 2) > 0) items.Add(9, string.Format("{0}{1}", this.Res2Str("comp"), 2));
            if ((data[addr] & 4) > 0) items.Add(10, string.Format("{0}{1}", this.Res2Str("lp2"), 2));
            if ((data[addr] & 16) > 0) items.Add(12, this.Res2Str("lp2_unstable_alarm"));
            if ((data[addr] & 32) > 0) items.Add(13, string.Format("{0}{1}", this.Res2Str("defrost"), 2));
            if ((data[addr] & 64) > 0) items.Add(14, string.Format("{0}{1}", this.Res2Str("low_temper"), 2));
            if ((data[addr] & 128) > 0) items.Add(15, string.Format("{0}{1}", this.Res2Str("high_temper"), 2));

            addr = 132;
            // Byte 132 bits 0–3 use the fixed names AI1–AI4, which are not localized; bits 4 and 5
            // use localized names.
            if ((data[addr] & 1) > 0) items.Add(16, "AI1");
            if ((data[addr] & 2) > 0) items.Add(17, "AI2");
            if ((data[addr] & 4) > 0) items.Add(18, "AI3");
            if ((data[addr] & 8) > 0) items.Add(19, "AI4");
            if ((data[addr] & 16) > 0) items.Add(20, this.Res2Str("humidify"));
            if ((data[addr] & 32) > 0) items.Add(21, this.Res2Str("humidification_sensor"));

            // Returns 0 when no tested bit is set, so callers can tell "no alarms" (0) from "no
            // dictionary" (-1).
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running depends only on bit 0 (mask 0x01) of byte 128; the other bits of that byte
            // are ignored.
            if ((data[128] & 0x01) > 0)
                return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 130, 129 or 132 counts, not only the bits CheckWarningData
            // names. A byte whose only set bit is value 8 therefore raises a warning here but adds
            // no item there.
            if (data[130] > 0 || data[129] > 0 || data[132] > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Adds one sample to each of the four accumulators in controller.loggingDataForStatus;
        /// SummaryTrendData later turns them into max, min and average. Raw readings are scaled by
        /// 0.1, so raw 235 is stored as 23.5. Slot 0 reads recent_data[76] when recent_data[42] is
        /// 0 and [78] otherwise. Slot 1 reads [77] or [79], chosen by [43]. Slot 2 always takes
        /// [80] and slot 3 always takes [95]. loggingDataForStatus needs at least four entries.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;

            if (controller.recent_data[42] == 0)
            {
                val = controller.recent_data[76] * 0.1;
                // The first sample after a clear (count 0) seeds max, min and sum with itself, so
                // max and min never compare against a value from before the clear. For example,
                // samples 23.5, 22.0 and 25.0 leave max 25.0, min 22.0, sum 70.5 and count 3.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = val;
                    controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                    if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum += val;
                }
                // count is incremented in both branches, so it always equals the number of samples
                // taken since the last clear.
                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                // A nonzero selector gives the same accumulation into slot 0, but from
                // recent_data[78].
                val = controller.recent_data[78] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = val;
                    controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                    if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum += val;
                }
                controller.loggingDataForStatus[0].count++;
            }

            if (controller.recent_data[43] == 0)
            {
                // Slot 1 mirrors slot 0, using selector recent_data[43] and readings [77] or [79].
                val = controller.recent_data[77] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = val;
                    controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                    if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum += val;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                val = controller.recent_data[79] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = val;
                    controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                    if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum += val;
                }
                controller.loggingDataForStatus[1].count++;
            }

            // Slot 2 has no selector and always reads recent_data[80].
            val = controller.recent_data[80] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = val;
                controller.loggingDataForStatus[2].min = val;
                controller.loggingDataForStatus[2].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = val;
                if (val < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = val;
                controller.loggingDataForStatus[2].sum += val;
            }
            controller.loggingDataForStatus[2].count++;

            // Slot 3 is accumulated on every call, even when SummaryTrendData later drops it
            // because recent_data[15] is not 3.
            val = controller.recent_data[95] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = val;
                controller.loggingDataForStatus[3].min = val;
                controller.loggingDataForStatus[3].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = val;
                if (val < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = val;
                controller.loggingDataForStatus[3].sum += val;
            }
            controller.loggingDataForStatus[3].count++;
        }

        /// <summary>
        /// Turns the accumulators into one TrendLogItems for the interval, then resets them. Each
        /// slot with at least one sample becomes an item with max and min rounded to one decimal
        /// and average = sum / count, also rounded (sum 70.5 over count 3 gives 23.5). Each item
        /// also gets a guide value from recent_data scaled by 0.1. Slots 0 to 3 map to addresses
        /// 276, 277, 280 and 295. Slots with count 0 are skipped, which also avoids dividing by
        /// zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_val = 0;
            double min_val = 0;
            double avg_val = 0;

            TrendLogItems loggingDataItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_val = controller.loggingDataForStatus[0].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[0].min;
                min_val = Math.Round(min_val, 1);
                avg_val = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg_val = Math.Round(avg_val, 1);
                // Slot 0's guide is recent_data[0] × 0.1, so raw 200 gives 20.0.
                loggingDataItems.AddTrendItem(276, max_val, avg_val, min_val, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_val = controller.loggingDataForStatus[1].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[1].min;
                min_val = Math.Round(min_val, 1);
                avg_val = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg_val = Math.Round(avg_val, 1);
                // Slot 1's guide is recent_data[1] when recent_data[15] is 4. Otherwise it reuses
                // recent_data[0], the same guide as slot 0.
                if (controller.recent_data[15] == 4)
                    loggingDataItems.AddTrendItem(277, max_val, avg_val, min_val, controller.recent_data[1] * 0.1, true);
                else
                    loggingDataItems.AddTrendItem(277, max_val, avg_val, min_val, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max_val = controller.loggingDataForStatus[2].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[2].min;
                min_val = Math.Round(min_val, 1);
                avg_val = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg_val = Math.Round(avg_val, 1);
                loggingDataItems.AddTrendItem(280, max_val, avg_val, min_val, controller.recent_data[4] * 0.1, true);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max_val = controller.loggingDataForStatus[3].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[3].min;
                min_val = Math.Round(min_val, 1);
                avg_val = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg_val = Math.Round(avg_val, 1);
                // Slot 3 becomes an item only when recent_data[15] is 3, with guide 0 and the last
                // flag false. The Excel template and layout likewise give address 295 a measure
                // column but no setting column.
                if (controller.recent_data[15] == 3)
                    loggingDataItems.AddTrendItem(295, max_val, avg_val, min_val, 0, false);
            }

            // The reset must follow the reads above, or the summary would see emptied buffers. It
            // runs even when no item was added, so first_data_logging_time is restarted on every
            // call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return loggingDataItems;
        }

        /// <summary>
        /// Writes one controller's seven-column block into the daily sheet at column datum: the
        /// frame first, then the values. On success datum advances by 7 so the next block starts
        /// right after it; for example, datum 2 becomes 9. Any exception from either step is caught
        /// and reported as false, with datum left unchanged and any cells already written left in
        /// the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Seven matches columns datum to datum+6, used by both the frame and the data
                // writer.
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns as four groups in the same order as GetTrendDataItems. Unit
        /// 1, unit 2 and humidity each have a setting entry (flag true) and a measure entry (flag
        /// false) for 276, 277 and 280. The average sensor value has only a measure entry for 295.
        /// The group takes the controller's name.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string tGroup = controller.Name;
            ExcelDraw.ExcelTrendGroup trendGroup;
            ExcelDraw.ExcelTrenditems[] TrenditemGroups = new ExcelDraw.ExcelTrenditems[4]
            {
            /* 0 */new ExcelDraw.ExcelTrenditems(this.Res2Str("unit1_temper"), new ExcelDraw.ExcelTrenditem[]{
                new ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), 276, true),
                new ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 276, false)
            }),
            /* 1 */new ExcelDraw.ExcelTrenditems(this.Res2Str("unit2_temper"), new ExcelDraw.ExcelTrenditem[]{
                new ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), 277, true),
                new ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 277, false)
            }),
            /* 2 */new ExcelDraw.ExcelTrenditems(this.Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]{
                new ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), 280, true),
                new ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 280, false)
            }),
            /* 3 */new ExcelDraw.ExcelTrenditems(this.Res2Str("average_sensor_value"), new ExcelDraw.ExcelTrenditem[]{
                new ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 295, false)
            }),
            };

            trendGroup = new ExcelDraw.ExcelTrendGroup(tGroup, TrenditemGroups);

            return trendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one block. Row 4 holds the controller name merged across datum
        /// to datum+6. Row 5 holds group titles: unit 1 over datum..+1, unit 2 over +2..+3,
        /// humidity over +4..+5 and the average over +6 alone. Row 6 holds setting/measure labels,
        /// and data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Nothing is drawn when
        /// ws is null. Column positions must stay in step with ExcelPrintDataForDaily and the += 7
        /// in ExcelPrintData.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int start_col;
            int end_col;
            string address = string.Empty;

            // Title Name
            // Title Merge cell
            end_col = datum + 6;
            // GetAddress(fromRow, fromCol, toRow, toCol) builds an A1 range, so datum 2 gives
            // "B4:H4".
            address = ExcelCellBase.GetAddress(4, datum, 4, end_col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            start_col = datum;
            end_col = start_col + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, end_col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("unit1_temper"));

            // Each group title starts one column after the previous one ends, so with datum 2 unit
            // 2 spans D5:E5 and humidity spans F5:G5.
            start_col = end_col + 1; end_col = start_col + 1;
            address = ExcelCellBase.GetAddress(5, start_col, 5, end_col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("unit2_temper"));

            start_col = end_col + 1; end_col = start_col + 1;
            address = ExcelCellBase.GetAddress(5, start_col, 5, end_col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("humi"));

            // The average title covers the single column datum+6, which is H5 for datum 2.
            end_col++;
            address = ExcelCellBase.GetAddress(5, end_col, 5, end_col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("average_sensor_value"));

            // Row 6 labels alternate setting and measure across datum to datum+5, then repeat
            // measure at datum+6 for the average. Each of these columns gets width 6.63.
            end_col = datum;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("setting"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("setting"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("setting"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(end_col).Width = 6.63;

            end_col++;
            address = ExcelCellBase.GetAddress(6, end_col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(end_col).Width = 6.63;

            end_col = datum + 6;
            // Thin box from row 4 to the last data row across datum to datum+6; a record count of
            // 24, for example, encloses rows 4 to 30.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, end_col), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col), ExcelBorderStyle.Thin);

            end_col = datum + 6;
            address = ExcelCellBase.GetAddress(5, datum, 5, end_col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            end_col = datum;
            end_col += 6;
            address = ExcelCellBase.GetAddress(6, datum, 6, end_col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders from row 6 to the last data row, starting at datum+1 and
            // stepping two columns: datum+1, +3, +5 and +7.
            start_col = datum + 1; end_col = start_col;
            address = ExcelCellBase.GetAddress(6, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            end_col += 2;
            address = ExcelCellBase.GetAddress(6, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            end_col += 2;
            address = ExcelCellBase.GetAddress(6, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            end_col += 2;
            address = ExcelCellBase.GetAddress(6, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders from row 5 down at datum+2, +4 and +6, at the first column of the
            // unit 2, humidity and average groups.
            start_col = datum + 2; end_col = start_col;
            address = ExcelCellBase.GetAddress(5, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            end_col += 2;
            address = ExcelCellBase.GetAddress(5, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            end_col += 2;
            address = ExcelCellBase.GetAddress(5, end_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Despite its name, col counts rows: pass col dots the bottom of row col+7 across the
            // block, so rows 7 to 5 + count are covered. The last data row is left to the outer
            // box; with 24 records, rows 7–29 get dotted bottoms and row 30 keeps the thin border.
            start_col = datum + 6; end_col = start_col;
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + 7, datum, col + 7, end_col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values under the frame. For each address present, array entry row goes to
        /// sheet row row+7, with guide in the left column of its pair and avg in the right; 295
        /// writes only avg, into datum+6. Entries with bSet false leave their cells blank. Each
        /// array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the index throws and
        /// ExcelPrintData returns false. The method returns without writing when ws or logValues is
        /// null. A missing key or a null array skips only that column pair.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string address = string.Empty;
            int start_col = datum, end_col;
            end_col = start_col + 1;

            if(logValues.ContainsKey(276))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(276, out values))
                {
                    if (values != null)
                    {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (values[row].bSet)
                            {
                                address = ExcelCellBase.GetAddress(row + 7, start_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].guide);
                                address = ExcelCellBase.GetAddress(row + 7, end_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                            }
                        }
                    }
                }
            }

            // The pair cursors advance two columns at a time: 276 uses datum and +1, 277 uses +2
            // and +3, and 280 uses +4 and +5.
            start_col = end_col + 1;
            end_col = start_col + 1;

            if (logValues.ContainsKey(277))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(277, out values))
                {
                    if (values != null)
                    {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (values[row].bSet)
                            {
                                address = ExcelCellBase.GetAddress(row + 7, start_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].guide);
                                address = ExcelCellBase.GetAddress(row + 7, end_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                            }
                        }
                    }
                }
            }

            start_col = end_col + 1;
            end_col = start_col + 1;

            if (logValues.ContainsKey(280))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(280, out values))
                {
                    if (values != null)
                    {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (values[row].bSet)
                            {
                                address = ExcelCellBase.GetAddress(row + 7, start_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].guide);
                                address = ExcelCellBase.GetAddress(row + 7, end_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                            }
                        }
                    }
                }
            }

            // Only start_col moves here because the average item fills the single column datum+6.
            start_col = end_col + 1;

            if (logValues.ContainsKey(295))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(295, out values))
                {
                    if (values != null)
                    {
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (values[row].bSet)
                            {
                                address = ExcelCellBase.GetAddress(row + 7, start_col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the four trend channel names in fixed order, where index i matches
        /// GetTrendDataItemAddress(i). Returns 4, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(this.Res2Str("unit1_temper"));
            items.Add(this.Res2Str("unit2_temper"));
            items.Add(this.Res2Str("humi"));
            items.Add(this.Res2Str("average_sensor_value"));

            return items.Count();
        }

        /// <summary>
        /// Maps trend index 0 to 3 onto addresses 276, 277, 280 and 295. Any other index, negatives
        /// included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0)
            {
                addr = 276;
            }
            else if (index == 1)
            {
                addr = 277;
            }
            else if (index == 2)
            {
                addr = 280;
            }
            else if (index == 3)
            {
                addr = 295;
            }
            return addr;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 350 is three 100-wide groups plus the 50-wide average column drawn by PrintLogData.
            return 350;
        }

        /// <summary>
        /// Draws one controller's print section. The name row is at top 70 and 30 high, group
        /// titles at 100, setting/measure labels at 120, and data from 140 onward via
        /// PrintLogDataItem. Columns are 50 pixels wide, with groups at leftOffset +0, +100 and
        /// +200 and the average at +300, 350 in all. PageNo is passed through unchanged.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageViewWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageViewWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(this.Res2Str("unit1_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("unit2_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("humi"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("average_sensor_value"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(this.Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int printStartTopOffset = topOffset;
            bool isBigData = true;

            PrintLogDataItem(g, 276, logValues, leftOffset, topOffset, isBigData, PageNo);
            // Each two-column item moves the left edge 100 pixels. The average item is printed
            // after the humidity item.
            leftOffset += isBigData ? 100 : 50;
            isBigData = true;
            PrintLogDataItem(g, 277, logValues, leftOffset, topOffset, isBigData, PageNo);
            leftOffset += isBigData ? 100 : 50;
            isBigData = true;
            PrintLogDataItem(g, 280, logValues, leftOffset, topOffset, isBigData, PageNo);
            leftOffset += isBigData ? 100 : 50;
            // The average is a single 50-wide column, so isBigData is false. It is drawn last, so
            // leftOffset is not advanced after it.
            isBigData = false;
            PrintLogDataItem(g, 295, logValues, leftOffset, topOffset, isBigData, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // Builds the detail view for this controller and runs InitializeUI before returning
            // it.
            DetailView.BaseDetailView view = new DetailView.DV_UC400RDUALControlV12(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts "-0℃" and "-0%" fill the entry until UpdateUIForControllerItem
            // replaces them. The slot order is Value1 unit 1, Value2 unit 2, Value3 average sensor
            // value and Value4 humidity, which is the order UpdateUIForControllerItem writes.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, this.Res2Str("unit1_temper"), "-0℃", this.Res2Str("unit2_temper"), "-0℃", 
                this.Res2Str("average_sensor_value"), "-0℃", this.Res2Str("humi"), "-0%", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Hands the no-reply state to the item's own reset; the controller is not read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a raw packet of at least 165 bytes. Each reading is a
        /// signed 16-bit value stored high byte first at the lower index. The bytes are swapped
        /// into temp because BitConverter reads in host order, which is little-endian on usual .NET
        /// targets. For example, packet[155]=0x00 and packet[156]=0xEB give 235, shown as "23.5℃";
        /// 0xFF, 0x9C give -100, shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];

            short val = 0;
            // packet[88] chooses the unit 1 reading: 0 uses bytes 155/156 and any other value uses
            // 159/160.
            if (packet[88] == 0)
            {
                temp[0] = packet[156];
                temp[1] = packet[155];
                val = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else
            {
                temp[0] = packet[160];
                temp[1] = packet[159];
                val = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            }

            // Value 3 at 215 is the code GetControllingString calls average_control. Only then is
            // the average shown, read from 295 with the same 0.1 scaling.
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);

            // Aver
            if (val == 3)
            {
                item.IsShowValue3 = true;

                val = Util.CalAddress.mGetConverterAddrToInt16(packet, 295);
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // packet[34] equal to 3 or 4 shows both units, with packet[90] choosing bytes 157/158
            // or 161/162 for unit 2. Any other value hides Value2 and renames Value1 to the
            // generic temperature label. While hidden, Value2Current keeps whatever text it had
            // before.
            if (packet[34] == 4 || packet[34] == 3)
            {
                item.Value1Name = this.Res2Str("unit1_temper");
                item.IsShowValue2 = true;
                if (packet[90] == 0)
                {
                    temp[0] = packet[158];
                    temp[1] = packet[157];
                    val = BitConverter.ToInt16(temp, 0);
                    item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
                }
                else
                {
                    temp[0] = packet[162];
                    temp[1] = packet[161];
                    val = BitConverter.ToInt16(temp, 0);
                    item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
                }
            }
            else
            {
                item.Value1Name = this.Res2Str("temper");
                item.IsShowValue2 = false;
            }

            // Humidity is updated on every call from bytes 163/164, with the same scaling and a %
            // suffix.
            temp[0] = packet[164];
            temp[1] = packet[163];
            val = BitConverter.ToInt16(temp, 0);
            item.Value4Current = string.Format("{0:F1}%", val * 0.1);

            // The running and warning flags are copied from the controller rather than read from
            // this packet. Getting a packet here marks the entry as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan rendering is handed to that panel type's shared instance, along with the
            // same packet.
            FPPProcess.FPP_UC400RDUALV120001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop go through XProtocolManager.ChangeBit on address 262. It passes bRun,
            // the localized run_handling text as the item name, and the labels "Run" and "Stop".
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 262, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

    }
}
