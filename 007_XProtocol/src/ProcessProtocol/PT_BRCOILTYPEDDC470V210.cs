/*
 * Interprets the register data of one controller model: it builds the two polling requests,
 * reassembles their replies, and decodes the run, defrost and warning bits. It also turns setting
 * changes into log text and readings into trend, Excel, print and list views. recent_data is
 * indexed by register address minus 200, as the inline notes in TrendDataLogging show.
 * TrendDataLogging is called for each sample and accumulates max, min, sum and count per slot in
 * controller.loggingDataForStatus. SummaryTrendData later turns those sums into averaged trend
 * items and clears them. The list, address-lookup, Excel and print methods all use the nine trend
 * addresses in one order: 211, 212, 213, 225, 226, 235, 227, 228, 236.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using Util;
using Common;
using Common.ExcelDraw;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows;
using HVACControlLibrary;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// One shared object is obtained through Instance(). The class declares no per-controller
	/// fields, so every accumulator and buffer it touches lives on the Controller passed into each
	/// call.
	/// </summary>
	class PT_BRCOILTYPEDDC470V210 : BaseProcessProtocolData, IProcessProtocolData
	{
        /// <summary>
        /// Marked volatile so that a thread passing the first null check in Instance() sees a fully
        /// constructed object, not a half-published reference.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V210 _instance = null;
        /// <summary>
        /// Lock object used only by Instance(); it guards the one-time construction.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the object exists, and the
        /// inner check stops two threads that both saw null from each building their own instance.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V210 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V210();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line shown when a setting register is written. The address picks how the
        /// raw value is rendered: as a number with a unit, as "unused" for a marker value, or as a
        /// localized word for an enumerated choice. Any address not listed here returns an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            // Cases are grouped by rendering rule, not by address order, so a new address must be
            // added to the group whose formatting it needs.
            switch (address)
            {
                // This first group always prints the number followed by the unit and never
                // substitutes "unused".
                case 248:   //Comp1 Cycle Time
                case 249:   //Comp2 Cycle Time			
                case 250:	//Defrosting Cycle Tim
                case 257:	//Defrosting Time
                case 263:	//Cross Step Temp
                case 264:	//Cross Cancled Temp
                case 265:	//Ex-Valve Step Pr
                case 266:	//EXV Open Delta
                case 269:	//Fan High-Speed Temp
                case 270:	//Fan Low-Speed Temp
                case 271:	//Fan Off Temp
                case 272:	//Cond Pr Set Value
                case 274:	//Hot Step Pr
                case 276:	//Heater Step Temp
                case 277:	//Heater Cancled Temp
                case 286:	//Low Step LP Stop Limit
                case 287:	//Low Step LP Low Limit
                case 288:	//Low Step LP High Limit
                case 292:	//Low Step OP Low Limit
                case 293:	//Low Step OP High Limit
                case 294:	//High Step LP Stop Limit
                case 295:	//High Step LP Low Limit
                case 300:	//High Step OP LOw Limit
                case 301:	//High Step OP High Limit
                case 316:	//Unload Set Time 1
                case 317:	//Unload Set Time 2
                case 318:	//Unload Set Time 3
                case 319:	//Unload Set Time 4
                case 320:	//Unload Set Time 5
                case 321:	//Unload Set Time 6
                case 322:	//Unload Set Time 7
                case 323:	//Unload Set Time 8
                case 324:	//Unload Set Time 9
                case 325:	//Unload Set Time 10
                case 326:	//Unload Set Time 11
                case 327:	//Unload Set Time 12
                case 328:	//Unload Set Time 13
                case 329:	//Unload Set Time 14
                case 330:	//Unload Set Time 15
                case 331:	//Unload Set Time 16
                case 332:	//Unload Set Time 17
                case 333:	//Unload Set Time 18
                case 334:	//Unload Set Time 19
                case 335:	//Unload Set Time 20
                case 336:	//Unload Set Time 21
                case 337:	//Unload Set Time 22
                case 338:	//Unload Set Time 23
                case 339:	//Unload Set Time 24
                case 340:	//Unload Set Time 25
                case 341:	//Unload Set Time 26
                case 342:	//Unload Set Time 27
                case 343:	//Unload Set Time 28
                case 344:	//Unload Set Time 29
                case 345:	//Unload Set Time 30
                case 346:	//Unload Set Time 31
                case 356:	//Comp Use Time
                case 357:	//Heater Use Time
                case 358:	//Hot Use Time
                case 359:	//Humi Use Time
                case 361:	//Pump Down Closed Limit
                case 362:   //Defrosting Start Humi
                case 363:	//Defrosting End Humi
                case 364:	//Defrosting Start Temp                
                case 368:	//Unload On Use Time
                case 374:	//EXP Tank Pr Step
                case 375:	//EXP Tank opening
                    // Example: itemName "Fan Off Temp", value 5 and itemUnit "℃" give "Fan Off
                    // Temp" + the localized "changed" + " : 5℃". The value uses double's default
                    // ToString, so 2.5 prints as "2.5".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this group, zero means the function is switched off. Zero is shown as the
                // localized "unused" instead of "0" with a unit.
                case 251:	//Comp On Min
                case 252:	//Comp Off Min
                case 253:	//Fan On Min
                case 254:   //Heater On Min
                case 255:	//Hot On Min
                case 256:   //Humi On Min
                case 258:	//Defrosting On Min
                case 259:   //Drain On Time
                case 278:	//Fan On Delay
                case 305:	//Crankcase Heater
                case 306:	//Backup Heater
                case 307:	//Hot Pump
                case 308:	//Humi
                case 309:	//Crankcase Heater
                case 310:	//Backup Heater
                case 311:   //Hot Pump
                case 312:	//Humi On
                case 313:	//Defrost Work On
                case 314:	//Defrost Work 2
                case 315:   //Drain Water
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 302:	//Hot Pump Pr
                case 303:
                    // The marker for "unused" here is -90.1, compared with exact double equality.
                    // The caller must pass a double equal to that literal; any other value, even
                    // one very close to it, prints as a number.
                    if (value == -90.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);                    
                    break;
                case 365:	//Cond Pr Low Limit
                case 366:	//Cond Pr High Limit
                case 369:	//Cond Pr1 Set Value
                case 370:	//Cond Pr1 Low Limit
                case 371:	//Cond Pr1 High Limit
                case 372:
                    // Same pattern with -1.1 as the "unused" marker, again compared with exact
                    // equality.
                    if(value == -1.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);                    
                    break;
                case 367:	//Hot Pump Stop
                    // Same pattern with -40.1 as the "unused" marker.
                    if (value == -40.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260:	//Coil Type
                    // Only zero selects unit_cooler; every non-zero value, not just 1, is reported
                    // as coil_type.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;
                case 261:	//Run Mode
                    // Only 0, 1 and 2 are mapped. Any other value falls through every branch, so
                    // result stays empty and an empty string is returned.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;
                case 262:	//Device Control
                    // As with Run Mode, values other than 0 to 2 leave the result empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                case 273:	//Fan Control Method
                    // Zero again means unused here; 1 and 2 map to localized choices.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 275:	//Comp Cycle Operation
                    // Only 0 and 1 are recognized; other values give an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    break;
                case 280:	//Use Supply Temp
                case 281:	//Use Middle Temp
                case 282:	//Use Return Temp
                case 285:	//Use Force Exhaust CFM
                    // These four registers act as on/off switches: 0 is unused, 1 is used, and
                    // anything else gives an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 283:	//Pump Pr Low Sensor
                case 284:
                    // Choices 1 and 2 are fixed, untranslated strings rather than resource keys,
                    // so they read the same in every language.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                case 296:	//Proportioning CFM
                case 297:	//Inverter CFM
                    // Choices 1 and 2 print the fixed labels "CFM" and "CFM2".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;
                case 298:	//Proportioning Sensor
                case 299:   //Inverter Sensor
                    // Unlike the neighbouring groups, zero here is a real choice (4~20mA) and not
                    // "unused"; there is no "unused" option for these two registers.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;
                case 360:	//Pump Down
                    // Only 0 and 1 are mapped; anything else returns an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
                case 373:	//Hot Gas
                    // Only 0 and 1 are mapped; anything else returns an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;
            }

            // An empty string means the address is unlisted or the value has no mapping, so
            // callers can test for empty to skip logging.
            return result;
        }

        /// <summary>
        /// Decodes the three warning words at addresses 244, 245 and 246 into the caller's
        /// dictionary. Each key is a running index from 0 to 29 and each value is a label. It
        /// returns the number of active warnings, or -1 if no dictionary was given.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // items 반드시 null이 아님.
            if (items == null)
                return -1;

            // The dictionary is cleared first, so it holds only this packet's warnings. This also
            // keeps Add from throwing on keys left over from an earlier call.
            items.Clear();

            // The keys do not follow bit positions. In this first word, bits 0 to 2 give keys 0 to
            // 2, bits 3 to 5 are not read at all, and bits 6 to 15 give keys 3 to 12.
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, 244);

            if ((value & 0x0001) > 0)   //0
                items.Add(0, "PT1");
            if ((value & 0x0002) > 0)   //1
                items.Add(1, "PT2");
            if ((value & 0x0004) > 0)   //2
                items.Add(2, "NTC");
            // Key 3 belongs to bit 6 (mask 0x0040), because bits 3 to 5 of word 244 are skipped.
            if ((value & 0x0040) > 0)   //6
                items.Add(3, Res2Str("low_temper"));
            if ((value & 0x0080) > 0)   //7
                items.Add(4, Res2Str("high_temper"));
            if ((value & 0x0100) > 0)   //8
                items.Add(5, Res2Str("comp_low_step"));
            if ((value & 0x0200) > 0)   //9
                items.Add(6, Res2Str("comp_high_step"));
            if ((value & 0x0400) > 0)   //10
                items.Add(7, Res2Str("ops_low_step"));
            if ((value & 0x0800) > 0)   //11
                items.Add(8, Res2Str("ops_high_step"));
            if ((value & 0x1000) > 0)   //12
                items.Add(9, Res2Str("int_low_step"));
            if ((value & 0x2000) > 0)   //13
                items.Add(10, Res2Str("int_high_step"));
            if ((value & 0x4000) > 0)   //14
                items.Add(11, "FAN");
            if ((value & 0x8000) > 0)   //15
                items.Add(12, "CFM");

            // Word 245: bits 0 to 12 map in order to keys 13 to 25. Bits 13 to 15 are not read.
            value = CalAddress.mGetConverterAddrToUInt16(data, 245);

            if ((value & 0x0001) > 0)   //0
                items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((value & 0x0002) > 0)   //1
                items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((value & 0x0004) > 0)   //2
                items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((value & 0x0008) > 0)   //3
                items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((value & 0x0010) > 0)   //4
                items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((value & 0x0020) > 0)   //5
                items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((value & 0x0040) > 0)   //6
                items.Add(19, Res2Str("op_sensor_comm"));
            if ((value & 0x0080) > 0)   //7
                items.Add(20, Res2Str("low_step_op_sensor"));
            if ((value & 0x0100) > 0)   //8
                items.Add(21, Res2Str("high_step_op_sensor"));
            if ((value & 0x0200) > 0)   //9
                items.Add(22, "CFM2");
            if ((value & 0x0400) > 0)   //10
                items.Add(23, Res2Str("cascade_over_cooling"));
            if ((value & 0x0800) > 0)   //11
                items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((value & 0x1000) > 0)   //12
                items.Add(25, Res2Str("high_step_op_low_limit"));

            // Word 246: bits 0 to 3 map to keys 26 to 29. Higher bits are not read.
            value = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((value & 0x0001) > 0)   //0
                items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((value & 0x0002) > 0)   //1
                items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((value & 0x0004) > 0)   //2
                items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((value & 0x0008) > 0)   //3
                items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // Example: word 244 = 0x0041 with the other two words at zero sets bit 0 (key 0,
            // "PT1") and bit 6 (key 3, low_temper), so the method returns 2.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 1 (mask 0x0002) of the status word at address
        /// 243 is set. All other bits of that word are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort bit_value = CalAddress.mGetConverterAddrToUInt16(data, 243);

            if ((bit_value & 0x0002) > 0) // run
                return true;
            return false;            
        }

        /// <summary>
        /// Any non-zero bit in the three warning words counts, including the bits CheckWarningData
        /// does not decode. This can report a warning while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort value1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort value2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort value3 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (value1 > 0 || value2 > 0 || value3 > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of nine accumulator slots in controller.loggingDataForStatus.
        /// Slot order is 211, 212, 213, 225, 226, 227, 228, 235, 236, and SummaryTrendData reads
        /// the slots in that same order. A disabled slot has its count reset, so its statistics
        /// restart when it is enabled again.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Word 279 is read three times for three flags: bit 0 gates slots 3 and 4, bit 1 gates
            // slots 5 and 6, and bit 2 gates slots 7 and 8.
            bool use_supply = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool use_return = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool use_internal = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;

            double value;
            bool bUse;
            // index is the slot number. It is advanced after every block whether or not the slot
            // is enabled, so each block always writes the same slot.
            ushort index = 0;

            // Slot 0 is enabled when the word at address 280 is non-zero. Slots 1 and 2 use 281
            // and 282 in the same way, as does the control-temperature display in
            // UpdateUIForControllerItem.
            bUse = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
            if (bUse)
            {
                // recent_data[11] is address 211. Raw readings are tenths, so a raw 215 becomes
                // 21.5.
                value = controller.recent_data[11] * 0.1;
                // A count of zero marks an empty slot. The first sample seeds max, min and sum, so
                // earlier values cannot leak into the new window.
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
                // Setting count to zero is enough to disable a slot. SummaryTrendData skips slots
                // with count 0, and the next enabled sample re-seeds max, min and sum.
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            bUse = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
            if (bUse)
            {
                // recent_data[12] is address 212, stored in slot 1.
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

            bUse = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;
            if (bUse)
            {
                // recent_data[13] is address 213, stored in slot 2.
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

            // Slots 3 and 4 both depend on bit 0 of word 279, so they switch on and off together.
            bUse = use_supply;
            if (bUse)
            {
                value = controller.recent_data[25] * 0.1;   //address = 225, low_step_lp = 225 - 200 = 25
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

            bUse = use_supply;
            if (bUse)
            {
                value = controller.recent_data[26] * 0.1;   //address = 226, low_step_hp = 226 - 200 = 26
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

            // Slots 5 and 6 depend on bit 1 of word 279.
            bUse = use_return;
            if (bUse)
            {
                value = controller.recent_data[27] * 0.1;   //address = 227, high_step_lp = 227 - 200 = 27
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

            bUse = use_return;
            if (bUse)
            {
                value = controller.recent_data[28] * 0.1;   //address = 228, high_step_hp = 228 - 200 = 28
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

            // Slots 7 and 8 depend on bit 2 of word 279.
            bUse = use_internal;
            if (bUse)
            {
                value = controller.recent_data[35] * 0.1;   //address = 235, low_step_op = 235 - 200 = 35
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

            bUse = use_internal;
            if (bUse)
            {
                value = controller.recent_data[36] * 0.1;   //address = 236, high_step_op = 236 - 200 = 36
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
        /// Turns the accumulated slots into a TrendLogItems table and then empties the buffer, so
        /// each call covers the samples since the previous call. Only slots with at least one
        /// sample are added.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_value = 0.0, min_value = 0.0, avg_value = 0.0;
                           
            TrendLogItems table = new TrendLogItems(controller);
            // A count of zero means the slot was disabled or got no samples. The slot is skipped,
            // which also avoids dividing by zero below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[0].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[0].min;
                min_value = Math.Round(min_value, 1);
                // Example: samples 21.3 and 21.7 give sum 43.0 and count 2, so the average is
                // 21.5. Max and min are 21.7 and 21.3, each rounded to one decimal.
                avg_value = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg_value = Math.Round(avg_value, 1);
                // Only address 211 gets a fifth value, recent_data[48] * 0.1, and the flag true.
                // The other items pass 0 in that position.
                table.AddTrendItem(211, max_value, avg_value, min_value, controller.recent_data[48] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[1].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[1].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(212, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[2].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[2].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(213, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[3].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[3].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg_value = Math.Round(avg_value, 1);
                // Slot 3 is reported as 225. From here the slots map to 225, 226, 227, 228, 235,
                // 236, matching the order TrendDataLogging fills them.
                table.AddTrendItem(225, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[4].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[4].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(226, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[5].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[5].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(227, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[6].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[6].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(228, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[7].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[7].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg_value = Math.Round(avg_value, 1);
                // Slot 7 is address 235 and slot 8 is 236, because TrendDataLogging stores the two
                // op readings after the four pressures.
                table.AddTrendItem(235, max_value, avg_value, min_value, 0);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max_value = (double)controller.loggingDataForStatus[8].max;
                max_value = Math.Round(max_value, 1);
                min_value = (double)controller.loggingDataForStatus[8].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg_value = Math.Round(avg_value, 1);
                table.AddTrendItem(236, max_value, avg_value, min_value, 0);
            }

            // The buffer is cleared only after every slot has been read, and the new window's
            // start time is stamped. Moving this earlier would empty the table.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return table;
        }

        /// <summary>
        /// Writes one controller's daily block into the shared worksheet at column datum. On
        /// success it moves datum past the block, so the next controller is placed to its right.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Each block is ten columns wide (datum through datum + 9), so the next block
                // starts ten columns later.
                datum += 10;
            }
            catch
            {
                // Any exception from layout or data writing is swallowed and reported as false.
                // datum is not advanced in that case.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export column groups: the control temperature has two sub-columns
        /// (setting, then measure) and each other address has one column. Every group is 13 wide.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            ExcelTrendGroup eg_template = new ExcelTrendGroup(name,
                new ExcelTrenditems(Res2Str("control_temper"), new ExcelTrenditem[] { 
                    new ExcelTrenditem(Res2Str("setting"), 211, true),
                    new ExcelTrenditem(Res2Str("measure"), 211, false)}){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("evaporator_temp"), 212){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("cascade_temp"), 213){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("low_step_low_pressure"), 225){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("low_step_high_pressure"), 226){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("low_step_op"), 235){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("high_step_low_pressure"), 227){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("high_step_high_pressure"), 228){horizontalWidth = 13},
                new ExcelTrenditems(Res2Str("high_step_op"), 236){horizontalWidth = 13});

            return eg_template;
        }

        /// <summary>
        /// Draws the fixed frame of one daily block. EPPlus's ExcelCellBase.GetAddress takes the
        /// row first, so the variables named row_span here hold column numbers. Rows are fixed: row
        /// 4 holds the controller name, row 5 the item headers, row 6 setting/measure, and rows 7
        /// onward the time slots.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum , string controllerName)
        {
            // A null worksheet is ignored silently, so the caller sees success and still advances
            // datum.
            if (ws == null) return;

            int col_span = 0, row_span = 0;

            string excelRange = string.Empty;
            // Nine extra columns after datum make the block ten columns wide. That matches the
            // datum += 10 step in ExcelPrintData.
            int totalDefaultRow = 9;

            row_span = datum + totalDefaultRow;
            // Row 4 is merged across all ten columns and holds the controller name.
            excelRange = ExcelCellBase.GetAddress(4, datum, 4, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", true, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row_span = datum;
            // The pre-increment makes this range span columns datum and datum + 1 in row 5. It
            // also leaves row_span at datum + 1, which the next steps build on.
            excelRange = ExcelCellBase.GetAddress(5, row_span, 5, ++row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3
                    , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // ws.Column takes a column index, so this widens column datum + 1, the variable's
            // current value.
            ws.Column(row_span).Width = 15;

            int fix_col, fix_row;
            fix_col = 5;
            // fix_row is also a column: datum + 2. The range from row 5 to row 6 merges the header
            // vertically, because single-value items have no setting/measure row.
            fix_row= row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col+1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(row_span).Width = 15;

            // Each later header moves one column right, giving columns datum + 3 through datum + 9
            // in the same order ExcelPrintDataForDaily writes them.
            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(row_span).Width = 15;

            fix_row = row_span + 1;
            row_span = fix_row;
            excelRange = ExcelCellBase.GetAddress(fix_col, fix_row, fix_col + 1, row_span);
            ws.Cells[excelRange].Merge = true;
            SetExcelText(ws, excelRange, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            // After this header row_span is datum + 9, the last column of the block.
            ws.Column(row_span).Width = 15;

            row_span = datum;
            // Row 6 at column datum labels the setting column under the control-temperature
            // header.
            excelRange = ExcelCellBase.GetAddress(6, row_span);
            SetExcelText(ws, excelRange, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row_span).Width = 6.63;

            row_span = row_span + 1;
            // Row 6 at column datum + 1 labels the measured column.
            excelRange = ExcelCellBase.GetAddress(6, row_span);
            SetExcelText(ws, excelRange, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row_span).Width = 6.63;

            row_span = datum + totalDefaultRow;
            // The four corners run from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // columns datum to datum + 9, outlining the whole block with a thin border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row_span),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_span),
                ExcelBorderStyle.Thin);

            row_span = datum + totalDefaultRow;
            excelRange = ExcelCellBase.GetAddress(5, datum, 5, row_span);
            // Thin top and bottom lines on row 5 separate the header row from the name above and
            // the sub-labels below.
            ws.Cells[excelRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // setting, measure
            row_span = datum;
            row_span += totalDefaultRow;
            // A thin line under row 6 separates the labels from the time-slot rows.
            excelRange = ExcelCellBase.GetAddress(6, datum, 6, row_span);
            ws.Cells[excelRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // setting/measure value
            row_span = datum + 1;
            // Column datum + 1 gets a dotted left edge, a light divider between setting and
            // measure, and a thin right edge. It runs from row 5 to the last data row.
            excelRange = ExcelCellBase.GetAddress(5, row_span, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_span);
            ws.Cells[excelRange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[excelRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Columns datum + 3, datum + 5 and datum + 7 get thin left and right edges. Together
            // with the neighbouring columns, this draws a thin line between every single-value
            // column.
            row_span = row_span + 2;
            excelRange = ExcelCellBase.GetAddress(5, row_span, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_span);
            ws.Cells[excelRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_span = row_span + 2;
            excelRange = ExcelCellBase.GetAddress(5, row_span, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_span);
            ws.Cells[excelRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_span = row_span + 2;
            excelRange = ExcelCellBase.GetAddress(5, row_span, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row_span);
            ws.Cells[excelRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // timetable
            row_span = datum + totalDefaultRow;
            // Dotted lines go under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one per
            // time slot except the last, across the whole block.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                excelRange = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row_span);
                ws.Cells[excelRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the block's data columns from the log values. A null worksheet or null log
        /// dictionary writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            int row_span;
            string excelRange = string.Empty;

            row_span = datum;
            // Address 211 is written with the flag true at column datum. The extra increment then
            // skips datum + 1, which belongs to 211's measured values, so 212 lands on datum + 2.
            ExcelPrintLogValues(ws, logValues, 211, row_span++, true);
            row_span++;
            ExcelPrintLogValues(ws, logValues, 212, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 213, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 225, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 226, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 235, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 227, row_span++, false);
            ExcelPrintLogValues(ws, logValues, 228, row_span++, false);
            // 236 ends at column datum + 9, the last column framed by ExcelBaseLayoutForDaily.
            ExcelPrintLogValues(ws, logValues, 236, row_span++, false);
        }

        /// <summary>
        /// Fills the caller's list with the localized names of the trend items. Position i in this
        /// list corresponds to GetTrendDataItemAddress(i). Returns 9, or -1 when no list is given.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // items 반드시 null이 아님.
            if (items == null)
                return -1;

            // Clearing first means repeated calls never duplicate entries.
            items.Clear();
            items.Add(Res2Str("control_temper"));           //211 
            items.Add(Res2Str("evaporator_temp"));          //212
            items.Add(Res2Str("cascade_temp"));             //213
            items.Add(Res2Str("low_step_low_pressure"));       //225
            items.Add(Res2Str("low_step_high_pressure"));      //226
            items.Add(Res2Str("low_step_op"));             //235
            items.Add(Res2Str("high_step_low_pressure"));      //227
            items.Add(Res2Str("high_step_high_pressure"));     //228
            items.Add(Res2Str("high_step_op"));            //236
            return items.Count();
        }

        /// <summary>
        /// Maps a position in the GetTrendDataItems list to its register address. Note that
        /// positions 5 to 8 are 235, 227, 228, 236, not the slot order used by TrendDataLogging.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 8, so callers can detect an unknown
            // position.
            ushort address = 65535;
            if (index == 0) address = 211;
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

        /// <summary>
        /// Matches the two request indices, 0 and 1, that GetPollingData builds.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the eight-byte read request for one polling step. Index 0 reads 100 registers
        /// from address 200 (200 to 299), and index 1 reads 76 registers from address 300 (300 to
        /// 375). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] temp = null;

            if (index == 0)
            {
                // The layout follows a Modbus RTU read-holding-registers request: slave id,
                // function 3, start address, register count, then two check bytes.
                byte[] data = new byte[8] { id, 3, 0, 0, 0, 0, 0, 0 };

                address = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so taking [1]
                // first writes the address high byte first.
                temp = BitConverter.GetBytes(address);
                data[2] = temp[1];
                data[3] = temp[0];
                address = 100;
                temp = BitConverter.GetBytes(address);
                data[4] = temp[1];
                data[5] = temp[0];

                // The check value covers only the first six bytes, the ones already filled in. It
                // is stored with the same byte order as the address and count.
                address = CRC.GetCRC16(data, 6);
                temp = BitConverter.GetBytes(address);
                data[6] = temp[1];
                data[7] = temp[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8] { id, 3, 0, 0, 0, 0, 0, 0 };

                address = 300;
                temp = BitConverter.GetBytes(address);
                data[2] = temp[1];
                data[3] = temp[0];
                // 76 registers end at address 375, the highest address handled in
                // GetControllingString.
                address = 76;
                temp = BitConverter.GetBytes(address);
                data[4] = temp[1];
                data[5] = temp[0];

                address = CRC.GetCRC16(data, 6);
                temp = BitConverter.GetBytes(address);
                data[6] = temp[1];
                data[7] = temp[0];

                return data;
            }
            return null;
        }

        /// <summary>
        /// Joins the two polling replies into the controller's data buffer. It returns true only
        /// when the second reply completes the set; wrong lengths discard whatever has been
        /// buffered.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 bytes is the full first reply: a 3-byte header, 200 bytes for 100 registers,
                // and 2 check bytes. The call passes offset 0 and length 203 (header plus data).
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 157 bytes is the full second reply: 3 + 152 (76 registers) + 2. The call passes
                // offset 3 and length 154.
                if (length == 157)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // Only this path returns true. A correct first reply returns false because the
                    // data is not yet complete.
                    return true;
                }
                else
                {
                    // A second reply of the wrong length clears the buffer, so the next cycle must
                    // start again with a 205-byte first reply.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 500 = 100 for the two-column control-temperature group + 8 × 50 for the other items.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws one controller's log page. The name row is 30 high, then two 20-high header rows,
        /// then the value columns from PrintLogDataItem. The column x positions here must match
        /// GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int PageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // The control-temperature header is 100 wide because it covers both its setting and
            // measured columns. Every other header is 50 wide.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);          
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);      
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);         
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);      
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);    
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);         
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);   
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter); 
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);        
            
            topOffset += 20;
            // The first two sub-headers sit under the 100-wide control-temperature header. The
            // remaining "measure" labels line up one under each 50-wide item.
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
            topOffset += 20;

            int timetopOffset = topOffset;
            // Item 211 is drawn with the flag true at the left edge and then moves the offset 100.
            // Each later item moves 50, following the header positions above.
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 228, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }

        /// <summary>
        /// Creates the detail view for this controller model and builds its UI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdv = new DV_BRCOILTYPEDDC470V210(controller, controller.Name);
            bdv.InitializeUI();

            return bdv;
        }

        /// <summary>
        /// Creates the list entry with the three value captions and "-0℃" as the initial text.
        /// UpdateUIForControllerItem replaces that text once a packet arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃",
                Res2Str("evaporator_temp"),
                "-0℃",
                Res2Str("cascade_temp"),
                "-0℃", "", "", 3, false, false, false);

            return item;
        }

        /// <summary>
        /// Resetting the item's data is left entirely to ControllerItem.InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the list entry from a packet: three temperature texts, the defrost flag, and the
        /// running, warning and connected flags.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tmp = new byte[2];
            short value;

            // The same words at 280, 281 and 282 that gate trend slots 0 to 2 decide here whether
            // each value is shown or replaced by "unused".
            bool use_supply = CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bool use_middle = CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bool use_return = CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            short set_value;

            if (use_supply) // use supply
            {
                // Readings are signed, so a raw -185 shows as "-18.5℃". The first text shows the
                // measured value from address 211, then the set value from address 223.
                set_value = CalAddress.mGetConverterAddrToInt16(packet, 223);
                value = CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", value * 0.1, set_value * 0.1);
            }
            else
                item.Value1Current = Res2Str("unused");

            if (use_middle) // use middle
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");

            if (use_return) // use return
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                item.Value3Current = Res2Str("unused");

            item.ShowDefrosting = true; //화면에 보여줘야하면 True
            // Defrost is bit 5 (mask 0x0020) of the same status word at address 243 whose bit 1
            // marks running.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // Running and warning come from the controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run/stop state through the protocol manager to the status word at address
            // 243, the word CheckControllerIsRunning reads. "Run" and "Stop" are the labels for
            // the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)243, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }                
    }
}
