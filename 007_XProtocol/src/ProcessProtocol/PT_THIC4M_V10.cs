/*
 * Decodes alarm and running state from raw packets for one controller model, and turns its
 * temperature and humidity readings into trend summaries, Excel daily-report blocks and printed
 * pages. Address 209 carries temperature and 210 humidity throughout, and readings are scaled by
 * 0.1. TrendDataLogging is called once per sample to fold readings into the controller's
 * min/max/sum buffers. SummaryTrendData then reads those buffers and clears them. ExcelPrintData
 * draws the header layout before the values and shifts the column origin by four for the next
 * controller, and callers share one instance obtained through Instance().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
	// 対象品番 THIC4M(全熱交付リモコン) Ver1.0
	class PT_THIC4M_V10 : BaseProcessProtocolData, IProcessProtocolData
	{
	    /// <summary>
	    /// Number of values the controller tile shows for each control type (temperature and humidity).
	    /// </summary>
	    private static class StandardControllerInfo
	    {
	        /// <summary>
	        /// Only AirCon is defined; GetControllerItem casts it to byte, so the tile receives 2
	        /// as its control type.
	        /// </summary>
	        public enum enumControlType : byte
	        {
	            AirCon = 2,
	        }
	    }

		public PT_THIC4M_V10() { }

		//シングルトン　instanceメソッド
		public static PT_THIC4M_V10 Instance()
		{
			// Double-checked locking: the outer check skips the lock once the instance exists, and
			// the inner check stops two threads that both passed the outer one from each creating
			// an instance.
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_THIC4M_V10();
				}
			}

			return _instance;
		}

		/// <summary>
		/// Fills items with localized alarm names keyed 0 to 11 from two bytes at the converter
		/// position of address 225, and returns how many were added; returns -1 when items is null.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			int iAddr = 0;

			if (items == null)
				return -1;
			// Cleared first because Dictionary.Add throws on a duplicate key, so entries left over
			// from an earlier call would break the adds below.
			items.Clear();

			// 警報解析
			iAddr = CalAddress.mGetConverterAddressPos(225);

			// The second byte maps bits 0 to 7 in order to keys 0 to 7; for example 0x05 yields
			// keys 0 (temperature sensor) and 2.
			if ((data[iAddr + 1] & 0x01) > 0)
				items.Add(0, Res2Str("temper_sensor"));
			if ((data[iAddr + 1] & 0x02) > 0)
				items.Add(1, Res2Str("humi_sensor"));
			if ((data[iAddr + 1] & 0x04) > 0)
				items.Add(2, Res2Str("temper_humi_sensor_alarm"));
			if ((data[iAddr + 1] & 0x08) > 0)
				items.Add(3, Res2Str("fan_alarm"));
			if ((data[iAddr + 1] & 0x10) > 0)
				items.Add(4, Res2Str("cooling_alarm"));
			if ((data[iAddr + 1] & 0x20) > 0)
				items.Add(5, Res2Str("heating_alarm"));
			if ((data[iAddr + 1] & 0x40) > 0)
				items.Add(6, Res2Str("humidify_alarm"));
			if ((data[iAddr + 1] & 0x80) > 0)
				items.Add(7, Res2Str("dehumi_alarm"));

			// The first byte contributes only its low four bits, as keys 8 to 11; its upper four
			// bits are not decoded here.
			if ((data[iAddr] & 0x01) > 0)
				items.Add(8, Res2Str("alarm_high_temper"));
			if ((data[iAddr] & 0x02) > 0)
				items.Add(9, Res2Str("alarm_low_temper"));
			if ((data[iAddr] & 0x04) > 0)
				items.Add(10, Res2Str("high_humi_alarm"));
			if ((data[iAddr] & 0x08) > 0)
				items.Add(11, Res2Str("low_humi_alarm"));

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int iAddr = 0;

			// 実働状態の解析
			iAddr = CalAddress.mGetConverterAddressPos(224);

			// Running is bit 0 of the second byte at the position of address 224, the address
			// RunControl writes.
			return (data[iAddr + 1] & 0x01) > 0;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int iAddr = 0;

			iAddr = CalAddress.mGetConverterAddressPos(225);
			// Bytes are unsigned, so "<= 0" means zero: the controller counts as warning if any of
			// the three bytes from 225 is nonzero or the fourth is. This can be true while
			// CheckWarningData returns 0, for example when only data[iAddr + 2] is set.
			return !(data[iAddr] <= 0 &&
				   data[iAddr + 1] <= 0 &&
				   data[iAddr + 2] <= 0)
				  ||
				  data[iAddr + 3] > 0;
		}

		/// <summary>
		/// Adds one sample each to slot 0 (temperature) and slot 1 (humidity), scaling the raw
		/// value by 0.1, so a raw 253 is logged as 25.3.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			double dValue;

			// 温度
			dValue = controller.recent_data[9] * 0.1;
			// The first sample seeds max, min and sum, so leftover values in an empty slot are
			// never compared against or added to.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = dValue;
				controller.loggingDataForStatus[0].min = dValue;
				controller.loggingDataForStatus[0].sum = dValue;
			}
			else
			{
				if (dValue > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = dValue;
				if (dValue < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = dValue;
				controller.loggingDataForStatus[0].sum += dValue;
			}
			// Counted in both branches; SummaryTrendData divides the sum by this count.
			controller.loggingDataForStatus[0].count++;

			// 湿度
			dValue = controller.recent_data[10] * 0.1;
			if (controller.loggingDataForStatus[1].count == 0)
			{
				controller.loggingDataForStatus[1].max = dValue;
				controller.loggingDataForStatus[1].min = dValue;
				controller.loggingDataForStatus[1].sum = dValue;
			}
			else
			{
				if (dValue > controller.loggingDataForStatus[1].max)
					controller.loggingDataForStatus[1].max = dValue;
				if (dValue < controller.loggingDataForStatus[1].min)
					controller.loggingDataForStatus[1].min = dValue;
				controller.loggingDataForStatus[1].sum += dValue;
			}
			controller.loggingDataForStatus[1].count++;
		}

		/// <summary>
		/// Builds trend items from the buffers filled by TrendDataLogging, rounding each value to
		/// one decimal; for example a sum of 75.9 over 3 samples gives an average of 25.3.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems data = new TrendLogItems(controller);

			// 室温
			if (controller.loggingDataForStatus[0].count > 0)
			{
				max = controller.loggingDataForStatus[0].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[0].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				avg = Math.Round(avg, 1);
				// The fifth argument is recent_data[28] scaled by 0.1; humidity uses
				// recent_data[29] the same way.
				data.AddTrendItem((ushort)209, max, avg, min, controller.recent_data[28] * 0.1, true);
			}

			// 室内湿度
			if (controller.loggingDataForStatus[1].count > 0)
			{
				max = controller.loggingDataForStatus[1].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[1].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
				avg = Math.Round(avg, 1);
				data.AddTrendItem((ushort)210, max, avg, min, controller.recent_data[29] * 0.1, true);
			}

			// Runs after both items are built, so the next summary covers only samples logged
			// after this call and measures its window from this timestamp.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;
			return data;
		}

		/// <summary>
		/// Draws one controller's block starting at column datum and, on success, moves datum on by
		/// 4, the width of that block (columns datum to datum + 3). Any exception returns false and
		/// leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
				ExcelPrintDataForAirConV278Daily(ws, datum, log);
				datum += 4;
			}
			catch
			{
				return false;
			}
			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			string contrlName = controller.Name;
			ExcelTrendGroup data;
			// Two groups, temperature and humidity. Each has a setting entry (flag true) and a
			// measured entry (flag false) on the same address, 209 or 210.
			ExcelTrenditems[] items = new ExcelTrenditems[2] {
                new ExcelTrenditems(Res2Str("temper"),new ExcelTrenditem[2]{
                    new ExcelTrenditem(Res2Str("setting"),209,true),
                    new ExcelTrenditem(Res2Str("measure"),209,false)}),
                new ExcelTrenditems(Res2Str("humi"),new ExcelTrenditem[2]{
                    new ExcelTrenditem(Res2Str("setting"),210,true),
                    new ExcelTrenditem(Res2Str("measure"),210,false)})
            };
			data = new ExcelTrendGroup(contrlName, items);
			return data;
		}

		//excel 日報--------------------------------
		//Excelレイアウト：日報　タイトルなど基礎の部分。
		void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			//一行めはタイトル。コントローラーの名前
			int tmpIntX = 0;
			string tmpAdr = String.Empty;
			// GetAddress takes row then column. The title merges row 4 across the four columns
			// datum to datum + 3.
			tmpIntX = datum + 3;
			tmpAdr = ExcelCellBase.GetAddress(4, datum, 4, tmpIntX);
			ws.Cells[tmpAdr].Merge = true;
			SetExcelText(ws, tmpAdr, 10f, "", true, ref excelFontColor, ref excelCellColor,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 controllerName);

			//温度ヘッダー
			tmpIntX = datum;
			tmpIntX++;
			tmpAdr = ExcelCellBase.GetAddress(5,
											 datum,
										 5,
										 tmpIntX);
			ws.Cells[tmpAdr].Merge = true;
			SetExcelText(ws, tmpAdr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("temper"));

			//湿度ヘッダー
			int tmpIntX1 = 5;
			// Despite their names these hold columns: after the temperature header tmpIntX is
			// datum + 1, so humidity merges row 5 over columns datum + 2 and datum + 3.
			int tmpIntY1 = tmpIntX + 1;
			tmpIntX = tmpIntY1;
			tmpIntX++;
			tmpAdr = ExcelCellBase.GetAddress(tmpIntX1, tmpIntY1, 5, tmpIntX);
			ws.Cells[tmpAdr].Merge = true;
			SetExcelText(ws, tmpAdr, 10f, "", false, ref excelFontColor, ref excelCellColor4,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("humi"));

			//1日2行め
			tmpIntX = datum;
			// Row 6 gets setting/measured labels in columns datum, datum + 1, datum + 2 and datum
			// + 3. Each pre-increment moves to the next column before the address is built, and
			// the width is set on that same column.
			tmpAdr = ExcelCellBase.GetAddress(6, tmpIntX);
			SetExcelText(ws, tmpAdr, 9f, "", false, ref excelFontColor, ref excelCellColor5,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("setting"));
			ws.Column(tmpIntX).Width = 6.63;

			tmpAdr = ExcelCellBase.GetAddress(6, ++tmpIntX);
			SetExcelText(ws, tmpAdr, 9f, "", false, ref excelFontColor, ref excelCellColor6,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("measure"));
			ws.Column(tmpIntX).Width = 6.63;

			tmpAdr = ExcelCellBase.GetAddress(6, ++tmpIntX);
			SetExcelText(ws, tmpAdr, 9f, "", false, ref excelFontColor, ref excelCellColor5,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("setting"));
			ws.Column(tmpIntX).Width = 6.63;

			tmpAdr = ExcelCellBase.GetAddress(6, ++tmpIntX);
			SetExcelText(ws, tmpAdr, 9f, "", false, ref excelFontColor, ref excelCellColor6,
				 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				 Res2Str("measure"));
			ws.Column(tmpIntX).Width = 6.63;

			//１日２行目　外周
			tmpIntX = datum + 3;
			// With N = DAILY_REPORT_TOTAL_RECORD_COUNT, the outline spans the header rows 4 to 6
			// and the data rows 7 to 6 + N.
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, tmpIntX),
				ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, tmpIntX),
				ExcelBorderStyle.Thin);

			//温度、湿度列ヘッダー　縦線
			tmpIntX = datum + 3;
			tmpAdr = ExcelCellBase.GetAddress(5, datum, 5, tmpIntX);
			ws.Cells[tmpAdr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[tmpAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			//項目2行め下線　１項目に４列設定
			tmpIntX = datum;
			tmpIntX += 3;
			tmpAdr = ExcelCellBase.GetAddress(6, datum, 6, tmpIntX);
			ws.Cells[tmpAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			//温度、湿度を左右で分ける
			tmpIntX = datum;
			int tmpIntY = 6;
			int tmpIntZ = tmpIntX + 1;
			tmpIntX = tmpIntZ;
			// Covers columns datum + 1 and datum + 2 over rows 6 to 6 + N, the two columns on
			// either side of the temperature/humidity split.
			tmpAdr = ExcelCellBase.GetAddress(tmpIntY, tmpIntZ,
											 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT,
											 ++tmpIntX);
			ws.Cells[tmpAdr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[tmpAdr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			//温度、湿度行、警報項目列　下線				
			tmpIntX = datum;
			tmpIntX++;
			tmpAdr = ExcelCellBase.GetAddress(5, tmpIntX,
											 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT,
											 tmpIntX);
			// Set after the dotted borders, so the thin style replaces the dotted right edge of
			// column datum + 1 and marks the split between temperature and humidity.
			ws.Cells[tmpAdr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			tmpIntX = datum + 3;
			// The loop stops one row short, so rows 7 to 5 + N get dotted underlines; the last
			// data row's bottom edge comes from the outline.
			for (int iii = 0; iii < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; iii++)
			{
				tmpAdr = ExcelCellBase.GetAddress(7 + iii,
												 datum,
												 7 + iii,
												 tmpIntX);
				ws.Cells[tmpAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		//Excelレイアウト：日報　温度、湿度表部分
		void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
				return;
			if (logValues == null)
				return;

			int tmpIntX = 0;
			int i = 0;
			string tmpAdr = String.Empty;

			tmpIntX = datum;
			tmpIntX++;

			//温度設定値
			LogValue[] targetLogValue = null;
			if (logValues.ContainsKey(209) == true)
			{
				if (logValues.TryGetValue(209, out targetLogValue))
				{
					if (targetLogValue != null)
					{
						// Reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the array must hold at
						// least that many.
						for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (targetLogValue[i].bSet == true)
							{
								
								tmpAdr = ExcelCellBase.GetAddress(7 + i, datum);
								SetExcelText(ws, tmpAdr, 8f, "", false, ref excelFontColor, ref excelCellColor2,ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,targetLogValue[i].guide);

								//温度計測値
								tmpAdr = ExcelCellBase.GetAddress(7 + i, tmpIntX);
								SetExcelText(ws, tmpAdr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,ExcelVerticalAlignment.Center, targetLogValue[i].avg);
							}
						}
					}
				}
			}

			//温度欄と湿度欄の間のscroll面
			datum += 2;
			tmpIntX = datum + 1;


			//湿度設定値
			if (logValues.ContainsKey(210) == true)
			{
				if (logValues.TryGetValue(210, out targetLogValue))
				{
					if (targetLogValue != null)
					{
						for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (targetLogValue[i].bSet == true)
							{
								tmpAdr = ExcelCellBase.GetAddress(7 + i, datum);
								SetExcelText(ws, tmpAdr, 8f, "", false, ref excelFontColor, ref excelCellColor2,ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,targetLogValue[i].guide);

								//湿度計測値
								tmpAdr = ExcelCellBase.GetAddress(7 + i, tmpIntX);
								SetExcelText(ws, tmpAdr, 8f, "", false, ref excelFontColor, ref excelCellColor2,ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, targetLogValue[i].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Names are added in index order, so entry 0 matches address 209 and entry 1 matches 210
		/// in GetTrendDataItemAddress.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;
			items.Clear();
			items.Add(Res2Str("temper"));
			items.Add(Res2Str("humi"));
			return items.Count();
		}

		public ushort GetTrendDataItemAddress(int index)
		{
			// Any index other than 0 or 1 returns 0xFFFF.
			ushort address = 0xFFFF;

			switch (index)
			{
				case 0:
					address = 209;
					break;
				case 1:
					address = 210;
					break;
			}

			return address;
		}

		/// <summary>
		/// Builds a "name changed : value" message for a written address. Addresses not listed
		/// return an empty string, and so do listed cases whose value matches no branch.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
		{
			string rtnStr = string.Empty;

			switch (address)
			{
				case 228:
				case 229:
				case 236:
				case 237:
				case 238:
				case 239:
				case 267:
				case 269:
				case 270:
				case 272:
				case 273:
				case 274:
				case 275:
					rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 230:
				case 231:
				case 232:
				case 233:
				case 234:
				case 235:
				case 240:
				case 242:
				case 243:
				case 244:
				case 245:
				case 246:
					// For these addresses a value of 0 is shown as the "unused" label instead of a
					// number with a unit.
					if (value == 0)
						rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 247:
				case 248:
					// Here the value -401, rather than 0, is shown as "unused".
					if (value == -401)
						rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 249:
				case 250:
					if (value == -1)
						rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Values other than 0 and 1 leave the message empty.
				case 241:
					if (value == 0)
						rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
					else if (value == 1)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;

				case 256:
				case 257:
				case 258:
				case 259:
					// Values 0 to 4 pick a function label, and any other value falls back to
					// "warning". Addresses 260 to 262 below use the same map but fall back to
					// "remote".
					if (value == 0)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
					else if (value == 1)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
					else if (value == 2)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 3)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 4)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					else
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("warning"));
					break;
				case 260:
				case 261:
				case 262:
					if (value == 0)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
					else if (value == 1)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
					else if (value == 2)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 3)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 4)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					else
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
					break;

				case 263:
				case 264:
				case 265:
					// Only 0 shows N.O; every other value shows N.C.
					if (value == 0)
						rtnStr = string.Format("{0}  {1} : N.O", itemName, Res2Str("changed"));
					else
						rtnStr = string.Format("{0}  {1} : N.C", itemName, Res2Str("changed"));
					break;

				case 266:
					if (value == 0)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else if (value == 1)
						rtnStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;

				// Values 0, 1 and 2 map to 32, 64 and 128 followed by the count label; any other
				// value gives an empty string.
				case 268:
					if (value == 0)
						rtnStr = string.Format("{0}  {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
					else if (value == 1)
						rtnStr = string.Format("{0}  {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
					else if (value == 2)
						rtnStr = string.Format("{0}  {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
					break;
			}
			return rtnStr;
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
			//８１０２の応答は、PROTOCOL_HOSTING_CC_V03以降なので、何もしない
			//PROTOCOL_HOSTING_CC_V03の場合は、そこで処理
			return false;
		}

		//履歴印刷
		public int GetPrintPageWidth()
		{
			// 200 is the sum of the four 50-wide columns drawn in PrintLogData.
			return 200;
		}

		public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, Int32 leftOffset, int PageNo)
		{
			// Rows stack downward: a 30-high title, a 20-high temperature/humidity header and a
			// 20-high setting/measured row, so the items start at 140.
			int PosY = 0 + 70;	// 開始位置
			int PrintWidth = GetPrintPageWidth();

			// タイトル
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, PosY, PrintWidth, 30, mSFAlignmentCenter);
			PosY += 30;

			// 空調機用ヘッダ
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, PosY, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, PosY, 100, 20, mSFAlignmentCenter);
			PosY += 20;

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, PosY, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, PosY, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, PosY, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, PosY, 50, 20, mSFAlignmentCenter);

			PosY += 20;

			int TempPosY = PosY;

			//出力
			PrintLogDataItem(g, 209, logValues, leftOffset, PosY, true, PageNo);
			PrintLogDataItem(g, 210, logValues, leftOffset + 100, PosY, true, PageNo);
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView retDetailView;
			retDetailView = new DV_THIC4M_V10(controller, controller.Name);
			// The view's UI is built before it is returned, so callers receive a ready view.
			retDetailView.InitializeUI();
			return retDetailView;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			// Passes "-" after each label; UpdateUIForControllerItem later writes the current
			// values once a reply arrives.
			return new ControllerItem(
				controller.ConverterID,
				controller.ID,
				controller.Name,
				Res2Str("temper"),
				"-",
				Res2Str("humi"),
				"-",
				"", "-", "", "",
				(byte)StandardControllerInfo.enumControlType.AirCon,
				false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] buff = new byte[2];
			Int16 iValue;

			// 室内温度
			iValue = CalAddress.mGetConverterAddrToInt16(packet, 209);
			// The raw value is read as signed 16-bit, so negative values keep their sign: a raw
			// 253 shows as "25.3℃" and a raw -50 as "-5.0℃".
			item.Value1Current = String.Format("{0:F1}℃", iValue * 0.1);

			// 室内湿度
			iValue = CalAddress.mGetConverterAddrToInt16(packet, 210);
			item.Value2Current = String.Format("{0:F1}%", iValue * 0.1);

			//実行中／警報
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
			// Writes through the shared protocol manager to address 224, the same address
			// CheckControllerIsRunning reads bit 0 from.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 224, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Common.Controller controller)
		{   //時計設定単発()
			//nop
			return;
		}

		/// <summary>
		/// volatile makes the unlocked check in Instance() see a fully published instance.
		/// </summary>
		private static volatile PT_THIC4M_V10 _instance = null;
		/// <summary>
		/// Lock object used only by Instance() to guard creation.
		/// </summary>
		private static object syncRoot = new Object();
	}
}
