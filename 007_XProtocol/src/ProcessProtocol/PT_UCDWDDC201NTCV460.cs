/*
 * Implements the protocol hooks for one controller type with two temperature channels. It decodes
 * status bytes of a received packet into running, warning and alarm states, and accumulates both
 * temperatures into min/max/average trend windows. It also lays out daily reports on an Excel
 * sheet or a printed page and turns setting changes into readable messages. TrendDataLogging must
 * run once per sample before SummaryTrendData, which reads the controller's shared
 * loggingDataForStatus slots 0 and 1 and then clears them. Trend, report and print code all name
 * the two channels by addresses 221 and 222, so those numbers must stay in step across methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Declares no instance fields of its own; every method works on the Controller passed in, so
	/// the one instance serves every controller of this type.
	/// </summary>
	class PT_UCDWDDC201NTCV460 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// volatile so the unlocked null check in Instance sees a fully constructed object
		/// published by another thread.
		/// </summary>
		private static volatile PT_UCDWDDC201NTCV460 _instance = null;
		private static object syncRoot = new Object();

		public static PT_UCDWDDC201NTCV460 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					// Second test inside the lock stops two threads that both saw null from each
					// creating an instance.
					if (_instance == null)
						_instance = new PT_UCDWDDC201NTCV460();
				}
			}

			return _instance;
		}

		public PT_UCDWDDC201NTCV460() { }

		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			// Cleared first so alarms from an earlier call are dropped and the fixed keys below
			// cannot meet old entries, which would make Add throw.
			items.Clear();

			// Byte 44 bits 0–7 map to keys 0–7 and byte 43 bits 0–3 to keys 8–11. Example:
			// data[44] = 0x05 and data[43] = 0x04 give keys 0, 2 and 10 and a return value of 3.
			if ((data[44] & 1) > 0) items.Add(0, Res2Str("temper_sensor_alarm"));
			if ((data[44] & 2) > 0) items.Add(1, Res2Str("fan_alarm"));
			if ((data[44] & 4) > 0) items.Add(2, Res2Str("alarm_comp"));
			// The label for bit 3 comes from the stored frame in recent_data[47], not from data: 0
			// there gives the RP text, anything else the OP text.
			if ((data[44] & 8) > 0) items.Add(3, controller.recent_data[47] == 0 ? Res2Str("alarm_rp") : Res2Str("op_alarm"));
			if ((data[44] & 16) > 0) items.Add(4, Res2Str("defrost_water_pump_alarm"));
			if ((data[44] & 32) > 0) items.Add(5, Res2Str("lp_alarm"));
			if ((data[44] & 64) > 0) items.Add(6, Res2Str("alarm_low_temper"));
			if ((data[44] & 128) > 0) items.Add(7, Res2Str("alarm_high_temper"));

			if ((data[43] & 1) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
			if ((data[43] & 2) > 0) items.Add(9, Res2Str("lp_unstable"));
			if ((data[43] & 4) > 0) items.Add(10, Res2Str("hp_alarm"));
			if ((data[43] & 8) > 0) items.Add(11, Res2Str("int_alarm"));

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Only bit 0 of byte 42 decides; the other bits of that byte are ignored.
			if ((data[42] & 0x01) > 0)
				return true;

			return false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Tests whole bytes, so any set bit in byte 43 or 44 counts as a warning, not only the
			// bits CheckWarningData names.
			if (data[43] > 0 || data[44] > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Adds one sample per channel: slot 0 takes recent_data[21] and slot 1 recent_data[22],
		/// each scaled by 0.1, so a raw 235 is logged as 23.5.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			// 냉수 온도
			double readValue = controller.recent_data[21] * 0.1;
			// count 0 marks an empty window, as after ClearLoggingBuffer, so the first sample
			// seeds max, min and sum instead of being compared with leftover values.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = readValue;
				controller.loggingDataForStatus[0].min = readValue;
				controller.loggingDataForStatus[0].sum = readValue;
			}
			else
			{
				if (readValue > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = readValue;

				if (readValue < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = readValue;

				controller.loggingDataForStatus[0].sum += readValue;
			}

			// count rises on every call and is the divisor SummaryTrendData uses for the average.
			controller.loggingDataForStatus[0].count++;

			// 온수 온도
			readValue = controller.recent_data[22] * 0.1;
			if (controller.loggingDataForStatus[1].count == 0)
			{
				controller.loggingDataForStatus[1].max = readValue;
				controller.loggingDataForStatus[1].min = readValue;
				controller.loggingDataForStatus[1].sum = readValue;
			}
			else
			{
				if (readValue > controller.loggingDataForStatus[1].max)
					controller.loggingDataForStatus[1].max = readValue;

				if (readValue < controller.loggingDataForStatus[1].min)
					controller.loggingDataForStatus[1].min = readValue;

				controller.loggingDataForStatus[1].sum += readValue;
			}

			controller.loggingDataForStatus[1].count++;
		}

		/// <summary>
		/// Closes the current logging window: each channel with samples becomes one trend item
		/// keyed 221 or 222, then the buffer is emptied and the window start time reset.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems items = new TrendLogItems(controller);

			// A channel with no samples adds no item, which also keeps the average from dividing
			// by zero.
			if (controller.loggingDataForStatus[0].count > 0)
			{
				max = controller.loggingDataForStatus[0].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[0].min;
				min = Math.Round(min, 1);
				// Example: samples 23.5 and 24.1 give 47.6 / 2 = 23.8; max, min and average are
				// each rounded to one decimal.
				avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				avg = Math.Round(avg, 1);

				// The fourth value passed comes from recent_data[0] for 221 and recent_data[17]
				// for 222, scaled by 0.1, which are other slots than the ones TrendDataLogging
				// samples.
				items.AddTrendItem(221, max, avg, min, controller.recent_data[0] * 0.1, true);
			}

			if (controller.loggingDataForStatus[1].count > 0)
			{
				max = controller.loggingDataForStatus[1].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[1].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
				avg = Math.Round(avg, 1);

				items.AddTrendItem(222, max, avg, min, controller.recent_data[17] * 0.1, true);
			}

			// Because the buffer is cleared here, a second call before any new TrendDataLogging
			// returns no items.
			controller.ClearLoggingBuffer();

			controller.first_data_logging_time = DateTime.Now;

			return items;
		}
		
		/// <summary>
		/// Writes this controller's block of four worksheet columns starting at column datum, then
		/// moves datum past it so the next block starts right after. Any exception is swallowed and
		/// reported as false, and datum then stays unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				// ucdw 제어기의 경우만 일단 임시
				ExcelBaseLayoutForUCDW201_20Daily(ws, datum, controller.Name);
				ExcelPrintDataForUCDW201_20Daily(ws, datum, log);

				datum += 4;
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The true/false flag is the only thing telling a group's setting entry from its measure
		/// entry, since both share the group's address.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string groupName = controller.Name;
			ExcelTrendGroup group;
			ExcelTrenditems[] items = new ExcelTrenditems[2]
			{
				new ExcelTrenditems(Res2Str("temper"),
					new ExcelTrenditem[]
					{
						new ExcelTrenditem(Res2Str("setting"), 221, true),
						new ExcelTrenditem(Res2Str("measure"), 221, false)
					}),

				new ExcelTrenditems(Res2Str("defrost_temper"),
					new ExcelTrenditem[]
					{
						new ExcelTrenditem(Res2Str("setting"), 222, true),
						new ExcelTrenditem(Res2Str("measure"), 222, false)
					})
			};

			group = new ExcelTrendGroup(groupName, items);

			return group;
		}

		/// <summary>
		/// EPPlus GetAddress takes row before column, so datum and the variable named row are
		/// column numbers here: the block spans columns datum..datum+3, with the name in row 4,
		/// group titles in row 5, setting/measure labels in row 6 and one record per row from row
		/// 7.
		/// </summary>
		private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int row = 0;
			string cell = string.Empty;

			//측정:이름
			row = (datum + 3);
			// Name cell: row 4 merged across columns datum to datum+3.
			cell = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[cell].Merge = true;
			SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// 측정:냉온수 온도
			row = datum;
			row = row + 1;
			// First group title covers columns datum and datum+1 of row 5.
			cell = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[cell].Merge = true;
			SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			int col = 5;
			row = row + 1;
			// Arguments evaluate left to right, so the from-column is datum+2 and row becomes
			// datum+3 before it is read as the to-column.
			cell = ExcelCellBase.GetAddress(col, row, 5, row = row + 1);
			ws.Cells[cell].Merge = true;
			SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

			// 시간
			row = datum;
			cell = ExcelCellBase.GetAddress(6, row);
			SetExcelText(ws, cell, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			// ws.Column takes a column index, so each of the four label columns gets the same
			// width as its label is written.
			ws.Column(row).Width = 6.63;
			cell = ExcelCellBase.GetAddress(6, row = row + 1);
			SetExcelText(ws, cell, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(row).Width = 6.63;

			cell = ExcelCellBase.GetAddress(6, row = row + 1);
			SetExcelText(ws, cell, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(row).Width = 6.63;

			cell = ExcelCellBase.GetAddress(6, row = row + 1);
			SetExcelText(ws, cell, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(row).Width = 6.63;

			// Line
			row = (datum + 3);
			// Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over the block's
			// four columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

			row = (datum + 3);
			cell = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;		// 온도는 상하만 Thin으로
			ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			row = datum;
			row = row + 3;
			cell = ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// HSplit
			row = datum;
			row = row + 1;
			// Dotted left and right borders on the middle columns datum+1 and datum+2 from row 6
			// down split setting from measure in each group; row is advanced inside the argument
			// list as above.
			cell = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row = row + 1);
			ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			//측정:H스플릿 인위적으로 처리
			row = datum;
			row++;
			// Setting the right edge of column datum+1 to thin from row 5 down replaces the dotted
			// border there, so the line between the two groups is thin.
			cell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// VSplit
			char c = Convert.ToChar(datum + 3);
			// One fewer than the record count: dotted lines go under every data row but the last,
			// whose bottom is the thin outline.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, c);
				ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// For record j the setting (guide) and measured average (avg) go in row j + 7, the rows
		/// the layout method outlines. Records without bSet are skipped and their cells stay blank.
		/// </summary>
		private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			int row = 0;
			string cell = string.Empty;

			row = datum;
			row++;

			// Channel 221 fills columns datum and datum+1. The array must hold at least
			// DAILY_REPORT_TOTAL_RECORD_COUNT entries or indexing throws, which ExcelPrintData
			// reports as false.
			if (logValues.ContainsKey(221))
			{
				LogValue[] value = null;

				if (logValues.TryGetValue(221, out value))
				{
					if (value != null)
					{
						for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
						{
							if (value[j].bSet)
							{
								cell = ExcelCellBase.GetAddress(j + 7, datum);
								SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
								cell = ExcelCellBase.GetAddress(j + 7, row);
								SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
							}
						}
					}
				}
			}

			// Moving the local datum by 2 puts channel 222 in columns datum+2 and datum+3; the
			// caller's datum is not touched because it was passed by value.
			datum += 2;
			row = datum + 1;

			if (logValues.ContainsKey(222))
			{
				LogValue[] value = null;

				if (logValues.TryGetValue(222, out value))
				{
					if (value != null)
					{
						for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
						{
							if (value[j].bSet)
							{
								cell = ExcelCellBase.GetAddress(j + 7, datum);
								SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
								cell = ExcelCellBase.GetAddress(j + 7, row);
								SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The order of names must match GetTrendDataItemAddress: index 0 is address 221, index 1
		/// is 222.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			items.Add(Res2Str("temper"));
			items.Add(Res2Str("defrost_temper"));

			return items.Count();
		}


		public ushort GetTrendDataItemAddress(int index)
		{
			// 0xFFFF is what any index other than 0 or 1 gets.
			ushort address = 0xFFFF;

			switch (index)
			{
				case 0:
					address = 221;
					break;
				case 1:
					address = 222;
					break;

			}

			return address;
		}

		/// <summary>
		/// Builds the log text for a changed setting, mostly "name changed : value+unit", with some
		/// addresses replacing the number by a word. Addresses not listed return an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string controllingMessage = string.Empty;

			switch (address)
			{
				case 200: // temper_cool_stop, 냉수온도 낮을때 압축기 정지 (푸즈 타입 범용 냉동기)
				case 201: // temper_cool_run, 냉수온도 높을때 압축기 구동 (푸즈 타입 범용 냉동기)
				case 204: // temper_warm_stop, 온수온도 낮을때 압축기 정지 (푸즈 타입 범용 냉동기)
				case 212: // temper_defrost_fan, 제상팬 온도 (핫가스 타입)
				case 214: // temper_cool_low, 냉수온도 낮을때 냉수+온수제상 동시 사용시 설정 (핫가스 타입)
				case 217: // temper_defrost, 제상온수 온도 (푸즈 타입 범용 냉동기)
				case 218: // temp_overheat_alram, 제상온수 과온 차압 설정 (푸즈 타입 범용 냉동기)
					controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 202: // tw_h_diff, 냉수온도 높을때 차압설정 (푸즈 타입 범용 냉동기)
				case 205: // tw_l_diff, 냉수온도 낮을때 차압설정 (푸즈 타입 범용 냉동기)
				case 206: // tr_off_diff, 냉매압력 차압설정 (푸즈 타입 범용 냉동기)
				case 215: // tdw_low_diff, 제상온수온도 낮을때 차압 (푸즈 타입 범용 냉동기) 
				case 223: // tw_defrost_run, 제상온수 ON온도 (푸즈 타입 범용 냉동기)
					// For these addresses 0 is shown as the "unused" text instead of a number.
					if (value == 0.0)
						controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 207: // temp_oil_pre_diff, 유압차압 설정 (핫가스 타입)
				case 208: // temp_oil_diff, 유압차압 설정 - 범용타입, 핫가스 타입 (유압 센서가 없으면 사용 안함 -> 일단은 사용으로 유지)
					// Here 1.9 is shown as "unused"; the test is exact double equality, so the
					// value must arrive with the same binary value as the literal.
					if (value == 1.9)
						controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 203:
					if (value == 0.0)
						controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("set_defrost"));
					else
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				
				case 216: // ncheck, 냉수 순환 확인 사용 (푸즈 타입 범용 냉동기)
					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("stop") : Res2Str("run"));
					break;

				case 209: // deformode, 제상방식 설정 (핫가스 타입)
					// 0 is natural, 1 heater, and any other value water defrosting.
					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
						value == 0 ? Res2Str("natural") :
						value == 1 ? Res2Str("heater") : Res2Str("water_defrosting"));
					if (value == 2)
						controllingMessage = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting"));
					break;

				case 210: // iMode, 운전 모드 (핫가스 타입)
					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
					break;

				case 211: // operation_delay, 운전 지연시간 설정 (핫가스 타입)
					// With 0 the text depends on recent_data[13]: 0 there gives "unused", anything
					// else "LP".
					if (value == 0)
					{
						if (controller.recent_data[13] == 0)
							controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else
							controllingMessage = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
					}
					else
					{
						// Up to 59 the value is seconds; above that it counts minutes from 60, so
						// 60 shows 1 minute and 61 shows 2.
						if (value <= 59)
							controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
						else
							controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
					}
					break;

				case 213: // operation_delay, 냉수펌프 정지지연시간 (핫가스 타입)
					// Same seconds/minutes split as address 211: 45 shows 45 seconds, 62 shows 3
					// minutes.
					if (value <= 59)
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
					else
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
					break;

				case 243: // xRtuSetBitReverse, 냉매 사이클에서 COOLING/HEAING PROP 처리
				case 244: // xRtuSetBitReverse, 냉매 사이클에서 CTRL_RECORD/DEF_RECORD 처리
					// Values 0–3 pick a label; any other value leaves the text empty, so the
					// message ends after the colon.
					if (value == 0)
						controllingMessage = Res2Str("cooling_prop");
					else if (value == 1)
						controllingMessage = Res2Str("heating_prop");
					else if (value == 2)
						controllingMessage = Res2Str("control_temper_record");
					else if (value == 3)
						controllingMessage = Res2Str("defrost_temper_record");

					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), controllingMessage);
					break;

				case 245: // xRtuSetBitReverse, 냉매 사이클에서 HOT_SELECT 처리
				case 246: // xRtuSetBitReverse, 냉매 사이클에서 HOT_SELECT 처리
						controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 247:
					if (value == 0)
						controllingMessage = Res2Str("rp");
					else
						controllingMessage = "OP";

					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), controllingMessage);
					break;

				case 248:
					if (value == 0)
						controllingMessage = "INT";
					else
						controllingMessage = Res2Str("defrost");

					controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), controllingMessage);
					break;
			}

			return controllingMessage;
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
			// Four 50-unit columns, setting and measure for each of the two channels; PrintLogData
			// uses it as the width of the controller-name row.
			return (50 * 4);
		}

		/// <summary>
		/// Header rows stack downward from top 70: the name row is 30 high, group titles sit at
		/// 100, setting/measure labels at 120 in 50-wide cells, and values start at 140.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			// ucdw 제어기의 경우만 일단 임시
			int topOffset = 70;
			int itemWidth = GetPrintPageWidth();

			//
			// Header
			//

			// Header : Controller Name
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, itemWidth, 30, mSFAlignmentCenter);
			topOffset += 30;

			// Header : Temp, Defrost Temp
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

			// Header : Settings, Measure
			topOffset += 20;
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

			//
			// Value Print
			//
			topOffset += 20;

			bool bDouble = false;

			// Value - Temperature
			bDouble = true;
			PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, bDouble, PageNo);
			// bDouble true makes an item take two 50-wide columns, so the next item starts 100
			// further right, under its own group title.
			leftOffset += (bDouble == true ? 100 : 50);

			// Value - Defrost Temperature
			bDouble = true;
			PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, bDouble, PageNo);
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView view;

			view = new DV_UCDWDDC201NTCV460(controller, controller.Name);
			// InitializeUI runs before returning, so the caller receives a ready view.
			view.InitializeUI();

			return view;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", Res2Str("defrost_temper"), "0℃", string.Empty, string.Empty, string.Empty, string.Empty, 2, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			// The temperatures are 16-bit tenths with the high byte at the lower index, so bytes
			// are swapped into buf before BitConverter reads it on a little-endian host. Example:
			// packet[45] = 0x00, packet[46] = 0xEB gives 235, shown as 23.5℃; 0xFF, 0xF6 gives
			// -10, shown as -1.0℃.
			byte[] buf = new byte[2];
			short value = 0;

			// Values
			buf[0] = packet[46]; //냉수동시값
			buf[1] = packet[45]; //냉수만 값
			value = BitConverter.ToInt16(buf, 0);
			item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

			// The second value shows only when packet[36] is nonzero; otherwise it is hidden and
			// Value2Current keeps its earlier text.
			if ((packet[36] > 0))
			{
				item.IsShowValue2 = true;
				buf[0] = packet[48]; //온수동시값
				buf[1] = packet[47]; //온수만 값
				value = BitConverter.ToInt16(buf, 0);
				item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
			}
			else
			{
				item.IsShowValue2 = false;
			}

			// Status
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Address 219 is written through XProtocolManager, with bRun choosing between the
			// "Run" and "Stop" texts.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
			DateTime now = DateTime.Now;

			// Six values start at address 228 in the order year, month, day, hour, minute, second,
			// with the year sent as its offset from 2000.
			byte[] message = GetFC16Packet(controller.ID, 228, new[] { now.Year - 2000, now.Month, now.Day, now.Hour, now.Minute, now.Second });

			// Nothing is sent when no packet could be built.
			if (message == null) return;

			XProtocolManager.Instance().SetCommandForController(controller, message, message.Length);
		}
	}
}
