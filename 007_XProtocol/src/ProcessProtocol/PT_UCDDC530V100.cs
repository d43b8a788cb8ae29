/*
 * Serves one controller type over a Modbus-style serial link. It builds two read requests with
 * function 0x03: 100 registers from 200, then 60 registers from 300. CheckRecvData accepts the
 * replies in that same order and assembles them in the controller's buffer, and the other methods
 * decode fixed register addresses from that data. TrendDataLogging adds samples into
 * controller.loggingDataForStatus slots 0–2, and SummaryTrendData later turns those slots into
 * min/avg/max trend items and clears them. Addresses 222, 223 and 212 stand for the temperature,
 * humidity and defrost-temperature channels throughout the trend, Excel, print and list-view code.
 * The class is used as a single shared instance obtained through Instance().
 */
using System;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using XProtocol.FPPProcess;
using System.Collections.Generic;
using Util;
using Common;
using System.Drawing;
using Common.ExcelDraw;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
	class PT_UCDDC530V100 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Declared volatile so a thread that sees a non-null reference also sees a fully built
		/// instance under the double-checked locking below.
		/// </summary>
		private static volatile PT_UCDDC530V100 _instance = null;
		private static object syncRoot = new Object();
		/// <summary>
		/// Double-checked lock: the outer null test avoids locking once the instance exists, and
		/// the inner test stops two threads that both passed the outer test from each creating an
		/// instance.
		/// </summary>
		public static PT_UCDDC530V100 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_UCDDC530V100();
				}
			}
			return _instance;
		}
		/// <summary>
		/// Builds the "item changed : value" log text for a write to a settings register. The
		/// address chooses how the value is shown: as a raw number with its unit, or as a named
		/// option. An unlisted address, or an option value with no branch (for example 7 at 275),
		/// leaves the result as an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strItemname = string.Empty;
			//changeable items
			switch (address)
			{
				// Plain numeric settings: the value is always shown with its unit, e.g. itemName
				// "Set", value 5, unit "℃" gives "Set <changed> : 5℃".
				case 259:  case 260: case 261: case 262: case 263: case 264: case 265: case 266: case 277: case 279: case 280:
				case 287: case 288: case 289: case 300: case 301: case 307: case 308: case 309: case 310: case 311: case 312:
				case 317: case 318: case 319: case 320: case 321: case 322: case 323: case 324: case 344: case 345: case 346:
				case 347: case 348: case 349: case 350: case 351: case 352: case 353: case 354: case 355:
					strItemname = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 267: case 268: case 269: case 270: case 271: case 272: case 273: case 302: case 303: case 304: case 326:
				case 327: case 328: case 329: case 330: case 331: case 332: case 333: case 334: case 335: case 336: case 337:
				case 338: case 341: case 342: case 343:
					// In this group 0 means the setting is off, so "unused" is shown in place of
					// the number.
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strItemname = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 274:
					if (value == 0)
					{
						// For this ProtocolKey only, a zero at 274 is shown as the literal "LP"
						// rather than "unused".
						if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
							strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
						else
                            strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					}
					else
						strItemname = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 275:
					// Mode selector with values 0–4. Values 2 and 3 are the
					// temperature-plus-humidity modes, and they are the same values that make
					// UpdateUIForControllerItem show the humidity reading from 223.
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_humi") + Res2Str("step1"));
					else if (value == 3)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_humi") + Res2Str("step2"));
					else if (value == 4)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Dual");
					break;
				case 276:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
					break;
				case 278:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
					break;
				case 281:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
					break;
				case 282:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote_stop"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
					break;
				case 283:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_output"));
					break;
				case 284:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 3)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
					break;
				case 285:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle") + Res2Str("temper"));
					else if (value == 3)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
					else if (value == 4)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
					else if (value == 5)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
					break;
				case 286:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
					break;
				case 305:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;
				// The four registers 313–316 share one option list of eight output functions, 0–7.
				case 313:case 314:case 315: case 316:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 2)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else if (value == 3)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 4)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					else if (value == 5)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
					else if (value == 6)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
					else if (value == 7)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
					break;
				case 339: case 340:
					// Here the off marker is -401 rather than 0, so a real setting of 0 is still
					// shown as a number.
					if (value == -401)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strItemname = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 358: case 359:
					if (value == 0)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
					else if (value == 1)
						strItemname = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
					break;
			}
			return strItemname;
		}
		/// <summary>
		/// Fills items with one entry per alarm bit set in registers 255 and 256 and returns how
		/// many were found; a null dictionary returns -1. Keys 0–20 are fixed per bit, so the order
		/// and identity of entries do not depend on how many bits are set.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			// Cleared first because Dictionary.Add throws on a duplicate key, and the same keys
			// are reused on every call.
			items.Clear();
			int pos = CalAddress.mGetConverterAddressPos(255);
			// Bits are tested in the byte at pos+1 first and then in the byte at pos. For example,
			// 0x03 at pos+1 and 0x01 at pos give keys 0, 1 and 6, and the method returns 3.
			if ((data[pos + 1] & 0x0001) > 0)
				items.Add(0, Res2Str("control_temper"));
			if ((data[pos + 1] & 0x0002) > 0)
				items.Add(1, Res2Str("defrost_temper"));
			if ((data[pos + 1] & 0x0010) > 0)
				items.Add(2, Res2Str("th_sensor"));
			if ((data[pos + 1] & 0x0020) > 0)
				items.Add(3, Res2Str("air_blower") + "1");
			if ((data[pos + 1] & 0x0040) > 0)
				items.Add(4, Res2Str("air_blower") + "2");
			if ((data[pos + 1] & 0x0080) > 0)
				items.Add(5, Res2Str("air_blower") + "3");
			if ((data[pos] & 0x0001) > 0)
				items.Add(6, Res2Str("comp1"));
			if ((data[pos] & 0x0002) > 0)
				items.Add(7, Res2Str("lp1"));
			if ((data[pos] & 0x0004) > 0)
				items.Add(8, Res2Str("hp1"));
			if ((data[pos] & 0x0008) > 0)
				items.Add(9, Res2Str("op"));
			if ((data[pos] & 0x0010) > 0)
				items.Add(10, Res2Str("supercooling") + "/" + Res2Str("defrost"));
			if ((data[pos] & 0x0020) > 0)
				items.Add(11, Res2Str("rp"));
			if ((data[pos] & 0x0040) > 0)
				items.Add(12, Res2Str("comp2"));
			if ((data[pos] & 0x0080) > 0)
				items.Add(13, Res2Str("lp2"));
			// Register 256 uses only its pos+1 byte, bits 0x01–0x40, for keys 14–20.
			pos = CalAddress.mGetConverterAddressPos(256);
			if ((data[pos + 1] & 0x0001) > 0)
				items.Add(14, Res2Str("hp2"));
			if ((data[pos + 1] & 0x0002) > 0)
				items.Add(15, Res2Str("lp1_unstable_alarm"));
			if ((data[pos + 1] & 0x0004) > 0)
				items.Add(16, Res2Str("lp2_unstable_alarm"));
			if ((data[pos + 1] & 0x0008) > 0)
				items.Add(17, Res2Str("low_temper"));
			if ((data[pos + 1] & 0x0010) > 0)
				items.Add(18, Res2Str("high_temper"));
			if ((data[pos + 1] & 0x0020) > 0)
				items.Add(19, Res2Str("low_humi"));
			if ((data[pos + 1] & 0x0040) > 0)
				items.Add(20, Res2Str("high_humi"));

			return items.Count();
		}

		/// <summary>
		/// Running state is taken from bit 0x0002 of the pos+1 byte of register 254, the same
		/// register that RunControl writes.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int pos = CalAddress.mGetConverterAddressPos(254);

			if ((data[pos + 1] & 0x0002) > 0)
				return true;

			return false;
		}
		/// <summary>
		/// Reports a warning when any byte of registers 255–258 is non-zero. Registers 257 and 258,
		/// and bits that CheckWarningData does not name, can therefore raise the flag while that
		/// method's list stays empty.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int pos = CalAddress.mGetConverterAddressPos(255);
			int pos2 = CalAddress.mGetConverterAddressPos(256);
			int pos3 = CalAddress.mGetConverterAddressPos(257);
			int pos4 = CalAddress.mGetConverterAddressPos(258);
			if (data[pos] > 0 || data[pos + 1] > 0 ||
				data[pos2] > 0 || data[pos2 + 1] > 0 ||
				data[pos3] > 0 || data[pos3 + 1] > 0 ||
				data[pos4] > 0 || data[pos4 + 1] > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Adds one sample per channel into loggingDataForStatus. Slot 0 (temperature) is always
		/// sampled. Slot 1 (humidity) is sampled only when recent_data[75] is 2 or 3, and slot 2
		/// (defrost temperature) only when bit 0x0002 of recent_data[106] is set. These are the
		/// same tests UpdateUIForControllerItem applies to registers 275 and 306.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			// Raw values are in tenths, e.g. 235 becomes 23.5.
			double lvalue = controller.recent_data[22] * 0.1;
			// The first sample of a window seeds max, min and sum, so no sentinel starting values
			// are needed. Later samples widen max and min and add to sum.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = lvalue;
				controller.loggingDataForStatus[0].min = lvalue;
				controller.loggingDataForStatus[0].sum = lvalue;
			}
			else
			{
				if (lvalue > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = lvalue;
				if (lvalue < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = lvalue;
				controller.loggingDataForStatus[0].sum += lvalue;
			}
			controller.loggingDataForStatus[0].count++;

			if (controller.recent_data[75] == 2 || controller.recent_data[75] == 3)
			{
				lvalue = controller.recent_data[23] * 0.1;
				if (controller.loggingDataForStatus[1].count == 0)
				{
					controller.loggingDataForStatus[1].max = lvalue;
					controller.loggingDataForStatus[1].min = lvalue;
					controller.loggingDataForStatus[1].sum = lvalue;
				}
				else
				{
					if (lvalue > controller.loggingDataForStatus[1].max)
						controller.loggingDataForStatus[1].max = lvalue;
					if (lvalue < controller.loggingDataForStatus[1].min)
						controller.loggingDataForStatus[1].min = lvalue;
					controller.loggingDataForStatus[1].sum += lvalue;
				}
				controller.loggingDataForStatus[1].count++;

			}

			if ((controller.recent_data[106] & 0x0002) > 0)
			{
				lvalue = controller.recent_data[12] * 0.1;
				if (controller.loggingDataForStatus[2].count == 0)
				{
					controller.loggingDataForStatus[2].max = lvalue;
					controller.loggingDataForStatus[2].min = lvalue;
					controller.loggingDataForStatus[2].sum = lvalue;
				}
				else
				{
					if (lvalue > controller.loggingDataForStatus[2].max)
						controller.loggingDataForStatus[2].max = lvalue;
					if (lvalue < controller.loggingDataForStatus[2].min)
						controller.loggingDataForStatus[2].min = lvalue;
					controller.loggingDataForStatus[2].sum += lvalue;
				}
				controller.loggingDataForStatus[2].count++;
			}
		}
		/// <summary>
		/// Turns each slot that has at least one sample into a trend item: max and min rounded to
		/// one decimal, and the average sum/count rounded the same way. For example, samples 23.0,
		/// 23.5 and 24.0 give max 24.0, min 23.0 and avg 23.5. A slot with count 0 adds no item,
		/// which also keeps the division away from zero.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double lvalue = 0;
			double lMin = 0;
			double lAvg = 0;
			TrendLogItems trendLogItems = new TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				lvalue = controller.loggingDataForStatus[0].max;
				lvalue = Math.Round(lvalue, 1);
				lMin = controller.loggingDataForStatus[0].min;
				lMin = Math.Round(lMin, 1);
				lAvg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
				lAvg = Math.Round(lAvg, 1);
				// Temperature and humidity carry a setting value scaled by 0.1 and the flag true.
				trendLogItems.AddTrendItem(222, lvalue, lAvg, lMin, (double)((controller.recent_data[59]) * 0.1), true);
			}
			if (controller.loggingDataForStatus[1].count > 0)
			{
				lvalue = controller.loggingDataForStatus[1].max;
				lvalue = Math.Round(lvalue, 1);
				lMin = controller.loggingDataForStatus[1].min;
				lMin = Math.Round(lMin, 1);
				lAvg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
				lAvg = Math.Round(lAvg, 1);
				trendLogItems.AddTrendItem(223, lvalue, lAvg, lMin, (double)((controller.recent_data[62]) * 0.1), true);
			}
			if (controller.loggingDataForStatus[2].count > 0)
			{
				lvalue = controller.loggingDataForStatus[2].max;
				lvalue = Math.Round(lvalue, 1);
				lMin = controller.loggingDataForStatus[2].min;
				lMin = Math.Round(lMin, 1);
				lAvg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
				lAvg = Math.Round(lAvg, 1);
				// The defrost channel has no setting, so it passes 0 and false.
				trendLogItems.AddTrendItem(212, lvalue, lAvg, lMin,0,false);
			}

			// Clearing the buffer and restamping the start time make the next window begin at this
			// call. The method is meant to be called once per logging period, after a run of
			// TrendDataLogging calls.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return trendLogItems;
		}

		/// <summary>
		/// Writes this controller's five-column block at column datum and then moves datum past it,
		/// so the next controller's block starts 5 columns to the right. Any exception in either
		/// step returns false, and datum is then left unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
				ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
				datum += 5;
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// The three entries match the worksheet columns and trend addresses: 222 and 223 each as
		/// setting and measure, and 212 as a single column.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string strName = controller.Name;
			ExcelTrendGroup exceltrendgroup = new ExcelTrendGroup
			(
				strName,
				new ExcelTrenditems[]
				{
					new ExcelTrenditems(Res2Str("temper"),new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"),222,true), new ExcelTrenditem(Res2Str("measure"),222,false) }),
					new ExcelTrenditems(Res2Str("humi"),new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"),223,true), new ExcelTrenditem(Res2Str("measure"),223,false) }),
					new ExcelTrenditems(Res2Str("defrost_temper"),212)
				}
			);
			return exceltrendgroup;
		}
		/// <summary>
		/// Draws the block header and borders, with EPPlus GetAddress taking (fromRow, fromCol,
		/// toRow, toCol). Row 4 holds the merged controller name, row 5 the channel headings, row 6
		/// the setting/measure headings, and data starts at row 7. Columns run datum..datum+4 in
		/// this order: temperature setting, temperature measure, humidity setting, humidity
		/// measure, defrost.
		/// </summary>
		private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int pos = 0;
			string address = string.Empty;

			pos = datum + 4;

			address = ExcelCellBase.GetAddress(4, datum, 4, pos);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// pos becomes datum+1, so the temperature heading merges row 5 across datum..datum+1.
			pos = datum;
			pos++;
			//temper
			address = ExcelCellBase.GetAddress(5, datum, 5, pos);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			//humi
			address = ExcelCellBase.GetAddress(5, pos + 1, 5, pos += 2);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

			//defrost_temper
			address = ExcelCellBase.GetAddress(5, ++pos, 6, pos);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

			// Only the first four columns get the narrow width. The defrost column keeps its
			// default width.
			pos = datum;
			//temper-setting
			address = ExcelCellBase.GetAddress(6, pos);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(pos).Width = 6.63;
			//temper-measure
			address = ExcelCellBase.GetAddress(6, ++pos);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(pos).Width = 6.63;

			//humi-setting
			address = ExcelCellBase.GetAddress(6, ++pos);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(pos).Width = 6.63;
			//humi-measure
			address = ExcelCellBase.GetAddress(6, ++pos);
			SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(pos).Width = 6.63;

			//main_around
			pos = datum + 4;
			// Thin outline around the whole block, from row 4 to the last data row (6 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT).
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, pos),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, pos),
				ExcelBorderStyle.Thin);

			pos = datum + 4;
			//setting, measure
			address = ExcelCellBase.GetAddress(5, datum, 5, pos);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			pos = datum;
			pos += 4;
			address = ExcelCellBase.GetAddress(6, datum, 6, pos);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// Dotted right edges after each setting column (datum and datum+2) separate setting
			// from measure inside a channel.
			pos = datum;
			address = ExcelCellBase.GetAddress(6, pos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, pos);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			pos += 2;
			address = ExcelCellBase.GetAddress(6, pos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, pos);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			// Thin left and right edges on the humidity pair set that channel apart from its
			// neighbours.
			address = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			pos = datum + 4;
			// Dotted lines under each data row except the last; the last row's bottom edge comes
			// from the outline.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, pos);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}

		}
		/// <summary>
		/// Fills data rows 7 onward. For temperature and humidity, guide goes in the setting column
		/// and avg in the measure column. For defrost, only avg goes in the last column. Records
		/// with bSet false leave their cells empty. Each array is read up to
		/// DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter array throws, and ExcelPrintData
		/// catches that and returns false.
		/// </summary>
		private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
				return;
			if (logValues == null)
				return;

			int pos = 0;
			string address = string.Empty;

			// Temperature: guide at column datum, avg at datum+1.
			pos = datum;
			pos += 1;

			if (logValues.ContainsKey(222))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(222, out tmp))
				{
					if (tmp != null)
					{
						for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
						{
							if (tmp[k].bSet)
							{
								address = ExcelCellBase.GetAddress(k + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[k].guide);
								address = ExcelCellBase.GetAddress(k + 7, pos);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[k].avg);
							}
						}
					}
				}
			}

			// datum is a local copy here, so shifting it moves the humidity pair to datum+2 and
			// datum+3 without affecting the caller.
			datum += 2;
			pos = datum + 1;

			if (logValues.ContainsKey(223))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(223, out tmp))
				{
					if (tmp != null)
					{
						for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
						{
							if (tmp[k].bSet)
							{
								address = ExcelCellBase.GetAddress(k + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[k].guide);
								address = ExcelCellBase.GetAddress(k + 7, pos);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[k].avg);
							}
						}
					}
				}
			}

			// pos goes from datum+3 (the shifted datum+1) to the defrost column, which is the
			// original datum+4.
			pos++;
			if (logValues.ContainsKey(212))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(212, out tmp))
				{
					if (tmp != null)
					{
						for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
						{
							if (tmp[k].bSet)
							{
								address = ExcelCellBase.GetAddress(k + 7, pos);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[k].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the three trend labels. Their order must match the index mapping in
		/// GetTrendDataItemAddress.
		/// </summary>
		public int GetTrendDataItems(Controller controller,List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			items.Add(Res2Str("temper"));
			items.Add(Res2Str("humi"));
			items.Add(Res2Str("defrost_temper"));
			return items.Count();
		}
		/// <summary>
		/// Maps a trend list index to its register: 0 gives 222, 1 gives 223, 2 gives 212. Any
		/// other index returns ushort.MaxValue (65535).
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort address = ushort.MaxValue;
			switch(index)
			{
				case 0:
					address = 222;
					break;
				case 1:
					address = 223;
					break;
				case 2:
					address = 212;
					break;
			}
			return address;
		}
		/// <summary>
		/// Matches the two request indices that GetPollingData accepts.
		/// </summary>
		public int GetPollingDataCount()
		{
			return 2;
		}
		/// <summary>
		/// Builds an 8-byte read frame: slave id, function 0x03, start address, register count,
		/// CRC. Each 16-bit field is written with tmp[1] first, which on a little-endian host is
		/// the high byte. Index 0 reads 100 registers from 200, index 1 reads 60 registers from
		/// 300, and any other index returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			ushort addr;
			byte[] tmp = null;

			if (index == 0)
			{
				byte[] getData = new byte[8];
				getData[0] = id;
				getData[1] = 0x03;
				//address
				addr = 200;
				// For example, 200 is written as 0x00 0xC8 and the count 100 as 0x00 0x64.
				tmp = BitConverter.GetBytes(addr);
				getData[2] = tmp[1];
				getData[3] = tmp[0];
				// count 
				addr = 100;
				tmp = BitConverter.GetBytes(addr);
				getData[4] = tmp[1];
				getData[5] = tmp[0];
				//CRC
				addr = CRC.GetCRC16(getData, 6);
				tmp = BitConverter.GetBytes(addr);
				getData[6] = tmp[1];
				getData[7] = tmp[0];

				return getData;
			}
			else if(index == 1)
			{
				byte[] getData = new byte[8];
				getData[0] = id;
				getData[1] = 0x03;
				//address
				addr = 300;
				tmp = BitConverter.GetBytes(addr);
				getData[2] = tmp[1];
				getData[3] = tmp[0];
				// count 
				addr = 60;
				tmp = BitConverter.GetBytes(addr);
				getData[4] = tmp[1];
				getData[5] = tmp[0];
				//CRC
				addr = CRC.GetCRC16(getData, 6);
				tmp = BitConverter.GetBytes(addr);
				getData[6] = tmp[1];
				getData[7] = tmp[0];

				return getData;
			}

			return null;
		}

		/// <summary>
		/// Puts the two replies together in the request order. When the buffer is empty, a 205-byte
		/// reply (3 header + 100×2 data + 2 CRC) is buffered from offset 0 without its last 2
		/// bytes. Once data is buffered, a 125-byte reply (3 + 60×2 + 2) is appended from offset 3,
		/// and only that returns true. Any other length clears the buffer, so a lost or
		/// out-of-order reply starts the pair over.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			if (controller.DataBufferingCount == 0)
			{
				if (length == 205)
					controller.BufferingData(packet, 0, length - 2);
				else
					controller.ClearDataBuffer();
			}
			else
			{
				if (length == 125)
				{
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				else
					controller.ClearDataBuffer();
			}

			return false;
		}
		public int GetPrintPageWidth()
		{
			return 250;
		}
		/// <summary>
		/// Draws one page of the daily report as a 250-wide table: temperature (100), humidity
		/// (100) and defrost (50), with rows 20 high. The name starts at y 70 and data rows at y
		/// 140. Each channel column restarts at top_offset2, so all three are drawn down the same
		/// rows.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int top_offset = 70;
			int pageWidth = GetPrintPageWidth();
			int CountPrintDataPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			// The last page prints its own record count; all other pages print
			// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				CountPrintDataPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			// Changes a 1-based page number to 0-based. Page 0 also stays 0, so pages 0 and 1
			// print the same records. For example, page 2 starts at record index
			// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
			if (PageNo != 0)
				PageNo--;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top_offset, pageWidth, 30, mSFAlignmentCenter);
			top_offset += 30;

			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top_offset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top_offset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 200, top_offset, 50, 20, mSFAlignmentCenter);

			top_offset += 20;
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top_offset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top_offset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top_offset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top_offset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top_offset, 50, 20, mSFAlignmentCenter);

			top_offset += 20;
			int top_offset2 = top_offset;
			// When the channel has no log entry, empty boxes keep the grid. When the key exists
			// but its array is null, nothing is drawn for that column.
			if (logValues.ContainsKey(222))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(222, out tmp))
				{
					if (tmp != null)
					{
						for (int i = 0; i < CountPrintDataPerPage; i++)
						{
							// Records with bSet false are drawn as empty boxes, so every row keeps
							// its 20-unit height.
							if (tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top_offset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top_offset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset, top_offset, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 50, top_offset, 50, 20);
							}
							top_offset += 20;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < CountPrintDataPerPage; i++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, top_offset, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 50, top_offset, 50, 20);
					top_offset += 20;
				}
			}

			top_offset = top_offset2;
			if (logValues.ContainsKey(223))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(223, out tmp))
				{
					if (tmp != null)
					{
						for (int i = 0; i < CountPrintDataPerPage; i++)
						{
							if (tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top_offset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top_offset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 100, top_offset, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 150, top_offset, 50, 20);
							}
							top_offset += 20;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < CountPrintDataPerPage; i++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 100, top_offset, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 150, top_offset, 50, 20);
					top_offset += 20;
				}
			}

			top_offset = top_offset2;
			if (logValues.ContainsKey(212))
			{
				LogValue[] tmp = null;
				if (logValues.TryGetValue(212, out tmp))
				{
					if (tmp != null)
					{
						for (int i = 0; i < CountPrintDataPerPage; i++)
						{
							if (tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								// The defrost column prints avg here, as the Excel export
								// does for the same address.
								DrawTextWithRect(tmp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top_offset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 200, top_offset, 50, 20);
							}
							top_offset += 20;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < CountPrintDataPerPage; i++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, top_offset, 50, 20);
					top_offset += 20;
				}
			}
			top_offset = top_offset2;
		}

		/// <summary>
		/// Creates the detail view for this controller type and calls InitializeUI before returning
		/// it.
		/// </summary>
		public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
		{
			XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_UCDDC530V100(controller,controller.Name);
			detailView.InitializeUI();
			return detailView;
		}

		/// <summary>
		/// The three value slots are the temperature, humidity and defrost channels that
		/// UpdateUIForControllerItem fills from registers 222, 223 and 212.
		/// </summary>
		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(
				controller.ConverterID, controller.ID, controller.Name,				// 그룹ID, 파워팩ID, 파워팩이름
				Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%",	// Value1이름, Value1기본, Value2이름, Value2기본
				Res2Str("defrost_temper"), "-0℃", "", "",										// Value3이름, Value3기본, Value4이름, Value4기본
				3, false, false, false);												// Value갯수, 선택여부, 주석표시, 개별제어활성화
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Updates the list item from a received packet. Readings are signed 16-bit tenths, so raw
		/// -55 shows as "-5.5℃". Humidity and defrost values are shown only when their enabling
		/// registers allow it, and the running and warning flags are copied from the controller.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] addr = new byte[2];
			short sdata;
			ushort udata;
			string strData = string.Empty;

			sdata = CalAddress.mGetConverterAddrToInt16(packet, 222);
			item.Value1Current = string.Format("{0:F1}℃", sdata * 0.1);

			udata = CalAddress.mGetConverterAddrToUInt16(packet, 275);
			// Register 275 values 2 and 3 are the temperature-plus-humidity modes in
			// GetControllingString. Any other mode hides Value2.
			if (udata == 2 || udata == 3)
			{
				item.IsShowValue2 = true;
				sdata = CalAddress.mGetConverterAddrToInt16(packet, 223);
				item.Value2Current = string.Format("{0:F1}%", sdata * 0.1);
			}
			else
				item.IsShowValue2 = false;

			udata = CalAddress.mGetConverterAddrToUInt16(packet, 306);
			// Bit 0x0002 of register 306 enables the defrost-temperature display. The same bit
			// gates defrost sampling in TrendDataLogging.
			if ((udata & (0x0002)) != 0)
			{
				item.IsShowValue3 = true;
				sdata = CalAddress.mGetConverterAddrToInt16(packet, 212);
				item.Value3Current = string.Format("{0:F1}℃", sdata * 0.1);
			}
			else
				item.IsShowValue3 = false;

			sdata = CalAddress.mGetConverterAddrToInt16(packet, 254);
			// Either bit 0x1000 or bit 0x2000 of register 254 marks defrosting.
			item.IsDefrosting = ((sdata & (0x1000)) > 0 || (sdata & (0x2000)) > 0);
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		/// <summary>
		/// Floor-plan updates go to the shared BaseFPPProcess instance with no decoding in this
		/// class.
		/// </summary>
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		/// <summary>
		/// Writes to register 254, the register whose 0x0002 bit CheckControllerIsRunning reads. It
		/// passes 1 as the bit argument, the run_handling text for the log entry, and "Run"/"Stop"
		/// as the labels for the two states.
		/// </summary>
		public void RunControl(Controller controller, bool bRun)
		{
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 254, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
		}
	}
}
