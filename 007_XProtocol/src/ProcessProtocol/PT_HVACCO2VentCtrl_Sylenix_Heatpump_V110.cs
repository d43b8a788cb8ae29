/*
 * Turns one controller's register traffic into program data. It builds two Modbus read requests
 * (function 0x03, one from register 200 and one from register 300) and joins the two replies into
 * the Controller's buffer. From that buffer it reads run and warning bits, the values shown on the
 * controller item, and periodic trend samples. TrendDataLogging gathers samples into
 * loggingDataForStatus, and SummaryTrendData reduces them and then empties the buffer, so logging
 * must run between summaries. The same six trend registers, 229, 230 and 213 to 216 in that order,
 * drive the trend lists, the Excel sheet and the printed page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.IO.Ports;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using XProtocol.DetailView;
using XControls;
using Common.ExcelDraw;
using System.Drawing.Drawing2D;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// One shared instance serves every controller of this type; the class declares no instance
	/// fields, so per-controller state travels in the Controller argument of each method.
	/// </summary>
	class PT_HVACCO2VentCtrl_Sylenix_Heatpump_V110 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region Singleton Instance
		/// <summary>
		/// Marked volatile so that a thread skipping the lock in Instance sees a fully built object
		/// once the reference is set.
		/// </summary>
		private static volatile PT_HVACCO2VentCtrl_Sylenix_Heatpump_V110 _instance = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// Double-checked locking: the outer test avoids taking the lock after creation, and the
		/// inner test stops two threads that both saw null from building two instances.
		/// </summary>
		public static PT_HVACCO2VentCtrl_Sylenix_Heatpump_V110 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_HVACCO2VentCtrl_Sylenix_Heatpump_V110();
				}
			}
			return _instance;
		}
		#endregion

		/// <summary>
		/// Builds the log line for a written setting, with the address choosing the wording group.
		/// An address not listed here, or a value in the 316 to 319 group outside 0 to 15, leaves
		/// the result as an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string resultStr = string.Empty;

			switch (address)
			{
				// Plain numeric settings show the value as-is followed by the unit, e.g. value
				// 24.5 with unit ℃ gives "<name> <changed> : 24.5℃".
				case 248:
				case 249:
				case 250:
				case 251:
				case 252:
				case 253:
				case 254:
				case 255:
				case 256:
				case 257:
				case 258:
				case 259:
				case 260:
				case 261:
				case 306:
				case 307:
				case 308:
				case 309:
				case 310:
				case 311:
				case 320:
				case 321:
				case 322:
				case 323:
				case 325:
				case 326:
				case 327:
				case 328:
				case 380:
				case 381:
					resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Numeric settings where 0 means the setting is off; 0 is shown as the "unused"
				// text instead of a number.
				case 263:
				case 264:
				case 265:
				case 266:
				case 267:
				case 268:
				case 269:
				case 270:
				case 271:
				case 272:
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
					if (value == 0)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// On/off flags: 0 is unused and any other value is used.
				case 273:
				case 279:
				case 302:
				case 303:
				case 304:
				case 305:
					if (value == 0)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				// 0 is unused and 3 is proportional; other values are shown as a number followed
				// by the "step" text instead of itemUnit, e.g. 2 gives "2" and that text.
				case 274:
				case 275:
				case 276:
				case 277:
				case 278:
					if (value == 0)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 3)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
					else
						resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
					break;

				case 312:
				case 313:
					// The test is exact double equality, so only a value equal to -45.1 after
					// conversion gets the unused text; anything else prints as a number with its
					// unit.
					if (value == -45.1)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 314:
				case 315:
					// Same pattern as the case above, with -0.1 as the value shown as unused.
					if (value == -0.1)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Picks a function name for codes 0 to 15; a code above 15 matches no branch and
				// returns an empty string.
				case 316:
				case 317:
				case 318:
				case 319:
					if (value == 0)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 2)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else if (value == 3)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 4)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					else if (value == 5)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 6)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
					else if (value == 7)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
					else if (value == 8)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
					else if (value == 9)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_fan"));
					else if (value == 10)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
					else if (value == 11)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
					else if (value == 12)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
					else if (value == 13)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
					else if (value == 14)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix_damper"));
					else if (value == 15)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_return_fan"));
					break;

				// 0 selects the sequence-shift text and any other value the integral-shift text.
				case 382:
				case 383:
					if (value == 0)
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
					else
						resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
					break;
			}

			return resultStr;
		}

		/// <summary>
		/// Fills items with one entry per set alarm bit, keyed by a fixed alarm number, and returns
		/// how many were found; a null items returns -1. Clearing first stops the fixed keys from
		/// clashing with a previous call's entries, since Dictionary.Add throws on a duplicate key.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			int pos;

			// Register 246: its second byte holds sensor faults in bits 0x01 to 0x20 and its first
			// byte the level and unit alarms; key 6 is used by neither byte.
			pos = CalAddress.mGetConverterAddressPos(246);
			if ((data[pos + 1] & 0x01) > 0)
				items.Add(0, Res2Str("freeze_protection_temper"));
			if ((data[pos + 1] & 0x02) > 0)
				items.Add(1, Res2Str("nh3_sensor"));
			if ((data[pos + 1] & 0x04) > 0)
				items.Add(2, Res2Str("voc_sensor"));
			if ((data[pos + 1] & 0x08) > 0)
				items.Add(3, Res2Str("illumination_sensor"));
			if ((data[pos + 1] & 0x10) > 0)
				items.Add(4, Res2Str("temper_sensor"));
			if ((data[pos + 1] & 0x20) > 0)
				items.Add(5, Res2Str("humi_sensor"));
			if ((data[pos + 0] & 0x01) > 0)
				items.Add(7, Res2Str("low_temper"));
			if ((data[pos + 0] & 0x02) > 0)
				items.Add(8, Res2Str("high_temper"));
			if ((data[pos + 0] & 0x04) > 0)
				items.Add(9, Res2Str("low_humi"));
			if ((data[pos + 0] & 0x08) > 0)
				items.Add(10, Res2Str("high_humi"));
			if ((data[pos + 0] & 0x10) > 0)
				items.Add(11, Res2Str("cooling_comp1"));
			if ((data[pos + 0] & 0x20) > 0)
				items.Add(12, Res2Str("cooling_comp2"));
			if ((data[pos + 0] & 0x40) > 0)
				items.Add(13, Res2Str("heating_comp1"));
			if ((data[pos + 0] & 0x80) > 0)
				items.Add(14, Res2Str("heating_comp2"));

			// Register 247: only its second byte is read here, giving keys 15 to 22.
			pos = CalAddress.mGetConverterAddressPos(247);
			if ((data[pos + 1] & 0x01) > 0)
				items.Add(15, Res2Str("humidifier"));
			if ((data[pos + 1] & 0x02) > 0)
				items.Add(16, Res2Str("sa_fan"));
			if ((data[pos + 1] & 0x04) > 0)
				items.Add(17, Res2Str("ra_fan"));
			if ((data[pos + 1] & 0x08) > 0)
				items.Add(18, Res2Str("wl"));
			if ((data[pos + 1] & 0x10) > 0)
				items.Add(19, Res2Str("water_level_sensor"));
			if ((data[pos + 1] & 0x20) > 0)
				items.Add(20, Res2Str("water_shortage"));
			if ((data[pos + 1] & 0x40) > 0)
				items.Add(21, Res2Str("dp"));
			if ((data[pos + 1] & 0x80) > 0)
				items.Add(22, Res2Str("freeze_protection_heater"));

			// data must be long enough for both offsets; CalAddress maps each register number to
			// its byte offset in the buffered frame.
			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int pos;

			// Running is bit 0x01 of the second byte of register 245, the same register RunControl
			// writes through ChangeBit.
			pos = CalAddress.mGetConverterAddressPos(245);  //  245 address
			return (data[pos + 1] & 0x01) > 0 ? true : false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int pos;

			pos = CalAddress.mGetConverterAddressPos(246);  //  246 address
			// Any nonzero byte among the four starting at register 246's offset counts. Bits that
			// CheckWarningData does not name, such as 0x40 of the second byte, still report a
			// warning while its item list stays empty.
			if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Adds one sample per trend slot, and the slot order 0 to 5 must match SummaryTrendData,
		/// which maps slots to registers 229, 230, 213, 214, 215 and 216. Raw values are in tenths,
		/// e.g. 235 becomes 23.5.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			int index = 0;
			double doubleVal;

			doubleVal = (double)(controller.recent_data[29] * 0.1);
			controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			index++;

			doubleVal = (double)(controller.recent_data[30] * 0.1);
			controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			index++;

			// Slots 2 to 5 get a sample only while their flag in recent_data 102 to 105 is above
			// zero; otherwise Clear is called on the slot instead.
			if (controller.recent_data[102] > 0)
			{
				doubleVal = (double)(controller.recent_data[13] * 0.1);
				controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			}
			else
				controller.loggingDataForStatus[index].Clear();
			index++;

			if (controller.recent_data[103] > 0)
			{
				doubleVal = (double)(controller.recent_data[14] * 0.1);
				controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			}
			else
				controller.loggingDataForStatus[index].Clear();
			index++;

			if (controller.recent_data[104] > 0)
			{
				doubleVal = (double)(controller.recent_data[15] * 0.1);
				controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			}
			else
				controller.loggingDataForStatus[index].Clear();
			index++;

			if (controller.recent_data[105] > 0)
			{
				doubleVal = (double)(controller.recent_data[16] * 0.1);
				controller.loggingDataForStatus[index].AddValue(doubleVal, true);
			}
			else
				controller.loggingDataForStatus[index].Clear();
		}

		/// <summary>
		/// Reduces each slot's samples to max, average and min, each rounded to one decimal; a slot
		/// with count 0 adds no item, which also keeps the average from dividing by zero. E.g.
		/// samples 22.0 and 23.0 give sum 45.0, count 2 and average 22.5.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			int index;
			double max;
			double min;
			double avg;
			TrendLogItems writeItems;

			writeItems = new TrendLogItems(controller);

			index = 0;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				// Temperature and humidity also carry the current setpoint, taken from recent_data
				// 48 and 49 in tenths and flagged by true; the four single items pass 0 and false.
				writeItems.AddTrendItem(229, max, avg, min, (double)(controller.recent_data[48] * 0.1), true);
			}
			index++;

			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				writeItems.AddTrendItem(230, max, avg, min, (double)(controller.recent_data[49] * 0.1), true);
			}
			index++;

			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				writeItems.AddTrendItem(213, max, avg, min, 0.00, false);
			}
			index++;

			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				writeItems.AddTrendItem(214, max, avg, min, 0.00, false);
			}
			index++;

			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				writeItems.AddTrendItem(215, max, avg, min, 0.00, false);
			}
			index++;

			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);
				writeItems.AddTrendItem(216, max, avg, min, 0.00, false);
			}

			// Clearing the buffers and restarting the period clock makes each call summarize only
			// the samples taken since the previous call.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return writeItems;
		}

		/// <summary>
		/// Draws the frame, then the values, and advances datum by 8 so the next controller's block
		/// starts after this block's eight columns (datum to datum+7). Any exception returns false
		/// and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);
				datum += 8;        //  다음 pump 그림
			}
			catch
			{
				return false;
			}

			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string groupName = controller.Name;
			// Lists the same six registers for export: temperature and humidity each have a
			// setting entry and a measured entry, and the other four have a single entry.
			ExcelTrenditems[] items =
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), 229, true), new ExcelTrenditem(Res2Str("measure"), 229, false)),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), 230, true), new ExcelTrenditem(Res2Str("measure"), 230, false)),
                new ExcelTrenditems(Res2Str("freeze_protection"), 213),
                new ExcelTrenditems(Res2Str("sa"), 214),
                new ExcelTrenditems(Res2Str("ea"), 215),
                new ExcelTrenditems(Res2Str("mix"), 216)
            };
			ExcelTrendGroup worksheetConf;

			worksheetConf = new ExcelTrendGroup(groupName, items);

			return worksheetConf;
		}

		/// <summary>
		/// ExcelCellBase.GetAddress takes the row first, then the column, so datum and row here
		/// count columns: the controller name is merged across row 4, columns datum to datum+7.
		/// </summary>
		void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int row;
			string addr = string.Empty;

			row = datum + 7;
			addr = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[addr].Merge = true;
			SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			row = datum;
			// Temperature and humidity are given two columns each and the next four one column
			// each, ending at column datum+7. The fills alternate between excelCellColor3 and
			// excelCellColor4.
			ExcelDrawTrendItem(ws, row, Res2Str("temper"), ref excelCellColor3, true);
			row += 2;
			ExcelDrawTrendItem(ws, row, Res2Str("humi"), ref excelCellColor4, true);
			row += 2;
			ExcelDrawTrendItem(ws, row++, Res2Str("freeze_protection"), ref excelCellColor3, false);
			ExcelDrawTrendItem(ws, row++, Res2Str("sa"), ref excelCellColor4, false);
			ExcelDrawTrendItem(ws, row++, Res2Str("ea"), ref excelCellColor3, false);
			ExcelDrawTrendItem(ws, row, Res2Str("mix"), ref excelCellColor4, false);

			// The outer border runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
			// across the block's columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

			// Row 5 gets top and bottom lines, row 6 a bottom line, and each record row from 7 on
			// a dotted bottom line. The loop stops one short of the count, so the last row keeps
			// the thin outer border.
			addr = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			addr = ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)
			{
				addr = ExcelCellBase.GetAddress(k + 7, datum, k + 7, row);
				ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes the logged values at the same column offsets ExcelBaseLayout uses, so both must
		/// change together; a null worksheet or log writes nothing.
		/// </summary>
		void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string addr = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 229, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 230, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 213, row++, false);
            ExcelPrintLogValues(ws, logValues, 214, row++, false);
            ExcelPrintLogValues(ws, logValues, 215, row++, false);
            ExcelPrintLogValues(ws, logValues, 216, row++, false);
        }

        /// <summary>
        /// Gives the labels in the order GetTrendDataItemAddress maps indices 0 to 5; a null items
        /// returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("freeze_protection"));
            items.Add(Res2Str("sa"));
            items.Add(Res2Str("ea"));
            items.Add(Res2Str("mix"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 5.
            UInt16 addr = 65535;

            if (index == 0)
                addr = 229;
            else if (index == 1)
                addr = 230;
            else if (index == 2)
                addr = 213;
            else if (index == 3)
                addr = 214;
            else if (index == 4)
                addr = 215;
            else if (index == 5)
                addr = 216;

            return addr;
        }

        #region IConverterControl Data Transfer Interface Functions
        /// <summary>
        /// Matches the two requests GetPollingData builds for index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: unit id, function 0x03, start register and register count
        /// each high byte first, then a CRC over the first six bytes. Any index other than 0 or 1
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 crc;
            byte[] crcs;
            byte[] data = null;

            if (index == 0)
            {
                byte[] rData = new byte[8] { id, 0x03, 0x00, 0xc8, 0x00, 0x64, 0x00, 0x00 };  //  200 adress, 100 length
                crc = CRC.GetCRC16(rData, 6);
                crcs = BitConverter.GetBytes(crc);
                // The upper byte of BitConverter's pair goes to position 6 and the lower byte to
                // position 7; BitConverter follows the host's byte order.
                rData[6] = crcs[1];
                rData[7] = crcs[0];
                return rData;
            }
            else if (index == 1)
            {
                // 0x012C is 300 and 0x54 is 84 registers, so the request reaches register 383.
                byte[] rData = new byte[8] { id, 0x03, 0x01, 0x2C, 0x00, 0x54, 0x00, 0x00 };  //  300 adress, 84 length
                crc = CRC.GetCRC16(rData, 6);
                crcs = BitConverter.GetBytes(crc);
                rData[6] = crcs[1];
                rData[7] = crcs[0];
                return rData;

            }

            return data;
        }


        /// <summary>
        /// Joins the two replies. A reply to 100 registers is 3 header bytes + 200 data bytes + 2
        /// CRC bytes = 205, and it is passed with length 203, leaving out the last two bytes. A
        /// reply to 84 registers is 3 + 168 + 2 = 173 and is passed from offset 3. Only a complete
        /// pair returns true; the first reply alone returns false, and any wrong length clears the
        /// buffer so the sequence restarts from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else     //  add 100+84 byte
            {
                if (length == 173)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region Print
        /// <summary>
        /// Matches the column widths PrintLogData uses: 100 + 100 + 4 × 50 = 400.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// The header rows take 30 + 20 + 20, so the values start at topOffset 140. Each item then
        /// moves leftOffset by its width: 100 for the setting/measured pairs and 50 for the rest.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sa"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int tempTop = topOffset;

            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }
        #endregion

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView;

            // InitializeUI runs before the view is returned, so callers receive a built view.
            detailView = new DetailView.DV_HVACCO2VentCtrlSylenixHeatpump_V110(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem controllerItem;

            // Starts with "-0℃" and "-0%" as placeholders until UpdateUIForControllerItem receives
            // a packet.
            controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);

            return controllerItem;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the item is reset through InitDataForNoReply and the controller is
            // left untouched.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            Int16 shortValue;

            // Registers 229 and 230 are read as signed 16-bit tenths, e.g. raw -15 shows as
            // "-1.5℃" and raw 455 as "45.5%".
            shortValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value1Current = string.Format("{0:F1}℃", (double)(shortValue * 0.1));
            shortValue = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}%", (double)(shortValue * 0.1));

            // IsRunning and IsWarning come from the Controller, not from this packet, so they show
            // whatever was set there before this call.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance, with the packet passed
            // on unchanged.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through ChangeBit on register 245, the register CheckControllerIsRunning
            // reads, with "Run" and "Stop" passed as the two texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
