/*
 * Implements the handling for one controller type that answers Modbus-style read requests
 * (function 0x03 with a CRC16 trailer): polling, reply buffering, status decoding, trend
 * statistics and report output. A poll cycle sends GetPollingData index 0 and then index 1.
 * CheckRecvData buffers the first reply and reports a complete frame only after the second has
 * been added, and CalAddress then reads values from that data by register number. Registers
 * 244–246 give the run and warning states. TrendDataLogging accumulates statistics for registers
 * 220–227 on the controller, and SummaryTrendData turns them into rounded values and clears them.
 * The same eight registers, in the same order, drive the trend list, the Excel daily sheet, the
 * export template and the printed page.
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using FPContainer;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Util;
    using XProtocol.DetailView;
    using XProtocol.FPPProcess;
    using XControls;
    using Excel = OfficeOpenXml;
    using OfficeOpenXml.Style;

    /// <summary>
    /// Shared through Instance(). The only fields declared here are that instance and its lock, so
    /// each method takes the Controller it works on, and running values such as trend statistics
    /// are kept on that Controller object.
    /// </summary>
    public class PT_SCCoolerMulti2cyclesPressureV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so that a thread testing _instance outside the lock sees a fully constructed
        /// object once another thread has assigned it.
        /// </summary>
        private static volatile PT_SCCoolerMulti2cyclesPressureV110 _instance = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        public static PT_SCCoolerMulti2cyclesPressureV110 Instance()
        {
            // Double-checked locking: this outer test skips the lock on every call once the
            // instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test inside the lock stops a thread that was waiting on the lock from
                    // creating a second instance after the first thread finished.
                    if (_instance == null)
                    {
                        _instance = new PT_SCCoolerMulti2cyclesPressureV110();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting change at a register address: the item name, the text
        /// for "changed", then either the raw value with its unit or a word chosen by the value.
        /// Addresses not listed here, and values outside the listed choices of an enumerated
        /// setting, return an empty string, so a caller gets empty text rather than an error. The
        /// controller argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless one of the branches below assigns it, which is how unknown
            // addresses and unlisted values come back as "".
            string controllingString = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is printed with default double formatting
                // followed by the unit, so value 2.5 with unit "%" gives the name, the changed
                // text, then ": 2.5%". No value is treated specially here, not even 0.
                case 253: //rotationControl - greaterCount
                case 254: //rotationChange1To2Time
                case 255: //rotationChange2To3Time
                case 256: //rotationChange1To3Time
                case 257: //rotationChangePersentageGap
                case 258: //rotationChangeGap
                case 259: //rotationChange1To2Gap
                case 260: //rotationChange2To3Gap
                case 261: //rotationChange1To3Gap
                case 262: //greater_time_forced_switch
                case 263: //smaller_forced_switch
                case 277: //anti_dewing
                case 278: //close_time
                case 279: //open_time
                case 300: //compressor_cnt
                case 310: //battery_minute
                case 311: //battery_second
                case 312: //cycle1_setting_temp
                case 313: //cycle2_setting_temp
                case 314: //cycle1_compressor_capacity
                case 315: //cycle1_compressor2_capacity
                case 316: //cycle2_compressor_capacity
                case 317: //cycle2_compressor2_capacity
                case 352: //dischargePipeHysteresis
                case 353: //dischargePipeDangerHot
                case 354: //discharge_pipe_difference
                case 355: //oilTempExchangeTemp
                case 356: //oilSeparatorLevelDifference
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Settings where 0 means off: 0 prints the unused text in place of "0" plus unit.
                // Any other value, including a negative one, prints as a number with its unit.
                case 248: //tempUnit == 1 Fehrenheit
                case 249: //refrigerationBaseTemp
                case 250: //heatingBaseTemp
                case 251: //dehumidificationBaseTemp
                case 252: //dehumidificationBaseSH
                case 268: //compressor2Method
                case 270: //cycle2_compressorCount
                case 271: //step1LowerDelta
                case 272: //cycle1_controlRemainTemp
                case 273: //cycle2_controlRemainTemp
                case 274: //step3UpperDelta
                case 275: //step1Compensation
                case 282: //step1LowerTemp
                case 283: //stepAllLowerTemp
                case 284: //stepAllUpperTemp
                case 285: //step2UpperDelta
                case 286: //step3LowerDelta
                case 287: //step3LowerTemp
                case 288: //stepAllLowerPress
                case 289: //stepAllUpperPress
                case 290: //step3UpperTemp
                case 291: //step3Compensation
                case 292: //compressorDeltaRemainValue
                case 293: //compressorDeltaCompensation
                case 294: //compressorDeltaCompressorValue
                case 295: //compressor2DeltaRemainValue
                case 296: //compressor2DeltaCompensation
                case 297: //compressor2DeltaStepCompensation
                case 298: //compressor2DeltaCompressorValue
                case 299: //compressor2DeltaCompressor2Value
                case 344: //highSideBalanceOpeningOver
                case 350: //lowPressureBreakGap
                case 351: //highPressureBreakGap
                    // Exact comparison on a double; only a value of exactly 0 selects the unused
                    // text.
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Enumerated settings from here on map each allowed value to a fixed word. A value
                // outside the listed ones matches no branch and leaves the string empty.
                case 264: //operationMode  0 - Auto Cooling, 1 - Manual Cooling
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    break;
                // Here the choices start at 1, so a value of 0 matches neither branch and yields
                // an empty string.
                case 265: //manualCoolingMode 1 - 1Step Cooling, 2 - 2Step Cooling
                    if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    }
                    else if (value == 2)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    }
                    break;
                case 266: //rotationMethod 0 - run_off_mode, 1 - run_step_stop
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    }
                    break;
                // Value 0 uses a resource word; values 1 and 2 use literal texts.
                case 267: //rotationUsage 0 - Miss, 1 - HS64, 2 - HS74
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("miss_bish"));
                    }
                    else if (value == 1)
                    {
                        // These two choices are not looked up through Res2Str, so they appear
                        // exactly as written whatever Res2Str would return.
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS64");
                    }
                    else if (value == 2)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS74");
                    }
                    break;
                case 269: //rotationComparisonRatio 0 - 1대운전, 1 - 3대운전
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    }
                    break;
                // Three-way choice; 0 reuses the same unused text as the 0-means-off settings
                // above.
                case 276: //antiDewType 0 - Miss, 1 - Time, 2 - Temp
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hours"));
                    }
                    else if (value == 2)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                case 343: //highSideBalanceType 0 - 고압밸런스, 1 - 파워밸런스
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    }
                    break;
                case 349: //lowCompressorsOpeningOrder 0 - 정렬방식, 1 - 역정렬방식
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("jeong_123"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yeok_321"));
                    }
                    break;
                // On/off flags: only 0 and 1 produce text, so a value such as 2 leaves the string
                // empty.
                case 302: //compressor_flag
                case 303: //compressorEx_flag
                case 304: //compressor2_flag
                case 305: //compressorEx2_flag
                case 306: //compressorDelta_flag
                case 307: //compressorDeltaEx_flag
                case 308: //compressor2Delta_flag
                case 309: //compressorDelta2Ex_flag
                case 345: //highSideBalance_flag
                    if (value == 0)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                // For these two temperatures the off value is -11 rather than 0, so 0 prints as
                // "0" with its unit and only exactly -11 prints the unused text.
                case 346: //hotWaterControlTemp
                case 347: //hotWaterMaintTemp
                    if (value == -11)
                    {
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }
            return controllingString;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed by a fixed index 0–28, and returns
        /// how many entries were added. It returns -1 when items is null. The controller argument
        /// is not read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first keeps the Add calls below from throwing on a duplicate key when the
            // same dictionary is passed in again on a later poll.
            items.Clear();

            // Register 245, bits 0–15, maps to keys 0–15 in bit order. For example, a raw value
            // 0x0201 has bits 0 and 9 set and yields keys 0 and 9.
            ushort warning1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((warning1 & 0x0000001) > 0) items.Add(0, Res2Str("lp_sensor"));
            if ((warning1 & 0x0000002) > 0) items.Add(1, Res2Str("hp_sensor"));
            if ((warning1 & 0x0000004) > 0) items.Add(2, Res2Str("discharge1_sensor"));
            if ((warning1 & 0x0000008) > 0) items.Add(3, Res2Str("discharge2_sensor"));
            if ((warning1 & 0x0000010) > 0) items.Add(4, Res2Str("oil1_temp_sensor"));
            if ((warning1 & 0x0000020) > 0) items.Add(5, Res2Str("oil2_temp_sensor"));
            if ((warning1 & 0x0000040) > 0) items.Add(6, Res2Str("inhale1_sensor"));
            if ((warning1 & 0x0000080) > 0) items.Add(7, Res2Str("inhale2_sensor"));
            if ((warning1 & 0x0000100) > 0) items.Add(8, Res2Str("pump"));
            // These entries use literal codes rather than Res2Str texts.
            if ((warning1 & 0x0000200) > 0) items.Add(9, "COMP1");
            if ((warning1 & 0x0000400) > 0) items.Add(10, "LP1");
            if ((warning1 & 0x0000800) > 0) items.Add(11, "HP1");
            if ((warning1 & 0x0001000) > 0) items.Add(12, "INT1");
            if ((warning1 & 0x0002000) > 0) items.Add(13, "OFS1");
            if ((warning1 & 0x0004000) > 0) items.Add(14, "OLS1");
            if ((warning1 & 0x0008000) > 0) items.Add(15, Res2Str("discharge1_hightemp"));

            // Register 246 reuses the same variable. Its bits 0–12 map to keys 16–28, so key = bit
            // + 16: raw 0x0003 gives keys 16 and 17. Bits 13–15 are not tested and add no entry.
            warning1 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((warning1 & 0x0000001) > 0) items.Add(16, Res2Str("lp1_unstable"));
            if ((warning1 & 0x0000002) > 0) items.Add(17, "COMP2");
            if ((warning1 & 0x0000004) > 0) items.Add(18, "LP2");
            if ((warning1 & 0x0000008) > 0) items.Add(19, "HP2");
            if ((warning1 & 0x0000010) > 0) items.Add(20, "INT2");
            if ((warning1 & 0x0000020) > 0) items.Add(21, "OFS2");
            if ((warning1 & 0x0000040) > 0) items.Add(22, "OLS2");
            if ((warning1 & 0x0000080) > 0) items.Add(23, Res2Str("discharge2_hightemp"));
            if ((warning1 & 0x0000100) > 0) items.Add(24, Res2Str("lp2_unstable"));
            if ((warning1 & 0x0000200) > 0) items.Add(25, Res2Str("water_flow"));
            if ((warning1 & 0x0000400) > 0) items.Add(26, Res2Str("rp"));
            if ((warning1 & 0x0000800) > 0) items.Add(27, Res2Str("lp_lower_limit"));
            if ((warning1 & 0x0001000) > 0) items.Add(28, Res2Str("hp_upper_limit"));

            // Count() on the dictionary equals the number of entries added above, since the
            // dictionary was empty at the start.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of register 244 is set; the other bits of
        /// that register are ignored here. RunControl writes this same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort run = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((run & 0x0000001) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any bit of 245 or 246 is set. This also covers bits 13–15 of 246,
        /// which CheckWarningData does not list, so this can return true while CheckWarningData
        /// returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort warning1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort warning2 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (warning1 > 0 || warning2 > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample of each of registers 220–227 to controller.loggingDataForStatus, slots
        /// 0–7 in address order. Each raw value is scaled by 0.1, so raw 253 becomes 25.3. Slot 0
        /// is sampled on every call. Slots 1–7 are sampled only while their gate register (303–309)
        /// is nonzero, so a slot can stay at count 0 for a whole period. SummaryTrendData reads and
        /// then resets these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int address3 = 0;
            double w = 0;
            #region lp
            // mGetRecentDataAddressPos turns the register number into an index into
            // controller.recent_data. The value is converted to double before scaling so the 0.1
            // step keeps its decimal.
            address3 = CalAddress.mGetRecentDataAddressPos(220);
            w = (double)controller.recent_data[address3] * 0.1;

            // init value on first time
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // count 0 marks an empty slot. Seeding max, min and sum from the first sample
                // keeps the first comparison from running against values left in the slot, such as
                // a minimum of 0 that a positive reading would never go below.
                controller.loggingDataForStatus[0].max = w;
                controller.loggingDataForStatus[0].min = w;
                controller.loggingDataForStatus[0].sum = w;
            }
            else
            {
                if (w > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = w;
                if (w < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = w;
                // sum grows by each scaled sample. With samples 25.3, 25.5 and 25.1, sum ends at
                // 75.9, count at 3, max at 25.5 and min at 25.1.
                controller.loggingDataForStatus[0].sum += w;
            }

            // count rises once per sample added, so the divisor in SummaryTrendData matches the
            // number of values summed.
            controller.loggingDataForStatus[0].count++;
            #endregion
            #region hp
            // Gate check: register 303 must be nonzero before register 221 is sampled. While it is
            // zero, slot 1 is left untouched rather than receiving a zero reading that would drag
            // down min and the average.
            address3 = CalAddress.mGetRecentDataAddressPos(303); // compressorEx_flag
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(221);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = w;
                    controller.loggingDataForStatus[1].min = w;
                    controller.loggingDataForStatus[1].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = w;
                    if (w < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = w;
                    controller.loggingDataForStatus[1].sum += w;
                }

                controller.loggingDataForStatus[1].count++;
            }
            #endregion
            #region discharge1
            // Same pattern: register 304 gates register 222 into slot 2.
            address3 = CalAddress.mGetRecentDataAddressPos(304); // compressor2_flag
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(222);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = w;
                    controller.loggingDataForStatus[2].min = w;
                    controller.loggingDataForStatus[2].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = w;
                    if (w < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = w;
                    controller.loggingDataForStatus[2].sum += w;
                }

                controller.loggingDataForStatus[2].count++;
            }
            #endregion
            #region discharge2
            // Register 305 gates register 223 into slot 3.
            address3 = CalAddress.mGetRecentDataAddressPos(305); // compressorEx2_flag
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(223);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = w;
                    controller.loggingDataForStatus[3].min = w;
                    controller.loggingDataForStatus[3].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = w;
                    if (w < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = w;
                    controller.loggingDataForStatus[3].sum += w;
                }

                controller.loggingDataForStatus[3].count++;
            }
            #endregion
            #region oil1
            // Register 306 gates register 224 into slot 4.
            address3 = CalAddress.mGetRecentDataAddressPos(306);
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(224);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = w;
                    controller.loggingDataForStatus[4].min = w;
                    controller.loggingDataForStatus[4].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = w;
                    if (w < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = w;
                    controller.loggingDataForStatus[4].sum += w;
                }

                controller.loggingDataForStatus[4].count++;
            }
            #endregion
            #region oil2
            // Register 307 gates register 225 into slot 5.
            address3 = CalAddress.mGetRecentDataAddressPos(307);
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(225);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = w;
                    controller.loggingDataForStatus[5].min = w;
                    controller.loggingDataForStatus[5].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = w;
                    if (w < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = w;
                    controller.loggingDataForStatus[5].sum += w;
                }

                controller.loggingDataForStatus[5].count++;
            }
            #endregion
            #region inhale1
            // Register 308 gates register 226 into slot 6.
            address3 = CalAddress.mGetRecentDataAddressPos(308);
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(226);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = w;
                    controller.loggingDataForStatus[6].min = w;
                    controller.loggingDataForStatus[6].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = w;
                    if (w < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = w;
                    controller.loggingDataForStatus[6].sum += w;
                }

                controller.loggingDataForStatus[6].count++;
            }
            #endregion
            #region inhale2
            // Register 309 gates register 227 into slot 7.
            address3 = CalAddress.mGetRecentDataAddressPos(309);
            if (controller.recent_data[address3] > 0)
            {
                address3 = CalAddress.mGetRecentDataAddressPos(227);
                w = (double)controller.recent_data[address3] * 0.1;

                // init value on first time
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = w;
                    controller.loggingDataForStatus[7].min = w;
                    controller.loggingDataForStatus[7].sum = w;
                }
                else
                {
                    if (w > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = w;
                    if (w < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = w;
                    controller.loggingDataForStatus[7].sum += w;
                }

                controller.loggingDataForStatus[7].count++;
            }
            #endregion
        }

        /// <summary>
        /// Turns each slot with at least one sample into a trend entry keyed by its register: max
        /// and min rounded to one decimal, and the average sum / count rounded the same way. Slots
        /// with count 0 are skipped, which avoids a division by zero and leaves gated-off registers
        /// out of the result. After all eight slots are read, the logging buffer is cleared and the
        /// period start time is reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot, and each one is reassigned before use, so
            // nothing carries over from the previous slot.
            double _max = 0, _min = 0, _avg = 0;

            TrendLogItems tli = new TrendLogItems(controller);

            #region lp
            if (controller.loggingDataForStatus[0].count > 0)
            {
                _max = controller.loggingDataForStatus[0].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[0].min;
                _min = Math.Round(_min, 1);

                // Example: sum 75.9 over count 3 gives 25.3. Math.Round with no rounding mode
                // rounds a midpoint to the even digit.
                _avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                _avg = Math.Round(_avg, 1);

                // AddTrendItem receives the values in the order max, average, min, followed by 0
                // and false.
                tli.AddTrendItem(220, _max, _avg, _min, 0, false);
            }
            #endregion
            #region hp
            if (controller.loggingDataForStatus[1].count > 0)
            {
                _max = controller.loggingDataForStatus[1].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[1].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(221, _max, _avg, _min, 0, false);
            }
            #endregion
            #region discharge1
            if (controller.loggingDataForStatus[2].count > 0)
            {
                _max = controller.loggingDataForStatus[2].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[2].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(222, _max, _avg, _min, 0, false);
            }
            #endregion
            #region discharge2
            if (controller.loggingDataForStatus[3].count > 0)
            {
                _max = controller.loggingDataForStatus[3].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[3].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(223, _max, _avg, _min, 0, false);
            }
            #endregion
            #region oil1
            if (controller.loggingDataForStatus[4].count > 0)
            {
                _max = controller.loggingDataForStatus[4].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[4].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(224, _max, _avg, _min, 0, false);
            }
            #endregion
            #region oil2
            // must not be 0
            if (controller.loggingDataForStatus[5].count > 0)
            {
                _max = controller.loggingDataForStatus[5].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[5].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(225, _max, _avg, _min, 0, false);
            }
            #endregion
            #region inhale1
            // must not be 0
            if (controller.loggingDataForStatus[6].count > 0)
            {
                _max = controller.loggingDataForStatus[6].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[6].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(226, _max, _avg, _min, 0, false);
            }
            #endregion
            #region inhale2
            // must not be 0
            if (controller.loggingDataForStatus[7].count > 0)
            {
                _max = controller.loggingDataForStatus[7].max;
                _max = Math.Round(_max, 1);

                _min = controller.loggingDataForStatus[7].min;
                _min = Math.Round(_min, 1);

                _avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                _avg = Math.Round(_avg, 1);

                tli.AddTrendItem(227, _max, _avg, _min, 0, false);
            }
            #endregion

            // This runs only after all eight slots have been read, so every value above is taken
            // before the buffer is cleared.
            controller.ClearLoggingBuffer();
            // The timestamp is set after clearing and marks the start of the next collection
            // period.
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes one controller's block to a daily worksheet: first the frame and labels, then the
        /// values. datum is the first column of the block. On success datum advances by 8, one
        /// column for each register, so the next controller's block starts just to the right. Any
        /// exception from either step returns false, and datum is then unchanged because the
        /// addition comes after both calls.
        /// </summary>
        public bool ExcelPrintData(Excel.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum = datum + 8;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Lists the eight export items, each a label with its register, in the same 220–227 order
        /// used by GetTrendDataItems and the daily sheet. Each item gets horizontalWidth 10.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup etg = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), 220){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("hp"), 221){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge1_temper"), 222){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge2_temper"), 223){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oil1_temp"), 224){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oil2_temp"), 225){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("inhale1_temp"), 226){horizontalWidth=10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("inhale2_temp"), 227){horizontalWidth=10},
            });

            return etg;
        }

        /// <summary>
        /// Draws the frame of one controller block. EPPlus's GetAddress takes (row, column) or
        /// (fromRow, fromColumn, toRow, toColumn), so here datum and the local named row select
        /// columns, while the fixed numbers select rows. Row 4 holds the name, rows 5–6 the item
        /// labels, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the records. Nothing is drawn
        /// when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(Excel.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string Address = string.Empty;

            // Controller Name
            row = datum + 7;
            // Row 4, columns datum through datum + 7, merged into one centered name cell that
            // spans all eight item columns.
            Address = Excel.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Variable Item
            row = datum;
            // First label: rows 5–6 of column datum merged for register 220. Each row++ below
            // moves one column to the right, for eight labels in all.
            Address = Excel.ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1_temper"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2_temper"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil1_temp"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil2_temp"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            // The two inhale labels reuse the cell colors of the two discharge labels.
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inhale1_temp"));
            row++;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inhale2_temp"));

            // Border Horizontal
            row = datum + 7;
            // Outer frame from row 4 down to the last record row, across columns datum to datum +
            // 7. The four corner cells are passed with a thin style.
            SetBorderAround(ws, Excel.ExcelCellBase.GetAddress(4, datum),
                                Excel.ExcelCellBase.GetAddress(4, row),
                                Excel.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                Excel.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                ExcelBorderStyle.Thin);

            // Border Vertical
            row = datum + 7;
            // Thin top and bottom lines on row 5 and a thin bottom line on row 6, across all eight
            // columns. The row-6 line separates the labels from the first record row.
            Address = Excel.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[Address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row = row + 7;
            Address = Excel.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // inner border bottom
            row = datum;

            // base item list stand tall is 7, so left border 7 + step length
            row = row + 1;
            // Columns datum + 1, + 3, + 5 and + 7 get thin left and right borders from row 5 to
            // the last record row. Since neighbouring columns share those edges, this draws a line
            // between every pair of item columns.
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[Address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 1;
            row = row + 1;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[Address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 1;
            row = row + 1;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[Address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 1;
            row = row + 1;
            Address = Excel.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[Address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            // inner border left
            row = datum + 7;
            // Dotted line under each record row except the last, across all eight columns, because
            // the bottom of the last row is the outer frame. With N records the loop draws N - 1
            // lines, on rows 7 through N + 5.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                Address = Excel.ExcelCellBase.GetAddress(j + 7, datum, j + 7, row);
                ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record cells. Register 220 goes to column datum, each following register one
        /// column to the right, and record j goes to row j + 7, showing its avg at font size 8.
        /// Only entries with bSet are written, so unset records stay blank. A register missing from
        /// logValues, or mapped to null, leaves its whole column blank. Each array is read up to
        /// index DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so a shorter array throws, which
        /// ExcelPrintData catches and reports as false.
        /// </summary>
        private void ExcelPrintDataForDaily(Excel.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            LogValue[] lv;
            string Address = string.Empty;

            row = datum;

            // Only a key that is present with a non-null array reaches the loop.
            if (logValues.ContainsKey(220))
            {
                lv = null;
                if (logValues.TryGetValue(220, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            // row now selects the next column. The increments happen even when a register is
            // missing, so each register keeps its fixed column in every block.
            row++;

            if (logValues.ContainsKey(221))
            {
                lv = null;
                if (logValues.TryGetValue(221, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(222))
            {
                lv = null;
                if (logValues.TryGetValue(222, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(223))
            {
                lv = null;
                if (logValues.TryGetValue(223, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(224))
            {
                lv = null;
                if (logValues.TryGetValue(224, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(225))
            {
                lv = null;
                if (logValues.TryGetValue(225, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(226))
            {
                lv = null;
                if (logValues.TryGetValue(226, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey(227))
            {
                lv = null;
                if (logValues.TryGetValue(227, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                Address = Excel.ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears items, adds the eight labels in register order 220–227 and returns 8, or returns
        /// -1 when items is null. List position i corresponds to GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("discharge1_temper"));
            items.Add(Res2Str("discharge2_temper"));
            items.Add(Res2Str("oil1_temp"));
            items.Add(Res2Str("oil2_temp"));
            items.Add(Res2Str("inhale1_temp"));
            items.Add(Res2Str("inhale2_temp"));

            return items.Count();
        }

        /// <summary>
        /// Maps a list position 0–7 to register 220 + index, so index 3 gives 223. Any other index,
        /// negative ones included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0)
            {
                address = 220;
            }
            else if (index == 1)
            {
                address = 221;
            }
            else if (index == 2)
            {
                address = 222;
            }
            else if (index == 3)
            {
                address = 223;
            }
            else if (index == 4)
            {
                address = 224;
            }
            else if (index == 5)
            {
                address = 225;
            }
            else if (index == 6)
            {
                address = 226;
            }
            else if (index == 7)
            {
                address = 227;
            }

            return address;
        }

        /// <summary>
        /// One poll cycle is two requests, matching the two indexes GetPollingData accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: slave id, function code 0x03, start register, register
        /// count, then a CRC16 over the first six bytes. Index 0 reads 100 registers from 200
        /// (200–299), and index 1 reads 57 registers from 300 (300–356). Any other index returns
        /// null. The requests must go out in that order, because CheckRecvData decides which reply
        /// it expects from whether its buffer is empty.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr = 0;
            byte[] addr1 = null;

            if (index == 0)
            {
                byte[] poll1 = new byte[8];
                poll1[0] = id;
                poll1[1] = 0x03;
                addr = 200;
                // On a little-endian machine BitConverter.GetBytes puts the low byte first, so
                // writing [1] and then [0] puts the high byte first: register 200 goes out as
                // 0x00, 0xC8.
                addr1 = BitConverter.GetBytes(addr);
                poll1[2] = addr1[1];
                poll1[3] = addr1[0];
                addr = 100;
                // Register count 100 goes out as 0x00, 0x64. The matching reply is 3 header bytes
                // + 200 data bytes + 2 CRC bytes = 205, the length CheckRecvData expects first.
                addr1 = BitConverter.GetBytes(addr);
                poll1[4] = addr1[1];
                poll1[5] = addr1[0];

                // The CRC covers bytes 0–5 (Length - 2 = 6). Its value fills the last two bytes,
                // upper byte of the returned value first.
                addr = CRC.GetCRC16(poll1, poll1.Length - 2);
                addr1 = BitConverter.GetBytes(addr);
                poll1[poll1.Length - 2] = addr1[1];
                poll1[poll1.Length - 1] = addr1[0];

                return poll1;
            }
            else if (index == 1)
            {
                byte[] poll2 = new byte[8];
                poll2[0] = id;
                poll2[1] = 0x03;
                // Second block starts at register 300, just after the 200–299 range read by the
                // first request.
                addr = 300;
                addr1 = BitConverter.GetBytes(addr);
                poll2[2] = addr1[1];
                poll2[3] = addr1[0];
                // 57 registers (0x00, 0x39) cover 300–356. The reply is 3 + 114 + 2 = 119 bytes,
                // the length CheckRecvData expects second.
                addr = 57;
                addr1 = BitConverter.GetBytes(addr);
                poll2[4] = addr1[1];
                poll2[5] = addr1[0];

                addr = CRC.GetCRC16(poll2, poll2.Length - 2);
                addr1 = BitConverter.GetBytes(addr);
                poll2[poll2.Length - 2] = addr1[1];
                poll2[poll2.Length - 1] = addr1[0];

                return poll2;
            }

            return null;
        }

        /// <summary>
        /// Assembles the two replies of a poll cycle in the controller's buffer and returns true
        /// only when the second reply has been added. With an empty buffer, a 205-byte packet is
        /// buffered and false is returned, and any other length clears the buffer. With data
        /// already buffered, a 119-byte packet is added and true is returned. Any other length
        /// clears the buffer, so the next cycle starts over from request 0.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3 header bytes + 100 registers × 2 bytes + 2 CRC bytes, the reply size for
                // request 0.
                if (length == (50 + 50 + 50 + 50 + 5))
                {
                    // Called with start 0 and length - 2 = 203, which leaves out only the final
                    // two bytes.
                    controller.BufferingData(packet, 0, length - 2);  // CRC Length 2byte
                } else controller.ClearDataBuffer();
            }
            else
            {
                // 119 = 3 + 57 × 2 + 2, the reply size for request 1.
                if (length == 119)
                {
                    controller.BufferingData(packet, 3, length - 3); // Address 1 byte + Byte Count 1 byte + + length - 3(Address 1 byte, Byte Count 1 byte, CRC 2 byte)
                    return true;
                }

                // A wrong length here also drops the first reply already held, so a cycle is never
                // completed with a second reply of the wrong size.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Eight columns 50 wide, matching the offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws one controller's group on a print page: a 30-high name bar across the full 400
        /// width, a 20-high row of item labels, a 20-high row of "measure" captions, then the
        /// values of registers 220–227 starting at top offset 140, each in a 50-wide column.
        /// leftOffset is a value parameter, so advancing it here does not change the caller's copy.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil1_temp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil2_temp"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inhale1_temp"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inhale2_temp"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // The caption row repeats the same text under each of the eight labels, with the same
            // 50-wide steps.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int _top = topOffset;

            // The boolean argument is true for 220 and 221 and false for the other six registers.
            // Each call draws one column, then leftOffset moves 50 to the right.
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Creates the detail view for this controller type and runs InitializeUI before returning
        /// it, so the caller receives a view that is already set up.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCCoolerMulti2cyclesPressureV110(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {    
            // LP and HP are the two labelled values, each with initial text "-0bar"; the remaining
            // text slots are empty and the three flags are false.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                        Res2Str("lp"), "-0bar", Res2Str("hp"), "-0bar", "", "", "", "", 2, false, false, false); // 다수 지원으로 type 코드 2
        }

        /// <summary>
        /// On a missed reply only the list item is reset, through InitDataForNoReply; the
        /// controller object is not changed here.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a complete packet. LP is always shown. HP is shown only
        /// when register 303 is nonzero, the same gate TrendDataLogging uses for HP; otherwise the
        /// unused text is shown. Running and warning state come from the controller's stored
        /// properties rather than from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short _value;

            bool lpFlag = CalAddress.mGetConverterAddrToUInt16(packet, 302) > 0;
            bool hpFlag = CalAddress.mGetConverterAddrToUInt16(packet, 303) > 0;

            // Read as signed 16-bit, so a negative raw value keeps its sign, then scaled by 0.1
            // and shown with one decimal: raw 123 gives "12.3bar" and raw -5 gives "-0.5bar".
            _value = CalAddress.mGetConverterAddrToInt16(packet, 220); // Display LP
            item.Value1Current = string.Format("{0:F1}bar", ((double)_value * 0.1));

            if (hpFlag)
            {
                _value = CalAddress.mGetConverterAddrToInt16(packet, 221); // Display HP
                item.Value2Current = string.Format("{0:F1}bar", ((double)_value * 0.1));
            }
            else
                item.Value2Current = Res2Str("unused");

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method means a packet arrived, so the item is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the floor-plan handler's shared instance with the same panel,
            // controller and packet.
            FPP_SCDDC472SCREWMULTI2CYCLESV1000001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes bit 0 of register 244 (mask 1), the bit CheckControllerIsRunning reads. The
        /// strings go to ChangeBit as the labels for the on and off states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local time to the controller as one write of seven registers starting at
        /// 200: hour, minute, second, day, month, year minus 2000, and weekday with Sunday as 0.
        /// These registers lie inside the 200–299 range read by poll request 0. When GetFC16Packet
        /// returns null, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            // DateTime.Now is read once, so all seven fields come from the same instant and cannot
            // straddle a minute or day change.
            DateTime dt = DateTime.Now;   // set controller time  (integer type)

            byte[] pkt = GetFC16Packet(controller.ID,
                        200,    // hour, min, sec, day, mon, year, week
                        new int[7] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });

            if (pkt == null) return;

            // The full packet, with its own length, is handed to XProtocolManager for this
            // controller.
            XProtocolManager.Instance().SetCommandForController(controller, pkt, pkt.Length);
        }

        /// <summary>
        /// Sunday = 0 through Saturday = 6, which equals the numeric values of System.DayOfWeek.
        /// The default branch is reached only for values outside that enum.
        /// </summary>
        private int DayOfWeekToInt(System.DayOfWeek dow)
        {
            switch (dow)
            {
                case System.DayOfWeek.Sunday: return 0;
                case System.DayOfWeek.Monday: return 1;
                case System.DayOfWeek.Tuesday: return 2;
                case System.DayOfWeek.Wednesday: return 3;
                case System.DayOfWeek.Thursday: return 4;
                case System.DayOfWeek.Friday: return 5;
                case System.DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }
    }
}
