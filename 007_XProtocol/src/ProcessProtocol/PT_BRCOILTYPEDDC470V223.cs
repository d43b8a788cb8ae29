/*
 * Adapts one controller model's register map to the program's generic controller operations:
 * building poll requests, checking replies, decoding warning and run bits, keeping trend
 * statistics, writing change-log text, laying out Excel and printed reports, filling list items
 * and sending run and clock commands. One shared instance is created lazily. Its constructor
 * defines two register blocks, 200–299 and 300–381, which callers fetch by index, and
 * CheckRecvData joins the two replies into the controller's buffer. TrendDataLogging builds
 * per-sample min/max/sum in nine slots of controller.loggingDataForStatus, and SummaryTrendData
 * turns those slots into trend items and then clears them. The nine trend addresses appear in one
 * display order across the Excel template, the item list, the address lookup, Excel output and
 * paper printing, so these lists must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Common;
using Facilities;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Relies on _polling, Res2Str, MakePollingData, GetFC16Packet, the Excel helpers and the print
    /// fonts from BaseProcessProtocolData, and implements IProcessProtocolData's members for this
    /// register layout.
    /// </summary>
    class PT_BRCOILTYPEDDC470V223 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that the unlocked null check in Instance cannot see a reference
        /// to an object that is not fully constructed.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V223 _instance = null;
        /// <summary>
        /// Used only to serialise the first creation in Instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test stops a second thread that also saw null before the lock from
        /// building another instance.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V223 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V223();
                }
            }

            return _instance;
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object and every
        /// caller shares the same _polling list.
        /// </summary>
        private PT_BRCOILTYPEDDC470V223()
        {
            _polling = new List<PollingItem>();

            // First block: function code 3 from register 200 for 100 registers, covering 200–299.
            // CheckRecvData expects a reply of 100 × 2 + 5 = 205 bytes for it.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // Second block: 82 registers from 300, covering 300–381, with a 169-byte reply (82 × 2
            // + 5). Together the two blocks span every register address this class names, from 200
            // to 381.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 82 });
        }

        /// <summary>
        /// Builds the log line for a changed setting as "name, the Res2Str text for 'changed', a
        /// colon, then the value". The address chooses how the value is rendered: as a plain number
        /// with its unit, as "unused" on a sentinel value, or as a named option. An address that is
        /// not listed, or an enumerated value with no branch, returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strTemp = string.Empty;

            switch (address)
            {
                // In this group the value is always shown as a number followed directly by the
                // unit.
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
                    // There is no space between value and unit. For example, itemName "Set", value
                    // -18.5 and unit "℃" give "Set <changed> : -18.5℃".
                    strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In this group zero means the function is switched off, so it prints the "unused"
                // text instead of "0" plus the unit.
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
                    // This is an exact double comparison. Only a value of exactly 0 selects
                    // "unused", while something like 0.0001 is printed as a number.
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For 302 and 303 the off value is -90.1 rather than 0. Because == needs an exact
                // match, a value that differs from -90.1 in any digit is printed as a number.
                case 302:
                case 303:
                    if (value == -90.1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The off value for these six addresses is -1.1, again tested with exact equality.
                case 365:
                case 366:
                case 369:
                case 370:
                case 371:
                case 372:
                    if (value == -1.1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Address 367 uses -40.1 as its off value.
                case 367:
                    if (value == -40.1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // This is a two-way choice. Zero shows the unit-cooler text, and any nonzero value
                // shows the coil-type text.
                case 260:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;

                // These are three listed states. A value outside 0–2 matches no branch and leaves
                // strTemp empty.
                case 261:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;
                // Same pattern as 261: 0, 1 and 2 each name a mode, and any other value gives an
                // empty string.
                case 262:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Zero means unused, and 1 and 2 name the two options. Other values produce no
                // text.
                case 273:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                // Only 0 and 1 are recognised here.
                case 275:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    break;
                // This is an on/off setting: 0 is unused and 1 is used. Any other value yields an
                // empty string.
                case 280:
                case 281:
                case 282:
                case 285:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Options 1 and 2 are shown as fixed literals, so they are not passed through
                // Res2Str and appear the same in every language.
                case 283:
                case 284:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                // Options 1 and 2 are literal labels, while 0 uses the translated "unused" text.
                case 296:
                case 297:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;
                // Here 0 is a real option, not "unused". All three choices are literal range
                // labels.
                case 298:
                case 299:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;
                // This is a two-option setting. Values other than 0 and 1 produce no text.
                case 360:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
                // Two options, 0 and 1. Anything else leaves the result empty.
                case 373:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;
                // Unlike the enumerated cases, any nonzero value falls into the second text, so an
                // unexpected value still produces a line.
                case 376:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
                    break;
                // Zero gives the first option, and every other value gives the second.
                case 378:
                    if (value == 0)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));
                    break;
                // Address 379 is off at exactly -50.1. Otherwise the number and unit are shown.
                case 379:
                    if (value == -50.1)
                        strTemp = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            // The result is empty when neither the address nor the value matched a branch, so
            // callers get "" rather than null.
            return strTemp;
        }

        /// <summary>
        /// Rebuilds items from the warning bits in registers 244, 245 and 246, using fixed keys
        /// 0–29, and returns how many were set. A null items returns -1 before data is read. For
        /// example, 244 = 0x0041 with the other two registers zero gives {0:"PT1", 3: low
        /// temperature text} and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first is required because Dictionary.Add throws on a key that already
            // exists, and the same keys are reused on every call.
            items.Clear();
            ushort address = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);

            // Bits 0–2 of 244 become keys 0–2.
            if ((address & 0x0001) > 0)
                items.Add(0, "PT1");
            if ((address & 0x0002) > 0)
                items.Add(1, "PT2");
            if ((address & 0x0004) > 0)
                items.Add(2, "NTC");
            // Masks jump from 0x0004 to 0x0040, so bits 3–5 of 244 are not listed. Keys keep
            // counting from 3 for bits 6–15.
            if ((address & 0x0040) > 0)
                items.Add(3, Res2Str("low_temper"));
            if ((address & 0x0080) > 0)
                items.Add(4, Res2Str("high_temper"));
            if ((address & 0x0100) > 0)
                items.Add(5, Res2Str("comp_low_step"));
            if ((address & 0x0200) > 0)
                items.Add(6, Res2Str("comp_high_step"));
            if ((address & 0x0400) > 0)
                items.Add(7, Res2Str("ops_low_step"));
            if ((address & 0x0800) > 0)
                items.Add(8, Res2Str("ops_high_step"));
            if ((address & 0x1000) > 0)
                items.Add(9, Res2Str("int_low_step"));
            if ((address & 0x2000) > 0)
                items.Add(10, Res2Str("int_high_step"));
            if ((address & 0x4000) > 0)
                items.Add(11, "FAN");
            if ((address & 0x8000) > 0)
                items.Add(12, "CFM");

            // The same variable is reused for register 245. Its bits 0–12 map to keys 13–25, and
            // bits 13–15 are not listed.
            address = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);

            if ((address & 0x0001) > 0)
                items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((address & 0x0002) > 0)
                items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((address & 0x0004) > 0)
                items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((address & 0x0008) > 0)
                items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((address & 0x0010) > 0)
                items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((address & 0x0020) > 0)
                items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((address & 0x0040) > 0)
                items.Add(19, Res2Str("op_sensor_comm"));
            if ((address & 0x0080) > 0)
                items.Add(20, Res2Str("low_step_op_sensor"));
            if ((address & 0x0100) > 0)
                items.Add(21, Res2Str("high_step_op_sensor"));
            if ((address & 0x0200) > 0)
                items.Add(22, "CFM2");
            if ((address & 0x0400) > 0)
                items.Add(23, Res2Str("cascade_over_cooling"));
            if ((address & 0x0800) > 0)
                items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((address & 0x1000) > 0)
                items.Add(25, Res2Str("high_step_op_low_limit"));

            // In register 246 only bits 0–3 are decoded, as keys 26–29.
            address = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);

            if ((address & 0x0001) > 0)
                items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((address & 0x0002) > 0)
                items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((address & 0x0004) > 0)
                items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((address & 0x0008) > 0)
                items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // The count equals the number of recognised set bits, because each bit adds exactly
            // one distinct key.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 1 (mask 0x0002) of register 243, the bit that RunControl writes. For
        /// example, 0x0003 returns true and 0x0001 returns false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort address = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);

            if ((address & 0x0002) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero value in 244–246 counts as a warning, including bits that CheckWarningData
        /// does not name, such as bits 3–5 of 244. This can return true while that method returns 0
        /// items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort warning = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort warning2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort warning3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);

            if (warning > 0 || warning2 > 0 || warning3 > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of the nine status slots. Each slot is gated by a presence flag,
        /// and a missing sensor sets the slot's count to 0 so its statistics restart when it
        /// returns. Slots 0–8 take the values paired with trend addresses 211, 212, 213, 225, 226,
        /// 227, 228, 235 and 236. That is the order SummaryTrendData reads them in.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
        	// Bits 0, 1 and 2 of register 279 each enable two slots: bit 0 enables slots 3–4
        	// (225/226), bit 1 enables slots 5–6 (227/228) and bit 2 enables slots 7–8 (235/236).
        	bool flagExistTemp1 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
			bool flagExistTemp2 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
			bool flagExistTemp3 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;
			
			// Any nonzero value in 280, 281 or 282 enables slots 0, 1 and 2 respectively.
			// UpdateUIForControllerItem uses the same three registers to decide whether to show
			// its values.
			bool flagExistWaterTemp = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
			bool flagExistCompPress = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
			bool flagExistOtherPress = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;
			
        	double value;
        	// loggingIdx goes up by one after each block. The block order therefore fixes the slot
        	// numbers that SummaryTrendData reads by constant index, and reordering the blocks
        	// would mislabel the summary.
        	ushort loggingIdx = 0;
			
			if (flagExistWaterTemp)
			{
	            // The raw reading is scaled by 0.1, so 253 becomes 25.3. In every pairing here the
	            // recent_data index is the trend address minus 200, so index 11 is paired with
	            // 211.
	            value = controller.recent_data[11] * 0.1;
	
	            // A count of zero marks the first sample of a window or the first after a reset.
	            // The sample seeds max, min and sum so that it is not compared against values left
	            // from an earlier window.
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            // count goes up in both branches, so it always equals the number of samples
	            // included in sum.
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				// Only count is reset. That is enough, because the next present sample takes the
				// seeding branch and overwrites max, min and sum.
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}

			// Slot 1 gets index 12 (address 212), gated by register 281.
			loggingIdx++;
			if (flagExistCompPress)
			{
	            value = controller.recent_data[12] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}

			// Slot 2 gets index 13 (address 213), gated by register 282.
			loggingIdx++;
			if (flagExistOtherPress)
			{
	            value = controller.recent_data[13] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			// Slot 3 gets index 25 (address 225). It and the next slot share the bit-0 flag from
			// register 279.
			loggingIdx++;
			if (flagExistTemp1)
			{
	            value = controller.recent_data[25] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			loggingIdx++;
			// Slot 4 gets index 26 (address 226), under the same flag as slot 3.
			if (flagExistTemp1)
			{
	            value = controller.recent_data[26] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			loggingIdx++;
			// Slots 5 and 6 get indexes 27 and 28 (addresses 227 and 228) and are both gated by
			// bit 1 of register 279.
			if (flagExistTemp2)
			{
	            value = controller.recent_data[27] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			loggingIdx++;
			if (flagExistTemp2)
			{
	            value = controller.recent_data[28] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			loggingIdx++;
			// Slots 7 and 8 get indexes 35 and 36 (addresses 235 and 236) and are both gated by
			// bit 2 of register 279.
			if (flagExistTemp3)
			{
	            value = controller.recent_data[35] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
			
			loggingIdx++;
			if (flagExistTemp3)
			{
	            value = controller.recent_data[36] * 0.1;
	
	            if (controller.loggingDataForStatus[loggingIdx].count == 0)
	            {
	                controller.loggingDataForStatus[loggingIdx].max = value;
	                controller.loggingDataForStatus[loggingIdx].min = value;
	                controller.loggingDataForStatus[loggingIdx].sum = value;
	            }
	            else
	            {
	                if (value > controller.loggingDataForStatus[loggingIdx].max)
	                    controller.loggingDataForStatus[loggingIdx].max = value;
	                if (value < controller.loggingDataForStatus[loggingIdx].min)
	                    controller.loggingDataForStatus[loggingIdx].min = value;
	
	                controller.loggingDataForStatus[loggingIdx].sum += value;
	            }
	            controller.loggingDataForStatus[loggingIdx].count++;
			}
			else
			{
				controller.loggingDataForStatus[loggingIdx].count = 0;
			}
        }

        /// <summary>
        /// Turns each slot with at least one sample into a trend item with max, average and min,
        /// each rounded to one decimal. It then empties the buffer and starts a new window. For
        /// example, sum 75.3 over count 3 gives an average of 25.1. Slots with count 0 are left out
        /// of the result entirely.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three variables are shared by every slot. Each block overwrites all three
            // before passing them on, so nothing carries over between slots.
            double max = 0, min = 0, avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // 제어온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Math.Round(double, int) rounds midpoints to even by default, so the result can
                // differ from schoolbook rounding on exact halves.
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                
                // Only slot 0 passes a set value (recent_data[48] scaled by 0.1) and true. The
                // other slots pass 0 and false. This matches the setting and measure pair used for
                // address 211 in the Excel template.
                items.AddTrendItem(211, max, avg, min, controller.recent_data[48] * 0.1, true);
            }

            // 증발온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(212, max, avg, min, 0, false);
            }

            // 응축온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(213, max, avg, min, 0, false);
            }

            // 저단저압
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(225, max, avg, min, 0, false);
            }

            // 저단고압
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(226, max, avg, min, 0, false);
            }

            // Slot 5 is reported as address 227. Slots 6 and 7 follow as 228 and 235, matching the
            // order TrendDataLogging filled them in.
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(227, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(228, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(235, max, avg, min, 0, false);
            }

            // 고단토출
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(236, max, avg, min, 0, false);
            }

            // The buffer is cleared only after every slot has been read, because clearing first
            // would zero the counts and produce an empty summary. The timestamp then marks the
            // start of the next logging window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        
        /// <summary>
        /// Writes one controller's daily block, headers then values, starting at column datum. On
        /// success it moves datum 10 columns right so the next controller's block sits beside this
        /// one. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
        	try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // The block uses 10 columns, datum through datum + 9, as set by titleWidth in the
                // layout.
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Describes the nine trend columns for export in display order. Control temperature has a
        /// setting entry and a measure entry, both on address 211. Every other group has one
        /// address.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrenditems item;
            // The array size matches the nine entries. Their order must match GetTrendDataItems
            // and GetTrendDataItemAddress.
            ExcelDraw.ExcelTrenditems[] itemList = new ExcelDraw.ExcelTrenditems[9];

            item = new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), new ExcelDraw.ExcelTrenditem[]{ new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false)});
            item.horizontalWidth = 13;
            itemList[0] = item;
            itemList[1] = new ExcelDraw.ExcelTrenditems(Res2Str("evaporator_temp"), 212) { horizontalWidth = 13 };
            itemList[2] = new ExcelDraw.ExcelTrenditems(Res2Str("cascade_temp"), 213) { horizontalWidth = 13 };
            itemList[3] = new ExcelDraw.ExcelTrenditems(Res2Str("low_step_low_pressure"), 225) { horizontalWidth = 13 };
            itemList[4] = new ExcelDraw.ExcelTrenditems(Res2Str("low_step_high_pressure"), 226) { horizontalWidth = 13 };
            // Index 5 is address 235. The display order puts this item before the high-step
            // pressures, while the logging slots store 235 after 228.
            itemList[5] = new ExcelDraw.ExcelTrenditems(Res2Str("low_step_op"), 235) { horizontalWidth = 13 };
            itemList[6] = new ExcelDraw.ExcelTrenditems(Res2Str("high_step_low_pressure"), 227) { horizontalWidth = 13 };
            itemList[7] = new ExcelDraw.ExcelTrenditems(Res2Str("high_step_high_pressure"), 228) { horizontalWidth = 13 };
            itemList[8] = new ExcelDraw.ExcelTrenditems(Res2Str("high_step_op"), 236) { horizontalWidth = 13 };

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(groupName, itemList);

            return group;
        }

        /// <summary>
        /// Draws the block's headers and borders in a transposed layout: the variable row holds a
        /// column number throughout. Worksheet row 4 holds the title, row 5 the item titles, row 6
        /// the setting/measure labels, and data runs from row 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum + 9.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum,
            string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = String.Empty;

            #region Daily log table title
            // With 9 added to datum, the title spans 10 columns, the width ExcelPrintData advances
            // by.
            int titleWidth = 9;

            row = datum + titleWidth;
            // The arguments are (fromRow, fromColumn, toRow, toColumn), so this merges row 4 from
            // column datum to datum + 9.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, (row));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                   ref BaseProcessProtocolData.excelFontColor,
                   ref BaseProcessProtocolData.excelCellColor,
                   OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                   OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                   controllerName);
            #endregion

            #region Log item title
            row = datum;

            // ++row is evaluated inside the call, so the control-temperature title covers columns
            // datum and datum + 1 in row 5 only. That leaves row 6 free for its setting and
            // measure labels.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("control_temper"));
            ws.Column(row).Width = 15;
            
            row++;
            // Each single-value item merges rows 5 and 6 in its own column, because it has no
            // setting/measure split.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("evaporator_temp"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("cascade_temp"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("low_step_low_pressure"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("low_step_high_pressure"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("low_step_op"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("high_step_low_pressure"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("high_step_high_pressure"));
            ws.Column(row).Width = 15;

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor3,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("high_step_op"));
            ws.Column(row).Width = 15;
            #endregion

            #region Set/Measure
            // Back at column datum: setting goes in row 6 there, and measure goes one column to
            // the right.
            row = datum;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor6,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            
            row = datum; row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false,
                               ref BaseProcessProtocolData.excelFontColor,
                               ref BaseProcessProtocolData.excelCellColor5,
                               OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                               OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                               Res2Str("measure"));
            // This width replaces the 15 set on the same column for the control-temperature title,
            // so both control columns end at 6.63.
            ws.Column(row).Width = 6.63;
            #endregion

            // outer border
            row = datum + titleWidth;
            // The four corners are rows 4 and 6 + DAILY_REPORT_TOTAL_RECORD_COUNT at columns datum
            // and datum + 9, enclosing the whole block.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                        OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                        OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT,
                                                               datum),
                        OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT,
                                                               row),
                        OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // middle border
            row = datum + titleWidth;
            // Thin top and bottom lines on row 5 separate the title from the item titles, and the
            // item titles from what follows.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum; row += titleWidth;
            // The bottom line of row 6 separates the headers from the data rows.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // item setting border
            row = datum + 1;
            // Column datum + 1 gets a dotted left edge between setting and measure, and a thin
            // right edge before the first single-value item.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row,
                            6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Stepping by 2 reaches columns datum + 3, + 5 and + 7. The thin left and right edges
            // of these columns draw the dividers between the neighbouring single-value items.
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row,
                            6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row,
                            6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row,
                            6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.
                                Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // row is set back to the block's last column, datum + 9, to serve as the right end of
            // each line.
            row = datum + titleWidth;
            // Draws dotted bottoms on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one
            // fewer than the data rows. The last data row's bottom comes from the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum,
                                                            i + 7, row);
                ws.Cells[address].Style.Border.Bottom.
                                    Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Fills each address's logged values into its column, following the same column order as
        /// the headers. It does nothing if the worksheet or log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;

            row = datum;

            // row++ passes datum and then advances. Only address 211 is written with true, and it
            // sits under the setting/measure header pair.
            ExcelPrintLogValues(ws, logValues, 211, row++, true);

            // Skips column datum + 1, the measure column under the two-column control-temperature
            // header.
            row++;
            // From 212 at column datum + 2 to 236 at datum + 9, one column per address, ending in
            // the block's last column.
            ExcelPrintLogValues(ws, logValues, 212, row++, false);
            ExcelPrintLogValues(ws, logValues, 213, row++, false);
            ExcelPrintLogValues(ws, logValues, 225, row++, false);
            ExcelPrintLogValues(ws, logValues, 226, row++, false);
            ExcelPrintLogValues(ws, logValues, 235, row++, false);
            ExcelPrintLogValues(ws, logValues, 227, row++, false);
            ExcelPrintLogValues(ws, logValues, 228, row++, false);
            ExcelPrintLogValues(ws, logValues, 236, row++, false);
        }

        /// <summary>
        /// Fills items with the nine trend names in display order and returns 9, or -1 if items is
        /// null. A position in this list is the index GetTrendDataItemAddress expects.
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
        /// Maps a display index 0–8 to its trend address. Any other index, such as 9, returns
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort group = 0xFFFF;

            if (index == 0)
                group = 211;
            else if (index == 1)
                group = 212;
            else if (index == 2)
                group = 213;
            else if (index == 3)
                group = 225;
            else if (index == 4)
                group = 226;
            else if (index == 5)
                group = 235;
            else if (index == 6)
                group = 227;
            else if (index == 7)
                group = 228;
            else if (index == 8)
                group = 236;

            return group;
        }
        
        #region Polling
        /// <summary>
        /// Always 2 here, one entry per register block from the constructor.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for one block from its function code, start and quantity. An index at
        /// or past the count returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }

        /// <summary>
        /// Checks a reply against the block selected by DataBufferingCount and buffers it. The
        /// expected length is Quantity × 2 + 5, which is 3 header bytes, 2 bytes per register and 2
        /// trailing bytes: 205 for the first block and 169 for the second. Only a correct second
        /// reply returns true.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount must be 0 or 1 here, because it indexes the two-entry _polling
            // list directly.
            int length_expected = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            //1. 먼저 패킷의 길이가 정상적인지 판단
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from byte 0. A wrong length clears the buffer so the
                // exchange starts over from the first block.
                if (length == length_expected)
                    controller.BufferingData(packet, 0, length - 2); //crc 제외하고 저장
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // A wrong-length second reply also clears the buffer, discarding the first block
                // already stored.
                if (length == length_expected)
                {
                    // The offset of 3 keeps this block's three header bytes out of the buffer.
                    controller.BufferingData(packet, 3, length - 3); //crc, 슬레이브ID 제외하고 저장
                    // true means both blocks are now buffered.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // false is returned even after a good first reply. Only the second block's success
            // returns true.
            return false;
        }
        #endregion

        #region Print
        /// <summary>
        /// 500 is the 100-unit control-temperature column plus eight 50-unit columns, the widths
        /// used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Lays out one controller's page vertically: the name at y 70 (30 high), item titles at
        /// 100, setting/measure labels at 120, and logged values from 140 down. Each column's x
        /// position is leftOffset plus the summed widths of the columns before it.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int row = 70;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, GetPrintPageWidth(), 30, mSFAlignmentCenter);

            row += 30;
            // Control temperature is 100 wide so that it covers both the setting and measure
            // sub-columns placed below it.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, row, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, row, 50, 20, mSFAlignmentCenter);

            row += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, row, 50, 20, mSFAlignmentCenter);

            row += 20;

            // leftOffset advances by each column's width: 211 at +0, 212 at +100, then +50 for
            // each next address up to 236 at +450. These match the header positions, and only 211
            // is printed with true.
            PrintLogDataItem(g, 211, logValues, leftOffset, row, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 228, logValues, leftOffset, row, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, row, false, PageNo);
        }
        #endregion


        #region UI
        /// <summary>
        /// The view is initialised before it is returned, so callers get it ready to use.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_BRCOILTYPEDDC470V223(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The three value slots start as "-0℃" placeholders, which UpdateUIForControllerItem
            // replaces after a reply.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                    String.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")),
                                                    "-0℃", Res2Str("evaporator_temp"), "-0℃", Res2Str("cascade_temp"), "-0℃", "", "",
                                                    3, false, false, false);
        }

        /// <summary>
        /// Clears the item's shown data when the controller does not answer. The controller
        /// argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows up to three temperatures from the packet, each as "unused" when its presence
        /// register in 280–282 is zero. It then sets the defrost, run, warning and connected
        /// indicators.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            short setCoolingTemp, setWaterTemp;

            // These are the presence registers TrendDataLogging checks, here read from the packet
            // passed in rather than from byte_recent_data.
            bool flagExistCoolingTemp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bool flagExistEvaporatorTemp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bool flagExistCascadingTemp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            if (flagExistCoolingTemp)
            {
                // Signed reads keep negative temperatures, so a raw -185 becomes -18.5.
                setWaterTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 223);
                setCoolingTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
                // The value from 211 comes first and the value from 223 second. For example, -185
                // and -200 give "-18.5℃ / -20.0℃", with F1 keeping one decimal.
                item.Value1Current = String.Format("{0:F1}℃ / {1:F1}℃", setCoolingTemp * 0.1, setWaterTemp * .1);
            }
            else
                item.Value1Current = Res2Str("unused");

            if (flagExistEvaporatorTemp)
            {
                setCoolingTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = String.Format("{0:F1}℃", setCoolingTemp * .1);
            }
            else
                item.Value2Current = Res2Str("unused");

            if (flagExistCascadingTemp)
            {
                setCoolingTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = String.Format("{0:F1}℃", setCoolingTemp * .1);
            }
            else
                item.Value3Current = Res2Str("unused");


            // Defrosting is bit 5 (0x20) of register 243, the same register that holds the run
            // bit.
            item.ShowDefrosting = true;
            item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x20) > 0;

            // Run and warning states are copied from the controller's properties, not decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are handled entirely by the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes register 243 at bit index 1, the position of the 0x0002 mask that
            // CheckControllerIsRunning reads back.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes six consecutive registers starting at 200 with one function-16 packet: hour,
        /// minute, second, day, month, and the year minus 2000. Register 200 is also the first
        /// address of polling block 1.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Subtracting 2000 stores a two-digit year for years 2000 to 2099.
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // If no packet is built, nothing is queued for the controller.
            if (data == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
        #endregion
    }
}
