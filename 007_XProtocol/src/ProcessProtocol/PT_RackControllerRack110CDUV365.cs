/*
 * Turns one rack controller's raw register bytes into UI text, alarm lists, trend statistics and
 * daily report tables. GetControllingString and the alarm and running checks read one byte array
 * directly. Trend data takes two steps: TrendDataLogging is called once per sample and keeps min,
 * max, sum and count in controller.loggingDataForStatus slots 0 to 2. SummaryTrendData then turns
 * those slots into a TrendLogItems under addresses 228, 229 and 253 and clears the buffer. The
 * Excel and print writers read a dictionary keyed by those same three addresses, and
 * GetTrendDataItems and GetTrendDataItemAddress list them in the same order.
 */
using Common;
using Common.ExcelDraw;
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
	/// Res2Str, the Excel colors, fonts and the DAILY_REPORT_* constants are used without
	/// qualification, so they are inherited from BaseProcessProtocolData. The one shared instance
	/// comes from Instance().
	/// </summary>
	internal class PT_RackControllerRack110CDUV365 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// volatile makes the unlocked read in Instance() see either null or a fully constructed
		/// object, which double-checked locking needs.
		/// </summary>
		private static volatile PT_RackControllerRack110CDUV365 _instance = null;
		private static object syncRoot = new object();

		/// <summary>
		/// The outer check skips the lock once the object exists. The inner check under the lock
		/// stops two threads that both saw null from creating two instances.
		/// </summary>
		public static PT_RackControllerRack110CDUV365 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null) _instance = new PT_RackControllerRack110CDUV365();
				}
			}

			return _instance;
		}

		/// <summary>
		/// Builds the message for a setpoint write at the given address: the item name, the
		/// localized "changed" text, and then either value plus unit or a localized word. For
		/// example, value 5 with unit "bar" at address 200 becomes name, "changed", then "5bar".
		/// Any address not listed returns an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string str = string.Empty;
			switch (address)
			{
				case 200:
				case 201:
				case 202:
				case 203:
				case 204:
				case 205:
				case 206:
				case 207:
				case 212:
				case 213:
				case 214:
				case 216:
				case 217:
				case 220:
				case 221:
				case 243:
				case 244:
				case 247:
				case 249:
				case 250:
				case 253:
				case 254:
					str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 208:
					// This uses the same scale selector that TrendDataLogging reads, so the value
					// shown as "unused" depends on the current scale. The test is exact double
					// equality, so only a value equal to the literal 10.1, or 50.1 in the other
					// branch, shows as unused.
					if (controller.recent_data[46] == 0)
					{
						if (value == 10.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					else
					{
						if (value == 50.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					break;
				case 209:
				case 211:
					// Only exactly -1.1 shows as "unused". Every other value, including other
					// negatives, is printed with its unit.
					if (value == -1.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 210:
					if (value == 50.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 218:
				case 219:
					// These are on/off settings, so the number itself is never printed. Zero shows
					// "unused" and any other value shows "used".
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
					break;
				case 248:
					// Zero and every negative value show "unused" here, not just one exact value.
					if (value <= 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 246:
					// The two range labels are literal strings, not resources. Zero picks the
					// first one and any nonzero value picks the second.
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? "-1~9Bar" : "-1~35Bar");
					break;
			}
			return str;
		}

		/// <summary>
		/// Returns -1 for a null list. Otherwise it clears the list and adds one entry for each set
		/// bit, with fixed keys: byte 50 bits 0-7 give keys 0-7, byte 49 bits 0-7 give keys 8-15,
		/// and byte 52 bits 0-1 give keys 16-17. For example, data[50] = 0x05 gives keys 0 and 2.
		/// data must hold at least 53 bytes. CheckControllerIsWarning also counts byte 51 and the
		/// higher bits of byte 52, which add no entry here.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;

			items.Clear();
			const ushort addr = 50;
			if ((data[addr] & 0x01) > 0)
				items.Add(0, Res2Str("comp1_alarm"));

			if ((data[addr] & 0x02) > 0)
				items.Add(1, Res2Str("comp2_alarm"));

			if ((data[addr] & 0x04) > 0)
				items.Add(2, Res2Str("comp3_alarm"));

			if ((data[addr] & 0x08) > 0)
				items.Add(3, Res2Str("comp4_alarm"));

			if ((data[addr] & 0x10) > 0)
				items.Add(4, Res2Str("lp_alarm_low"));

			if ((data[addr] & 0x20) > 0)
				items.Add(5, Res2Str("lp_alarm_high"));

			if ((data[addr] & 0x40) > 0)
				items.Add(6, Res2Str("hp_alarm_low"));

			if ((data[addr] & 0x80) > 0)
				items.Add(7, Res2Str("hp_alarm_high"));

			const ushort addr1 = 49;
			if ((data[addr1] & 0x01) > 0)
				items.Add(8, Res2Str("integration_fan"));

			if ((data[addr1] & 0x02) > 0)
				items.Add(9, Res2Str("condenser_fan1_alarm"));

			if ((data[addr1] & 0x04) > 0)
				items.Add(10, Res2Str("condenser_fan2_alarm"));

			if ((data[addr1] & 0x08) > 0)
				items.Add(11, Res2Str("condenser_fan3_alarm"));

			if ((data[addr1] & 0x10) > 0)
				items.Add(12, Res2Str("condenser_fan4_alarm"));

			if ((data[addr1] & 0x20) > 0)
				items.Add(13, Res2Str("oil_pressure_alarm"));

			if ((data[addr1] & 0x40) > 0)
				items.Add(14, Res2Str("rack_alarm"));

			if ((data[addr1] & 0x80) > 0)
				items.Add(15, Res2Str("wl2_alarm"));

			const ushort addr2 = 52;
			if ((data[addr2] & 0x01) > 0)
				items.Add(16, Res2Str("wfs_alarm"));

			if ((data[addr2] & 0x02) > 0)
				items.Add(17, Res2Str("discharge_sensor_alarm"));

			return items.Count();
		}

		/// <summary>
		/// Only bit 0 of byte 48 matters. For example, 0x01 and 0x03 both mean running, while 0x02
		/// does not.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			if ((data[48] & 0x01) > 0) return true;
			return false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// A nonzero value in any of bytes 49 to 52 counts as a warning, whichever bit is set.
			if (data[49] > 0 || data[50] > 0 || data[51] > 0 || data[52] > 0) return true;
			return false;
		}

		/// <summary>
		/// Adds one sample to each of three slots per call. Slot 0 is word 28, scaled by 0.01 when
		/// word 46 is 0 and by 0.1 otherwise, so a raw 150 becomes 1.5 or 15.0. Slot 1 is word 29
		/// times 0.1. Slot 2 is word 53 unscaled, and it is sampled only while word 48 is nonzero.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			double value;
			if (controller.recent_data[46] == 0) value = controller.recent_data[28] * 0.01;
			else value = controller.recent_data[28] * 0.1;
			// When the count is zero the first sample seeds max, min and sum. Without this, min or
			// max could stay at a stale value left from an earlier period.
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

			value = controller.recent_data[29] * 0.1;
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

			if (controller.recent_data[48] > 0)
			{
				value = controller.recent_data[53];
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
				// When word 48 is zero, only the count is reset. The old max, min and sum are then
				// overwritten by the next running sample through the count == 0 path, so a stop
				// drops the slot-2 samples gathered so far.
				controller.loggingDataForStatus[2].count = 0;
			}

		}

		/// <summary>
		/// Each slot with a nonzero count is summarized as max, average and min. Slots 0 and 1 are
		/// rounded to one decimal and slot 2 to whole numbers. For example, a sum of 45.3 over 3
		/// samples gives an average of 15.1. Slot 0 goes to 228 with word 0 times 0.1, slot 1 to
		/// 229 with word 1 times 0.1, and slot 2 to 253 with 0. A slot with no samples adds no
		/// item.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double split_max = 0, split_min = 0, split_avg = 0;
			TrendLogItems newTrend = new TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				split_max = controller.loggingDataForStatus[0].max;
				split_max = Math.Round(split_max, 1);

				split_min = controller.loggingDataForStatus[0].min;
				split_min = Math.Round(split_min, 1);

				// The average divides the raw sum before rounding, so rounding errors do not build
				// up across samples.
				split_avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				split_avg = Math.Round(split_avg, 1);

				newTrend.AddTrendItem(228, split_max, split_avg, split_min, (controller.recent_data[0] * 0.1), true);
			}


			if (controller.loggingDataForStatus[1].count > 0)
			{
				split_max = controller.loggingDataForStatus[1].max;
				split_max = Math.Round(split_max, 1);

				split_min = controller.loggingDataForStatus[1].min;
				split_min = Math.Round(split_min, 1);

				split_avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
				split_avg = Math.Round(split_avg, 1);

				newTrend.AddTrendItem(229, split_max, split_avg, split_min, (controller.recent_data[1] * 0.1), true);
			}

			if (controller.loggingDataForStatus[2].count > 0)
			{
				split_max = controller.loggingDataForStatus[2].max;
				split_max = Math.Round(split_max, 0);

				split_min = controller.loggingDataForStatus[2].min;
				split_min = Math.Round(split_min, 0);

				split_avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
				split_avg = Math.Round(split_avg, 0);

				newTrend.AddTrendItem(253, split_max, split_avg, split_min, 0, false);
			}

			// Clearing the buffer and restamping first_data_logging_time make this call the end of
			// one logging period. Calling it early cuts the period short.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = System.DateTime.Now;

			return newTrend;
		}

		/// <summary>
		/// In EPPlus, GetAddress takes the row first, so datum is a column index here. Each
		/// controller block spans columns datum to datum+4, which is why datum moves on by 5 after
		/// a successful write. Any exception returns false and leaves datum unchanged, though cells
		/// written before the failure stay on the sheet.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);
				datum += 5;
			}
			catch { return false; }

			return true;
		}

		/// <summary>
		/// The groups follow the same order and addresses as GetTrendDataItems. "lp" and "hp" each
		/// have a flagged and an unflagged item on the same address, and discharge has a single
		/// item on 253.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string name = controller.Name;
			ExcelTrendGroup result = new ExcelTrendGroup(name, new ExcelTrenditems[] {
				new ExcelTrenditems(Res2Str("lp"), new ExcelTrenditem[] {
						new ExcelTrenditem( Res2Str("setting"), 228, true ),
						new ExcelTrenditem( Res2Str("measure"), 228, false )
						}),
				new ExcelTrenditems(Res2Str("hp"), new ExcelTrenditem[] {
						new ExcelTrenditem( Res2Str("setting"), 229, true ),
						new ExcelTrenditem( Res2Str("measure"), 229, false )
						}),
				new ExcelTrenditems(Res2Str("discharge_temper"), 253)
				});
			return result;
		}

		/// <summary>
		/// Draws the header and borders for one block. Row 4 holds the controller name across all
		/// five columns. Row 5 holds "lp" over datum..datum+1 and "hp" over datum+2..datum+3. Row 6
		/// holds setting and measure labels. The last column is merged over rows 5-6 for the
		/// discharge label. Records start at row 7.
		/// </summary>
		private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int lineseek = 0;
			string address = string.Empty;

			lineseek = datum + 4;
			address = ExcelCellBase.GetAddress(4, datum, 4, lineseek);
			ws.Cells[address].Merge = true;

			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			lineseek = datum;
			++lineseek;
			address = ExcelCellBase.GetAddress(5, datum, 5, lineseek);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

			lineseek = datum + 2;
			// C# evaluates arguments left to right, so this range runs from column datum+2 to
			// datum+3.
			address = ExcelCellBase.GetAddress(5, lineseek, 5, ++lineseek);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

			//setting
			lineseek = datum;
			address = ExcelCellBase.GetAddress(6, lineseek);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			// Only the four setting and measure columns get this width. The discharge column keeps
			// its current width.
			ws.Column(lineseek).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++lineseek);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(lineseek).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++lineseek);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(lineseek).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++lineseek);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(lineseek).Width = 6.63;

			lineseek = datum + 4;
			address = ExcelCellBase.GetAddress(5, lineseek, 6, lineseek);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

			lineseek = datum + 4;
			// Draws the outer thin frame from row 4 to the last record row (6 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT) across the five columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, lineseek), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineseek), ExcelBorderStyle.Thin);

			lineseek = datum + 4;
			address = ExcelCellBase.GetAddress(5, datum, 5, lineseek);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			lineseek = datum;
			lineseek += 4;
			address = ExcelCellBase.GetAddress(6, datum, 6, lineseek);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			lineseek = datum;
			// Both increments make this columns datum+1..datum+2. The dotted lines on the left of
			// datum+1 and the right of datum+2 split setting from measure inside the "lp" and "hp"
			// pairs.
			address = ExcelCellBase.GetAddress(6, ++lineseek, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++lineseek);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			lineseek = datum;
			++lineseek;
			// The thin right edges on column datum+1, and on datum+3 below, separate "lp" from
			// "hp" and "hp" from discharge from row 5 down.
			address = ExcelCellBase.GetAddress(5, lineseek, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineseek);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			lineseek += 2;
			address = ExcelCellBase.GetAddress(5, lineseek, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineseek);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			//2. 레코드별 라인추가
			lineseek = datum + 4;
			// The loop stops one short, so the last record row gets no dotted line and keeps the
			// outer thin frame as its bottom edge.
			for (int Record = 0; Record < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; Record++)
			{
				address = ExcelCellBase.GetAddress(Record + 7, datum, Record + 7, lineseek);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes records into rows 7 onward: 228 guide and avg go in datum and datum+1, 229 in
		/// datum+2 and datum+3, and 253 avg only in datum+4. Records without bSet leave their cells
		/// blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. datum is a
		/// local copy, so moving it here does not affect the caller.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			string address = string.Empty;

			int lineseek = datum;
			++lineseek;

			if (logValues.ContainsKey(228))
			{
				LogValue[] tempValue = null;

				if (logValues.TryGetValue(228, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < DAILY_REPORT_TOTAL_RECORD_COUNT; Record++)
						{
							if (tempValue[Record].bSet)
							{
								address = ExcelCellBase.GetAddress(Record + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[Record].guide);

								address = ExcelCellBase.GetAddress(Record + 7, lineseek);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[Record].avg);
							}
						}
					}
				}
			}

			// This moves to the "hp" column pair, so lineseek again points at the measure column
			// next to it.
			datum += 2;
			lineseek = datum;
			++lineseek;

			if (logValues.ContainsKey(229))
			{
				LogValue[] tempValue = null;

				if (logValues.TryGetValue(229, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < DAILY_REPORT_TOTAL_RECORD_COUNT; Record++)
						{
							if (tempValue[Record].bSet)
							{
								address = ExcelCellBase.GetAddress(Record + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[Record].guide);

								address = ExcelCellBase.GetAddress(Record + 7, lineseek);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[Record].avg);
							}
						}
					}
				}
			}

			// The discharge column has only the average, so lineseek is not needed from here on.
			datum += 2;

			if (logValues.ContainsKey(253))
			{
				LogValue[] tempValue = null;

				if (logValues.TryGetValue(253, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < DAILY_REPORT_TOTAL_RECORD_COUNT; Record++)
						{
							if (tempValue[Record].bSet)
							{
								address = ExcelCellBase.GetAddress(Record + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[Record].avg);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Returns -1 for a null list. Otherwise it returns 3, with names in the same order as the
		/// addresses from GetTrendDataItemAddress.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return -1;

			items.Clear();
			items.Add(Res2Str("lp"));
			items.Add(Res2Str("hp"));
			items.Add(Res2Str("discharge_temper"));
			return items.Count();
		}

		public ushort GetTrendDataItemAddress(int index)
		{
			// Any index other than 0, 1 or 2, including a negative one, returns 65535.
			ushort address = 65535;

			if (index == 0) address = 228;
			else if (index == 1) address = 229;
			else if (index == 2) address = 253;
			return address;
		}

		public int GetPollingDataCount()
		{
			// These three methods return fixed values and do no polling or packet checking.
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
			// This matches the five 50-unit columns that PrintLogData draws, from leftOffset to
			// leftOffset + 250.
			return 250;
		}

		/// <summary>
		/// PageNo is compared with DAILY_REPORT_PAGE_COUNT while it is still 1-based, to pick the
		/// shorter final page. It is then made 0-based for the record offset, and 0 stays 0. For
		/// example, page 2 reads records from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. A missing
		/// key draws empty boxes for its column. A key with a null array draws nothing for that
		/// column. logValues must be non-null.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int top = 70;
			int width = GetPrintPageWidth();
			int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

			if (PageNo == DAILY_REPORT_PAGE_COUNT) recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			if (PageNo != 0) PageNo--;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, this.mSFAlignmentCenter);

			top += 30;
			DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, top, 100, 20, this.mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, top, 100, 20, this.mSFAlignmentCenter);
			// The discharge header is 40 tall, so it covers both the group row and the
			// setting/measure row.
			DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, top, 50, 40, this.mSFAlignmentCenter);

			top += 20;
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, this.mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, this.mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, this.mSFAlignmentCenter);

			top += 20;
			// y1 keeps the first record row so that each of the three columns starts drawing from
			// the same height.
			int y1 = top;
			if (logValues.ContainsKey(228))
			{
				LogValue[] tempValue = null;
				if (logValues.TryGetValue(228, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < recordCount; Record++)
						{
							// The array must reach index recordCount - 1 + PageNo *
							// DAILY_REPORT_RECORD_COUNT_PER_PAGE for the page being printed.
							if (tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
							{
								DrawTextWithRect(tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, this.mSFAlignmentCenter);
								DrawTextWithRect(tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
							}
							top += 20;
						}
					}
				}
			}
			else
			{
				for (int Record = 0; Record < recordCount; Record++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
					top += 20;
				}
			}

			top = y1;
			if (logValues.ContainsKey(229))
			{
				LogValue[] tempValue = null;
				if (logValues.TryGetValue(229, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < recordCount; Record++)
						{
							if (tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
							{
								DrawTextWithRect(tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, this.mSFAlignmentCenter);
								DrawTextWithRect(tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, this.mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
							}
							top += 20;
						}
					}
				}
			}
			else
			{
				for (int Record = 0; Record < recordCount; Record++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
					top += 20;
				}
			}

			top = y1;
			if (logValues.ContainsKey(253))
			{
				LogValue[] tempValue = null;
				if (logValues.TryGetValue(253, out tempValue))
				{
					if (tempValue != null)
					{
						for (int Record = 0; Record < recordCount; Record++)
						{
							if (tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
							{
								DrawTextWithRect(tempValue[Record + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, this.mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
							}
							top += 20;
						}
					}
				}
			}
			else
			{
				for (int Record = 0; Record < recordCount; Record++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
					top += 20;
				}
			}
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			// InitializeUI is called before the view is returned, so callers get a view that is
			// ready to use.
			BaseDetailView newView = new DV_RackControllerRack110CDUV365(controller, controller.Name);
			newView.InitializeUI();
			return newView;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			// The three labels and units (bar, bar, ℃) match the three values set in
			// UpdateUIForControllerItem.
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "bar", Res2Str("hp"), "bar", Res2Str("discharge_temper"), "℃", "", "", 3, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Reads words 228, 229 and 253 from the packet. The first uses the scale selector
		/// described below. Word 229 always uses 0.1 with one decimal, so a raw 152 shows as
		/// "15.2bar". Word 253 is shown as a whole number.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			short tempValue = 0;

			tempValue = CalAddress.mGetConverterAddrToInt16(packet, 228);
			double DoubleValue;
			// packet[96] is the low byte of word 46, so it is the same scale selector that
			// TrendDataLogging reads as recent_data[46]. For example, a raw 150 shows as "1.50bar"
			// when it is 0 and "15.0bar" otherwise.
			if (packet[96] == 0)
			{
				DoubleValue = tempValue * 0.01;
				item.Value1Current = string.Format("{0:F2}bar", DoubleValue);
			}
			else
			{
				DoubleValue = tempValue * 0.1;
				item.Value1Current = string.Format("{0:F1}bar", DoubleValue);
			}

			tempValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
			DoubleValue = tempValue * 0.1;
			item.Value2Current = string.Format("{0:F1}bar", DoubleValue);

			// Value 3 is shown only while stored word 48 is nonzero, the same gate
			// TrendDataLogging uses for slot 2. This reads controller.recent_data, not the
			// incoming packet.
			if (controller.recent_data[48] == 0)
			{
				item.IsShowValue3 = false;
			}
			else
			{
				tempValue = CalAddress.mGetConverterAddrToInt16(packet, 253);
				item.Value3Current = string.Format("{0}℃", tempValue);
				item.IsShowValue3 = true;
			}

			// The flags are copied from the controller rather than decoded from this packet.
			// IsConnected is set on every update, and NoReplyForControllerItem handles the item
			// when there is no reply.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan drawing is handed entirely to FPP_RK110CDUV361001's shared instance.
			FPP_RK110CDUV361001.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Passes address 222 and bRun, with the localized label and the "Run"/"Stop" texts, to
			// the shared XProtocolManager's ChangeBit.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// The body is empty, so a clock-set request does nothing for this controller.
		/// </summary>
		public void SetClock(Controller controller)
		{

		}
	}
}
