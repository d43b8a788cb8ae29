/*
 * Connects one HVAC controller type to the application's shared protocol interface. It builds the
 * two read requests sent on each poll, joins their two replies in the Controller's buffer, reads
 * run and alarm bits, and turns setting writes into readable log text. Trend data is handled in
 * two stages: TrendDataLogging adds each new sample to twelve min/max/sum/count slots on the
 * Controller, and SummaryTrendData turns those slots into a TrendLogItems record and clears them.
 * The same twelve trend addresses, in the same order, drive the item list, the address lookup, the
 * Excel template, the daily Excel sheet and the printed page, so a change to one must be made in
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Has no per-controller state of its own. Every value it reads or writes is held on the
	/// Controller passed in, or in the packet and log dictionaries, so a single shared instance can
	/// serve every controller of this type.
	/// </summary>
	class PT_HVACDDC470V101 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Marked volatile so that a thread which sees a non-null reference outside the lock also
		/// sees a fully constructed object.
		/// </summary>
		private static volatile PT_HVACDDC470V101 _instance = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// Double-checked locking. The first null test avoids taking the lock once the instance
		/// exists. The second test, inside the lock, stops two threads that both passed the first
		/// test from each creating an instance.
		/// </summary>
		public static PT_HVACDDC470V101 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_HVACDDC470V101();
				}
			}
			return _instance;
		}


		#region Implement Methods of BaseProtocol
		/// <summary>
		/// Builds the log line for a written setting as "name changed : text". For most addresses
		/// the text is a localized label picked by the raw value. For the rest it is the value
		/// followed by the unit. Any address not listed returns the empty string, and so does any
		/// value that no branch below matches.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string ctrlString = string.Empty;
			// A value is compared against exact doubles, so a caller that passes a slightly
			// rounded number, for example -20.099999, will not hit a sentinel branch and will
			// print the number instead.
			switch (address)
			{
				// For these addresses 0 means the setting is off, so "unused" is shown. Any other
				// value is printed with its unit, for example 5 with unit "℃" gives "5℃".
				case 248: case 249: case 250: case 251: case 252: case 253: case 375:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// For these two addresses the off marker is -20.1 rather than 0. A value of 0 is
				// therefore a real reading and is printed as "0" plus the unit.
				case 254: case 255:
					if (value == -20.1)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// For these two addresses the off marker is -0.1, so 0 is again printed as a
				// number.
				case 256: case 257:
					if (value == -0.1)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// These addresses have no off marker. Every value, 0 included, is printed as the
				// number followed by the unit.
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
				case 304:
				case 306:
				case 307:
				case 308:
				case 309:
				case 310:
				case 311:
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
				case 368:
				case 371:
				case 372:
				case 374:
				case 377:
					ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// Values 5 and 6 are labelled mode names. Any other non-zero value is taken as a
				// step count and printed as the number followed by the "step" label, for example 3
				// gives "3" plus that label.
				case 265:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 5)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 6)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
						ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
					break;
				// Only 0 and 1 have their own labels. Every other value, including negative or
				// fractional ones, falls through to "heating".
				case 266:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					break;
				// Same pattern as address 265, but the mode codes are moved up by one: 6 and 7 are
				// the mode names here, and 5 counts as a step number.
				case 267:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 6)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 7)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
						ctrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
					break;
				// Mode codes are 3 and 4 here. Unlike 265 and 267, the fallback prints only the
				// "step" label without the number, so 1 and 2 give the same text.
				case 268:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 3)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 4)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
					break;
				case 325:
				case 326:
				case 327:
				case 328:
					// Maps the codes 0 to 10 onto a label. Codes 5 to 9 use fixed English
					// abbreviations, and 10 uses literal text rather than a resource lookup, so it
					// is not localized. A value above 10 leaves the string empty.
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 1)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else if (value == 2)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 3)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 4)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
					else if (value == 5)
						ctrlString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
					else if (value == 6)
						ctrlString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
					else if (value == 7)
						ctrlString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
					else if (value == 8)
						ctrlString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
					else if (value == 9)
						ctrlString = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
					else if (value == 10)
						ctrlString = string.Format("{0} 변경 : Mix", itemName);
					break;
				// Two-way choice: 0 selects the first label and every other value selects the
				// second.
				case 337:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
					else
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					break;
				// 0 selects sequential switching. Any other value selects integral shift.
				case 339:
				case 340:
				case 341:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
					else
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
					break;
				// Only 0 and 1 produce text. Any other value returns the empty string, unlike the
				// similar group below, which treats every non-zero value as "used".
				case 351:
				case 352:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;
				// On/off switches: 0 is "unused", and any non-zero value is "used".
				case 269:
				case 353:
				case 354:
				case 355:
				case 362:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;
				// Selects the input source: 0 shows a fixed model name, and any other value shows
				// "AI".
				case 373:
					if (value == 0)
						ctrlString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
					else
						ctrlString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
					break;
				// How this value reads depends on the controller's current data word 66, so the
				// text follows the last polled state, not the written value alone. Word 66 equal
				// to 1 allows steps 1 to 4 and then modes 5 and 6. Equal to 2, it allows steps 1
				// to 5 and then modes 6 and 7. Any other word-66 value gives an empty string.
				case 376:
					// The step texts in this branch are literal strings rather than resource
					// lookups, so they appear untranslated in every language.
					if (controller.recent_data[66] == 1)
					{
						if (value == 0)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else if (value == 1)
							ctrlString = string.Format("{0} 변경 : 1스텝", itemName);
						else if (value == 2)
							ctrlString = string.Format("{0} 변경 : 2스텝", itemName);
						else if (value == 3)
							ctrlString = string.Format("{0} 변경 : 3스텝", itemName);
						else if (value == 4)
							ctrlString = string.Format("{0} 변경 : 4스텝", itemName);
						else if (value == 5)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
						else if (value == 6)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					}
					else if (controller.recent_data[66] == 2)
					{
						// This branch has one more step than the one above, so the two mode codes
						// move up by one to 6 and 7.
						if (value == 0)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else if (value == 1)
							ctrlString = string.Format("{0} 변경 : 1스텝", itemName);
						else if (value == 2)
							ctrlString = string.Format("{0} 변경 : 2스텝", itemName);
						else if (value == 3)
							ctrlString = string.Format("{0} 변경 : 3스텝", itemName);
						else if (value == 4)
							ctrlString = string.Format("{0} 변경 : 4스텝", itemName);
						else if (value == 5)
							ctrlString = string.Format("{0} 변경 : 5스텝", itemName);
						else if (value == 6)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
						else if (value == 7)
							ctrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					}
					break;
			}
			return ctrlString;
		}

		/// <summary>
		/// Turns the alarm bits in bytes 93 to 96 of the raw data into numbered, localized entries.
		/// The items dictionary is cleared first, so each key from 0 to 28 appears at most once and
		/// Add never meets a duplicate. Returns the number of active alarms, or -1 when no
		/// dictionary is given. The data array must reach index 96, or indexing throws.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			// Byte 94 is read first because it supplies keys 0 to 5. Bits 0x04 and 0x08 of this
			// byte produce no entry.
			ushort addrOffset = 94;
			if ((data[addrOffset] & 0x01) > 0)
				items.Add(0, Res2Str("sa_fan"));
			if ((data[addrOffset] & 0x02) > 0)
				items.Add(1, Res2Str("ra_fan"));
			if ((data[addrOffset] & 0x10) > 0)
				items.Add(2, Res2Str("ai1_sensor"));
			if ((data[addrOffset] & 0x20) > 0)
				items.Add(3, Res2Str("ai2_sensor"));
			if ((data[addrOffset] & 0x40) > 0)
				items.Add(4, Res2Str("ai3_sensor"));
			if ((data[addrOffset] & 0x80) > 0)
				items.Add(5, Res2Str("ai4_sensor"));

			// Byte 93 uses all eight bits and supplies keys 6 to 13, from bit 0x01 upward.
			addrOffset = 93;
			if ((data[addrOffset] & 0x01) > 0)
				items.Add(6, Res2Str("temper_sensor_alarm"));
			if ((data[addrOffset] & 0x02) > 0)
				items.Add(7, Res2Str("humi_sensor_alarm"));
			if ((data[addrOffset] & 0x04) > 0)
				items.Add(8, Res2Str("comp1_alarm"));
			if ((data[addrOffset] & 0x08) > 0)
				items.Add(9, Res2Str("comp2_alarm"));
			if ((data[addrOffset] & 0x10) > 0)
				items.Add(10, Res2Str("comp3_alarm"));
			if ((data[addrOffset] & 0x20) > 0)
				items.Add(11, Res2Str("comp4_alarm"));
			if ((data[addrOffset] & 0x40) > 0)
				items.Add(12, Res2Str("heater_alarm"));
			if ((data[addrOffset] & 0x80) > 0)
				items.Add(13, Res2Str("humidifier_alarm"));

			// Byte 96 uses all eight bits for keys 14 to 21.
			addrOffset = 96;
			if ((data[addrOffset] & 0x01) > 0)
				items.Add(14, Res2Str("wl"));
			if ((data[addrOffset] & 0x02) > 0)
				items.Add(15, Res2Str("water_level_meter_check"));
			if ((data[addrOffset] & 0x04) > 0)
				items.Add(16, Res2Str("low_water_level"));
			if ((data[addrOffset] & 0x08) > 0)
				items.Add(17, Res2Str("alarm_low_temper"));
			if ((data[addrOffset] & 0x10) > 0)
				items.Add(18, Res2Str("alarm_high_temper"));
			if ((data[addrOffset] & 0x20) > 0)
				items.Add(19, Res2Str("low_humi_alarm"));
			if ((data[addrOffset] & 0x40) > 0)
				items.Add(20, Res2Str("high_humi_alarm"));
			if ((data[addrOffset] & 0x80) > 0)
				items.Add(21, Res2Str("water_supply_alarm"));

			// Byte 95 supplies keys 22 to 28. Bit 0x02 produces no entry, so the bit after 0x01
			// maps to key 23 at 0x04.
			addrOffset = 95;
			if ((data[addrOffset] & 0x01) > 0)
				items.Add(22, Res2Str("dp_alarm"));
			if ((data[addrOffset] & 0x04) > 0)
				items.Add(23, Res2Str("oa_temper_sensor"));
			if ((data[addrOffset] & 0x08) > 0)
				items.Add(24, Res2Str("oa_humi_sensor"));
			if ((data[addrOffset] & 0x10) > 0)
				items.Add(25, Res2Str("ea_temper_sensor"));
			if ((data[addrOffset] & 0x20) > 0)
				items.Add(26, Res2Str("ea_humi_sensor"));
			if ((data[addrOffset] & 0x40) > 0)
				items.Add(27, Res2Str("mix_temp_sensor"));
			if ((data[addrOffset] & 0x80) > 0)
				items.Add(28, Res2Str("mix_humi_sensor"));

			// Equals the number of set bits among the 27 that are mapped above.
			return items.Count();
		}

		/// <summary>
		/// Running is bit 0x01 of byte 92 of the raw data. The other bits of that byte are ignored
		/// here.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			if ((data[92] & 0x01) > 0)
				return true;
			return false;
		}
		/// <summary>
		/// Reports a warning whenever any of bytes 93 to 96 is non-zero. This includes bits that
		/// CheckWarningData does not map, so this can return true while that method returns 0.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Adds the current sample of each of twelve channels to its running statistics slot in
		/// loggingDataForStatus. This must be called once per sample before SummaryTrendData reads
		/// and clears the slots. Raw words are in tenths, so a reading of 235 is stored as 23.5.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			// Slots 0 and 1, which hold data words 13 and 14, are always logged. Their trend
			// entries also carry setpoints.
			double value = controller.recent_data[13] * 0.1;
			// When a slot has no samples yet, the first value becomes max, min and sum together.
			// This avoids comparing against whatever was left from an earlier period.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = value;
				controller.loggingDataForStatus[0].min = value;
				controller.loggingDataForStatus[0].sum = value;
			}
			else
			{
				if (value > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = value;

				if (value < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = value;

				controller.loggingDataForStatus[0].sum += value;
			}
			controller.loggingDataForStatus[0].count++;

			value = controller.recent_data[14] * 0.1;
			if (controller.loggingDataForStatus[1].count == 0)
			{
				controller.loggingDataForStatus[1].max = value;
				controller.loggingDataForStatus[1].min = value;
				controller.loggingDataForStatus[1].sum = value;
			}
			else
			{
				if (value > controller.loggingDataForStatus[1].max)
					controller.loggingDataForStatus[1].max = value;

				if (value < controller.loggingDataForStatus[1].min)
					controller.loggingDataForStatus[1].min = value;

				controller.loggingDataForStatus[1].sum += value;
			}
			controller.loggingDataForStatus[1].count++;

			// Slots 2 to 11 are logged only while their enable word in data words 149 to 155 is
			// non-zero.
			if (controller.recent_data[149] > 0)
			{
				value = controller.recent_data[20] * 0.1;
				if (controller.loggingDataForStatus[2].count == 0)
				{
					controller.loggingDataForStatus[2].max = value;
					controller.loggingDataForStatus[2].min = value;
					controller.loggingDataForStatus[2].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[2].max)
						controller.loggingDataForStatus[2].max = value;

					if (value < controller.loggingDataForStatus[2].min)
						controller.loggingDataForStatus[2].min = value;

					controller.loggingDataForStatus[2].sum += value;
				}
				controller.loggingDataForStatus[2].count++;
			}
			else
			{
				// Disabling a channel only resets its count to 0. The old max, min and sum stay,
				// but they are overwritten by the first sample after it is enabled again, and
				// SummaryTrendData skips a slot whose count is 0.
				controller.loggingDataForStatus[2].count = 0;
			}

			if (controller.recent_data[150] > 0)
			{
				value = controller.recent_data[21] * 0.1;
				if (controller.loggingDataForStatus[3].count == 0)
				{
					controller.loggingDataForStatus[3].max = value;
					controller.loggingDataForStatus[3].min = value;
					controller.loggingDataForStatus[3].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[3].max)
						controller.loggingDataForStatus[3].max = value;

					if (value < controller.loggingDataForStatus[3].min)
						controller.loggingDataForStatus[3].min = value;

					controller.loggingDataForStatus[3].sum += value;
				}
				controller.loggingDataForStatus[3].count++;
			}
			else
			{
				controller.loggingDataForStatus[3].count = 0;
			}

			if (controller.recent_data[151] > 0)
			{
				value = controller.recent_data[22] * 0.1;
				if (controller.loggingDataForStatus[4].count == 0)
				{
					controller.loggingDataForStatus[4].max = value;
					controller.loggingDataForStatus[4].min = value;
					controller.loggingDataForStatus[4].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[4].max)
						controller.loggingDataForStatus[4].max = value;

					if (value < controller.loggingDataForStatus[4].min)
						controller.loggingDataForStatus[4].min = value;

					controller.loggingDataForStatus[4].sum += value;
				}
				controller.loggingDataForStatus[4].count++;
			}
			else
			{
				controller.loggingDataForStatus[4].count = 0;
			}

			if (controller.recent_data[152] > 0)
			{
				value = controller.recent_data[23] * 0.1;
				if (controller.loggingDataForStatus[5].count == 0)
				{
					controller.loggingDataForStatus[5].max = value;
					controller.loggingDataForStatus[5].min = value;
					controller.loggingDataForStatus[5].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[5].max)
						controller.loggingDataForStatus[5].max = value;

					if (value < controller.loggingDataForStatus[5].min)
						controller.loggingDataForStatus[5].min = value;

					controller.loggingDataForStatus[5].sum += value;
				}
				controller.loggingDataForStatus[5].count++;
			}
			else
			{
				controller.loggingDataForStatus[5].count = 0;
			}

			// Slots 6 and 7, which hold data words 30 and 31, both depend on enable word 153.
			// Slots 8 and 9 depend on 154, and slots 10 and 11 on 155. A pair is therefore always
			// switched on and off together.
			if (controller.recent_data[153] > 0)
			{
				value = controller.recent_data[30] * 0.1;
				if (controller.loggingDataForStatus[6].count == 0)
				{
					controller.loggingDataForStatus[6].max = value;
					controller.loggingDataForStatus[6].min = value;
					controller.loggingDataForStatus[6].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[6].max)
						controller.loggingDataForStatus[6].max = value;

					if (value < controller.loggingDataForStatus[6].min)
						controller.loggingDataForStatus[6].min = value;

					controller.loggingDataForStatus[6].sum += value;
				}
				controller.loggingDataForStatus[6].count++;
			}
			else
			{
				controller.loggingDataForStatus[6].count = 0;
			}

			if (controller.recent_data[153] > 0)
			{
				value = controller.recent_data[31] * 0.1;
				if (controller.loggingDataForStatus[7].count == 0)
				{
					controller.loggingDataForStatus[7].max = value;
					controller.loggingDataForStatus[7].min = value;
					controller.loggingDataForStatus[7].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[7].max)
						controller.loggingDataForStatus[7].max = value;

					if (value < controller.loggingDataForStatus[7].min)
						controller.loggingDataForStatus[7].min = value;

					controller.loggingDataForStatus[7].sum += value;
				}
				controller.loggingDataForStatus[7].count++;
			}
			else
			{
				controller.loggingDataForStatus[7].count = 0;
			}

			if (controller.recent_data[154] > 0)
			{
				value = controller.recent_data[32] * 0.1;
				if (controller.loggingDataForStatus[8].count == 0)
				{
					controller.loggingDataForStatus[8].max = value;
					controller.loggingDataForStatus[8].min = value;
					controller.loggingDataForStatus[8].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[8].max)
						controller.loggingDataForStatus[8].max = value;

					if (value < controller.loggingDataForStatus[8].min)
						controller.loggingDataForStatus[8].min = value;

					controller.loggingDataForStatus[8].sum += value;
				}
				controller.loggingDataForStatus[8].count++;
			}
			else
			{
				controller.loggingDataForStatus[8].count = 0;
			}

			if (controller.recent_data[154] > 0)
			{
				value = controller.recent_data[33] * 0.1;
				if (controller.loggingDataForStatus[9].count == 0)
				{
					controller.loggingDataForStatus[9].max = value;
					controller.loggingDataForStatus[9].min = value;
					controller.loggingDataForStatus[9].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[9].max)
						controller.loggingDataForStatus[9].max = value;

					if (value < controller.loggingDataForStatus[9].min)
						controller.loggingDataForStatus[9].min = value;

					controller.loggingDataForStatus[9].sum += value;
				}
				controller.loggingDataForStatus[9].count++;
			}
			else
			{
				controller.loggingDataForStatus[9].count = 0;
			}

			if (controller.recent_data[155] > 0)
			{
				value = controller.recent_data[34] * 0.1;
				if (controller.loggingDataForStatus[10].count == 0)
				{
					controller.loggingDataForStatus[10].max = value;
					controller.loggingDataForStatus[10].min = value;
					controller.loggingDataForStatus[10].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[10].max)
						controller.loggingDataForStatus[10].max = value;

					if (value < controller.loggingDataForStatus[10].min)
						controller.loggingDataForStatus[10].min = value;

					controller.loggingDataForStatus[10].sum += value;
				}
				controller.loggingDataForStatus[10].count++;
			}
			else
			{
				controller.loggingDataForStatus[10].count = 0;
			}

			if (controller.recent_data[155] > 0)
			{
				value = controller.recent_data[35] * 0.1;
				if (controller.loggingDataForStatus[11].count == 0)
				{
					controller.loggingDataForStatus[11].max = value;
					controller.loggingDataForStatus[11].min = value;
					controller.loggingDataForStatus[11].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[11].max)
						controller.loggingDataForStatus[11].max = value;

					if (value < controller.loggingDataForStatus[11].min)
						controller.loggingDataForStatus[11].min = value;

					controller.loggingDataForStatus[11].sum += value;
				}
				controller.loggingDataForStatus[11].count++;
			}
			else
			{
				controller.loggingDataForStatus[11].count = 0;
			}
		}

		/// <summary>
		/// Converts each slot that has samples into one trend entry with max, average and min
		/// rounded to one decimal. For example, a sum of 70.5 over a count of 3 gives an average of
		/// 23.5. Slots with count 0 are left out, so the result can hold fewer than twelve entries.
		/// </summary>
		public Common.TrendLogItems SummaryTrendData(Controller controller)
		{
			// Shared across all slots, but each block below assigns all three before using them,
			// so no value carries over from one slot to the next.
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems trendLogItems = new Common.TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				max = controller.loggingDataForStatus[0].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[0].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				avg = Math.Round(avg, 1);

				// Temperature and humidity pass their setpoint, taken from data word 59 or 60
				// scaled by 0.1, together with the true flag. The other channels below pass 0 and
				// false, because they have no setpoint.
				trendLogItems.AddTrendItem(213, max, avg, min, controller.recent_data[59] * 0.1, true);
			}

			if (controller.loggingDataForStatus[1].count > 0)
			{
				max = controller.loggingDataForStatus[1].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[1].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(214, max, avg, min, controller.recent_data[60] * 0.1, true);
			}

			if (controller.loggingDataForStatus[2].count > 0)
			{
				max = controller.loggingDataForStatus[2].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[2].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
				avg = Math.Round(avg, 1);

				// Slot index and trend address follow the same order as GetTrendDataItemAddress:
				// slot 2 maps to 220, and so on up to slot 11, which maps to 235.
				trendLogItems.AddTrendItem(220, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[3].count > 0)
			{
				max = controller.loggingDataForStatus[3].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[3].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(221, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[4].count > 0)
			{
				max = controller.loggingDataForStatus[4].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[4].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(222, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[5].count > 0)
			{
				max = controller.loggingDataForStatus[5].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[5].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(223, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[6].count > 0)
			{
				max = controller.loggingDataForStatus[6].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[6].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(230, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[7].count > 0)
			{
				max = controller.loggingDataForStatus[7].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[7].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(231, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[8].count > 0)
			{
				max = controller.loggingDataForStatus[8].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[8].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(232, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[9].count > 0)
			{
				max = controller.loggingDataForStatus[9].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[9].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(233, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[10].count > 0)
			{
				max = controller.loggingDataForStatus[10].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[10].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(234, max, avg, min, 0, false);
			}

			if (controller.loggingDataForStatus[11].count > 0)
			{
				max = controller.loggingDataForStatus[11].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[11].min;
				min = Math.Round(min, 1);
				avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
				avg = Math.Round(avg, 1);

				trendLogItems.AddTrendItem(235, max, avg, min, 0, false);
			}

			// The buffer is cleared and the period start time reset after the summary is taken.
			// Samples logged after this call therefore fall in the next period, and a second call
			// with no new samples returns an empty set of entries.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return trendLogItems;
		}

		/// <summary>
		/// Writes this controller's daily block at column datum and then moves datum on, so that
		/// callers can place controllers side by side on one sheet. Any exception during layout or
		/// data writing is caught and reported as false. In that case datum is not advanced.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
				ExcelPrintDataForDaily(worksheet, datum, log);
				// The block covers columns datum to datum+13, which is 14 columns. Adding 14
				// therefore places the next block immediately to the right.
				datum += 13 + 1;
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Describes the twelve trend series for export. The list order and addresses match
		/// GetTrendDataItems and GetTrendDataItemAddress.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string controllerName = controller.Name;

			Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[12];
			// Temperature and humidity each carry two series over the same address: a setting
			// series, marked true, and a measured series, marked false.
			items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
				new Common.ExcelDraw.ExcelTrenditem[] {
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
				}
			);
			items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
				new Common.ExcelDraw.ExcelTrenditem[] {
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
				}
			);
			// The AI labels are literal text, not resource keys, so they are not translated. The
			// horizontalWidth value set on these single-series items is not set on the two paired
			// items above.
			items[2] = new Common.ExcelDraw.ExcelTrenditems("AI1 입력", 220) { horizontalWidth = 10 };
			items[3] = new Common.ExcelDraw.ExcelTrenditems("AI2 입력", 221) { horizontalWidth = 10 };
			items[4] = new Common.ExcelDraw.ExcelTrenditems("AI3 입력", 222) { horizontalWidth = 10 };
			items[5] = new Common.ExcelDraw.ExcelTrenditems("AI4 입력", 223) { horizontalWidth = 10 };
			items[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
			items[7] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
			items[8] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
			items[9] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
			items[10] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };	
			items[11] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };

			Common.ExcelDraw.ExcelTrendGroup result = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);
			return result;
		}
		#endregion

		#region Excel Print Method
		/// <summary>
		/// Draws the headers and borders for one 14-column block starting at column datum. Row 4
		/// holds the controller name. Row 5 holds the channel headers. Row 6 holds the setting and
		/// measure sub-headers for the first two channels. Data rows run from 7 to 6 +
		/// DAILY_REPORT_TOTAL_RECORD_COUNT.
		/// </summary>
		private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int icol;
			string strAddr = string.Empty;

			// The title in row 4 is merged across the whole block, from datum to datum+13.
			icol = datum + 13;

			strAddr = ExcelCellBase.GetAddress(4, datum, 4, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// The temperature header merges columns datum and datum+1 in row 5 only, because row 6
			// under it holds the two sub-headers.
			icol = datum;
			icol++;
			strAddr = ExcelCellBase.GetAddress(5, datum, 5, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			int irow = 5;
			// This header sits at datum+2 to datum+3. The pre-increment moves icol to datum+3,
			// which each later header then starts from.
			int jcol = icol + 1;
			icol = jcol;
			strAddr = ExcelCellBase.GetAddress(irow, jcol, 5, ++icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));          


			// Each of the ten remaining single-channel headers takes one column and is merged down
			// rows 5 and 6. Each step adds one column, so AI1 lands at datum+4 and the last
			// humidity header at datum+13.
			int jrow = 5;
			int kcol = icol + 1;
			icol = kcol;
			strAddr = ExcelCellBase.GetAddress(jrow, kcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI1");

			int krow = 5;
			int dcol = icol + 1;
			icol = dcol;
			strAddr = ExcelCellBase.GetAddress(krow, dcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");

			int drow = 5;
			int hcol = icol + 1;
			icol = hcol;
			strAddr = ExcelCellBase.GetAddress(drow, hcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

			int hrow = 5;
			int tcol = icol + 1;
			icol = tcol;
			strAddr = ExcelCellBase.GetAddress(hrow, tcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

			int trow = 5;
			int ocol = icol + 1;
			icol = ocol;
			strAddr = ExcelCellBase.GetAddress(trow, ocol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

			int orow = 5;
			int ecol = icol + 1;
			icol = ecol;
			strAddr = ExcelCellBase.GetAddress(orow, ecol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

			int erow = 5;
			int rcol = icol + 1;
			icol = rcol;
			strAddr = ExcelCellBase.GetAddress(erow, rcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

			int rrow = 5;
			int scol = icol + 1;
			icol = scol;
			strAddr = ExcelCellBase.GetAddress(rrow, scol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

			int srow = 5;
			int ncol = icol + 1;
			icol = ncol;
			strAddr = ExcelCellBase.GetAddress(srow, ncol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

			int nrow = 5;
			int pcol = icol + 1;
			icol = pcol;
			strAddr = ExcelCellBase.GetAddress(nrow, pcol, 6, icol);
			ws.Cells[strAddr].Merge = true;
			SetExcelText(ws, strAddr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

			// Writes the sub-headers in row 6 for columns datum to datum+3 and sets each of those
			// columns to width 6.63.
			icol = datum;
			strAddr = ExcelCellBase.GetAddress(6, icol);
			SetExcelText(ws, strAddr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(icol).Width = 6.63;

			strAddr = ExcelCellBase.GetAddress(6, ++icol);
			SetExcelText(ws, strAddr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(icol).Width = 6.63;

			strAddr = ExcelCellBase.GetAddress(6, ++icol);
			SetExcelText(ws, strAddr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(icol).Width = 6.63;

			strAddr = ExcelCellBase.GetAddress(6, ++icol);
			SetExcelText(ws, strAddr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(icol).Width = 6.63;

			icol = datum + 13;

			// Draws a thin box from row 4 down to the last data row across the full 14 columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, icol),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol), ExcelBorderStyle.Thin);

			// outer line style
			icol = datum + 13;
			strAddr = ExcelCellBase.GetAddress(5, datum, 5, icol);
			ws.Cells[strAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			icol = datum;
			icol += 13;
			strAddr = ExcelCellBase.GetAddress(6, datum, 6, icol);
			ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// A dotted line separates setting from measure inside the temperature pair.
			icol = datum + 1;
			strAddr = ExcelCellBase.GetAddress(6, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

			// The range datum+2 to datum+3 puts thin lines around the humidity pair. After the
			// pre-increment, icol is left at datum+3, and each +2 below steps to the next odd
			// column: datum+5, +7, +9, +11 and finally +13.
			icol = datum + 2;
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			icol += 2;
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			icol += 2;
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			icol += 2;
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			icol += 2;
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			icol += 2;
			// The last column, datum+13, gets only a left line, because its right side is already
			// drawn by the outer box.
			strAddr = ExcelCellBase.GetAddress(5, icol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, icol);
			ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

			// Dotted lines go between data rows only. The loop stops one row short, so the last
			// row keeps the outer box's bottom line.
			icol = datum + 13;
			for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; row++)
			{
				strAddr = ExcelCellBase.GetAddress(7 + row, datum, 7 + row, icol);
				ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills the data rows of one block from the log dictionary, keyed by trend address. A
		/// missing key or a null array leaves those cells empty, and rows whose bSet is false are
		/// skipped. Each array must have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or
		/// indexing throws and ExcelPrintData returns false.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
		{
			if (ws == null)
				return;

			if (logValues == null)
				return;

			int icol;
			string strAddr = string.Empty;
			Common.LogValue[] lvAry;

			// Temperature writes guide, the setting, into column datum and avg, the measured
			// value, into datum+1. This matches the sub-headers drawn by ExcelBaseLayoutForDaily.
			icol = datum;
			icol++;

			if (logValues.ContainsKey(213))
			{
				lvAry = null;
				if (logValues.TryGetValue(213, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							// Row index 0 goes to sheet row 7, directly under the sub-header row.
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, datum);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].guide);

								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			// Only the local copy of datum moves, since it is passed by value. Humidity then uses
			// the caller's datum+2 for guide and datum+3 for avg.
			datum += 2;
			icol = datum + 1;

			if (logValues.ContainsKey(214))
			{
				lvAry = null;
				if (logValues.TryGetValue(214, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, datum);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].guide);

								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			// From here each address uses a single column, icol, which is increased once per
			// address. The result is 220 at datum+4 up to 235 at datum+13, in the same order as
			// the headers. Only avg is written for these columns.
			icol++;
			if (logValues.ContainsKey(220))
			{
				lvAry = null;
				if (logValues.TryGetValue(220, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(221))
			{
				lvAry = null;
				if (logValues.TryGetValue(221, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(222))
			{
				lvAry = null;
				if (logValues.TryGetValue(222, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(223))
			{
				lvAry = null;
				if (logValues.TryGetValue(223, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(230))
			{
				lvAry = null;
				if (logValues.TryGetValue(230, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(231))
			{
				lvAry = null;
				if (logValues.TryGetValue(231, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(232))
			{
				lvAry = null;
				if (logValues.TryGetValue(232, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(233))
			{
				lvAry = null;
				if (logValues.TryGetValue(233, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(234))
			{
				lvAry = null;
				if (logValues.TryGetValue(234, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}

			icol++;
			if (logValues.ContainsKey(235))
			{
				lvAry = null;
				if (logValues.TryGetValue(235, out lvAry))
				{
					if (lvAry != null)
					{
						for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
						{
							if (lvAry[row].bSet == true)
							{
								strAddr = ExcelCellBase.GetAddress(7 + row, icol);
								SetExcelText(ws, strAddr, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvAry[row].avg);
							}
						}
					}
				}
			}
		}
	#endregion

		/// <summary>
		/// Fills the display names of the twelve trend items, in order. The index of each name is
		/// the index that GetTrendDataItemAddress turns into an address. Returns 12, or -1 when no
		/// list is given.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			items.Add(Res2Str("temper"));
			items.Add(Res2Str("humi"));
			items.Add("AI1");
			items.Add("AI2");
			items.Add("AI3");
			items.Add("AI4");
			items.Add(Res2Str("oa_temper"));
			items.Add(Res2Str("oa_humi"));
			items.Add(Res2Str("ea_temper"));
			items.Add(Res2Str("ea_humi"));
			items.Add(Res2Str("mix_temp"));
			items.Add(Res2Str("mix_humi"));

			return items.Count();
		}

		/// <summary>
		/// Maps a trend item index from 0 to 11 to its log address. Any other index returns 65535,
		/// which callers must treat as "no address".
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort addr = 65535;

			if (index == 0)
				addr = 213;
			else if (index == 1)
				addr = 214;
			else if (index == 2)
				addr = 220;
			else if (index == 3)
				addr = 221;
			else if (index == 4)
				addr = 222;
			else if (index == 5)
				addr = 223;
			else if (index == 6)
				addr = 230;
			else if (index == 7)
				addr = 231;
			else if (index == 8)
				addr = 232;
			else if (index == 9)
				addr = 233;
			else if (index == 10)
				addr = 234;
			else if (index == 11)
				addr = 235;

			return addr;
		}

		/// <summary>
		/// Must match the number of indexes that GetPollingData answers, which are 0 and 1.
		/// </summary>
		public int GetPollingDataCount()
		{
			return 2;
		}

		/// <summary>
		/// Builds the 8-byte read request for one polling index: byte 0 is the controller id, byte
		/// 1 is function code 3, bytes 2–3 hold the start address, bytes 4–5 hold the word count,
		/// and bytes 6–7 hold a CRC16 of the first six bytes. Index 0 reads 100 words from 200, and
		/// index 1 reads 78 words from 300. Any other index returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			ushort addr;
			byte[] addr_byte = new byte[2];

			if (index == 0)
			{
				byte[] read_input = new byte[8] { 0x00, 0x03, 0x00, 0xC8, 0x00, 0x64, 0x00, 0x00 };
				read_input[0] = id;
				addr = 200;
				// BitConverter returns bytes in host order, so on a little-endian host index 1 is
				// the high byte. This writes 200 as 0x00 then 0xC8, high byte first. The literal
				// start values in the array are overwritten by these writes.
				addr_byte = BitConverter.GetBytes(addr);
				read_input[2] = addr_byte[1];
				read_input[3] = addr_byte[0];
				addr = 100;
				addr_byte = BitConverter.GetBytes(addr);
				read_input[4] = addr_byte[1];
				read_input[5] = addr_byte[0];
				// The CRC covers Length - 2 = 6 bytes, so it must be computed after the id,
				// address and count are in place. It is stored with the high byte at index 6 and
				// the low byte at index 7.
				addr = Util.CRC.GetCRC16(read_input, read_input.Length - 2);
				addr_byte = BitConverter.GetBytes(addr);
				read_input[6] = addr_byte[1];
				read_input[7] = addr_byte[0];
				return read_input;
			}
			else if (index == 1)
			{
				byte[] read_input = new byte[8] { 0x00, 0x03, 0x01, 0x2C, 0x00, 0x4E, 0x00, 0x00 };
				read_input[0] = id;
				addr = 300;
				addr_byte = BitConverter.GetBytes(addr);
				read_input[2] = addr_byte[1];
				read_input[3] = addr_byte[0];
				addr = 78;
				addr_byte = BitConverter.GetBytes(addr);
				read_input[4] = addr_byte[1];
				read_input[5] = addr_byte[0];
				addr = Util.CRC.GetCRC16(read_input, read_input.Length - 2);
				addr_byte = BitConverter.GetBytes(addr);
				read_input[6] = addr_byte[1];
				read_input[7] = addr_byte[0];
				return read_input;
			}

			return null;
		}

		/// <summary>
		/// Joins the two polling replies, in order, into the Controller's data buffer. Returns true
		/// only when the second part completes a frame. The Controller's buffering count keeps the
		/// state between calls, so the replies must arrive in polling order 0 then 1.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			if (controller.DataBufferingCount == 0)
			{
				// 205 equals 100 words × 2 + 5 bytes, which matches the first poll. Its last two
				// bytes are left out when buffering. Any other length while nothing is buffered
				// clears the buffer, so a stray or short reply cannot start a frame.
				if (length == 205)
				{
					// 버퍼링
					controller.BufferingData(packet, 0, (length - 2));
				}
				else
				{
					// 버퍼 및 버퍼 카운트 초기화
					controller.ClearDataBuffer();
				}
			}
			else
			{
				// 161 equals 78 words × 2 + 5 bytes, which matches the second poll. Buffering
				// starts at offset 3, so the leading bytes of this reply are not appended. A wrong
				// length here throws away the buffered first part, and the next frame must start
				// again from poll 0.
				if (length == 161)
				{
					controller.BufferingData(packet, 3, (length - 3));
					return true;
				}
				else
				{
					// 버퍼 및 버퍼 카운트 초기화
					controller.ClearDataBuffer();
				}
			}
			// Reached after buffering the first part, or after any reset, so a complete frame is
			// never reported in either case.
			return false;
		}

		#region Implement Methods of IProcessProtocolData
		/// <summary>
		/// 700 is the sum of the column widths drawn in PrintLogData: 100 + 100 + 10 × 50.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 700;
		}

		/// <summary>
		/// Draws one printed page for this controller: the name bar, then channel headers, then
		/// sub-headers, and then the value columns, all starting at leftOffset. topOffset moves
		/// down 30, then 20, then 20 before the values are drawn.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int topOffset = 70;
			int pageWidth = GetPrintPageWidth();

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
			topOffset += 30;

			// Temperature and humidity are 100 wide because each spans a setting and a measure
			// sub-column of 50. All the other channels are 50 wide and have a measure column only.
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

			topOffset += 20;
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

			topOffset += 20;
			int valueTopOffset = topOffset;

			// leftOffset is advanced by the same widths as the headers above, so each
			// PrintLogDataItem call sits under its header. The true flag marks the two channels
			// that print a setting as well as a measured value.
			PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
			leftOffset += 100;
			PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
			leftOffset += 100;
			PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
		}

		/// <summary>
		/// Creates the detail view for this controller and runs InitializeUI before returning it,
		/// so callers get a view that is ready to show.
		/// </summary>
		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView dv = new DV_HVACDDC470V101(controller, controller.Name);
			dv.InitializeUI();
			return dv;
		}

		/// <summary>
		/// Creates the list entry with placeholder values, which UpdateUIForControllerItem later
		/// replaces with real readings. The labels for value slots 2 to 4 are outdoor, exhaust and
		/// mixed temperature, in that order.
		/// </summary>
		public XControls.ControllerItem GetControllerItem(Controller controller)
		{
			XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID,
				controller.ID, controller.Name, Res2Str("temper_humi2"),
				"-0℃ / -0%",
				Res2Str("oa_temper"), "-0℃",
				Res2Str("ea_temper"), "-0℃",
				Res2Str("mix_temp"), "-0℃",
				4, false, false, false);
			return item;
		}

		/// <summary>
		/// Called when the controller does not reply. The item resets its own values, and the
		/// Controller is not used.
		/// </summary>
		public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Reads the values shown in the list directly from the raw packet. Each value is a signed
		/// 16-bit word whose high byte is at the lower index, scaled by 0.1. For example, bytes 29
		/// and 30 holding 0x00 and 0xEB give 235, shown as "23.5℃". Bytes 0xFF and 0x9C give -100,
		/// shown as "-10.0℃". The packet must reach index 314.
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
		{
			// 30 원격접속실내온도
			// 64 OA실내온도
			// 68 EA실내온도
			// 72 MIX온도
			// 32 원격접속실내습도

			// 310 OA실내온도 Enable/Disable
			// 312 EA실내온도 Enable/Disable
			// 314 MIX온도 Enable/Disable

			byte[] arr = new byte[2];
			// The bytes are swapped into arr because ToInt16 reads little-endian on common hosts.
			// This turns the high-byte-first packet word into the right number, sign included.
			arr[0] = packet[30]; arr[1] = packet[29];
			short value = BitConverter.ToInt16(arr, 0);
			item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));

			arr[0] = packet[32]; arr[1] = packet[31];
			value = BitConverter.ToInt16(arr, 0);
			// Humidity is appended to the temperature text, so Value1Current ends up in the form
			// "23.5℃ / 45.0%".
			item.Value1Current += string.Format(" / {0:F1}%", (value * 0.1));

			arr[0] = packet[64]; arr[1] = packet[63];
			value = BitConverter.ToInt16(arr, 0);
			item.Value2Current = string.Format("{0:F1}℃", (value * 0.1));
			// The value is always written, but it is shown only when its enable byte is non-zero.
			// The same rule applies to values 3 and 4 below.
			if (packet[310] == 0)
				item.IsShowValue2 = false;
			else
				item.IsShowValue2 = true;

			arr[0] = packet[68]; arr[1] = packet[67];
			value = BitConverter.ToInt16(arr, 0);
			item.Value3Current = string.Format("{0:F1}℃", (value * 0.1));
			if (packet[312] == 0)
				item.IsShowValue3 = false;
			else
				item.IsShowValue3 = true;

			arr[0] = packet[72]; arr[1] = packet[71];
			value = BitConverter.ToInt16(arr, 0);
			item.Value4Current = string.Format("{0:F1}℃", (value * 0.1));
			if (packet[314] == 0)
				item.IsShowValue4 = false;
			else
				item.IsShowValue4 = true;

			// Running and warning come from the flags already stored on the Controller, not from
			// this packet. Connected is set on every update.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan drawing is handed to a separate singleton that reads the same packet.
			FPPProcess.FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Run and stop are sent as a change to address 244 through the shared protocol
			// manager, with 1 and bRun as given. The "Run" and "Stop" strings are passed along
			// with the localized action name.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{

		}
		#endregion
  }
}
