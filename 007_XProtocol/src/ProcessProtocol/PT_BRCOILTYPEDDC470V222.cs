/*
 * Handles one controller model's process protocol. It defines two register polls and checks and
 * buffers their replies. It then turns the buffered register values into run, alarm and defrost
 * states, card and log texts, trend statistics, Excel daily-report blocks and printed log pages.
 * Registers are addressed by number throughout: 243 for run and defrost bits, 244 to 246 for alarm
 * bits, and 211 to 236 for measurements. The nine trend addresses 211, 212, 213, 225, 226, 235,
 * 227, 228 and 236 appear in that order in the trend list, the address lookup, the Excel template,
 * the daily sheet and the printout. TrendDataLogging must collect samples into the controller's
 * logging slots before SummaryTrendData reduces and clears them, while RunControl and SetClock
 * send writes through XProtocolManager.
 */
using Common;
using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Apart from the polling list set in the constructor, the methods here keep per-controller
    /// data only on the Controller passed in, so the single instance can serve every controller of
    /// this model.
    /// </summary>
    class PT_BRCOILTYPEDDC470V222 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// volatile so that a thread reading the field outside the lock in Instance sees a fully
        /// constructed object once another thread has published it.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V222 _instance = null;
        /// <summary>
        /// Lock object guarding the one-time creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock on every call, and
        /// the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V222 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V222();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so the only way to get an instance is through Instance.
        /// </summary>
        private PT_BRCOILTYPEDDC470V222()
        {
            // Each PollingItem is one read request. GetPollingData builds the request bytes from
            // it, and CheckRecvData uses its Quantity to know how long the matching reply must be,
            // so the list order is the order in which replies are expected.
            _polling = new List<PollingItem>();
            // Function 3 reads holding registers. This block covers registers 200 to 299 (100
            // registers), which includes the clock block SetClock writes at 200, the status words
            // 243 to 246 and the measurements at 211 to 236.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // The second block covers registers 300 to 381 (82 registers); 381 is also the highest
            // address GetControllingString handles.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 82 });
        }

        #endregion Singleton

        #region Methods

        /// <summary>
        /// Builds the log text recorded when a setting register changes: the item name, the Res2Str
        /// text for "changed", then either the value with its unit or an option label. For example,
        /// address 248 with value 5 and unit ℃ gives "name changed : 5℃". Unlisted addresses, and
        /// listed values with no matching branch (such as 3 at address 261), leave the result as an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it, so callers receive an empty string for
            // any address not handled.
            string retVal = string.Empty;

            switch (address)
            {
                // Plain numeric settings: always printed as the value followed by itemUnit, with
                // no sentinel value.
                case 248: case 249: case 250: case 257: case 263: case 264: case 265: case 266: case 269: case 270:
                case 271: case 272: case 274: case 276: case 277: case 286: case 287: case 288: case 292: case 293:
                case 294: case 295: case 300: case 301: case 316: case 317: case 318: case 319: case 320: case 321:
                case 322: case 323: case 324: case 325: case 326: case 327: case 328: case 329: case 330: case 331:
                case 332: case 333: case 334: case 335: case 336: case 337: case 338: case 339: case 340: case 341:
                case 342: case 343: case 344: case 345: case 346: case 356: case 357: case 358: case 359: case 361:
                case 362: case 363: case 364: case 368: case 374: case 375: case 380: case 381:
                    retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers a value of exactly 0 is shown as the "unused" label instead
                // of a number; any other value, including a negative one, prints with its unit.
                case 251: case 252: case 253: case 254: case 255: case 256: case 258: case 259: case 278: case 305:
                case 306: case 307: case 308: case 309: case 310: case 311: case 312: case 313: case 314: case 315:
                case 377:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the "unused" sentinel is -90.1 rather than 0. It is compared by exact
                // double equality, so the label appears only when the value passed in equals that
                // double exactly.
                case 302: case 303:
                    if (value == -90.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern, with -1.1 as the "unused" sentinel.
                case 365: case 366: case 369: case 370: case 371: case 372:
                    if (value == -1.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // -40.1 marks "unused" for this single register.
                case 367:
                    if (value == -40.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-way choice: 0 selects one label and every other value selects the second, so
                // this case never yields an empty string.
                case 260:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;
                // Three-way selector; values outside 0 to 2 leave retVal empty.
                case 261:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;
                // Mode selector with labels for 0, 1 and 2 only.
                case 262:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // 0 means unused, while 1 and 2 pick a named source; other values produce no text.
                case 273:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                // Only 0 and 1 are labelled here.
                case 275:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    break;
                // On/off registers: 0 gives the "unused" label and 1 gives "used".
                case 280: case 281: case 282: case 285:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Options 1 and 2 are written as fixed text rather than looked up through Res2Str;
                // only 0 goes through Res2Str.
                case 283: case 284:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                // As above, options 1 and 2 are fixed text and 0 is the looked-up "unused" label.
                case 296: case 297:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;
                // Signal range choice. All three options are fixed text, and here 0 is a range,
                // not "unused".
                case 298: case 299:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;
                // Values other than 0 and 1 give an empty string.
                case 360:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
                // Two labelled options; anything else stays empty.
                case 373:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;
                // 0 picks one label and any other value picks the second.
                case 376:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
                    break;
                // Same two-way pattern as 376, with its own labels.
                case 378:
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));
                    break;
                // -50.1 is the "unused" sentinel for this register.
                case 379:
                    if (value == -50.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Decodes the three alarm bitmask registers into a keyed list of alarm names. It returns
        /// how many are active, or -1 when items is null. Keys are fixed per bit (0 to 29) rather
        /// than numbered in order of appearance. Example: 244 = 0x0041 with the other two words
        /// zero yields key 0 (PT1) and key 3 (the low temperature label), and the method returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so alarms from an earlier call do not linger. Because of this, each
            // key is added at most once per call and Add never meets a duplicate.
            items.Clear();

            ushort status;

            // Register 244: bits 0 to 2 and 6 to 15 map to keys 0 to 12; bits 3 to 5 are not
            // decoded.
            status = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((status & 0x1) != 0)
                items.Add(0, "PT1");
            if ((status & 0x2) != 0)
                items.Add(1, "PT2");
            if ((status & 0x4) != 0)
                items.Add(2, "NTC");
            if ((status & 0x40) != 0)
                items.Add(3, Res2Str("low_temper"));
            if ((status & 0x80) != 0)
                items.Add(4, Res2Str("high_temper"));
            if ((status & 0x100) != 0)
                items.Add(5, Res2Str("comp_low_step"));
            if ((status & 0x200) != 0)
                items.Add(6, Res2Str("comp_high_step"));
            if ((status & 0x400) != 0)
                items.Add(7, Res2Str("ops_low_step"));
            if ((status & 0x800) != 0)
                items.Add(8, Res2Str("ops_high_step"));
            if ((status & 0x1000) != 0)
                items.Add(9, Res2Str("int_low_step"));
            if ((status & 0x2000) != 0)
                items.Add(10, Res2Str("int_high_step"));
            if ((status & 0x4000) != 0)
                items.Add(11, "FAN");
            if ((status & 0x8000) != 0)
                items.Add(12, "CFM");

            // Register 245: bits 0 to 12 map to keys 13 to 25.
            status = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((status & 0x1) != 0)
                items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((status & 0x2) != 0)
                items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((status & 0x4) != 0)
                items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((status & 0x8) != 0)
                items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((status & 0x10) != 0)
                items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((status & 0x20) != 0)
                items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((status & 0x40) != 0)
                items.Add(19, Res2Str("op_sensor_comm"));
            if ((status & 0x80) != 0)
                items.Add(20, Res2Str("low_step_op_sensor"));
            if ((status & 0x100) != 0)
                items.Add(21, Res2Str("high_step_op_sensor"));
            if ((status & 0x200) != 0)
                items.Add(22, "CFM2");
            if ((status & 0x400) != 0)
                items.Add(23, Res2Str("cascade_over_cooling"));
            if ((status & 0x800) != 0)
                items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((status & 0x1000) != 0)
                items.Add(25, Res2Str("high_step_op_low_limit"));

            // Register 246: bits 0 to 3 map to keys 26 to 29.
            status = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((status & 0x1) != 0)
                items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((status & 0x2) != 0)
                items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((status & 0x4) != 0)
                items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((status & 0x8) != 0)
                items.Add(29, Res2Str("high_step_low_press_high_limit"));
            // Number of alarms added, 0 when no decoded bit is set.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x2 of register 243, the register RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort status = CalAddress.mGetConverterAddrToUInt16(data, 243);

            if ((status & 0x2) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the three alarm words is nonzero. Because whole words are
        /// tested, bits that CheckWarningData does not decode (for example bits 3 to 5 of 244) also
        /// make this return true while that method lists nothing.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort status1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort status2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort status3 = CalAddress.mGetConverterAddrToUInt16(data, 246);

            if (status1 > 0 || status2 > 0 || status3 > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the latest sample to nine running-statistics slots in
        /// controller.loggingDataForStatus, which SummaryTrendData later reduces to max, average
        /// and min. Each slot is gated by an enable flag read from controller.byte_recent_data. A
        /// disabled channel has its count reset to 0, so SummaryTrendData skips it and the next
        /// enabled sample starts the slot afresh.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Register 279 holds three enable bits: bit 0 gates the PT1 pair of slots, bit 1 the
            // PT2 pair and bit 2 the OPS pair.
            bool isUsedPT1 = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool isUsedPT2 = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool isUsedOPS = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;

            // Registers 280 to 282 enable the three temperature slots when nonzero;
            // UpdateUIForControllerItem tests the same registers.
            bool isUsedLowTemper = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
            bool isUsedHighTemper = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
            bool isUsedExitTemper = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;

            double value;

            // Slot index, incremented after every block whether or not the channel was used, so
            // each channel always lands in the same slot.
            ushort index = 0;

            if (isUsedLowTemper)
            {
                // recent_data index n pairs with trend address 200+n in SummaryTrendData (index 11
                // with 211 here). The raw value is scaled by 0.1, so a raw -185 becomes -18.5.
                value = controller.recent_data[11] * 0.1;
                // A count of 0 marks the first sample of a period, or the first after the channel
                // was disabled. In that case max, min and sum all start from this value instead of
                // mixing with leftovers.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    // Otherwise the sample widens the max/min range and adds to the sum. For
                    // example, samples -18.5, -18.0 and -19.0 leave max -18.0, min -19.0, sum
                    // -55.5 and count 3.
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                // count rises in both branches; SummaryTrendData divides sum by it.
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                // Only count is reset. The stale max, min and sum are overwritten by the count ==
                // 0 branch when the channel is enabled again.
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedHighTemper)
            {
                // Slot 1 reads recent_data[12], summarized as address 212.
                value = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedExitTemper)
            {
                // Slot 2 reads recent_data[13], summarized as address 213.
                value = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedPT1)
            {
                // Slots 3 and 4 (recent_data[25] and [26], addresses 225 and 226) are both gated
                // by the PT1 bit.
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedPT1)
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedPT2)
            {
                // Slots 5 and 6 (recent_data[27] and [28], addresses 227 and 228) follow the PT2
                // bit.
                value = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedPT2)
            {
                value = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedOPS)
            {
                // Slots 7 and 8 (addresses 235 and 236) follow the OPS bit. This slot order
                // differs from the display order used elsewhere, which works because
                // SummaryTrendData names each slot's address explicitly.
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            if (isUsedOPS)
            {
                value = controller.recent_data[36] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;
        }

        /// <summary>
        /// Closes a logging period. For every slot with at least one sample, it adds a trend item
        /// for that slot's register address with max, average and min rounded to one decimal. It
        /// then clears the controller's logging buffer and restarts the period clock. Slots whose
        /// count is 0 are left out of the result. Math.Round here uses its default
        /// round-half-to-even rule at exact midpoints.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for each slot and only read after being assigned inside a count > 0 block.
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // 제어 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum over count, so a sum of -55.5 over 3 samples gives -18.5. The
                // count > 0 test above keeps this from dividing by zero.
                avg = controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only 211 carries a setting value, recent_data[48] scaled by 0.1, with true as
                // the last argument; the other items pass 0.0 and false.
                trendLogItems.AddTrendItem(211, max, avg, min, controller.recent_data[48] * 0.1, true);
            }

            // 증발 온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Slot 1 maps to 212.
                trendLogItems.AddTrendItem(212, max, avg, min, 0.0, false);
            }

            // 출구 온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(213, max, avg, min, 0.0, false);
            }

            // 저단 압력
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                // Slot 3 maps to 225, slot 4 to 226, slot 5 to 227 and slot 6 to 228, matching the
                // order in which TrendDataLogging fills them.
                trendLogItems.AddTrendItem(225, max, avg, min, 0.0, false);
            }

            // 저단 고압
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(226, max, avg, min, 0.0, false);
            }

            // 고단 저압
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(227, max, avg, min, 0.0, false);
            }

            // 고단 압력
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(228, max, avg, min, 0.0, false);
            }

            // OP 측압력
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                // Slots 7 and 8 map to 235 and 236.
                trendLogItems.AddTrendItem(235, max, avg, min, 0.0, false);
            }


            // OP 측압력
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(236, max, avg, min, 0.0, false);
            }

            // Clearing here, after every slot has been read, is what closes the period; the next
            // TrendDataLogging call accumulates into the cleared buffer.
            controller.ClearLoggingBuffer();

            // Marks the start of the next period.
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes this controller's block to the daily sheet at datum and moves datum on by 10, the
        /// span the layout uses (datum through datum+9). Any exception makes it return false. In
        /// that case datum is not advanced, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same nine items for the trend export, keyed by register address. Control
        /// temperature has two entries on 211, one with true for the setting and one with false for
        /// the measurement; each other item has a single entry. The order matches
        /// GetTrendDataItems.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string sTitleName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup trend = new Common.ExcelDraw.ExcelTrendGroup(
                sTitleName,
                new Common.ExcelDraw.ExcelTrenditems[] {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), new Common.ExcelDraw.ExcelTrenditem[2] {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)211, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)211, false)
                }) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("evaporator_temp"), (ushort)212) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("cascade_temp"), (ushort)213) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_low_pressure"), (ushort)225) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_high_pressure"), (ushort)226) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_op"), (ushort)235) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_low_pressure"), (ushort)227) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_high_pressure"), (ushort)228) { horizontalWidth = 13 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_op"), (ushort)236) { horizontalWidth = 13 }
                }
            );
            return trend;
        }

        /// <summary>
        /// Draws the header and borders of one controller's daily block. EPPlus's
        /// ExcelCellBase.GetAddress takes the row first and the column second, so here
        /// DAILY_REPORT_COL_OFFSET values are rows and datum and endRow are column numbers.
        /// ws.Column(endRow) accordingly sets the width of those columns. The block spans datum to
        /// datum+9.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int endRow = 0;
            string address = string.Empty;
            // Offset from datum to the block's last line, so the block is 10 lines including
            // datum.
            int controllerTitleRow = 9;

            // 장비 이름.
            endRow = datum + controllerTitleRow;
            // Controller name cell, merged over the whole block on the line before
            // DAILY_REPORT_COL_OFFSET.
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET - 1, datum, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET - 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 첫번째 줄
            endRow = datum;
            // Control temperature label, merged over datum and datum+1, the two lines that hold
            // its setting and measure values. The ++endRow leaves endRow at datum+1 for the width
            // call that follows.
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, ++endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // Sets datum+1 to 15, but the sub-header step further down overrides it to 6.63.
            ws.Column(endRow).Width = 15.0;

            int startC = BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET;
            // Each remaining label occupies one line and is merged across DAILY_REPORT_COL_OFFSET
            // and DAILY_REPORT_COL_OFFSET+1, since only control temperature has a setting/measure
            // sub-header on the second of those.
            int startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(endRow).Width = 15.0;

            // Labels follow the daily data order: datum+2 evaporator, +3 cascade, +4 and +5
            // low-step pressures, +6 low-step op, +7 and +8 high-step pressures, +9 high-step op.
            // ExcelPrintDataForDaily writes values in the same order.
            startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(endRow).Width = 15.0;

            startR = endRow + 1; 
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(endRow).Width = 15.0;

            startR = endRow + 1; 
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(endRow).Width = 15.0;

            startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(endRow).Width = 15.0;
            startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(endRow).Width = 15.0;

            startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(endRow).Width = 15.0;

            startR = endRow + 1;
            endRow = startR;
            address = ExcelCellBase.GetAddress(startC, startR, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(endRow).Width = 15.0;


            // 두번째 줄
            endRow = datum;
            // Sub-header for the two control temperature lines, placed at
            // DAILY_REPORT_COL_OFFSET+1 beside the merged label.
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Must come after the 15.0 widths above, since it overrides them for datum and, on the
            // next step, datum+1.
            ws.Column(endRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, ++endRow);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(endRow).Width = 6.63;


            // outline
            endRow = datum + controllerTitleRow;
            // Thin outline from the name line to the last record line,
            // DAILY_REPORT_COL_OFFSET+1+DAILY_REPORT_TOTAL_RECORD_COUNT, across datum to datum+9;
            // the four addresses are its corners.
            SetBorderAround(ws, ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET - 1, datum),
                                ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET - 1, endRow),
                                ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow),
                                ExcelBorderStyle.Thin);


            endRow = datum + controllerTitleRow;
            // vertical
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, datum, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow);
            // Thin borders on both edges of the label line across the whole block.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // vertical
            endRow = datum;
            endRow += controllerTitleRow;
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, datum, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1, endRow);
            // Thin border between the sub-header line and the first record line.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // horizon
            endRow = datum + 1;
            // Separators along lines datum+1, +3, +5 and +7, from the label line through the last
            // record line. The dotted leading edge here keeps the control temperature setting and
            // measure lines visually paired; the thin edges mark off the other items.
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            endRow += 2;
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            endRow += 2;
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            endRow += 2;
            address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET, endRow, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + 1 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            endRow = datum + controllerTitleRow;
            // Dotted dividers after record lines DAILY_REPORT_COL_OFFSET+2 through
            // DAILY_REPORT_COL_OFFSET+DAILY_REPORT_TOTAL_RECORD_COUNT. The last record line is
            // bounded by the outline instead, hence the count minus one.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + i + 2, datum, BaseProcessProtocolData.DAILY_REPORT_COL_OFFSET + i + 2, endRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Writes the logged values for each address on the lines the layout labelled, and returns
        /// without writing when the sheet or the log is null.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // 211 : 제어온도
            int row = datum;
            // 211 is written at datum, and the extra row++ below skips datum+1, the measure line
            // the layout pairs with it. As a result 212 lands on datum+2 and 236 on datum+9,
            // matching the labels.
            ExcelPrintLogValues(ws, logValues, 211, row++, true);
            row++;
            ExcelPrintLogValues(ws, logValues, 212, row++, false);
            ExcelPrintLogValues(ws, logValues, 213, row++, false);
            ExcelPrintLogValues(ws, logValues, 225, row++, false);
            ExcelPrintLogValues(ws, logValues, 226, row++, false);
            ExcelPrintLogValues(ws, logValues, 235, row++, false);
            ExcelPrintLogValues(ws, logValues, 227, row++, false);
            ExcelPrintLogValues(ws, logValues, 228, row++, false);
            ExcelPrintLogValues(ws, logValues, 236, row++, false);
        }

        #endregion Methods

        #region IProcessProtocolData 멤버

        /// <summary>
        /// Fills items with the nine trend names, where position i matches index i of
        /// GetTrendDataItemAddress. Returns -1 for a null list, otherwise the count, which is 9.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("evaporator_temp"));
            items.Add(Res2Str("cascade_temp"));
            items.Add(Res2Str("low_step_low_pressure"));
            items.Add(Res2Str("low_step_high_pressure"));
            items.Add(Res2Str("low_step_op"));
            items.Add(Res2Str("high_step_low_pressure"));
            items.Add(Res2Str("high_step_high_pressure"));
            items.Add(Res2Str("high_step_op"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list position to its register address; any index outside 0 to 8 returns
        /// ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 211;
            else if (index == 1)
                address = 212;
            else if (index == 2)
                address = 213;
            else if (index == 3)
                address = 225;
            else if (index == 4)
                address = 226;
            else if (index == 5)
                address = 235;
            else if (index == 6)
                address = 227;
            else if (index == 7)
                address = 228;
            else if (index == 8)
                address = 236;

            return address;
        }

        /// <summary>
        /// Returns 2, the number of polling blocks set up in the constructor.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for polling block index, addressed to device id. Returns null once
        /// index reaches the list count.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Checks the reply to the current polling block and buffers it on the controller, using
        /// controller.DataBufferingCount as the index of that block. The expected length is a
        /// 3-byte header, two bytes per register and a 2-byte check value, so 100 registers give
        /// 205 bytes and 82 give 169. It returns true only when a later block has been buffered; a
        /// length mismatch at either step clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int len = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // First block: buffered from offset 0 with length-2 passed, so the trailing 2-byte
                // check value is dropped and the header is kept.
                if (length == len)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later block: buffered starting at offset 3, past this reply's 3-byte header.
                if (length == len)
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
        /// 500 is the sum of the printed column widths in PrintLogData: 100 for control temperature
        /// plus eight columns of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Prints one controller's log page. It draws a 30-high name line at y 70, a 20-high header
        /// line and a 20-high setting/measure line, then the value columns from y 140. The header x
        /// positions must match the leftOffset steps used for the values below.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int TopOffset = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, TopOffset, pageWidth, 30, mSFAlignmentCenter);
            TopOffset += 30;
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, TopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, TopOffset, 50, 20, mSFAlignmentCenter);

            TopOffset += 20;
            // Control temperature's 100-wide header is split into setting and measure halves;
            // every other column shows only measure.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, TopOffset, 50, 20, mSFAlignmentCenter);

            TopOffset += 20;
            int wholeHeight = TopOffset;

            // 211 gets true, and the next item starts 100 further right to match its two 50-wide
            // sub-headers. The rest advance by 50, in the same order as the headers.
            PrintLogDataItem(g, 211, logValues, leftOffset, TopOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 212, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 213, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 226, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 235, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 227, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 228, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 236, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;
        }

        /// <summary>
        /// Creates a new detail view for this controller and calls InitializeUI before returning
        /// it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_BRCOILTYPEDDC470V222(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the summary card with three labelled lines, each showing the placeholder "-0℃"
        /// until UpdateUIForControllerItem fills it. The first line's label names both control
        /// temperature and setting, matching the "x / y" value shown there.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, // header
                                                     string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃", // 1행
                                                     Res2Str("evaporator_temp"), "-0℃", // 2행
                                                     Res2Str("cascade_temp"), "-0℃", // 3행
                                                     "", "", 3, 
                                                     false, false, false);

            return item;
        }

        /// <summary>
        /// On no reply the card's data is reset through InitDataForNoReply; the controller argument
        /// is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the card from a received packet. Temperatures are read as signed 16-bit values
        /// scaled by 0.1, so a raw -185 shows as "-18.5℃". Each line shows the "unused" label when
        /// its enable register (280, 281 or 282) is zero. The enable flags are read from packet
        /// here, whereas TrendDataLogging reads them from controller.byte_recent_data.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] dataBuff = new byte[2];

            short x;
            short y;

            bool isUsedLowTemp = CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bool isUsedHighTemp = CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bool isUsedExitTemp = CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            if (isUsedLowTemp)
            {
                // The first line shows register 211 followed by 223, formatted as "x℃ / y℃" with
                // one decimal.
                y = CalAddress.mGetConverterAddrToInt16(packet, 223);
                x = CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", x * 0.1, y * 0.1);
            }
            else
                item.Value1Current = Res2Str("unused");

            if (isUsedHighTemp)
            {
                x = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", x * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");

            if (isUsedExitTemp)
            {
                x = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", x * 0.1);
            }
            else
                item.Value3Current = Res2Str("unused");

            // Defrosting is bit 0x20 of register 243, the same word that holds the running bit.
            item.ShowDefrosting = true;
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // Running and warning come from the controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion IProcessProtocolData 멤버


        /// <summary>
        /// Sends a bit change on register 243 through XProtocolManager, along with the Res2Str
        /// "run_handling" text and the strings "Run" and "Stop". 243 is also the register whose 0x2
        /// bit CheckControllerIsRunning reads.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 1, bRun, "Run", "Stop");
        }


        /// <summary>
        /// Writes the PC clock to the controller as one function-16 packet starting at register
        /// 200. The packet carries six registers, which is the 12 bytes the comment below refers
        /// to: hour, minute, second, day, month, and year minus 2000. Nothing is sent if
        /// GetFC16Packet returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            // 200 is 12 byte
            DateTime now = DateTime.Now;
            // DateTime.Now is read once so all six fields come from the same instant; the year is
            // sent as its offset from 2000.
            byte[] packets = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (packets == null)
                return;

            // The whole packet is queued for this controller through SetCommandForController.
            XProtocolManager.Instance().SetCommandForController(controller, packets, packets.Length);
        }
    }
}
