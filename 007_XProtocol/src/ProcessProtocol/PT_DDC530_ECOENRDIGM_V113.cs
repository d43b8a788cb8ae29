/*
 * Describes one controller model to the polling framework. It sets which register blocks to read,
 * how to check and buffer the replies, and how to turn alarm and status words into flags and text.
 * It also shows, logs, exports and prints eight measured values. The constructor fixes two polling
 * blocks and an ordered list of measurement items, and that order sets each value's trend index,
 * Excel column and print column in every method below. Register addresses are absolute, and
 * buffered words are reached as address minus 200 because the first block starts at 200. Writes go
 * out through XProtocolManager for the run bit and a seven-word clock block.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Drawing;
using System.Windows;
using DynamicDataDisplay;
using DynamicDataDisplay.Markers;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Process-protocol handler reached only through Instance(). It keeps no per-controller state,
	/// so one object serves every controller, and all readings come from the Controller and byte
	/// arrays passed in.
	/// </summary>
	public class PT_DDC530_ECOENRDIGM_V113 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region Sigleton pattern for single instance
		/// <summary>
		/// volatile so that the second null check in Instance() sees a fully published object from
		/// another thread.
		/// </summary>
		private static volatile PT_DDC530_ECOENRDIGM_V113 _instance = null;
		private static object syncRoot = new object();
		/// <summary>
		/// Double-checked locking: the unlocked check avoids taking syncRoot once the instance
		/// exists, and the locked check stops two threads that both saw null from building two
		/// instances.
		/// </summary>
		public static PT_DDC530_ECOENRDIGM_V113 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_DDC530_ECOENRDIGM_V113();
				}
			}
			return _instance;
		}
		#endregion
	

		#region Mandatory Methods
		/// <summary>
		/// Private so Instance() is the only way in. Block 1 reads registers 200–299 and block 2
		/// reads 300–346, 147 words in all, which is why recent_data[address - 200] covers both
		/// blocks in the methods below.
		/// </summary>
		private PT_DDC530_ECOENRDIGM_V113()
		{
			_polling = new List<PollingItem>();
			_polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 100 });
			_polling.Add(new PollingItem() { Index = 2, Function = 0x03, StartAddress = 300, Quantity = 47 });

			_mi = new List<MeasurementItem>();
			// Measurement order here is the column order everywhere. TrendDataLogging and
			// SummaryTrendData pass the list position as the trend index, and the Excel and print
			// code step across columns in this order. All items have UseSettingValue false, so
			// each takes one column and SettingAddress is never read.
			_mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("temper"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 220, Name = "CO₂", Unit = "ppm", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 228, Name = "VOC", Unit = "level", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 224, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 225, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
			_mi.Add(new MeasurementItem() { Address = 226, Name = "PM10", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });

			// The raw register is scaled by 0.1, so a raw 235 is logged as 23.5 ℃. This is also
			// the only item whose logging depends on a status bit in TrendDataLogging.
			_mi.Add(new MeasurementItem() { Address = 209, Name = Res2Str("supply_water_temperature"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
		}

		/// <summary>
		/// Builds the event-log text for a write to a register, with address choosing how value is
		/// worded. An address not listed, or a value its branch does not cover, yields an empty
		/// string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strRet = string.Empty;
			switch (address)
			{
				// Plain numeric settings: the name, the changed text, then value and unit, so
				// value 22.5 with unit ℃ reads as "<name> <changed> : 22.5℃".
				case 253:
				case 254:
				case 255:
				case 256:
				case 257:
				case 258:
				case 259:
				case 260:
				case 261:
				case 270: // heating : A1
				case 274: // mode : B1
				case 310: 
				case 311: 
				case 312: 
				case 313: //Heating1 : A1, mode : B1
				case 322:
				case 323:
				case 324:
				case 325:
				case 326:
				case 327:
				case 328:
				case 329:
				case 341:
					strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Numeric settings where 0 is shown as the unused text instead of a number.
				case 267:
				case 268:
				case 269:
				case 279:
				case 280:
				case 281:
				case 282:
				case 283:
				case 284:
				case 285:
				case 286:
				case 287:
				case 294:
				case 295:
				case 318:
				case 319:
				case 320:
				case 321:
				case 331: //PUMP BEST A1  PUMP BEST B1
				case 332:
				case 333:
				case 334://Damper High A1 Damper High B1
				case 335:
				case 336:
				case 337:/* ECO/FCU */
				case 338:
				case 339:
				case 340:
				case 342:
				case 343:
				case 344:
				case 345:
				case 346:
					//사용안함일때
					//<번역대상언어="ko-KR">~ 변경 : 사용안함</번역대상언어>
					if (value == 0)
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Here the unused text is keyed to the value -21 instead of 0, and every other
				// value, including 0, is shown as a number.
				case 292: /*Cooling+Heating A1  Cooling+Heating B1 */
				case 293:
					if (value == -21)
						//<번역대상언어="ko-KR">~ 변경 : 사용안함</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Three-way mode: 0 unused, 1 manual, 2 auto; any other value leaves the string
				// empty.
				case 262:
				case 263:
				case 264:
					if (value == 0)
						//<번역대상언어="ko-KR">~ 변경 : 사용안함</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						//<번역대상언어="ko-KR">~ 변경 : 수동</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else if (value == 2)
						//<번역대상언어="ko-KR">~ 변경 : 자동</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;
				case 265:
					if (value == 0)
						//<번역대상언어="ko-KR">~ 변경 : 냉방</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 1)
						//<번역대상언어="ko-KR">~ 변경 : 난방</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					break;
				// 0 and 1 show the literal ECO and FCU labels, which are not passed through
				// Res2Str.
				case 271:
					if (value == 0)
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECO");
					else if (value == 1)
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "FCU");
					else if (value == 2)
						//<번역대상언어="ko-KR">~ 변경 : 복합</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("complexity"));
					break;
				case 272:
					if (value == 0)
						//<번역대상언어="ko-KR">~ 변경 : 사용안함</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						//<번역대상언어="ko-KR">~ 변경 : 사용함</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				// Selects what the item follows: 0 unused, 1 temperature, 2 humidity, 3 FCU.
				case 314:
				case 315:
				case 316:
				case 317:
					if (value == 0)
						//<번역대상언어="ko-KR">~ 변경 : 사용안함</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						//<번역대상언어="ko-KR">~ 변경 : 온도</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 2)
						//<번역대상언어="ko-KR">~ 변경 : 습도</번역대상언어>
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
					else if (value == 3)
						strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "FCU");
					break;

				default:
					break;
			}

			return strRet;
		}

		/// <summary>
		/// Fills items with one localized text per set alarm bit in registers 247 and 248 and
		/// returns how many were added, or -1 when items is null. Keys 0–23 are fixed per bit so
		/// callers can tell alarms apart. Clearing first keeps Add from throwing on a key left from
		/// an earlier call.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;

			items.Clear();

			// Register 247 uses bit 0 and bits 4–15, and bits 1–3 add nothing. For example, 0x0011
			// sets bits 0 and 4 and adds keys 0 and 1.
			int pos = 247;
			int val = CalAddress.mGetConverterAddrToUInt16(data, pos);

			// Supply Water Temperature Alarm
			if ((val & 0x0001) > 0) items.Add(0, Res2Str("supply_water_temperature_alarm"));
			if (((val >> 4) & 0x0001) > 0) items.Add(1, Res2Str("pump_alarm"));
			if (((val >> 5) & 0x0001) > 0) items.Add(2, Res2Str("cooling_alarm"));
			if (((val >> 6) & 0x0001) > 0) items.Add(3, Res2Str("heating_alarm"));
			if (((val >> 7) & 0x0001) > 0) items.Add(4, Res2Str("fcu_alarms"));
			if (((val >> 8) & 0x0001) > 0) items.Add(5, Res2Str("dehumi_alarm"));
			if (((val >> 9) & 0x0001) > 0) items.Add(6, Res2Str("halon_alarm"));
			if (((val >> 10) & 0x0001) > 0) items.Add(7, Res2Str("alarm_low_temper"));
			if (((val >> 11) & 0x0001) > 0) items.Add(8, Res2Str("alarm_high_temper"));
			if (((val >> 12) & 0x0001) > 0) items.Add(9, Res2Str("low_humi_alarm"));
			if (((val >> 13) & 0x0001) > 0) items.Add(10, Res2Str("high_humi_alarm"));
			if (((val >> 14) & 0x0001) > 0) items.Add(11, Res2Str("ventilation_alarm"));
			if (((val >> 15) & 0x0001) > 0) items.Add(12, Res2Str("iaq07_sensor"));

			// Register 248 uses bits 0–10 for sensor communication and the air-quality limit
			// alarms, with keys continuing from 13.
			pos = 248;
			val = CalAddress.mGetConverterAddrToUInt16(data, pos);

			if ((val & 0x0001) > 0) items.Add(13, Res2Str("iaq07_sensor_communication"));
			if (((val >> 1) & 0x0001) > 0) items.Add(14, Res2Str("voc_min"));
			if (((val >> 2) & 0x0001) > 0) items.Add(15, Res2Str("voc_max"));
			if (((val >> 3) & 0x0001) > 0) items.Add(16, Res2Str("co2_lower_limit"));
			if (((val >> 4) & 0x0001) > 0) items.Add(17, Res2Str("co2_upper_limit"));
			if (((val >> 5) & 0x0001) > 0) items.Add(18, Res2Str("pm10_min"));
			if (((val >> 6) & 0x0001) > 0) items.Add(19, Res2Str("pm10_max"));
			if (((val >> 7) & 0x0001) > 0) items.Add(20, Res2Str("pm25_min"));
			if (((val >> 8) & 0x0001) > 0) items.Add(21, Res2Str("pm25_max"));
			if (((val >> 9) & 0x0001) > 0) items.Add(22, Res2Str("pm100_min"));
			if (((val >> 10) & 0x0001) > 0) items.Add(23, Res2Str("pm100_max"));

			return items.Count();
		}

		/// <summary>
		/// Running is bit 1 (mask 0x02) of the second byte of register 251, the register that
		/// RunControl writes with ChangeBit.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
		{
			int pos = CalAddress.mGetConverterAddressPos(251);
			if ((data[pos + 1] & 0x0002) > 0)
				return true;
			return false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Any nonzero byte across the four bytes of registers 247 and 248 counts as a warning,
			// so bits that CheckWarningData gives no text still raise this flag.
			int pos = CalAddress.mGetConverterAddressPos(247);
			if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
				return true;
			return false;
		}
		/// <summary>
		/// Adds one sample per measurement item to the controller's trend buffers. index is the
		/// item's list position and stays in step with colCount in SummaryTrendData.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			int index = 0;

			foreach (var mi in _mi)
			{
				// Items with CheckUsing are sampled only while the register at UseAddress holds
				// UseValue.
				if (mi.CheckUsing)
				{
					if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
					{
						AccumTrend(controller, (mi.Address) - 200, mi.Multiply, index);
					}
				}
				else if (mi.Address == 228)
				{
					// VOC spans registers 228–229 and is read as a 32-bit value in CDAB word
					// order, so it is passed as a finished value with no Multiply scaling.
					AccumTrend_Value(controller, CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 200, 228), index);
				}
				else if (mi.Address == 209)
				{
					// recent_data index 73 is register 273. Supply water temperature is sampled
					// only while bit 0 of that word is set.
					if ((controller.recent_data[(73)] & 0x0001) > 0)
						AccumTrend(controller, (mi.Address) - 200, mi.Multiply, index);
				}
				else
				{
					AccumTrend(controller, (mi.Address) - 200, mi.Multiply, index);
				}

				// Incremented for every item, including skipped ones, so trend indexes never shift
				// with these conditions.
				index++;
			}

		}

		/// <summary>
		/// Turns the samples gathered by TrendDataLogging into one entry per item. It then clears
		/// the buffer and restarts the window time, so each call summarizes only the samples taken
		/// since the previous call.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			var items = new TrendLogItems(controller);

			int colCount = 0;
			foreach (var mi in _mi)
			{
				// With UseSettingValue, the setting register is scaled by 0.1 and passed along;
				// every item here is false, so 0 is passed.
				StatTrendData(controller, items, mi.Address, colCount, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
				colCount++;
			}
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return items;
		}

		/// <summary>
		/// Draws one controller's block into the daily sheet starting at column datum. On success
		/// it moves datum past the columns used: one per item and two for items with a setting
		/// value, which gives eight here. An exception from drawing returns false before datum is
		/// moved.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintDataForDaily(worksheet, datum, log);
				foreach (var mi in _mi)
				{
					if (mi.UseSettingValue)
						datum += 2;
					else
						datum += 1;
				}
			} catch
			{ return false;}

			return true;
		}

		/// <summary>
		/// Lists the export columns per item: a measure column, plus a setting column when
		/// UseSettingValue is set, both keyed by the item's address and in _mi order.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			ExcelTrendGroup items = new ExcelTrendGroup();
			items.GroupTitle = controller.Name;

			ExcelTrenditems intemItems = null;
			foreach (var mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					intemItems = new ExcelTrenditems(mi.Name, 
						new ExcelTrenditem(Res2Str("measure"), mi.Address, false), 
						new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
				}
				else
				{
					intemItems = new ExcelTrenditems(mi.Name,
						new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
				}
				items.list.Add(intemItems);
			}
			return items;
		}

		/// <summary>
		/// Draws the header and grid for one controller, with rows fixed and columns starting at
		/// datum. Row 4 holds the merged controller name, row 5 the item names and row 6 the
		/// setting/measure labels. Rows 7 onward hold one row per daily record, matching where
		/// DrawCellData writes.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int startLine;
			string strDrawing = string.Empty;

			// totalRow is the offset of the last column, not a count. Eight one-column items give
			// 8, minus one gives 7, so with datum 3 the block spans columns 3 to 10.
			int totalRow = 0;
			foreach (var mi in _mi)
			{
				totalRow += mi.UseSettingValue ? 2 : 1;
			}
			totalRow--;

			startLine = datum + totalRow;
			strDrawing = ExcelCellBase.GetAddress(4, datum, 4, startLine);
			ws.Cells[strDrawing].Merge = true;

			SetExcelText(ws, strDrawing, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			startLine = datum;
			foreach (var mi in _mi)
            {
				// Arguments are evaluated left to right, so the start column is the current one
				// and ++startLine makes the end column the next one for a two-column item. The
				// trailing increment then moves past it.
				strDrawing = ExcelCellBase.GetAddress(5, startLine, 5, mi.UseSettingValue ? ++startLine : startLine);
				ws.Cells[strDrawing].Merge = true;
				SetExcelText(ws, strDrawing, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
				startLine++;
			}

			startLine = datum;
			foreach (var mi in _mi)
            {
				if (mi.UseSettingValue)
				{
					// For items with both columns, the setting label sits in the first column and
					// the measure label in the second.
					strDrawing = ExcelCellBase.GetAddress(6, startLine);
					SetExcelText(ws, strDrawing, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
					// startLine is a column number in this method, so this sets that column's
					// width.
					ws.Column(startLine).Width = 9.0;
					startLine++;
				}
				strDrawing = ExcelCellBase.GetAddress(6, startLine);
				SetExcelText(ws, strDrawing, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
				ws.Column(startLine).Width = 9.0;
				startLine++;
			}

			startLine = datum + totalRow;
			// Outer thin box from row 4 down to the last record row, 6 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT, across all of the controller's columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, startLine), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startLine), ExcelBorderStyle.Thin);

			startLine = datum + totalRow;
			strDrawing = ExcelCellBase.GetAddress(5, datum, 5, startLine);
			ws.Cells[strDrawing].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[strDrawing].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			startLine = datum;
			startLine += totalRow;
			strDrawing = ExcelCellBase.GetAddress(6, datum, 6, startLine);
			ws.Cells[strDrawing].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// Dotted right edge down the first column, from row 6 to the last record row.
			startLine = datum;
			strDrawing = ExcelCellBase.GetAddress(6, startLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startLine);
			ws.Cells[strDrawing].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			// Starts one before datum so each step lands on the item's last column, +1 for
			// one-column items and +2 for two. A thin right edge closes the item, and a dotted
			// left edge splits setting from measure.
			startLine = datum - 1;
			foreach (var mi in _mi)
			{
				startLine = mi.UseSettingValue ? startLine + 2 : ++startLine;
				strDrawing = ExcelCellBase.GetAddress(5, startLine, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startLine);
				ws.Cells[strDrawing].Style.Border.Right.Style = ExcelBorderStyle.Thin;
				if (mi.UseSettingValue)
					ws.Cells[strDrawing].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			}

			startLine = datum + totalRow;
			// Dotted bottom edges under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
			// leaving the last record row to the outer box's thin bottom.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				strDrawing = ExcelCellBase.GetAddress(i + 7, datum, i + 7, startLine);
				ws.Cells[strDrawing].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes the avg of each record whose bSet is true into rows 7 onward of column col,
		/// leaving other cells blank. logs must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
		/// entries.
		/// </summary>
		private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
		{
			if (logValues.ContainsKey(address))
			{
				LogValue[] logs = null;

				if (logValues.TryGetValue(address, out logs))
				{
					if (logs != null)
					{
						string strDrawing = string.Empty;

						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (logs[i].bSet)
							{
								strDrawing = ExcelCellBase.GetAddress(i + 7, col);
								SetExcelText(ws, strDrawing, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes each item's logged values starting at column datum, stepping one or two columns
		/// as ExcelBaseLayout does so values sit under their headers. datum is a copy, so
		/// ExcelPrintData advances the caller's column separately.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
				return;

			if (logValues == null)
				return;

			foreach (var mi in _mi)
			{
				ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

				datum = mi.UseSettingValue ? datum + 2 :datum + 1;			
			}
		}

		/// <summary>
		/// Fills items with the measurement names in list order, so position i matches trend index
		/// i and GetTrendDataItemAddress(i). Returns the count, or -1 for a null list.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return -1;

			items.Clear();

			foreach (var mi in _mi)
			{
				items.Add(mi.Name);
			}

			return items.Count();
		}

		/// <summary>
		/// ushort.MaxValue marks an index past the last item.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			if (index >= _mi.Count)
			{
				return ushort.MaxValue;
			}
			return _mi[index].Address;
		}

		public int GetPollingDataCount()
		{
			return _polling.Count;
		}

		/// <summary>
		/// Builds the read request for polling block index, with function 0x03. Returns null once
		/// index reaches the block count, which is 2 here.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			if (index < _polling.Count)
				return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
			return null;
		}

		/// <summary>
		/// Checks one reply against the block chosen by controller.DataBufferingCount, which
		/// indexes _polling and so must be 0 or 1. The expected length is two bytes per register
		/// plus five framing bytes: 205 for block 1 and 99 for block 2. A wrong length clears the
		/// buffer, and true is returned only when a second-block reply is accepted.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			int len = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
			if (controller.DataBufferingCount == 0)	// 첫번째 패킷
			{
				if (length == len)
				{
					controller.BufferingData(packet, 0, length - 2);    // CRC 2Bytes 무시
				}
				else
				{
					controller.ClearDataBuffer();
				}
			}
			else
			{
				if (length == len)
				{
					controller.BufferingData(packet, 3, length - 3);    // CRC 2Bytes 및 앞쪽 3Bytes 무시
					return true;
				}
				else
				{
					controller.ClearDataBuffer();
				}
			}
			return false;
		}
		/// <summary>
		/// One 50-unit column per item and 100 for items with a setting value. Eight single items
		/// give 400, which PrintLogData also uses as the title width.
		/// </summary>
		public int GetPrintPageWidth()
		{
			int nPageWidth = 0;

			foreach (var mi in _mi)
			{
				if (mi.UseSettingValue)
					nPageWidth += 100;
				else
					nPageWidth += 50;
			}
			return nPageWidth;
		}

		/// <summary>
		/// Prints one controller's log table. It draws a title box with the name, a row of item
		/// names and a row of setting/measure labels, then the data columns through
		/// PrintLogDataItem. Everything steps across in _mi order with the widths GetPrintPageWidth
		/// sums.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{				
			int headerPos = 0;
			int headerTop = 70;
			int headerWidth = GetPrintPageWidth();

			const int intemWidth = 50;
			const int settingItemWidth = intemWidth * 2;	// 설정값과 측정값이 있는 항목 처리

			const int headerItemHeight = 20;
			const int headerDateHeight = 149;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, headerTop, headerWidth, headerDateHeight, mSFAlignmentCenter);

			// The title starts at 70 and is 149 high, so names sit at 219, labels at 239 and data
			// at 259.
			headerTop += headerDateHeight;
			foreach (var mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + headerPos, headerTop, settingItemWidth, headerItemHeight, mSFAlignmentCenter);
					headerPos += settingItemWidth;
				}
				else
				{
					DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + headerPos, headerTop, intemWidth, headerItemHeight, mSFAlignmentCenter);
					headerPos += intemWidth;
				}
			}

			headerTop += headerItemHeight;
			headerPos = 0;
			foreach (var mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + headerPos, headerTop, intemWidth, headerItemHeight, mSFAlignmentCenter);
					headerPos += intemWidth;
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + headerPos, headerTop, intemWidth, headerItemHeight, mSFAlignmentCenter);
					headerPos += intemWidth;
				}
				else
				{
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + headerPos, headerTop, intemWidth, headerItemHeight, mSFAlignmentCenter);
					headerPos += intemWidth;
				}
			}

			headerTop += headerItemHeight;
			// Case TAG History Data
			// BFU3-Step : Temperature, Humidity, CO2, PM1.0, PM2.5, PM10, VOC
			foreach (var mi in _mi)
			{
				// leftOffset is a value parameter, so moving it here shifts each item's data
				// column without affecting the caller.
				PrintLogDataItem(g, mi.Address, logValues, leftOffset, headerTop, mi.UseSettingValue, PageNo);
				if (mi.UseSettingValue)
					leftOffset += settingItemWidth;
				else
					leftOffset += intemWidth;
			}
		}
		#endregion

		#region Optional Methods
		public DetailView.BaseDetailView GetDetailView(Controller controller)
		{
			// The view is initialized before it is returned, so the caller gets it ready for use.
			BaseDetailView view = new DV_DDC530_ECOENRDIGM_V113(controller);
			view.InitializeUI();
			return view;
		}

		/// <summary>
		/// Tile with six value slots: temperature and humidity share slot 1, then CO₂, PM1.0,
		/// PM2.5, PM10 and VOC, in the same order UpdateUIForControllerItem fills them.
		/// </summary>
		public ControllerItem GetControllerItem(Common.Controller controller)
		{
			// like a 'Temperature', 'Humidity', 'CO2', 'PM1.0'. 'PM2.5', 'PM10', 'VOC',
			ControllerItem item = new ControllerItemSizeUp
				(controller.ConverterID, controller.ID, controller.Name,
				string.Format("{0} / {1}", Res2Str("temper"), Res2Str("humi")), "℃ / %",
				"CO₂", "ppm",
				"PM1.0", "㎍/㎥",
				"PM2.5", "㎍/㎥",
				6, "PM10", "㎍/㎥",
				"VOC", "ppb",
				false, false, false)
				{
					IsShowValue1 = true,
					IsShowValue2 = true,
					IsShowValue3 = true,
					IsShowValue4 = true,
					IsShowValue5 = true,
					IsShowValue6 = true
				};
			return item;
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			// Only ControllerItemSizeUp tiles are reset; any other item type is left as is.
			var item_eco = item as ControllerItemSizeUp;
			if (item_eco != null)
				item_eco.InitDataForNoReply();
		}

		/// <summary>
		/// Refreshes the tile from a received packet, showing values raw with no Multiply scaling.
		/// Returns early for tiles of another type.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			var item_eco = item as ControllerItemSizeUp;
			if (item_eco == null)
				return;

			item_eco.Value1Current = string.Format("{0}℃ / {1}%",
				CalAddress.mGetConverterAddrToInt16(packet, 223),
				CalAddress.mGetConverterAddrToInt16(packet, 222));
			item_eco.Value2Current = string.Format("{0}ppm",
				CalAddress.mGetConverterAddrToInt16(packet, 220));
			item_eco.Value3Current = string.Format("{0}㎍/㎥",
				CalAddress.mGetConverterAddrToInt16(packet, 224));
			item_eco.Value4Current = string.Format("{0}㎍/㎥",
				CalAddress.mGetConverterAddrToInt16(packet, 225));

			item_eco.Value5Current = string.Format("{0}㎍/㎥",
				CalAddress.mGetConverterAddrToInt16(packet, 226));
			// VOC is read from controller.byte_recent_data, not from packet, as a 32-bit CDAB
			// value over registers 228–229, the same way TrendDataLogging reads it.
			item_eco.Value6Current = string.Format("{0}ppb",
				CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 200, 228));

			// Running and warning are copied from flags already on controller, and a packet having
			// arrived marks the tile connected.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan drawing is handed to the matching FPP singleton.
			XProtocol.FPPProcess.FPP_DDC530_ECOENRDIGMV113001.Instance.UpdateFPP(panel, controller, packet);
		}
		#region User custum Control

		/// <summary>
		/// Sends the run or stop write for register 251 through XProtocolManager, the same register
		/// CheckControllerIsRunning reads.
		/// </summary>
		public void RunControl(Controller controller, bool bRun)
		{
			// R00
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 251, 1, bRun,
				"Run", "Stop");
		}

		/// <summary>
		/// Writes the PC clock in one multi-register packet: hour, minute, second, day, month, the
		/// year minus 2000, then the weekday from DayOfWeekToInt. Nothing is sent if GetFC16Packet
		/// returns null.
		/// </summary>
		public void SetClock(Controller controller)
		{
			DateTime now = DateTime.Now;

			// 200 ~ 206 : Set Clock, 7 Words
			byte[] packet = GetFC16Packet(controller.ID, 200,
				new int[] { now.Hour,
						now.Minute,
						now.Second,
						now.Day,
						now.Month,
						now.Year - 2000,
						DayOfWeekToInt(now.DayOfWeek) });
			if (packet == null)
				return;

			XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
		}

		/// <summary>
		/// Sunday maps to 0 through Saturday to 6, the same numbers as the DayOfWeek values. The
		/// default only covers values outside the enum.
		/// </summary>
		private int DayOfWeekToInt(DayOfWeek dow)
		{
			switch (dow)
			{
				case DayOfWeek.Sunday:
					return 0;
				case DayOfWeek.Monday:
					return 1;
				case DayOfWeek.Tuesday:
					return 2;
				case DayOfWeek.Wednesday:
					return 3;
				case DayOfWeek.Thursday:
					return 4;
				case DayOfWeek.Friday:
					return 5;
				case DayOfWeek.Saturday:
					return 6;
				default:
					return 0;
			}
		}
		#endregion

		#endregion
	}
}
