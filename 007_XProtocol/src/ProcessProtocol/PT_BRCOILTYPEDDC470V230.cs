/*
 * Adapts one controller model to the shared protocol interface. It polls two holding-register
 * blocks with function 3 (registers 200–299 and 300–394) and joins the two replies into one
 * controller buffer. From registers 243–246 it decodes the run, defrost, warning, error and alarm
 * bits, and it renders setting changes as readable text. Values read in tenths go into a running
 * max/min/sum/count per controller in TrendDataLogging; SummaryTrendData turns these into one
 * trend record and clears them. The nine trend addresses, in the order 211, 212, 213, 225, 226,
 * 235, 227, 228, 236, drive the Excel block, the template, the printed page and the trend lists,
 * so their order must stay the same across all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Util;

namespace XProtocol.ProcessProtocol
{            
    /// <summary>
    /// Protocol handler for one controller model, reached only through Instance(). It keeps no
    /// per-controller state of its own: running statistics, receive buffers and flags live on the
    /// Controller passed in. The only instance data is the polling table.
    /// </summary>
    internal class PT_BRCOILTYPEDDC470V230 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Sheet rows of the daily report block, named after the letters D, E, F (4, 5, 6): controller
        /// name, item name, setting/measure labels.
        /// </summary>
        private static class ExcelCol
        {
            public const int D = 4, E = 5, F = 6;
        }

        /// <summary>
        /// The one shared instance. It is volatile so that the unlocked null check in Instance()
        /// never sees a reference to a half-built object.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V230 _instance = null;
        /// <summary>
        /// Lock object that only Instance() uses, so that at most one constructor call can run.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked lazy singleton. The outer check skips the lock once the instance exists.
        /// The inner check stops a second thread, which waited on the lock, from building a second
        /// instance.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V230 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V230();
                }
            }

            return _instance;
        }        

        #region PollingData --------------------
        /// <summary>
        /// Private, so the polling table is built exactly once, by Instance().
        /// </summary>
        private PT_BRCOILTYPEDDC470V230()
        {
            // Each PollingItem describes one request. GetPollingData and CheckRecvData index this
            // list by position, so the order of the entries is the order in which replies are
            // expected and buffered.
            _polling = new List<PollingItem>();

            // Index, Function, StartAddress, Quantity
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // Second block: 95 registers from 300, so 300..394. Together with the first block (100
            // registers from 200) this covers the range 200..394 without a gap, which is every
            // address the switch in GetControllingString handles.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 95 });
        }
        #endregion -------------------------------

        #region Controlling ----------------------
        /// <summary>
        /// Builds the log text for a setting change: item name, the Res2Str text for "changed",
        /// then the new value with its unit or a word for a coded value. Every branch uses the same
        /// "{name} {changed} : {text}" pattern. An address not listed in the switch, or a coded
        /// value that no branch handles, returns string.Empty, so callers get no text rather than
        /// an exception. controller is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingData = string.Empty;

            // Each group of case labels shares one way of showing the value: plain numeric, a
            // sentinel that means "unused", or an enumeration of fixed words.
            switch (address) // Common
            {
                // Plain numeric settings. For example, itemName "Target", unit "℃" and value 5.5
                // give "Target <changed> : 5.5℃". The value is formatted with the current
                // culture's default double format, so the decimal separator follows that culture.
                case 248:
                case 249:
                case 250:
                case 257:
                case 263:
                case 264:
                case 265:
                case 266:
                case 269:
                case 270:
                case 271:
                case 272:
                case 274:
                case 276:
                case 277:
                case 286:
                case 287:
                case 288:
                case 292:
                case 293:
                case 294:
                case 295:
                case 300:
                case 301:
                case 316:
                case 317:
                case 318:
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
                case 330:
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
                case 343:
                case 344:
                case 345:
                case 346:
                case 356:
                case 357:
                case 358:
                case 359:
                case 361:
                case 362:
                case 363:
                case 364:
                case 368:
                case 374:
                case 375:
                case 380:
                case 381:
                    controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In these settings 0 means switched off. For example, value 0 gives "<name>
                // <changed> : <unused>" without the unit, and any other value, including a
                // negative one, is shown with its unit.
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 258:
                case 259:
                case 278:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 377:
                    // The comparison is exact double equality. A value of 0.0 or -0.0 takes the
                    // "unused" branch, and any non-zero value, however small, is shown as a
                    // number.
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For 302 and 303 the "unused" sentinel is -90.1 rather than 0. The equality is
                // exact, so the caller must pass a double that equals the literal -90.1. A value
                // that differs in the last bit falls through to the numeric branch.
                case 302:
                case 303:
                    if (value == -90.1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these six addresses the "unused" sentinel is -1.1, compared exactly like the
                // other sentinels. Every other value, including 0, is printed as a number with its
                // unit.
                case 365:
                case 366:
                case 369:
                case 370:
                case 371:
                case 372:
                    if (value == -1.1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For 367 the "unused" sentinel is -40.1. Other values print with the unit.
                case 367:
                    if (value == -40.1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // A two-way choice: 0 gives the Res2Str text for "unit_cooler", and any other
                // value gives the text for "coil_type".
                case 260:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;

                // Three-way enumerations such as 261, 262, 273 and 275 test only 0, 1 and 2. A
                // value such as 3 matches no branch and leaves the result empty.
                case 261:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;

                case 262:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                case 273:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;

                case 275:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_defrost"));
                    break;

                // On/off flags: 0 gives "unused" and 1 gives "used". Other values give an empty
                // string. Registers 280–282 are the same ones TrendDataLogging and
                // UpdateUIForControllerItem treat as "in use" when they are non-zero.
                case 280:
                case 281:
                case 282:
                case 285:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Input-type choices. Apart from 0, which is "unused", these literals are written
                // into the text as they stand and are not looked up through Res2Str.
                case 283:
                case 284:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;

                case 296:
                case 297:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;

                // Here 0 is a real choice (4~20mA) and not "unused", unlike in the neighbouring
                // groups.
                case 298:
                case 299:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;

                // 0 gives "standard" and 1 gives "pump_down". Any other value gives an empty
                // string.
                case 360:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;

                case 373:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;

                case 376:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
                    break;

                case 378:
                    if (value == 0)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));

                    break;

                // For 379 the "unused" sentinel is -50.1. Each sentinel address has its own value,
                // and all of them are compared with exact equality.
                case 379:
                    if (value == -50.1)
                        controllingData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Unknown addresses fall here and leave controllingData at string.Empty.
                default: break;
            }

            // Callers can tell an address or value that was not recognised from a real change by
            // the empty string returned.
            return controllingData;
        }
        #endregion ---------------------------

        #region Warning-CheckingWarningData ---------
        /// <summary>
        /// Fills items with one entry per set bit in registers 244 (warning), 245 (error) and 246
        /// (alarm), and returns how many were added. It returns -1 when items is null. The keys run
        /// 0..29 in register and bit order, so each key is unique, and Add cannot throw for
        /// duplicates after the Clear. For example, register 244 = 0x0081 and registers 245 and 246
        /// = 0 give keys 0 ("PT1") and 4 ("high_temper"), and the method returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The -1 return lets callers tell "no list given" from "no active warnings", which
            // returns 0.
            if (items == null) return -1;

            // The caller's dictionary is reused, so entries from the previous poll are removed
            // first.
            items.Clear();

            // Bits 0x0008, 0x0010 and 0x0020 of this register have no entry. A word with only
            // those bits set adds nothing here, yet CheckControllerIsWarning still reports a
            // warning for it.
            ushort usData = CalAddress.mGetConverterAddrToUInt16(data, 244 ); // Warning
            if ((usData & 0x0001) > 0) items.Add(0, "PT1");
            if ((usData & 0x0002) > 0) items.Add(1, "PT2");
            if ((usData & 0x0004) > 0) items.Add(2, "NTC" );
            if ((usData & 0x0040) > 0) items.Add(3, Res2Str("low_temper"));
            if ((usData & 0x0080) > 0) items.Add(4, Res2Str("high_temper"));
            if ((usData & 0x0100) > 0) items.Add(5, Res2Str("comp_low_step"));
            if ((usData & 0x0200) > 0) items.Add(6, Res2Str("comp_high_step"));
            if ((usData & 0x0400) > 0) items.Add(7, Res2Str("ops_low_step"));
            if ((usData & 0x0800) > 0) items.Add(8, Res2Str("ops_high_step"));
            if ((usData & 0x1000) > 0) items.Add(9, Res2Str("int_low_step"));
            if ((usData & 0x2000) > 0) items.Add(10, Res2Str("int_high_step"));
            if ((usData & 0x4000) > 0) items.Add(11, "FAN");
            if ((usData & 0x8000) > 0) items.Add(12, "CFM");

            // Error register: bits 0x0001 through 0x1000 map to keys 13..25. The top three bits
            // have no entry.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 245); // Error
            if ((usData & 0x0001) > 0) items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((usData & 0x0002) > 0) items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((usData & 0x0004) > 0) items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((usData & 0x0008) > 0) items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((usData & 0x0010) > 0) items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((usData & 0x0020) > 0) items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((usData & 0x0040) > 0) items.Add(19, Res2Str("op_sensor_comm"));
            if ((usData & 0x0080) > 0) items.Add(20, Res2Str("low_step_op_sensor"));
            if ((usData & 0x0100) > 0) items.Add(21, Res2Str("high_step_op_sensor"));
            if ((usData & 0x0200) > 0) items.Add(22, "CFM2");
            if ((usData & 0x0400) > 0) items.Add(23, Res2Str("cascade_over_cooling"));
            if ((usData & 0x0800) > 0) items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((usData & 0x1000) > 0) items.Add(25, Res2Str("high_step_op_low_limit"));

            // Alarm register: only the four low bits are mapped, to keys 26..29.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 246 ); // Alarm
            if ((usData & 0x0001) > 0) items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((usData & 0x0002) > 0) items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((usData & 0x0004) > 0) items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((usData & 0x0008) > 0) items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // The count equals the number of mapped bits set across the three registers. Unmapped
            // bits are not counted.
            return items.Count();
        }
        #endregion ----------------------------------

        #region RunningState ---------------------------
        /// <summary>
        /// The controller is reported as running when bit 0x0002 of register 243 is set. RunControl
        /// writes to this same register, and UpdateUIForControllerItem reads the defrost bit from
        /// it.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Any other bit in 243, such as the defrost bit 0x0020, does not affect the result.
            ushort usData = CalAddress.mGetConverterAddrToUInt16( data, 243 ); // Handling
            if ((usData & 0x0002) > 0) return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any bit at all is set in registers 244, 245 or 246. This includes
        /// bits that CheckWarningData does not map, so this method can return true while
        /// CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort usData = CalAddress.mGetConverterAddrToUInt16( data, 244 );
            ushort usError = CalAddress.mGetConverterAddrToUInt16( data, 245 );
            ushort usAlarm = CalAddress.mGetConverterAddrToUInt16( data, 246 );

            // The whole words are compared to zero, so a single set bit in any of the three
            // registers is enough.
            if (usData > 0 || usError > 0 || usAlarm > 0 )
                return true;

            return false;
        }
        #endregion -------------------------------------

        #region LogData -------------------
        /// <summary>
        /// Adds one sample per trend slot 0..8 to controller.loggingDataForStatus, reading
        /// controller.recent_data as tenths. A slot whose source is enabled updates max, min, sum
        /// and count. A disabled slot has its count reset to 0, so SummaryTrendData skips it, and
        /// its next enabled sample starts a fresh series. The slot order (211, 212, 213, 225, 226,
        /// 227, 228, 235, 236) must match the address order in SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Bits 0x01, 0x02 and 0x04 of register 279 each enable a pair of slots: 3–4, 5–6 and
            // 7–8. For example, register 279 = 0x05 enables slots 3, 4, 7 and 8 and resets slots 5
            // and 6.
            bool IsItem1Sensor = ( CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x01 ) > 0;
            bool IsItem2Sensor = ( CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x02 ) > 0;
            bool IsItem3Sensor = ( CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x04 ) > 0;

            // Registers 280, 281 and 282 enable slots 0, 1 and 2 whenever they are non-zero, not
            // only when they equal 1.
            bool IsEVAPUsed = CalAddress.mGetConverterAddrToUInt16( controller.byte_recent_data, 280) > 0;
            bool IsCascadeUsed = CalAddress.mGetConverterAddrToUInt16( controller.byte_recent_data, 281) > 0;
            bool IsOPUsed = CalAddress.mGetConverterAddrToUInt16( controller.byte_recent_data, 282) > 0;

            double itemValue;

            // loggingValueIndex is increased after every block, whether enabled or not, so each
            // block always writes the same slot. The array must hold at least 9 entries.
            ushort loggingValueIndex = 0;
            // 제어 온도
            if ( IsEVAPUsed )
            {
                // The recent_data index is the trend address minus 200 (11 for 211), and the raw
                // value is in tenths. For example, a raw 215 becomes 21.5.
                itemValue = controller.recent_data[11] * 0.1;
                // The first sample of a series sets max, min and sum directly. This avoids
                // comparing against whatever a cleared slot holds. For example, samples 21.5 then
                // 22.0 leave max 22.0, min 21.5, sum 43.5 and count 2.
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;                    
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                // Resetting only count is enough to discard the series. max, min and sum are
                // overwritten by the next first sample.
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            // 증발온도
            if ( IsCascadeUsed )
            {
                itemValue = controller.recent_data[12] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;                    
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            if ( IsOPUsed )
            {
                itemValue = controller.recent_data[13] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            // Slot 3 reads recent_data[25], which SummaryTrendData reports as address 225. It is
            // gated by bit 0x01 of register 279.
            if ( IsItem1Sensor )
            {
                itemValue = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[loggingValueIndex].count == 0)
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if (itemValue > controller.loggingDataForStatus[loggingValueIndex].max)
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if (itemValue < controller.loggingDataForStatus[loggingValueIndex].min)
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            // Slot 4 reads recent_data[26], reported as 226, and is gated by the same bit 0x01 as
            // slot 3.
            if ( IsItem1Sensor )
            {
                itemValue = controller.recent_data[26] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            // Slots 5 and 6 read recent_data[27] and [28], reported as 227 and 228. Both are gated
            // by bit 0x02 of register 279.
            if ( IsItem2Sensor )
            {
                itemValue = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[loggingValueIndex].count == 0)
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if (itemValue > controller.loggingDataForStatus[loggingValueIndex].max)
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if (itemValue < controller.loggingDataForStatus[loggingValueIndex].min)
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;
                                    
            if ( IsItem2Sensor )
            {
                itemValue = controller.recent_data[28] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            // Slots 7 and 8 read recent_data[35] and [36], reported as 235 and 236. Both are gated
            // by bit 0x04 of register 279.
            if ( IsItem3Sensor )
            {
                itemValue = controller.recent_data[35] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;

            if ( IsItem3Sensor )
            {
                itemValue = controller.recent_data[36] * 0.1;
                if ( controller.loggingDataForStatus[loggingValueIndex].count == 0 )
                {
                    controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum = itemValue;
                }
                else
                {
                    if ( itemValue > controller.loggingDataForStatus[loggingValueIndex].max )
                        controller.loggingDataForStatus[loggingValueIndex].max = itemValue;
                    if ( itemValue < controller.loggingDataForStatus[loggingValueIndex].min )
                        controller.loggingDataForStatus[loggingValueIndex].min = itemValue;
                    controller.loggingDataForStatus[loggingValueIndex].sum += itemValue;
                }
                controller.loggingDataForStatus[loggingValueIndex].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[loggingValueIndex].count = 0;
            }
            loggingValueIndex++;
        }

        /// <summary>
        /// Turns the slot statistics into one TrendLogItems record, then clears the buffer and
        /// restarts the logging period. Slots with count 0 add nothing. For example, when only
        /// slots 0 and 2 have samples, the record holds addresses 211 and 213 only. It must be
        /// called after one or more TrendDataLogging calls. Calling it twice in a row gives an
        /// empty record the second time, because the first call clears the buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // Max, min and average are each rounded to one decimal place with Math.Round, which
            // rounds halves to even by default. For example, a sum of 43.5 over 2 samples gives
            // 21.75, which becomes 21.8.
            if ( controller.loggingDataForStatus[0].count > 0 )
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // The cast to double forces floating-point division. The count > 0 check above
                // keeps the divisor non-zero.
                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // Only address 211 carries a setting: recent_data[48] (register 248) × 0.1, taken
                // from the latest sample rather than averaged, with the flag true. Every other
                // item passes 0 and false.
                trendLogItems.AddTrendItem( 211, maxValue, avgValue, minValue, controller.recent_data[48] * 0.1, true );
            }

            if ( controller.loggingDataForStatus[1].count > 0 )
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);

                // Slots 0..8 map to the fixed addresses 211, 212, 213, 225, 226, 227, 228, 235,
                // 236, in that order. This differs from the display order in
                // GetTrendDataItemAddress, where 235 comes before 227.
                trendLogItems.AddTrendItem( 212, maxValue, avgValue, minValue, 0, false );
            }

            if ( controller.loggingDataForStatus[2].count > 0 )
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem( 213, maxValue, avgValue, minValue, 0, false );
            }
            
            if ( controller.loggingDataForStatus[3].count > 0 )
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem( 225, maxValue, avgValue, minValue, 0, false );
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(226, maxValue, avgValue, minValue, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                maxValue = controller.loggingDataForStatus[5].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[5].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(227, maxValue, avgValue, minValue, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                maxValue = controller.loggingDataForStatus[6].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[6].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(228, maxValue, avgValue, minValue, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                maxValue = controller.loggingDataForStatus[7].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[7].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avgValue = Math.Round(avgValue, 1);

                // Slot 7 is reported as 235 and slot 8 as 236. They are the pair that
                // TrendDataLogging gates with bit 0x04 of register 279.
                trendLogItems.AddTrendItem(235, maxValue, avgValue, minValue, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                maxValue = controller.loggingDataForStatus[8].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[8].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(236, maxValue, avgValue, minValue, 0, false);
            }

            // Clearing after the record is built is what starts the next averaging period. Without
            // it, old samples would keep feeding later summaries.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period, which begins right after this summary.
            controller.first_data_logging_time = System.DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's daily block into the worksheet. datum is the first column of the
        /// block, because ExcelCellBase.GetAddress takes the row first and the column second. On
        /// success datum moves 10 columns to the right, so the next controller's block follows
        /// directly. Any exception returns false and leaves datum unchanged, so the caller may
        /// overwrite a part-written block.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout must come first. ExcelPrintDataForDaily writes into the columns this
                // layout sets up.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // A block is 10 columns wide, datum..datum+9, which matches the NAME_INDEX of 9
                // used in the layout.
                datum += 10;
            }
            catch
            {
                // Exceptions are swallowed, so the caller sees only false and not the reason.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend sheet for this controller as nine groups, one per trend address.
        /// Control temperature is the only group with two series: setting and measure, both for
        /// address 211, told apart by the true/false flag. The group order matches
        /// GetTrendDataItems.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            // horizontalWidth 13 is passed to ExcelTrenditems for all nine groups.
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controllerName,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"),new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false)
                    }){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("evaporator_temp"), 212){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("cascade_temp"), 213){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_low_pressure"), 225){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_high_pressure"), 226){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_op"), 235){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_low_pressure"), 227){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_high_pressure"), 228){horizontalWidth = 13},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_op"), 236){horizontalWidth = 13}
            );

            return trendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one 10-column block beginning at column datum. Row 4 (D) holds
        /// the merged controller name, row 5 (E) the item names, row 6 (F) the setting/measure
        /// labels, and data rows start at 7. Because GetAddress takes the row first, the constants
        /// in ExcelCol are row numbers and datum and inc are column numbers. A null worksheet
        /// returns without drawing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {            
            if (ws == null) return;

            int inc = 0;   // real increment
            string str = string.Empty; // address
            // The last column of the block is datum + 9. For example, datum = 2 gives columns
            // 2..11.
            int NAME_INDEX = 9;


            // The controller name is merged across row D from column datum to datum + 9.
            inc = datum + NAME_INDEX;

            // controller name            
            str = ExcelCellBase.GetAddress(ExcelCol.D, datum, ExcelCol.D, inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            
            // item name
            inc = datum;
            // Control temperature spans two columns on row E (datum and datum+1), above its
            // setting and measure labels. The pre-increment leaves inc at datum+1 for the width
            // and the next item.
            str = ExcelCellBase.GetAddress(ExcelCol.E, inc, ExcelCol.E, ++inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // This width of 15 for column datum+1 is overwritten to 6.63 further down, once the
            // setting/measure labels are placed.
            ws.Column(inc).Width = 15;

            // Each later item has a single column. Its header is merged down over rows E and F,
            // because it has no setting/measure label. For example, evaporator temperature fills
            // rows 5–6 of column datum+2.
            int col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(inc).Width = 15;

            col = (int)ExcelCol.E;
            inc = inc + 1;
            str = ExcelCellBase.GetAddress(col, inc, (col + 1), inc);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(inc).Width = 15;
                        
            // unit - Setting, Measure
            inc = datum;
            // Row F, columns datum and datum+1, hold the "setting" and "measure" labels under
            // control temperature.
            str = ExcelCellBase.GetAddress(ExcelCol.F, inc); // setting
            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The narrow width of 6.63 replaces the earlier 15 for these two columns. Final widths
            // are 6.63 for datum and datum+1, and 15 for datum+2..datum+9.
            ws.Column(inc).Width = 6.63;

            str = ExcelCellBase.GetAddress(ExcelCol.F, ++inc); // measure
            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(inc).Width = 6.63;
                        
            inc = datum + NAME_INDEX;
            // Draws a thin border around the whole block. The four corner cells are rows D and F +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, at columns datum and datum+9.
            SetBorderAround(ws, ExcelCellBase.GetAddress(ExcelCol.D, datum), ExcelCellBase.GetAddress(ExcelCol.D, inc), ExcelCellBase.GetAddress((ExcelCol.F + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((ExcelCol.F + DAILY_REPORT_TOTAL_RECORD_COUNT), inc), ExcelBorderStyle.Thin);

            col = (int)ExcelCol.E;
            inc = datum + NAME_INDEX;
            str = ExcelCellBase.GetAddress(col, datum, col, inc);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            inc = datum;
            inc = inc + NAME_INDEX;
            str = ExcelCellBase.GetAddress(ExcelCol.F, datum, ExcelCol.F, inc);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            // line
            inc = datum + 1;
            // Column datum+1 gets a dotted left edge from row E to row 149, which splits the
            // setting column from the measure column, and a thin right edge. The bottom row here
            // is the literal 149, while the neighbouring rules use F +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            str = ExcelCellBase.GetAddress(ExcelCol.E, inc, 149, inc);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Thin left and right rules go on columns datum+3, datum+5 and datum+7. Together with
            // their neighbours this frames each item column.
            inc = inc + 2;
            str = ExcelCellBase.GetAddress(ExcelCol.E, inc, (int)ExcelCol.F + DAILY_REPORT_TOTAL_RECORD_COUNT, inc);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            inc = inc + 2;
            str = ExcelCellBase.GetAddress(ExcelCol.E, inc, (int)ExcelCol.F + DAILY_REPORT_TOTAL_RECORD_COUNT, inc);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            inc = inc + 2;
            str = ExcelCellBase.GetAddress(ExcelCol.E, inc, (int)ExcelCol.F + DAILY_REPORT_TOTAL_RECORD_COUNT, inc);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            inc = datum + NAME_INDEX;
            // Dotted bottom rules on DAILY_REPORT_TOTAL_RECORD_COUNT - 1 data rows, starting at
            // row 7, across the full block width. The last data row keeps the thin outer border
            // instead.
            for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++ )
            {
                col = 7;
                str = ExcelCellBase.GetAddress(col + i, datum, col + i, inc);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data columns of one block from logValues, keyed by trend address, in the same
        /// order as the headers. A null worksheet or a null dictionary returns silently.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int inc = 0;   // Real increment
            string str = string.Empty; // address

            inc = datum;

            // Only 211 gets true, the same flag the template and the printout give the item that
            // has a setting column.
            ExcelPrintLogValues(ws, logValues, 211, inc, true);
            inc++;
            // The post-increments give 212 column datum+1, 213 datum+2, and so on up to 236 at
            // datum+8.
            ExcelPrintLogValues(ws, logValues, 212, inc++, false);
            ExcelPrintLogValues(ws, logValues, 213, inc++, false);
            ExcelPrintLogValues(ws, logValues, 225, inc++, false);
            ExcelPrintLogValues(ws, logValues, 226, inc++, false);
            ExcelPrintLogValues(ws, logValues, 235, inc++, false);
            ExcelPrintLogValues(ws, logValues, 227, inc++, false);
            ExcelPrintLogValues(ws, logValues, 228, inc++, false);
            ExcelPrintLogValues(ws, logValues, 236, inc++, false);
        }

        /// <summary>
        /// Fills items with the nine trend labels in display order and returns 9, or -1 when items
        /// is null. The position of each label is the index that GetTrendDataItemAddress accepts.
        /// For example, items[5] is "low_step_op", and index 5 maps to address 235.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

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
        /// Maps a display index from GetTrendDataItems to its trend address. Indexes outside 0..8,
        /// including negative ones, return ushort.MaxValue (65535), which callers can test as "no
        /// item".
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            // Index 5 is 235 and index 6 is 227, so this display order differs from the slot order
            // in TrendDataLogging and SummaryTrendData.
            if (index == 0) address = 211; // Celcius
            else if (index == 1) address = 212;
            else if (index == 2) address = 213;
            else if (index == 3) address = 225;
            else if (index == 4) address = 226;
            else if (index == 5) address = 235;
            else if (index == 6) address = 227;
            else if (index == 7) address = 228;
            else if (index == 8) address = 236;

            return address;
        }
        #endregion --------------------

        #region PollingCommand ---------------
        /// <summary>
        /// Number of requests in one polling cycle: 2 here. Callers ask for indexes 0..count-1 from
        /// GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for one polling step with the device id. An index at or past the
        /// table size returns null instead of throwing, which callers can treat as the end of the
        /// cycle.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// Checks one reply and adds it to the controller's buffer. Returns true only when a reply
        /// for a step after the first has been buffered, which with two polling items means the
        /// full 200..394 image is ready. A reply of the wrong length clears the buffer and returns
        /// false, which forces the cycle to start again. controller.DataBufferingCount selects
        /// which polling item the reply is checked against, so it must be below the table size.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected length = 2 bytes per register + 5 bytes of framing. For example, 100
            // registers give 205 bytes for step 0, and 95 registers give 195 bytes for step 1.
            int responseLength = (_polling[controller.DataBufferingCount].Quantity * 2) + 5; // ID+Function+Length+CRC(2)

            // Step 0 starts a new buffer. A correct reply is stored and false is returned, because
            // more data is still due.
            if (controller.DataBufferingCount == 0)
            {
                // The first fragment is buffered from byte 0 with length - 2, for example 203
                // bytes of a 205-byte reply, which keeps its 3-byte ID/function/length header.
                if (length == responseLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == responseLength)
                {
                    // Later fragments are buffered from byte 3 with length - 3, so only the first
                    // fragment's header stays in the buffer. For a 195-byte reply this passes 192.
                    controller.BufferingData(packet, 3, length - 3);
                    // Reaching here means the last expected reply was accepted, so the caller can
                    // decode the joined data.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion ----------------------------

        #region Printing -------------------------------------
        /// <summary>
        /// Printed width of one controller column group: 100 for control temperature (setting 50 +
        /// measure 50) plus 8 × 50 for the other items = 500.
        /// </summary>
        public int GetPrintPageWidth() { return 500; }

        /// <summary>
        /// Prints one controller's page section. The name spans the full width at y = 70, item
        /// titles at 100, sub-titles at 120, and log rows from 140. The x positions add up exactly
        /// to GetPrintPageWidth(), so widening any column means changing that total too. leftOffset
        /// is a copy, so moving it does not affect the caller.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printPageWidth = GetPrintPageWidth();
            
            // The controller name is 30 high and spans the whole 500-wide group.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printPageWidth, 30, mSFAlignmentCenter); // Distribution Line 1
            topOffset += 30;

            // Title
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // Every item after control temperature is 50 wide, starting at +100 and ending at
            // +450..+500.
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            
            // Sub title
            topOffset += 20;
            // Only the first 100-wide title is split into "setting" and "measure". Each later
            // column gets just "measure".
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            
            // Log rows start 20 below the sub-titles, at y = 140 for the default top offset.
            topOffset += 20; // Y - Log Data            
            int stardRow = topOffset;

            // Each item is drawn at the current leftOffset, which then moves by that column's
            // width. 211 uses 100 and passes true for its setting column, and the others use 50.
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, true, PageNo ); leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 228, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, topOffset, false, PageNo); leftOffset += 50;
        }
        #endregion ------------------------------------------

        #region DetailView ---------------------------
        /// <summary>
        /// Creates the model-specific detail view for this controller and runs InitializeUI before
        /// returning it, so the caller gets a view that is already initialised.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_BRCOILTYPEDDC470V230(controller, controller.Name);
            // InitializeUI is called here, so callers must not call it again.
            detailView.InitializeUI();
            return detailView;
        }
        #endregion -------------------------------

        #region ControllerItem -------------------------
        /// <summary>
        /// Creates the summary tile with three label/value pairs: control temperature with its
        /// setting, evaporator temperature and cascade temperature. "-0℃" is a placeholder until
        /// UpdateUIForControllerItem writes real values. The empty strings, 3 and the three false
        /// flags are passed to the constructor as they stand.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,                
                string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")),
                "-0℃",
                Res2Str("evaporator_temp"),
                "-0℃",
                Res2Str("cascade_temp"),
                "-0℃",
                "",
                "",
                3,
                false, false, false
                );
        }
        /// <summary>
        /// With no reply, the tile is reset through InitDataForNoReply. controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the tile from a received packet. Each of the three values is either shown in
        /// tenths with one decimal place or replaced by the "unused" text, depending on registers
        /// 280, 281 and 282, the same in-use registers that gate trend slots 0–2. The run and
        /// warning flags are copied from the controller, which this method does not recompute.
        /// Receiving a packet at all sets IsConnected.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {   
            byte[] tmp = new byte[2];
            short shortValue0;
            short shortValue1; 
            
            // A register counts as in use when it is non-zero, as in TrendDataLogging.
            bool IsPV1Used = CalAddress.mGetConverterAddrToUInt16( packet, 280) > 0;
            bool IsPV2Used = CalAddress.mGetConverterAddrToUInt16( packet, 281) > 0;
            bool IsOPUsed = CalAddress.mGetConverterAddrToUInt16( packet, 282) > 0;

            if (IsPV1Used)
            {
                // Temperatures are read as signed 16-bit values so that negatives show correctly.
                // For example, raw 0xFF9C is -100, which displays as "-10.0℃".
                shortValue1 = CalAddress.mGetConverterAddrToInt16( packet, 223);
                shortValue0 = CalAddress.mGetConverterAddrToInt16( packet, 211);
                // Value 1 shows register 211 first and register 223 second, as "{211}℃ / {223}℃",
                // which matches the "control_temper / setting" label order.
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", shortValue0 * 0.1, shortValue1 * 0.1);
            }
            else
                item.Value1Current = Res2Str("unused");

            if (IsPV2Used)
            {
                // Evaporator temperature comes from register 212 and is shown only when register
                // 281 is non-zero.
                shortValue0 = CalAddress.mGetConverterAddrToInt16( packet, 212); // 증발기 온도
                item.Value2Current = string.Format("{0:F1}℃", shortValue0 * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");


            if (IsOPUsed)
            {
                shortValue0 = CalAddress.mGetConverterAddrToInt16( packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", shortValue0 * 0.1);
            }
            else
                item.Value3Current = Res2Str("unused");

            // This model always shows the defrost indicator. Its state comes from bit 0x0020 of
            // register 243.
            item.ShowDefrosting = true;

            // Uses the same register 243 as the running check, which reads bit 0x0002 instead.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // IsRunning and IsWarning come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion -------------------------

        #region FloorPlanPanel -------------------------
        /// <summary>
        /// Floor-plan updates are handled entirely by the shared BaseFPPProcess instance. This
        /// class adds nothing model-specific.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion ---------------------------------------

        #region Control --------------------------------------
        /// <summary>
        /// Starts or stops the controller through XProtocolManager.ChangeBit on register 243, the
        /// register whose 0x0002 bit CheckControllerIsRunning reads. The 1 and the "Run"/"Stop"
        /// strings are passed through as they stand.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)243, 1, bRun, "Run", "Stop");
        }
        
        /// <summary>
        /// Sends the PC's local time to the controller as a function-16 write of six values
        /// starting at register 200, in the order hour, minute, second, day, month, year. Registers
        /// 200..205 lie inside the first polled block, so the written clock can be read back on the
        /// next poll.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime nt = DateTime.Now;
            // The year is sent as Year - 2000, so two-digit year values fit the register.
            byte[] data = GetFC16Packet(controller.ID, (ushort)200, new int[] { nt.Hour, nt.Minute, nt.Second, nt.Day, nt.Month, nt.Year - 2000 });
            // If GetFC16Packet returns null, nothing is queued and the method returns without an
            // error.
            if (data == null) return;

            // The packet is only queued with the manager here. Sending and any reply handling are
            // done by XProtocolManager.
            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);            
        }
        #endregion --------------------------------------------

    }
}
