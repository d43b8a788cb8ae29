/*
 * Adapts one controller model to the shared protocol interface. It defines two Modbus
 * read-holding-register polls covering registers 200 to 400, checks and buffers their responses,
 * and then decodes registers for alarms, run state, trend statistics, phone and floor-plan views,
 * Excel sheets and printed pages. GetPollingData and CheckRecvData assemble the controller's
 * register buffer, and the Check* and UpdateUI methods then read registers out of a packet by
 * address through CalAddress. TrendDataLogging accumulates max, min, sum and count into nine slots
 * of controller.loggingDataForStatus, and SummaryTrendData turns those slots into averages and
 * clears them, so logging has to run between summaries. The same nine measurements, in one fixed
 * order, drive the trend list, the address lookup, the Excel template, the daily sheet and the
 * printed page, while writes for the run bit and the clock go out through XProtocolManager.
 */
using System;
using System.Drawing;

using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// One shared instance serves every controller of this model. Each method takes its controller
	/// data from the Controller argument, and the only state this class sets is the polling list
	/// built once in the constructor.
	/// </summary>
	internal class PT_BRCOILTYPEDDC470V240 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Marked volatile so the unlocked first read in Instance sees the write made inside the
		/// lock, and never a reference to an object still being built.
		/// </summary>
		private static volatile PT_BRCOILTYPEDDC470V240 _instance = null;
		/// <summary>
		/// Lock object used only by Instance to serialize the first construction.
		/// </summary>
		private static object syncRoot = new object();

		/// <summary>
		/// Double-checked locking. The outer test skips the lock once the instance exists, and the
		/// inner test, under the lock, stops two threads that both saw null from each building an
		/// instance.
		/// </summary>
		public static PT_BRCOILTYPEDDC470V240 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_BRCOILTYPEDDC470V240();
				}
			}
			return _instance;
		}

		/// <summary>
		/// Initializes a new instance of the PT_BRCOILTYPEDDC470V240 class.
		/// </summary>
		private PT_BRCOILTYPEDDC470V240()
		{
			// Polls are sent in list order. The position in this list is the index that
			// GetPollingData receives and that CheckRecvData takes from
			// controller.DataBufferingCount.
			_polling = new List<PollingItem>();

			// Function 0x03 reads holding registers. This poll covers addresses 200 through 299
			// (100 registers), and the next starts right after, so together the two polls read one
			// contiguous block.
			_polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 100 });
			// 101 registers cover 300 through 400, so the polled block ends at register 400, the
			// highest address handled in GetControllingString.
			_polling.Add(new PollingItem() { Index = 2, Function = 0x03, StartAddress = 300, Quantity = 101 });
		}

		/// <summary>
		/// Builds the log text for a setting written at address: the item name, the resource text
		/// for changed, and then either the new value with its unit or a named choice. The case
		/// group chooses between the two forms. An address with no case, or a choice value that no
		/// branch lists, returns an empty string. Every comparison is exact double equality, so the
		/// sentinel values below match only when value equals them exactly.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string retString = string.Empty;

			switch (address)
			{
				// Two-state choice: 0 and 1 each select a text, and any other value leaves the
				// result empty.
				case 267:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_after_stop"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_op"));

					break;

				// Plain numeric settings. Value and unit are joined with no space, so value 5 with
				// unit ℃ prints the name, the changed text and then 5℃.
				case 241:
				case 248:
				case 249:
				case 250:
				case 257:
				case 263: //冷凍装置態表示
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
				case 396:
				case 397:
				case 399:
				case 400:
					retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Zero means the setting is off. For example, 0 prints the unused text, and 3
				// prints 3 followed by the unit.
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
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// For these two addresses the off marker is -90.1 rather than zero. A value of 0
				// therefore prints as the number 0 with its unit, not as unused.
				case 302:
				case 303:
					if (value == -90.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Same zero-as-unused rule as the earlier group, kept in a case block of its own.
				case 365:
				case 366:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// The off marker here is -1.1. A value of -1.0 still prints as a number.
				case 369:
				case 370:
				case 371:
				case 372:
					if (value == -1.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// The off marker is -40.1, for this one address only.
				case 367:
					if (value == -40.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Only zero is tested, so 1, 2 or any other non-zero value all select the second
				// text.
				case 260:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
					else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
					break;

				// Three-way choice over 0, 1 and 2. Any value outside that set leaves the text
				// empty.
				case 261:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
					break;

				// Same three-way pattern: a value such as 3 returns an empty string.
				case 262:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
					break;

				// Here 0 means unused, and 1 and 2 name the two kinds. Other values give no text.
				case 273:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					break;

				// Three-way choice again, with no fallback branch for other values.
				case 275:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_defrost"));
					break;

				case 280:	// HPP冷ﾄｱｯﾌﾟ
				case 281:
				case 282:
				case 285:
					// Only 0 and 1 are recognized here. Any other value produces no text.
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				// Values 1 and 2 print fixed literals rather than resource text, so they read the
				// same in every language.
				case 283:
				case 284:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
					break;

				case 296:	
				case 297:
					// Zero is unused, and 1 and 2 print fixed literals. Other values give no text.
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
					break;

				// Unlike the group above, 0 here selects a signal range rather than unused.
				case 298:
				case 299:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
					else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
					break;

				case 360:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
					break;

				case 373:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
					else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
					break;

				// Any non-zero value selects the second text.
				case 376:
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
					else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
					break;

				case 378:
					// Any non-zero value selects the second text.
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
					else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));
					break;

				case 379:
					// The off marker here is -50.1. A value of -50.0 prints as a number.
					if (value == -50.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 395:
				case 398:
					// Every non-zero value reads as used, unlike the earlier group that recognizes
					// only 0 and 1.
					if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

			}

			// Callers receive an empty string, never null, when nothing matched.
			return retString;
		}

		/// <summary>
		/// Rebuilds items from the alarm bits of registers 244, 245 and 246 and returns how many
		/// alarms were found, or -1 when items is null. Keys run densely from 0 to 31 in bit order
		/// and skip bits that carry no alarm, so a key is not a bit number: bit 6 of register 244
		/// gets key 3. For example, 244 = 0x0041 adds key 0 "PT1" and key 3 (the low temperature
		/// text) and returns 2.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;
			// Cleared first so alarms from the previous packet never remain. This also keeps
			// Dictionary.Add from throwing on a key that is already present.
			items.Clear();
			// 248    ｱﾗｰﾑ⑤ b0 pt1断线 <--
			// 249 ｱﾗｰﾑ⑥ b1 pt2断线 <--
			// 250 ｱﾗｰﾑ⑦ b2 NTC断线 <--
			// 251 ｱﾗｰﾑ⑧ b3 --
			// 252 ｱﾗｰﾑ⑨ b4 --
			// 253 ｱﾗｰﾑ⑩ b5 --
			// 254 ｱﾗｰﾑ⑪ b6 低温异常 <--
			// 255 ｱﾗｰﾑ⑫ b7 高温异常 <--
			// 256 ｱﾗｰﾑ⑯ b8 低段排气限制异常 <--
			// 257 ｱﾗｰﾑ⑰ b9 高段排气限制异常 <--
			// 258 ｱﾗｰﾑ⑱ b10 低段油油温限制异常 <--
			// 259 ｱﾗｰﾑ⑲ b11 高段油油温限制异常 <--
			// 260 ｱﾗｰﾑ⑳ b12 低段内部带油温限制异常 <--
			// 261 ｱﾗｰﾑ㉑ b13 高段内部带油温限制异常 <--
			// 262 ｱﾗｰﾑ㉒ b14 FAN吹出异常 <--
			// 263 ｱﾗｰﾑ㉓ b15 CFM开度异常 <--

			ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 244);

			// Bits 3 to 5 of register 244 have no test and add no item.
			if ((addr & 0x0001) > 0) items.Add(0, "PT1");
			if ((addr & 0x0002) > 0) items.Add(1, "PT2");
			if ((addr & 0x0004) > 0) items.Add(2, "NTC");
			if ((addr & 0x0040) > 0) items.Add(3, Res2Str("low_temper"));
			if ((addr & 0x0080) > 0) items.Add(4, Res2Str("high_temper"));
			if ((addr & 0x0100) > 0) items.Add(5, Res2Str("comp_low_step"));
			if ((addr & 0x0200) > 0) items.Add(6, Res2Str("comp_high_step"));
			if ((addr & 0x0400) > 0) items.Add(7, Res2Str("ops_low_step"));
			if ((addr & 0x0800) > 0) items.Add(8, Res2Str("ops_high_step"));
			if ((addr & 0x1000) > 0) items.Add(9, Res2Str("int_low_step"));
			if ((addr & 0x2000) > 0) items.Add(10, Res2Str("int_high_step"));
			if ((addr & 0x4000) > 0) items.Add(11, "FAN");
			if ((addr & 0x8000) > 0) items.Add(12, "CFM");

			// 264 ｱﾗｰﾑ㉔ b0 低段圧力ｾﾝｻ通信異常 <--
			// 265 ｱﾗｰﾑ㉕ b1 低段圧力ｾﾝｻⅠ異常 <--
			// 266 ｱﾗｰﾑ㉖ b2 低段圧力ｾﾝｻⅡ異常 <--
			// 267 ｱﾗｰﾑ㉗ b3 高段圧力ｾﾝｻ通信異常 <--
			// 268 ｱﾗｰﾑ㉘ b4 高段圧力ｾﾝｻⅠ異常 <--
			// 269 ｱﾗｰﾑ㉙ b5 高段圧力ｾﾝｻⅡ異常 <--
			// 270 ｱﾗｰﾑ㉚ b6 吸込温度ｾﾝｻ通信異常 <--
			// 271 ｱﾗｰﾑ㉛ b7 低段吸込温度ｾﾝｻ異常 <--
			// 272 ｱﾗｰﾑ㉜ b8 高段吸込温度ｾﾝｻ異常 <--
			// 273 ｱﾗｰﾑ㉝ b9 CFM2開度異常 <--
			// 274 ｱﾗｰﾑ㉞ b10 ｶｽｹｰﾄﾞ過冷却ｾﾝｻ <--
			// 275 ｱﾗｰﾑ㉟ b11 低段吸込下限 <--
			// 276 ｱﾗｰﾑ㊱ b12 高段吸込下限 <--
			addr = CalAddress.mGetConverterAddrToUInt16(data, 245);
			// Register 245 continues the key numbering at 13, where register 244 stopped at 12.
			if ((addr & 0x0001) > 0) items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
			if ((addr & 0x0002) > 0) items.Add(14, Res2Str("low_step_low_pressure_sensor"));
			if ((addr & 0x0004) > 0) items.Add(15, Res2Str("low_step_high_pressure_sensor"));
			if ((addr & 0x0008) > 0) items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
			if ((addr & 0x0010) > 0) items.Add(17, Res2Str("high_step_low_pressure_sensor"));
			if ((addr & 0x0020) > 0) items.Add(18, Res2Str("high_step_high_pressure_sensor"));
			if ((addr & 0x0040) > 0) items.Add(19, Res2Str("op_sensor_comm"));
			if ((addr & 0x0080) > 0) items.Add(20, Res2Str("low_step_op_sensor"));
			if ((addr & 0x0100) > 0) items.Add(21, Res2Str("high_step_op_sensor"));
			if ((addr & 0x0200) > 0) items.Add(22, "CFM2");
			if ((addr & 0x0400) > 0) items.Add(23, Res2Str("cascade_over_cooling"));
			if ((addr & 0x0800) > 0) items.Add(24, Res2Str("low_step_op_low_limit"));
			// Bits 13 to 15 of this register add no item.
			if ((addr & 0x1000) > 0) items.Add(25, Res2Str("high_step_op_low_limit"));

			// 277 ｱﾗｰﾑ㊲ b13 低段高低圧制御異常 <--
			// 278 ｱﾗｰﾑ㊳ b14 低段高低圧制御異常 <--
			// 279 ｱﾗｰﾑ㊴ b15 高段低圧制御異常 <--
			// 280 ｱﾗｰﾑ㊵ b0 高段低圧制御異常 <--
			// 281 ｱﾗｰﾑ㊶ b1 LSLPOPDP <--
			// 282 ｱﾗｰﾑ㊷ b2 HSLPOPDP <--
			addr = CalAddress.mGetConverterAddrToUInt16(data, 246);
			// Register 246 contributes only its low six bits, as keys 26 to 31.
			if ((addr & 0x0001) > 0) items.Add(26, Res2Str("low_step_low_press_low_limit"));
			if ((addr & 0x0002) > 0) items.Add(27, Res2Str("low_step_low_press_high_limit"));
			if ((addr & 0x0004) > 0) items.Add(28, Res2Str("high_step_low_press_low_limit"));
			if ((addr & 0x0008) > 0) items.Add(29, Res2Str("high_step_low_press_high_limit"));
			if ((addr & 0x0010) > 0) items.Add(30, Res2Str("lslpopdp"));
			if ((addr & 0x0020) > 0) items.Add(31, Res2Str("hslpopdp"));

			// Count() is the LINQ extension method. On a Dictionary it gives the same number as
			// the Count property.
			return items.Count();
		}

		/// <summary>
		/// The running state is mask 0x0002 (bit index 1) of register 243, which is the register
		/// and bit index that RunControl passes to ChangeBit.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{	// addr=247 bit1=pwr
			ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 243);
			if ((addr & 0x0002) > 0) return true;
			return false;
		}

		/// <summary>
		/// Reports a warning when any bit of registers 244 to 246 is set. That includes bits
		/// CheckWarningData turns into no item, so this can return true while that method returns
		/// 0.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 244);
			ushort addr2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
			ushort addr3 = CalAddress.mGetConverterAddrToUInt16(data, 246);

			if (addr > 0 || addr2 > 0 || addr3 > 0) return true;

			return false;
		}

		/// <summary>
		/// Folds one sample of nine measurements into controller.loggingDataForStatus slots 0 to 8,
		/// in the order SummaryTrendData reads them. Each slot keeps max, min, sum and count, and a
		/// count of 0 marks an empty slot. The first sample seeds all three values, and later
		/// samples widen max and min and add to sum. When a measurement's gating flag is off, its
		/// count is reset to 0, which discards the partial window and makes SummaryTrendData skip
		/// that slot.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			bool bShow3, bShow6, bShow8;

			// Register 279 holds three gating bits: bit 0 gates slots 3 and 4, bit 1 gates slots 5
			// and 6, and bit 2 gates slots 7 and 8. For 279 = 0x0005, slots 3, 4, 7 and 8
			// accumulate while slots 5 and 6 are reset.
			bool bBetweenRun = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
			bool bBetweenLowStep = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
			bool bBetweenHighStep = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;

			// Registers 280 to 282 gate slots 0 to 2, and any non-zero value enables the slot.
			// UpdateUIForControllerItem reads the same three registers to decide what the phone
			// shows.
			bShow3 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
			bShow6 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
			bShow8 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;

			double lTemp;
			// i is the slot index. It advances after every block, whether or not the block took a
			// sample, so each measurement always lands in its own slot.
			ushort i = 0;

			// 211 供給温度ｾﾝｻPV
			if (bShow3)
			{
				// Raw values are in tenths, so 253 becomes 25.3. Rounding to one decimal happens
				// only later, in SummaryTrendData.
				lTemp = controller.recent_data[11] * 0.1;
				// A count of 0 means no sample since the last clear or the last reset below, so
				// this sample replaces whatever max, min and sum were left over.
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				// Resetting count alone is enough, because the next first sample overwrites the
				// stale max, min and sum.
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 212 ｴﾊﾟPV
			if (bShow6)
			{
				lTemp = controller.recent_data[12] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 213 凝縮温度ｾﾝｻPV
			if (bShow8)
			{
				lTemp = controller.recent_data[13] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 225 低段吸込PV
			if (bBetweenRun)
			{
				// Slots 3 and 4 share the bit 0 gate, so they always start and stop together.
				lTemp = controller.recent_data[25] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 226 低段吐出PV
			if (bBetweenRun)
			{
				lTemp = controller.recent_data[26] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 227 高段吸込PV
			if (bBetweenLowStep)
			{
				// Slots 5 and 6 share the bit 1 gate.
				lTemp = controller.recent_data[27] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 228  高段吐出PV
			if (bBetweenLowStep)
			{
				lTemp = controller.recent_data[28] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 235  低段油油温PV
			if (bBetweenHighStep)
			{
				// Slots 7 and 8 share the bit 2 gate.
				lTemp = controller.recent_data[35] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			i++;

			// 236 高段油油温PV
			if (bBetweenHighStep)
			{
				lTemp = controller.recent_data[36] * 0.1;
				if (controller.loggingDataForStatus[i].count == 0)
				{
					controller.loggingDataForStatus[i].max = lTemp;
					controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum = lTemp;
				}
				else
				{
					if (lTemp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = lTemp;
					if (lTemp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = lTemp;
					controller.loggingDataForStatus[i].sum += lTemp;
				}
				controller.loggingDataForStatus[i].count++;
			}
			else
			{
				controller.loggingDataForStatus[i].count = 0;
			}
			// After the last block, i equals 9, the number of slots this method uses.
			i++;
		}

		/// <summary>
		/// Turns each non-empty slot into max, average and min, rounded to one decimal, and adds
		/// the result under its register number. Empty slots produce no entry. The average is sum
		/// divided by count: samples 25.1, 25.3 and 25.5 give a sum of 75.9 over 3, which is 25.3.
		/// Afterwards the slots are cleared and the logging start time is reset, so each call
		/// covers only the samples since the previous call.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double lMax = 0;
			double lMin = 0;
			double lAvg = 0;

			TrendLogItems _tlitem = new TrendLogItems(controller);

			// 211  供給温度ｾﾝｻPV
			if (controller.loggingDataForStatus[0].count > 0)
			{
				// Only this first slot also reports a setting, recent_data[48] scaled by 0.1, and
				// passes the extra true flag. Every other slot passes 0 as its setting.
				lMax = controller.loggingDataForStatus[0].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[0].min;
				lMin = Math.Round(lMin, 1);

				// The count > 0 test above keeps this divisor non-zero.
				lAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				lAvg = Math.Round(lAvg, 1);

				// 20 : ｽｰﾊﾟｰﾊｲﾊﾟｰｺﾝ用制御設定温度
				_tlitem.AddTrendItem(211, lMax, lAvg, lMin, controller.recent_data[48] * 0.1, true);
			}

			// 212 ｴﾊﾟPV
			if (controller.loggingDataForStatus[1].count > 0)
			{
				lMax = controller.loggingDataForStatus[1].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[1].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
				lAvg = Math.Round(lAvg, 1);

				// The remaining items pass 0 as their setting value and leave the last flag at its
				// default.
				_tlitem.AddTrendItem(212, lMax, lAvg, lMin, 0);
			}

			// 213  凝縮温度ｾﾝｻPV
			if (controller.loggingDataForStatus[2].count > 0)
			{
				lMax = controller.loggingDataForStatus[2].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[2].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(213, lMax, lAvg, lMin, 0);
			}

			// 225  低段吸込PV
			if (controller.loggingDataForStatus[3].count > 0)
			{
				lMax = controller.loggingDataForStatus[3].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[3].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(225, lMax, lAvg, lMin, 0);
			}

			// 226 低段吐出PV
			if (controller.loggingDataForStatus[4].count > 0)
			{
				lMax = controller.loggingDataForStatus[4].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[4].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(226, lMax, lAvg, lMin, 0);
			}

			// 227  高段吸込PV
			if (controller.loggingDataForStatus[5].count > 0)
			{
				lMax = controller.loggingDataForStatus[5].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[5].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(227, lMax, lAvg, lMin, 0);
			}

			// 228 高段吐出PV
			if (controller.loggingDataForStatus[6].count > 0)
			{
				lMax = controller.loggingDataForStatus[6].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[6].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(228, lMax, lAvg, lMin, 0);
			}

			// 235  低段油油温PV
			if (controller.loggingDataForStatus[7].count > 0)
			{
				lMax = controller.loggingDataForStatus[7].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[7].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(235, lMax, lAvg, lMin, 0);
			}

			// 236 高段油油温PV
			if (controller.loggingDataForStatus[8].count > 0)
			{
				lMax = controller.loggingDataForStatus[8].max;
				lMax = Math.Round(lMax, 1);

				lMin = controller.loggingDataForStatus[8].min;
				lMin = Math.Round(lMin, 1);

				lAvg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
				lAvg = Math.Round(lAvg, 1);

				_tlitem.AddTrendItem(236, lMax, lAvg, lMin, 0);
			}

			// Clearing has to come after every slot is read. Moving it earlier would make this
			// summary report no items.
			controller.ClearLoggingBuffer();
			// Restarts the timing window for the next summary at the moment the buffer is cleared.
			controller.first_data_logging_time = DateTime.Now;

			return _tlitem;
		}

		/// <summary>
		/// Draws one controller's block on the daily sheet starting at column datum, then moves
		/// datum ten columns right for the next controller. Any exception from either drawing step
		/// returns false and leaves datum unchanged, because the increment runs only after both
		/// calls succeed.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
				ExcelPrintDataForDaily(worksheet, datum, log);

				// Ten columns per block: two for the control temperature pair and one for each of
				// the other eight items.
				datum += 10;
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Excel 내보내기
		/// </summary>
		/// <param name="controller"></param>
		/// <returns></returns>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// Nine groups, in the same order as GetTrendDataItems. Only the first group has two
			// sub-items. Both are bound to register 0x00D3, and the true flag marks the setting
			// column.
			string name = controller.Name;
			ExcelTrendGroup ret;
			ExcelTrenditems eItem;

			ExcelTrenditems[] items = new ExcelTrenditems[9]
			{
				eItem = new ExcelTrenditems (Res2Str("control_temper"), new ExcelTrenditem[2] { new ExcelTrenditem(Res2Str("setting"), 0x00D3, true), new ExcelTrenditem(Res2Str("measure"), 0x00D3, false)}) {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("evaporator_temp"), 0x00D4)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("cascade_temp"), 0x00D5)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("low_step_low_pressure"), 0x00E1)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("low_step_high_pressure"), 0x00E2)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("low_step_op"), 0x00EB)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("high_step_low_pressure"), 0x00E3)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("high_step_high_pressure"), 0x00E4)  {horizontalWidth = 13},
				new ExcelTrenditems (Res2Str("high_step_op"), 0x00EC)  {horizontalWidth = 13}
			};

			ret = new ExcelTrendGroup(name, items);

			return ret;
		}

		#region Utility Methods

		/// <summary>
		/// Lays out the headings and borders for one ten-column block whose first column is datum.
		/// Row 4 holds the controller name across all ten columns, rows 5 and 6 hold the item and
		/// sub-item headings, and data rows start at 7. With datum = 2, the title merges row 4 from
		/// column 2 to column 11.
		/// </summary>
		private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int selr = 0;
			string s = string.Empty;
			// Used here as a column offset: datum through datum + 9 gives the block's ten columns.
			int row_count = 9;

			#region Controller Title
			// Print Controller Name
			selr = datum + row_count;
			// EPPlus GetAddress takes from-row, from-column, to-row, to-column, so this is a
			// single row spanning columns.
			s = ExcelCellBase.GetAddress(4, datum, 4, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
			#endregion

			#region Item Name
			selr = datum;
			// Arguments are evaluated left to right, so this merges row 5 from column datum to
			// datum + 1 and leaves selr at datum + 1. Control temperature spans two columns
			// because row 6 splits it into setting and measure.
			s = ExcelCellBase.GetAddress(5, selr, 5, ++selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
			// Column takes a column index. selr now points at the block's second column.
			ws.Column(selr).Width = 15;

			// Every other heading merges rows 5 and 6 within one column. The pre-increment moves
			// selr to the next column before both the address and the width use it.
			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
			ws.Column(selr).Width = 15;

			s = ExcelCellBase.GetAddress(5, ++selr, 6, selr);
			ws.Cells[s].Merge = true;
			SetExcelText(ws, s, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
			ws.Column(selr).Width = 15;
			#endregion

			#region Sub Item Name
			// Sub-headings appear only under the first item: setting at column datum and measure
			// at datum + 1.
			selr = datum;
			s = ExcelCellBase.GetAddress(6, selr);
			SetExcelText(ws, s, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(selr).Width = 6.63;

			s = ExcelCellBase.GetAddress(6, ++selr);
			SetExcelText(ws, s, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			// This 6.63 replaces the width 15 that the heading loop set on column datum + 1.
			ws.Column(selr).Width = 6.63;
			#endregion

			#region Excel Border
			selr = datum + row_count;
			// The outline runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
			// last data row, and across the block's columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, selr), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, selr), ExcelBorderStyle.Thin);

			selr = datum + row_count;
			s = ExcelCellBase.GetAddress(5, datum, 5, selr);
			ws.Cells[s].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			selr = datum;
			selr += row_count;
			s = ExcelCellBase.GetAddress(6, datum, 6, selr);
			ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// Setting both side edges on every second column draws lines on each side of it, so
			// passes at datum + 1, + 3, + 5 and + 7 separate the neighbouring columns from row 5
			// down. The first pass uses a dotted left edge between setting and measure.
			selr = datum + 1;
			s = ExcelCellBase.GetAddress(5, selr, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, selr);
			ws.Cells[s].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			selr += 2;
			s = ExcelCellBase.GetAddress(5, selr, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, selr);
			ws.Cells[s].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			selr += 2;
			s = ExcelCellBase.GetAddress(5, selr, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, selr);
			ws.Cells[s].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			selr += 2;
			s = ExcelCellBase.GetAddress(5, selr, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, selr);
			ws.Cells[s].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			selr = datum + row_count;
			// Dotted bottoms run on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
			// data row takes the outline border instead.
			for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				s = ExcelCellBase.GetAddress(i + 7, datum, i + 7, selr);
				ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
			#endregion
		}

		/// <summary>
		/// Writes each item's logged values down its column, starting at column datum, and writes
		/// nothing if the sheet or the log dictionary is null. The columns follow the heading order
		/// of ExcelBaseLayoutForDaily.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			int selr;
			string s = string.Empty;

			selr = datum;
			// 供給温度センサPV 0x00D3 211
			ExcelPrintLogValues(ws, logValues, 0x00D3, selr++, true);
			// Extra step past datum + 1, the measure column under the two-column control
			// temperature heading, so the next item lands at datum + 2 under its own heading.
			selr++;

			// エバポレータ温度センサPV 0x00D4 212
			ExcelPrintLogValues(ws, logValues, 0x00D4, selr++);

			// 凝縮温度センサPV 0x00D5 213
			ExcelPrintLogValues(ws, logValues, 0x00D5, selr++);

			// 低段吸込PV 0x00E1 225
			ExcelPrintLogValues(ws, logValues, 0x00E1, selr++);

			// 低段吐出PV 0x00E2 226
			ExcelPrintLogValues(ws, logValues, 0x00E2, selr++);

			// 低段油油温PV 0x00EB 235
			ExcelPrintLogValues(ws, logValues, 0x00EB, selr++);

			// 高段吸込PV 0x00E3 227
			ExcelPrintLogValues(ws, logValues, 0x00E3, selr++);

			// 高段吐出PV 0x00E4 228
			ExcelPrintLogValues(ws, logValues, 0x00E4, selr++);

			// 高段油油温PV 0x00EC 236
			ExcelPrintLogValues(ws, logValues, 0x00EC, selr++);
		}
		#endregion

		#region Trend UI
		/// <summary>
		/// Fills items with the nine display names in trend order and returns 9, or returns -1 for
		/// a null list. Position n here matches GetTrendDataItemAddress(n).
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return -1;
			items.Clear();

			// 211  供給温度ｾﾝｻPV
			items.Add(Res2Str("control_temper"));

			// 212 ｴﾊﾟPV
			items.Add(Res2Str("evaporator_temp"));

			// 213  凝縮温度ｾﾝｻPV
			items.Add(Res2Str("cascade_temp"));

			// 225  低段吸込PV
			items.Add(Res2Str("low_step_low_pressure"));

			// 226 低段吐出PV
			items.Add(Res2Str("low_step_high_pressure"));

			// 235  低段油油温PV
			items.Add(Res2Str("low_step_op"));

			// 227  高段吸込PV
			items.Add(Res2Str("high_step_low_pressure"));

			// 228 高段吐出PV
			items.Add(Res2Str("high_step_high_pressure"));

			// 236 高段油油温PV
			items.Add(Res2Str("high_step_op"));

			return items.Count();
		}

		/// <summary>
		/// Maps a trend list position to its register address. Any index outside 0 to 8 returns
		/// 65535.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort retAddr = 65535;

			switch (index)
			{
				case 0:
					retAddr = 0x00D3;   // 供給温度センサPV
					break;

				case 1:
					retAddr = 0x00D4;   // エバポレータ温度センサPV
					break;

				case 2:
					retAddr = 0x00D5;   // 凝縮温度センサPV
					break;

				case 3:
					retAddr = 0x00E1;   // 低段吸込PV
					break;

				case 4:
					retAddr = 0x00E2;   // 低段吐出PV
					break;

				case 5:
					retAddr = 0x00EB;   // 低段油油温PV
					break;

				case 6:
					retAddr = 0x00E3;   // 高段吸込PV
					break;

				case 7:
					retAddr = 0x00E4;   // 高段吐出PV
					break;

				case 8:
					retAddr = 0x00EC;   // 高段油油温PV
					break;
			}

			return retAddr;
		}
		#endregion

		#region IProcessProtocolData 멤버

		/// <summary>
		/// 폴링Data의 수를 반환한다
		/// </summary>
		/// <returns></returns>
		public int GetPollingDataCount()
		{
			// Equals the number of polls built in the constructor, which is two.
			return _polling.Count;
		}

		/// <summary>
		/// Builds the request frame for poll index addressed to device id. An index at or beyond
		/// the list length returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			if (index < _polling.Count)
				return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
			else
				return null;
		}

		/// <summary>
		/// Checks one poll response by its length and adds it to the controller's buffer.
		/// DataBufferingCount selects which poll's size is expected, so it must stay below the
		/// polling list length. The expected length is quantity × 2 + 5, a Modbus RTU frame of id,
		/// function and byte count, two bytes per register and a two-byte CRC: 205 for the first
		/// poll and 207 for the second. A wrong length clears the buffer and returns false. True
		/// comes only from a later response of the right length, which with two polls means both
		/// parts have arrived.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			int expLength = (_polling[controller.DataBufferingCount].Quantity * 2 + 5);

			//첫번째 데이터
			if (controller.DataBufferingCount == 0)
			{
				// The first response is buffered from offset 0, header included. Later responses
				// are buffered from offset 3.
				if (length == expLength)
					controller.BufferingData(packet, 0, length - 2); // 마지막 2 byte는 CRC 검증코드
				else
					controller.ClearDataBuffer();
			}
			else
			{
				if (length == expLength)
				{
					controller.BufferingData(packet, 3, length - 3); // 앞의 3 byte는 ControllerID, FunctionCode, length 이다.
					return true;                 // CRC 검증코드는 BufferingData에서 제끼지 않았다.
				}
				else
				{
					controller.ClearDataBuffer();
				}
			}

			return false;
		}

		#region Log관련 함수
		public int GetPrintPageWidth()
		{
			// 500 is the width of the layout in PrintLogData: 100 for the control temperature pair
			// plus 8 × 50 for the other columns.
			return 500;
		}

        /// <summary>
        /// Draws the controller name, two heading rows and nine value columns on one print page,
        /// starting 70 units from the top. The x positions of the headings and of the
        /// PrintLogDataItem calls must stay in step.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            // The control temperature heading is 100 wide to cover its setting and measure
            // sub-columns. Each other heading is 50 wide.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Sub-headings: setting at leftOffset, then measure under every 50-wide column, ten
            // cells in all, ending at leftOffset + 450.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            int tempTop;

            tempTop = top;

            // leftOffset advances after each item by the same widths used for the headings. The
            // first item, passed true, is followed by a 100-unit step that covers both of its
            // sub-columns.
            PrintLogDataItem(g, 0x00D3, logValues, leftOffset, top, true, PageNo);      // 供給温度センサPV 0x00D3 211
            leftOffset += 100;

            PrintLogDataItem(g, 0x00D4, logValues, leftOffset, top, false, PageNo);     // エバポレータ温度センサPV 0x00D4 212
            leftOffset += 50;

            PrintLogDataItem(g, 0x00D5, logValues, leftOffset, top, false, PageNo);     // 凝縮温度センサPV 0x00D5 213
            leftOffset += 50;

            PrintLogDataItem(g, 0x00E1, logValues, leftOffset, top, false, PageNo);     // 低段吸込PV 0x00E1 225
            leftOffset += 50;

            PrintLogDataItem(g, 0x00E2, logValues, leftOffset, top, false, PageNo);     // 低段吐出PV 0x00E2 226
            leftOffset += 50;

            PrintLogDataItem(g, 0x00EB, logValues, leftOffset, top, false, PageNo);     // 低段油油温PV 0x00EB 235
            leftOffset += 50;

            PrintLogDataItem(g, 0x00E3, logValues, leftOffset, top, false, PageNo);     // 高段吸込PV 0x00E3 227
            leftOffset += 50;

            PrintLogDataItem(g, 0x00E4, logValues, leftOffset, top, false, PageNo);     // 高段吐出PV 0x00E4 228
            leftOffset += 50;

            PrintLogDataItem(g, 0x00EC, logValues, leftOffset, top, false, PageNo);     // 高段油油温PV 0x00EC 236
            leftOffset += 50;
        }
		#endregion //Log관련 함수
        #region 스마트폰 관련 함수

        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built and initialized on every call, and InitializeUI runs
            // before the view is returned.
            BaseDetailView retDV = new DV_BRCOILTYPEDDC470V240(controller, controller.Name);
            retDV.InitializeUI();

            return retDV;
        }

        /// <summary>
        /// 스마트폰 ControllerItem 얻기
        /// </summary>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {           
            // The labels appear in the same order as the three values that
            // UpdateUIForControllerItem writes. Each value starts as a placeholder until the first
            // packet is decoded.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                                         , string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃"
                                                         , Res2Str("evaporator_temp"), "-0℃"
                                                         , Res2Str("cascade_temp"), "-0℃"                                                       
                                                         , "", "", 3
                                                         , false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item through its own method. The controller is not consulted.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the phone item from one packet. Each of the three values is either a signed
        /// tenths reading with ℃ or the unused text, chosen by registers 280 to 282 just as in
        /// TrendDataLogging. Signed reads matter here: a raw value of -253 shows as -25.3℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tByte = new byte[2];

            Int16 tempShort, tempShort2;
            bool bShow3, bShow6, bShow8;

            bShow3 = CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bShow6 = CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bShow8 = CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            if (bShow3)
            {
                // Value 1 shows measured register 211 first and register 223 after the slash. For
                // example, raw values 52 and 50 give 5.2℃ / 5.0℃.
                tempShort2 = CalAddress.mGetConverterAddrToInt16(packet, 223);
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", tempShort * 0.1, tempShort2 * 0.1);
            }
            else
            {
                item.Value1Current = Res2Str("unused");
            }

            if (bShow6)
            {
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 212);   // ｴﾊﾟPV
                item.Value2Current = string.Format("{0:F1}℃", tempShort * 0.1);
            }
            else
            {
                item.Value2Current = Res2Str("unused");
            }

            if (bShow8)
            {
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 213);   // 凝縮温度ｾﾝｻ
                item.Value3Current = string.Format("{0:F1}℃", tempShort * 0.1);
            }
            else
            {
                item.Value3Current = Res2Str("unused");
            }

            item.ShowDefrosting = true;
            // The defrost state is mask 0x0020 of register 243, the same register that holds the
            // run bit.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 컨트롤러의 수치를 FloorPlanPanel에 업데이트 시켜 준다
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is handed entirely to the shared processor, with the same packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion //스마트폰 관련 함수
        #region 컨트롤러 조작 관필 함수
		public void RunControl(Controller controller, bool bRun)
        {
			// Register 243 with bit index 1, the bit that CheckControllerIsRunning tests with mask
			// 0x0002. Run and Stop are the texts for the two states.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // The local time at the moment of the call is the value that gets written.
            DateTime date = DateTime.Now;

            // Six consecutive registers from 200: hour, minute, second, day, month and the year
            // less 2000, so a four-digit year is sent as a two-digit number.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[6] { date.Hour, date.Minute, date.Second, date.Day, date.Month, date.Year - 2000 });
            // No command is queued when the packet cannot be built.
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion //컨트롤러 조작 관필 함수

        #endregion
    }
}
