/*
 * Implements one controller protocol. It builds two Modbus-style register read requests and
 * reassembles the two replies into the controller's buffer. It then reads the running flag,
 * warning bits and temperatures from fixed byte and word offsets. Six temperature channels share
 * one trend pipeline: TrendDataLogging keeps max, min, sum and count per slot in
 * controller.loggingDataForStatus, and SummaryTrendData turns each slot into a rounded item at
 * addresses 218 to 223 and clears the buffer. The Excel, print and trend-list methods lay out
 * those six addresses in the same order, and Instance() lazily creates one shared object under a
 * lock.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Per-controller state such as recent_data and loggingDataForStatus lives on the Controller
	/// argument passed to each method, not on this object.
	/// </summary>
	public class PT_BRDDC470V118 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Double-checked locking: the outer null test skips the lock once the instance exists, and
		/// the inner test stops a thread that waited on the lock from creating a second instance.
		/// </summary>
		public static PT_BRDDC470V118 Instance()
		{
			if (PT_BRDDC470V118._instance == null)
			{
				lock (PT_BRDDC470V118.syncRoot)
				{
					if (PT_BRDDC470V118._instance == null)
					{
						PT_BRDDC470V118._instance = new PT_BRDDC470V118();
					}
				}
			}
			return PT_BRDDC470V118._instance;
		}

		/// <summary>
		/// Returns a one-line "name changed : value" message for a written setting. Each address
		/// group in the switch decides which values are replaced by a localized word instead of the
		/// number, and any address not listed yields an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string result = string.Empty;
			string text;
			switch (address)
			{
			case 256:
			case 257:
			case 260:
			case 262:
			case 263:
			case 272:
			case 273:
			case 274:
			case 275:
			case 276:
			case 277:
			case 278:
			case 341:
			case 342:
			case 343:
			case 344:
			case 346:
			case 347:
			case 361:
				// In this group a value of 0 is shown as the localized unused text instead of 0
				// followed by the unit.
				if (value == 0.0)
				{
					result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
					return result;
				}
				// {2}{3} puts the unit directly after the value with no space, so 12.5 with unit
				// "℃" prints as "12.5℃".
				text = "{0} {1} : {2}{3}";
				result = string.Format(text, new object[]
				{
					itemName,
					base.Res2Str("changed"),
					value,
					itemUnit
				});
				return result;
			case 345:
				// Address 345 reads 0 differently by protocol key. For this key 0 shows
				// always_open; for every other key 0 shows unused and 15.1 shows always_open.
				if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
				{
					if (value == 0.0)
					{
						result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("always_open"));
						return result;
					}
					text = "{0} {1} : {2}{3}";
					result = string.Format(text, new object[]
					{
						itemName,
						base.Res2Str("changed"),
						value,
						itemUnit
					});
					return result;
				}
				else
				{
					if (value == 0.0)
					{
						result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
						return result;
					}
					// This is an exact double comparison, so only a value equal to the literal
					// 15.1 takes this branch; 15.10001 prints as a number.
					if (value == 15.1)
					{
						result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("always_open"));
						return result;
					}
					text = "{0} {1} : {2}{3}";
					result = string.Format(text, new object[]
					{
						itemName,
						base.Res2Str("changed"),
						value,
						itemUnit
					});
					return result;
				}
			// 290 and 291 break out of the switch to the test after it. They are the only
			// addresses where -201 rather than 0 selects the unused text.
			case 290:
			case 291:
				break;
			// Addresses in this group always print the value and unit; 0 is shown as a number
			// here.
			case 248:
			case 249:
			case 251:
			case 252:
			case 254:
			case 255:
			case 292:
			case 293:
			case 294:
			case 295:
			case 296:
			case 320:
			case 321:
			case 322:
			case 323:
			case 324:
			case 325:
			case 326:
			case 327:
			case 335:
			case 337:
			case 338:
			case 339:
			case 340:
			case 348:
			case 349:
			case 350:
			case 362:
			case 363:
			case 365:
			case 366:
			case 367:
			case 368:
			case 369:
				text = "{0} {1} : {2}{3}";
				result = string.Format(text, new object[]
				{
					itemName,
					base.Res2Str("changed"),
					value,
					itemUnit
				});
				return result;
			// 364 is a two-state setting: 0 shows the temper text and any other value shows the
			// always text, with no number or unit.
			case 364:
				if (value == 0.0)
				{
					result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("temper"));
				}
				else
				{
					result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("always"));
				}
				return result;
			// Unlisted addresses return the empty string, so callers get no message rather than an
			// exception.
			default:
				return result;
			}
			// Only addresses 290 and 291 reach this point.
			if (value == -201.0)
			{
				result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
				return result;
			}
			text = "{0} {1} : {2}{3}";
			result = string.Format(text, new object[]
			{
				itemName,
				base.Res2Str("changed"),
				value,
				itemUnit
			});
			return result;
		}

		/// <summary>
		/// Rebuilds items from alarm bits and returns how many are set, or -1 when items is null.
		/// Keys 0–7 come from bits 0–7 of byte 94, keys 8–15 from bits 0–7 of byte 93, and keys
		/// 16–19 from bits 0–3 of byte 96. data must therefore hold at least 97 bytes.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
			{
				return -1;
			}
			// Clearing first is required because Dictionary.Add throws on a key that is already
			// present, and the same keys are used on every call.
			items.Clear();
			// Example: if byte 94 is 0x05, bits 0 and 2 are set, so keys 0 and 2 are added before
			// byte 93 is read.
			ushort num = 94;
			if ((data[(int)num] & 1) > 0)
			{
				items.Add(0, base.Res2Str("circulation_pump"));
			}
			if ((data[(int)num] & 2) > 0)
			{
				items.Add(1, base.Res2Str("set_134_comp_alarm"));
			}
			if ((data[(int)num] & 4) > 0)
			{
				items.Add(2, base.Res2Str("set_134_lp_alarm"));
			}
			if ((data[(int)num] & 8) > 0)
			{
				items.Add(3, base.Res2Str("set_134_hp_alarm"));
			}
			if ((data[(int)num] & 16) > 0)
			{
				items.Add(4, base.Res2Str("set_410_comp_alarm"));
			}
			if ((data[(int)num] & 32) > 0)
			{
				items.Add(5, base.Res2Str("set_410_lp_alarm"));
			}
			if ((data[(int)num] & 64) > 0)
			{
				items.Add(6, base.Res2Str("set_410_hp_alarm"));
			}
			if ((data[(int)num] & 128) > 0)
			{
				items.Add(7, base.Res2Str("evaporator_fan_alarm"));
			}
			// The second byte read is 93, lower than the first; its bits continue the key
			// numbering from 8.
			num = 93;
			if ((data[(int)num] & 1) > 0)
			{
				items.Add(8, base.Res2Str("alarm_high_temper"));
			}
			if ((data[(int)num] & 2) > 0)
			{
				items.Add(9, base.Res2Str("boiled_water_outlet_sensor_alarm"));
			}
			if ((data[(int)num] & 4) > 0)
			{
				items.Add(10, base.Res2Str("boiled_water_inlet_sensor_alarm"));
			}
			if ((data[(int)num] & 8) > 0)
			{
				items.Add(11, base.Res2Str("oa_sensor_alarm"));
			}
			if ((data[(int)num] & 16) > 0)
			{
				items.Add(12, base.Res2Str("gas_sensor_alarm"));
			}
			if ((data[(int)num] & 32) > 0)
			{
				items.Add(13, base.Res2Str("discharge1_sensor_alarm"));
			}
			if ((data[(int)num] & 64) > 0)
			{
				items.Add(14, base.Res2Str("discharge2_sensor_alarm"));
			}
			if ((data[(int)num] & 128) > 0)
			{
				items.Add(15, base.Res2Str("cooling_water_outlet_sensor_alarm"));
			}
			// Only the low four bits of byte 96 are decoded; its higher bits add no item.
			num = 96;
			if ((data[(int)num] & 1) > 0)
			{
				items.Add(16, base.Res2Str("cooling_water_inlet_sensor_alarm"));
			}
			if ((data[(int)num] & 2) > 0)
			{
				items.Add(17, base.Res2Str("alarm_low_temper"));
			}
			if ((data[(int)num] & 4) > 0)
			{
				items.Add(18, base.Res2Str("cooling_comp_alarm"));
			}
			if ((data[(int)num] & 8) > 0)
			{
				items.Add(19, base.Res2Str("alarm_rp"));
			}
			// The count equals the number of keys added, from 0 up to 20.
			return items.Count<KeyValuePair<int, string>>();
		}

		/// <summary>
		/// Running is bit 0 of byte 92; the other bits of that byte do not affect the result.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			return (data[92] & 1) > 0;
		}

		/// <summary>
		/// Any nonzero bit in bytes 93 to 96 counts as a warning. This includes byte 95, which
		/// CheckWarningData does not turn into items, so this flag can be true while that method
		/// returns 0.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			return data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0;
		}

		/// <summary>
		/// Called once per sample to fold the latest values into six running statistics, slots 0–5,
		/// which SummaryTrendData later reads as addresses 218–223. Each raw element is scaled by
		/// 0.1, so 235 becomes 23.5.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			// The mask 0x100 tests bit 8 of element 44. When it is set, slots 0 and 1 take
			// elements 24 and 25 instead of 18 and 19, yet both cases feed the same trend
			// addresses 218 and 219.
			if ((controller.recent_data[44] & 0x100) > 0)
			{
				double num = (double)controller.recent_data[24] * 0.1;
				// When the slot is empty, the first sample seeds max, min and sum together, so no
				// sentinel extremes are needed; later samples only widen max and min and add to
				// sum.
				if (controller.loggingDataForStatus[0].count == 0)
				{
					controller.loggingDataForStatus[0].max = num;
					controller.loggingDataForStatus[0].min = num;
					controller.loggingDataForStatus[0].sum = num;
				}
				else
				{
					if (num > controller.loggingDataForStatus[0].max)
					{
						controller.loggingDataForStatus[0].max = num;
					}
					if (num < controller.loggingDataForStatus[0].min)
					{
						controller.loggingDataForStatus[0].min = num;
					}
					LogItem[] array = controller.loggingDataForStatus;
					int num2 = 0;
					array[num2].sum = array[num2].sum + num;
				}
				// count is bumped after either branch, so it always equals the number of samples
				// added into sum.
				LogItem[] array2 = controller.loggingDataForStatus;
				int num3 = 0;
				array2[num3].count = array2[num3].count + 1;
				num = (double)controller.recent_data[25] * 0.1;
				if (controller.loggingDataForStatus[1].count == 0)
				{
					controller.loggingDataForStatus[1].max = num;
					controller.loggingDataForStatus[1].min = num;
					controller.loggingDataForStatus[1].sum = num;
				}
				else
				{
					if (num > controller.loggingDataForStatus[1].max)
					{
						controller.loggingDataForStatus[1].max = num;
					}
					if (num < controller.loggingDataForStatus[1].min)
					{
						controller.loggingDataForStatus[1].min = num;
					}
					LogItem[] array3 = controller.loggingDataForStatus;
					int num4 = 1;
					array3[num4].sum = array3[num4].sum + num;
				}
				LogItem[] array4 = controller.loggingDataForStatus;
				int num5 = 1;
				array4[num5].count = array4[num5].count + 1;
			}
			else
			{
				double num = (double)controller.recent_data[18] * 0.1;
				if (controller.loggingDataForStatus[0].count == 0)
				{
					controller.loggingDataForStatus[0].max = num;
					controller.loggingDataForStatus[0].min = num;
					controller.loggingDataForStatus[0].sum = num;
				}
				else
				{
					if (num > controller.loggingDataForStatus[0].max)
					{
						controller.loggingDataForStatus[0].max = num;
					}
					if (num < controller.loggingDataForStatus[0].min)
					{
						controller.loggingDataForStatus[0].min = num;
					}
					LogItem[] array5 = controller.loggingDataForStatus;
					int num6 = 0;
					array5[num6].sum = array5[num6].sum + num;
				}
				LogItem[] array6 = controller.loggingDataForStatus;
				int num7 = 0;
				array6[num7].count = array6[num7].count + 1;
				num = (double)controller.recent_data[19] * 0.1;
				if (controller.loggingDataForStatus[1].count == 0)
				{
					controller.loggingDataForStatus[1].max = num;
					controller.loggingDataForStatus[1].min = num;
					controller.loggingDataForStatus[1].sum = num;
				}
				else
				{
					if (num > controller.loggingDataForStatus[1].max)
					{
						controller.loggingDataForStatus[1].max = num;
					}
					if (num < controller.loggingDataForStatus[1].min)
					{
						controller.loggingDataForStatus[1].min = num;
					}
					LogItem[] array7 = controller.loggingDataForStatus;
					int num8 = 1;
					array7[num8].sum = array7[num8].sum + num;
				}
				LogItem[] array8 = controller.loggingDataForStatus;
				int num9 = 1;
				array8[num9].count = array8[num9].count + 1;
			}
			// Slots 2 and 3 are sampled from elements 20 and 21 on every call, with no condition.
			double num10 = (double)controller.recent_data[20] * 0.1;
			if (controller.loggingDataForStatus[2].count == 0)
			{
				controller.loggingDataForStatus[2].max = num10;
				controller.loggingDataForStatus[2].min = num10;
				controller.loggingDataForStatus[2].sum = num10;
			}
			else
			{
				if (num10 > controller.loggingDataForStatus[2].max)
				{
					controller.loggingDataForStatus[2].max = num10;
				}
				if (num10 < controller.loggingDataForStatus[2].min)
				{
					controller.loggingDataForStatus[2].min = num10;
				}
				LogItem[] array9 = controller.loggingDataForStatus;
				int num11 = 2;
				array9[num11].sum = array9[num11].sum + num10;
			}
			LogItem[] array10 = controller.loggingDataForStatus;
			int num12 = 2;
			array10[num12].count = array10[num12].count + 1;
			num10 = (double)controller.recent_data[21] * 0.1;
			if (controller.loggingDataForStatus[3].count == 0)
			{
				controller.loggingDataForStatus[3].max = num10;
				controller.loggingDataForStatus[3].min = num10;
				controller.loggingDataForStatus[3].sum = num10;
			}
			else
			{
				if (num10 > controller.loggingDataForStatus[3].max)
				{
					controller.loggingDataForStatus[3].max = num10;
				}
				if (num10 < controller.loggingDataForStatus[3].min)
				{
					controller.loggingDataForStatus[3].min = num10;
				}
				LogItem[] array11 = controller.loggingDataForStatus;
				int num13 = 3;
				array11[num13].sum = array11[num13].sum + num10;
			}
			LogItem[] array12 = controller.loggingDataForStatus;
			int num14 = 3;
			array12[num14].count = array12[num14].count + 1;
			// Slot 4 is sampled from element 22 only while element 116 is nonzero. Otherwise only
			// its count is set to 0: max, min and sum keep old values, but SummaryTrendData skips
			// a slot whose count is 0, and the next sample reseeds all three.
			if (controller.recent_data[116] > 0)
			{
				num10 = (double)controller.recent_data[22] * 0.1;
				if (controller.loggingDataForStatus[4].count == 0)
				{
					controller.loggingDataForStatus[4].max = num10;
					controller.loggingDataForStatus[4].min = num10;
					controller.loggingDataForStatus[4].sum = num10;
				}
				else
				{
					if (num10 > controller.loggingDataForStatus[4].max)
					{
						controller.loggingDataForStatus[4].max = num10;
					}
					if (num10 < controller.loggingDataForStatus[4].min)
					{
						controller.loggingDataForStatus[4].min = num10;
					}
					LogItem[] array13 = controller.loggingDataForStatus;
					int num15 = 4;
					array13[num15].sum = array13[num15].sum + num10;
				}
				LogItem[] array14 = controller.loggingDataForStatus;
				int num16 = 4;
				array14[num16].count = array14[num16].count + 1;
			}
			else
			{
				controller.loggingDataForStatus[4].count = 0;
			}
			// Slot 5 follows the same rule, with element 117 gating element 23.
			if (controller.recent_data[117] > 0)
			{
				num10 = (double)controller.recent_data[23] * 0.1;
				if (controller.loggingDataForStatus[5].count == 0)
				{
					controller.loggingDataForStatus[5].max = num10;
					controller.loggingDataForStatus[5].min = num10;
					controller.loggingDataForStatus[5].sum = num10;
				}
				else
				{
					if (num10 > controller.loggingDataForStatus[5].max)
					{
						controller.loggingDataForStatus[5].max = num10;
					}
					if (num10 < controller.loggingDataForStatus[5].min)
					{
						controller.loggingDataForStatus[5].min = num10;
					}
					LogItem[] array15 = controller.loggingDataForStatus;
					int num17 = 5;
					array15[num17].sum = array15[num17].sum + num10;
				}
				LogItem[] array16 = controller.loggingDataForStatus;
				int num18 = 5;
				array16[num18].count = array16[num18].count + 1;
			}
			else
			{
				controller.loggingDataForStatus[5].count = 0;
			}
		}

		/// <summary>
		/// Turns each slot with at least one sample into a trend item holding max, average and min
		/// rounded to one decimal, then empties the buffer. Example: samples 23.4, 23.6 and 23.5
		/// give sum 70.5 and count 3, so the average is 23.5.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double max = 0.0;
			double min = 0.0;
			double avg = 0.0;
			TrendLogItems trendLogItems = new TrendLogItems(controller);
			// Both arms of this test map slots 0 and 1 to addresses 218 and 219 in the same way;
			// the choice of source element was already made during logging.
			if ((controller.recent_data[44] & 0x100) > 0)
			{
				// A slot with count 0, including one reset by the gating in TrendDataLogging,
				// produces no item for its address.
				if (controller.loggingDataForStatus[0].count > 0)
				{
					max = controller.loggingDataForStatus[0].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[0].min;
					min = Math.Round(min, 1);
					// The average divides the unrounded sum, and only the result is rounded.
					avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
					avg = Math.Round(avg, 1);
					// AddTrendItem takes its values in the order max, avg, min.
					trendLogItems.AddTrendItem(218, max, avg, min, 0.0, false);
				}
				if (controller.loggingDataForStatus[1].count > 0)
				{
					max = controller.loggingDataForStatus[1].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[1].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
					avg = Math.Round(avg, 1);
					trendLogItems.AddTrendItem(219, max, avg, min, 0.0, false);
				}
			}
			else
			{
				if (controller.loggingDataForStatus[0].count > 0)
				{
					max = controller.loggingDataForStatus[0].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[0].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
					avg = Math.Round(avg, 1);
					trendLogItems.AddTrendItem(218, max, avg, min, 0.0, false);
				}
				if (controller.loggingDataForStatus[1].count > 0)
				{
					max = controller.loggingDataForStatus[1].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[1].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
					avg = Math.Round(avg, 1);
					trendLogItems.AddTrendItem(219, max, avg, min, 0.0, false);
				}
			}
			if (controller.loggingDataForStatus[2].count > 0)
			{
				max = controller.loggingDataForStatus[2].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[2].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
				avg = Math.Round(avg, 1);
				trendLogItems.AddTrendItem(220, max, avg, min, 0.0, false);
			}
			if (controller.loggingDataForStatus[3].count > 0)
			{
				max = controller.loggingDataForStatus[3].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[3].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
				avg = Math.Round(avg, 1);
				trendLogItems.AddTrendItem(221, max, avg, min, 0.0, false);
			}
			if (controller.loggingDataForStatus[4].count > 0)
			{
				max = controller.loggingDataForStatus[4].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[4].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
				avg = Math.Round(avg, 1);
				trendLogItems.AddTrendItem(222, max, avg, min, 0.0, false);
			}
			if (controller.loggingDataForStatus[5].count > 0)
			{
				max = controller.loggingDataForStatus[5].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[5].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
				avg = Math.Round(avg, 1);
				trendLogItems.AddTrendItem(223, max, avg, min, 0.0, false);
			}
			// Clearing the buffer and restarting first_data_logging_time begins the next
			// accumulation period after the items are built.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;
			return trendLogItems;
		}

		/// <summary>
		/// Draws one controller's daily block at datum and advances datum by 6 for the next block.
		/// An exception from either step returns false and leaves datum unchanged, because the
		/// increment runs only after both calls succeed.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				this.ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
				this.ExcelPrintDataForDaily(worksheet, datum, log);
				// EPPlus's ExcelCellBase.GetAddress takes the row before the column. In the
				// helpers below datum is therefore a column number, and each controller fills
				// columns datum to datum+5, one per trend address; that is why datum advances by
				// 6.
				datum += 6;
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lists the six trend series with the same labels and addresses 218–223, in the order used
		/// by the sheet layout, the print page and GetTrendDataItems.
		/// </summary>
		public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			return new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
			{
				new ExcelDraw.ExcelTrenditems(base.Res2Str("water_outlet_temper"), 218)
				{
					horizontalWidth = 10.0
				},
				new ExcelDraw.ExcelTrenditems(base.Res2Str("inlet_water_temper"), 219)
				{
					horizontalWidth = 10.0
				},
				new ExcelDraw.ExcelTrenditems(base.Res2Str("oa_sensor"), 220)
				{
					horizontalWidth = 10.0
				},
				new ExcelDraw.ExcelTrenditems(base.Res2Str("gas_sensor"), 221)
				{
					horizontalWidth = 10.0
				},
				new ExcelDraw.ExcelTrenditems(base.Res2Str("discharge1_sensor"), 222)
				{
					horizontalWidth = 10.0
				},
				new ExcelDraw.ExcelTrenditems(base.Res2Str("discharge2_sensor"), 223)
				{
					horizontalWidth = 10.0
				}
			});
		}

		/// <summary>
		/// Draws the empty frame of one block. Row 4 holds the controller name merged over columns
		/// datum..datum+5, rows 5–6 of each column hold a merged label, and data rows run from 7 to
		/// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
		/// </summary>
		private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
			{
				return;
			}
			// Despite its name, row here is datum+5, the last column of this block.
			int row = datum + 5;
			string cells = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
			// From here row walks across the six columns. Each label merges rows 5 and 6 of one
			// column, and the label order matches addresses 218–223.
			row = datum;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("water_outlet_temper"));
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("inlet_water_temper"));
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("oa_sensor"));
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("gas_sensor"));
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("discharge1_sensor"));
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6, row);
			ws.Cells[cells].Merge = true;
			// Both discharge columns use excelCellColor11 as their fill.
			base.SetExcelText(ws, cells, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("discharge2_sensor"));
			row = datum + 5;
			// The outer thin border runs from row 4 down to the last data row,
			// 6+DAILY_REPORT_TOTAL_RECORD_COUNT, across all six columns.
			base.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
			row = datum + 5;
			// Row 5 gets top and bottom lines across the block, and row 6 a bottom line, which
			// separates the label rows from the name above and the data below.
			cells = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[cells].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[cells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			row = datum;
			row += 5;
			cells = ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[cells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			// Columns datum+1 and datum+3 get left and right borders and column datum+5 a left
			// border, from row 5 to the last data row. Together with the outer border this draws a
			// line between every pair of adjacent columns.
			row = datum;
			row++;
			cells = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[cells].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[cells].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			row += 2;
			cells = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[cells].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[cells].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			row += 2;
			cells = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[cells].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			row = datum + 5;
			// Dotted lines go under every data row except the last, which the outer thin border
			// already closes, so the loop stops at DAILY_REPORT_TOTAL_RECORD_COUNT - 1.
			for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				cells = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
				ws.Cells[cells].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes each address's per-record averages into its column, with record j going to row
		/// j+7 to line up with the first data row of the frame. Records with bSet false leave the
		/// cell blank, and each array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
			{
				return;
			}
			if (logValues == null)
			{
				return;
			}
			string cells = string.Empty;
			int row = datum;
			LogValue[] array;
			// A missing address or a null array leaves that whole column empty, while the later
			// columns are still filled.
			if (logValues.ContainsKey(218) && logValues.TryGetValue(218, out array))
			{
				if (array != null)
				{
					for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
					{
						if (array[j].bSet)
						{
							cells = ExcelCellBase.GetAddress(j + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[j].avg);
						}
					}
				}
			}
			// The column advances after each address whether or not it had data, so a gap keeps
			// each later series in its own column.
			row++;
			if (logValues.ContainsKey(219) && logValues.TryGetValue(219, out array))
			{
				if (array != null)
				{
					for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
					{
						if (array[k].bSet)
						{
							cells = ExcelCellBase.GetAddress(k + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[k].avg);
						}
					}
				}
			}
			row++;
			if (logValues.ContainsKey(220) && logValues.TryGetValue(220, out array))
			{
				if (array != null)
				{
					for (int l = 0; l < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; l++)
					{
						if (array[l].bSet)
						{
							cells = ExcelCellBase.GetAddress(l + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[l].avg);
						}
					}
				}
			}
			row++;
			if (logValues.ContainsKey(221) && logValues.TryGetValue(221, out array))
			{
				if (array != null)
				{
					for (int m = 0; m < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
					{
						if (array[m].bSet)
						{
							cells = ExcelCellBase.GetAddress(m + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[m].avg);
						}
					}
				}
			}
			row++;
			if (logValues.ContainsKey(222) && logValues.TryGetValue(222, out array))
			{
				if (array != null)
				{
					for (int n = 0; n < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
					{
						if (array[n].bSet)
						{
							cells = ExcelCellBase.GetAddress(n + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[n].avg);
						}
					}
				}
			}
			row++;
			if (logValues.ContainsKey(223) && logValues.TryGetValue(223, out array))
			{
				if (array != null)
				{
					for (int num = 0; num < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; num++)
					{
						if (array[num].bSet)
						{
							cells = ExcelCellBase.GetAddress(num + 7, row);
							base.SetExcelText(ws, cells, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, array[num].avg);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills items with the six series labels in index order 0–5, matching
		/// GetTrendDataItemAddress, and returns 6; a null list returns -1.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
			{
				return -1;
			}
			items.Clear();
			items.Add(base.Res2Str("water_outlet_temper"));
			items.Add(base.Res2Str("inlet_water_temper"));
			items.Add(base.Res2Str("oa_sensor"));
			items.Add(base.Res2Str("gas_sensor"));
			items.Add(base.Res2Str("discharge1_sensor"));
			items.Add(base.Res2Str("discharge2_sensor"));
			return items.Count<string>();
		}

		/// <summary>
		/// Maps list index 0–5 to addresses 218–223. Any other index, including a negative one,
		/// yields ushort.MaxValue (65535) as a not-found value.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort result = ushort.MaxValue;
			if (index == 0)
			{
				result = 218;
			}
			else if (index == 1)
			{
				result = 219;
			}
			else if (index == 2)
			{
				result = 220;
			}
			else if (index == 3)
			{
				result = 221;
			}
			else if (index == 4)
			{
				result = 222;
			}
			else if (index == 5)
			{
				result = 223;
			}
			return result;
		}

		/// <summary>
		/// The controller is polled with two requests, which GetPollingData builds for index 0 and
		/// index 1.
		/// </summary>
		public int GetPollingDataCount()
		{
			return 2;
		}

		/// <summary>
		/// Builds an 8-byte Modbus-style read request: slave id, function 3, starting register,
		/// register count, then the CRC. Index 0 reads 81 registers from 200 and index 1 reads 94
		/// from 281, so together they cover registers 200 to 374 with no gap. Any other index
		/// returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			byte[] array = null;
			if (index == 0)
			{
				byte[] array2 = new byte[8];
				array2[0] = id;
				array2[1] = 3;
				ushort crc = 200;
				// On a little-endian host GetBytes puts the low byte at [0], so copying [1] first
				// writes the address and count high byte first.
				array = BitConverter.GetBytes(crc);
				array2[2] = array[1];
				array2[3] = array[0];
				crc = 81;
				array = BitConverter.GetBytes(crc);
				array2[4] = array[1];
				array2[5] = array[0];
				// The CRC covers only bytes 0–5, so it must be computed after they are filled.
				crc = CRC.GetCRC16(array2, 6);
				array = BitConverter.GetBytes(crc);
				array2[6] = array[1];
				array2[7] = array[0];
				return array2;
			}
			if (index != 1)
			{
				return null;
			}
			byte[] array3 = new byte[8];
			array3[0] = id;
			array3[1] = 3;
			ushort crc2 = 281;
			array = BitConverter.GetBytes(crc2);
			array3[2] = array[1];
			array3[3] = array[0];
			crc2 = 94;
			array = BitConverter.GetBytes(crc2);
			array3[4] = array[1];
			array3[5] = array[0];
			crc2 = CRC.GetCRC16(array3, 6);
			array = BitConverter.GetBytes(crc2);
			array3[6] = array[1];
			array3[7] = array[0];
			return array3;
		}

		/// <summary>
		/// Reassembles the two replies in order. With nothing buffered, only a 167-byte frame is
		/// accepted (3 header bytes + 81 registers × 2 + 2 CRC bytes); it is buffered from offset 0
		/// without its last two bytes, and false is returned while only that part is held. Once
		/// data is buffered, a 193-byte frame (3 + 94 × 2 + 2) is passed to BufferingData from
		/// offset 3, past its header, and true reports a complete set. A wrong length at either
		/// stage clears the buffer and returns false.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			if (controller.DataBufferingCount == 0)
			{
				if (length == 167)
				{
					controller.BufferingData(packet, 0, length - 2);
				}
				else
				{
					controller.ClearDataBuffer();
				}
			}
			else
			{
				if (length == 193)
				{
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				controller.ClearDataBuffer();
			}
			return false;
		}

		/// <summary>
		/// 300 matches the six 50-wide columns drawn in PrintLogData.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 300;
		}

		/// <summary>
		/// Draws one controller's block on a printed daily report page. The name spans the width at
		/// y=70, followed by a label row and a "measure" row, then one 20-high cell per record
		/// under each of six 50-wide columns starting at leftOffset.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int num = 70;
			int printPageWidth = this.GetPrintPageWidth();
			int num2 = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			// The final page holds DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the
			// per-page count; this test uses PageNo before the decrement below.
			if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
			{
				num2 = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			}
			// PageNo is treated as 1-based and turned into a 0-based page offset, with 0 and 1
			// both giving offset 0. Example: page 3 becomes 2, so records start at index 2 ×
			// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
			if (PageNo != 0)
			{
				PageNo--;
			}
			this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, num, printPageWidth, 30, this.mSFAlignmentCenter);
			num += 30;
			this.DrawTextWithRect(base.Res2Str("water_outlet_temper"), g, this.mNormalFont, leftOffset, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("inlet_water_temper"), g, this.mNormalFont, leftOffset + 50, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("oa_sensor"), g, this.mNormalFont, leftOffset + 100, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("gas_sensor"), g, this.mNormalFont, leftOffset + 150, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("discharge1_sensor"), g, this.mNormalFont, leftOffset + 200, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("discharge2_sensor"), g, this.mNormalFont, leftOffset + 250, num, 50, 20, this.mSFAlignmentCenter);
			num += 20;
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset + 100, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset + 150, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset + 200, num, 50, 20, this.mSFAlignmentCenter);
			this.DrawTextWithRect(base.Res2Str("measure"), g, this.mTimeFont, leftOffset + 250, num, 50, 20, this.mSFAlignmentCenter);
			num += 20;
			// num3 keeps the first data row so each column restarts at the same height.
			int num3 = num;
			LogValue[] array;
			// A missing address draws empty boxes for every row, but a present key with a null
			// array draws nothing at all in that column.
			if (logValues.ContainsKey(218) && logValues.TryGetValue(218, out array))
			{
				if (array != null)
				{
					for (int i = 0; i < num2; i++)
					{
						// Records with bSet false get an empty box instead of text, so the grid
						// stays complete.
						if (array[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int j = 0; j < num2; j++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, num, 50, 20);
					num += 20;
				}
			}
			// Each following column repeats the same pattern 50 units further right, for addresses
			// 219 to 223.
			num = num3;
			if (logValues.ContainsKey(219) && logValues.TryGetValue(219, out array))
			{
				if (array != null)
				{
					for (int k = 0; k < num2; k++)
					{
						if (array[k + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[k + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 50, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset + 50, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int l = 0; l < num2; l++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 50, num, 50, 20);
					num += 20;
				}
			}
			num = num3;
			if (logValues.ContainsKey(220) && logValues.TryGetValue(220, out array))
			{
				if (array != null)
				{
					for (int m = 0; m < num2; m++)
					{
						if (array[m + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[m + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 100, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset + 100, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int n = 0; n < num2; n++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 100, num, 50, 20);
					num += 20;
				}
			}
			num = num3;
			if (logValues.ContainsKey(221) && logValues.TryGetValue(221, out array))
			{
				if (array != null)
				{
					for (int num4 = 0; num4 < num2; num4++)
					{
						if (array[num4 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[num4 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 150, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset + 150, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int num5 = 0; num5 < num2; num5++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 150, num, 50, 20);
					num += 20;
				}
			}
			num = num3;
			if (logValues.ContainsKey(222) && logValues.TryGetValue(222, out array))
			{
				if (array != null)
				{
					for (int num6 = 0; num6 < num2; num6++)
					{
						if (array[num6 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[num6 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 200, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset + 200, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int num7 = 0; num7 < num2; num7++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, num, 50, 20);
					num += 20;
				}
			}
			num = num3;
			if (logValues.ContainsKey(223) && logValues.TryGetValue(223, out array))
			{
				if (array != null)
				{
					for (int num8 = 0; num8 < num2; num8++)
					{
						if (array[num8 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
						{
							this.DrawTextWithRect(array[num8 + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 250, num, 50, 20, this.mSFAlignmentCenter);
						}
						else
						{
							g.DrawRectangle(Pens.Black, leftOffset + 250, num, 50, 20);
						}
						num += 20;
					}
				}
			}
			else
			{
				for (int num9 = 0; num9 < num2; num9++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 250, num, 50, 20);
					num += 20;
				}
			}
		}

		/// <summary>
		/// InitializeUI runs here, so the view is returned already built.
		/// </summary>
		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView baseDetailView = new DV_BRDDC470V114(controller, controller.Name);
			baseDetailView.InitializeUI();
			return baseDetailView;
		}

		/// <summary>
		/// Creates the list entry with four labelled values (water_outlet, water_inlet, oa, gas),
		/// each showing "-0℃" until UpdateUIForControllerItem fills Value1Current to Value4Current.
		/// </summary>
		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, base.Res2Str("water_outlet"), "-0℃", base.Res2Str("water_inlet"), "-0℃", base.Res2Str("oa"), "-0℃", base.Res2Str("gas"), "-0℃", 4, false, false, false);
		}

		/// <summary>
		/// A missed reply only resets the list entry through InitDataForNoReply; the controller
		/// argument is not used.
		/// </summary>
		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Each reading is a signed 16-bit big-endian pair in the packet. The bytes are swapped
		/// into array so BitConverter.ToInt16 reads them on a little-endian host, then the value is
		/// scaled by 0.1. Example: bytes 0xFF, 0x38 give -200, shown as "-20.0℃".
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] array = new byte[2];
			// Bit 0 of byte 91 picks the source of values 1 and 2: bytes 51–54 when set, 39–42
			// otherwise. Counting two bytes per word after a three-byte header, these are words
			// 24–25 and 18–19, and byte 91 is the high byte of word 44, which lines up with the
			// 0x100 test on recent_data[44] in TrendDataLogging.
			if ((packet[91] & 1) > 0)
			{
				array[0] = packet[52];
				array[1] = packet[51];
				short num = BitConverter.ToInt16(array, 0);
				item.Value1Current = string.Format("{0:F1}℃", (double)num * 0.1);
				array[0] = packet[54];
				array[1] = packet[53];
				num = BitConverter.ToInt16(array, 0);
				item.Value2Current = string.Format("{0:F1}℃", (double)num * 0.1);
			}
			else
			{
				array[0] = packet[40];
				array[1] = packet[39];
				short num2 = BitConverter.ToInt16(array, 0);
				item.Value1Current = string.Format("{0:F1}℃", (double)num2 * 0.1);
				array[0] = packet[42];
				array[1] = packet[41];
				num2 = BitConverter.ToInt16(array, 0);
				item.Value2Current = string.Format("{0:F1}℃", (double)num2 * 0.1);
			}
			// Values 3 and 4 always come from bytes 43–46, whatever bit 0 of byte 91 holds.
			array[0] = packet[44];
			array[1] = packet[43];
			short num3 = BitConverter.ToInt16(array, 0);
			item.Value3Current = string.Format("{0:F1}℃", (double)num3 * 0.1);
			array[0] = packet[46];
			array[1] = packet[45];
			num3 = BitConverter.ToInt16(array, 0);
			item.Value4Current = string.Format("{0:F1}℃", (double)num3 * 0.1);
			// The running and warning flags are copied from the controller rather than decoded
			// from this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan updates are handed to the shared FPP_BRDDC470GARNOTIXV116001 instance.
			FPP_BRDDC470GARNOTIXV116001.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Run and stop both go through XProtocolManager.ChangeBit on address 244 with argument
			// 1, passing bRun and the labels "Run" and "Stop".
			XProtocolManager.Instance().ChangeBit(controller, base.Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
		}

		public PT_BRDDC470V118()
		{
		}

		/// <summary>
		/// volatile makes the assignment in Instance() visible to threads that read _instance
		/// outside the lock.
		/// </summary>
		private static volatile PT_BRDDC470V118 _instance = null;

		/// <summary>
		/// This lock object is used only by Instance().
		/// </summary>
		private static object syncRoot = new object();
	}
}
