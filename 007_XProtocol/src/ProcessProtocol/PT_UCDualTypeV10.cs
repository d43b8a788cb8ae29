/*
 * Implements the protocol handler for one controller model as a process-wide singleton. It turns
 * register writes into log text, decodes run and alarm bits from fixed bytes of the polled data
 * array, and accumulates the temperature reading into controller.loggingDataForStatus[0] for trend
 * logs. TrendDataLogging is called per sample, and SummaryTrendData later turns the sums into max,
 * average and min and then clears the buffer. For daily Excel reports each controller takes a
 * two-column block starting at column datum, filled by the layout method and then the data method.
 * The printed report and the list and detail views all show the temperature item at address 230.
 */
namespace XProtocol.ProcessProtocol
{
	using System;
	using System.Linq;
	using System.Windows;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Controls;
	using Newtonsoft.Json;
	using OfficeOpenXml;
	using OfficeOpenXml.Style;
	using Common;
	using Common.ExcelDraw;
	using Util;
	using XLanguage;
	using FPContainer;
	using DetailView;
	using XControls;

	/// <summary>
	/// 산업용 UC 1단2식 Ver 1.0 이차년도
	/// Ver 1.0
	/// </summary>
	public class PT_UCDualTypeV10 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Lazily created single instance; it is volatile so the unlocked null check in Instance
		/// sees a fully published object.
		/// </summary>
		private static volatile PT_UCDualTypeV10 _instance = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// Double-checked locking: the outer check skips the lock once the instance exists, and the
		/// inner check under syncRoot stops two threads that both saw null from creating two
		/// instances.
		/// </summary>
		public static PT_UCDualTypeV10 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null) _instance = new PT_UCDualTypeV10();
				}
			}
			return _instance;
		}

		#region <<< 자동 로깅을 위한 함수들 정의 >>>
		/// <summary>
		/// Builds the log line for a write of value to register address. Any address not listed,
		/// and address 237 with a value other than 0 or 1, yields an empty string. Example: address
		/// 210 with value 2 gives the runtime text, value 1 the heater text and value 0 the natural
		/// text.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string stringData = string.Empty;
			switch (address)
			{
				case 200:							//온도 운전 Set 주기
				case 201:							//추온도 운전 Set 주기
				case 203:							//온도 정지 Set 주기
				case 204:							//추온도 정지 Set 주기
					stringData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 202:							//팬 상태 모니터링
				case 206:							//콤프1 Lp 모니터링
				case 207:
				case 212:							//콤프2 Lp 모니터링
				case 215:
				case 218:							//Defrost1 온도 모니터링
				case 219:							//Defrost2 온도 모니터링
				case 220:							//현재 Pump Down 온도 모니터링
				case 226:
					// For these addresses a value of 0 is logged as the unused text; any other
					// value is logged as a number with its unit.
					if (value == 0) stringData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else stringData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 208:							//릴레이 출력 1	
				case 209:							//릴레이 출력 2
					stringData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
					break;
				case 210:							//히터 (1)    
					stringData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("natural") : ((value == 1) ? Res2Str("heater") : Res2Str("runtime")));
					break;
				case 213:							//자동 제상 타입	
					stringData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
					break;
				case 214:							//LP 릴레이 사용
					// Zero is logged as the fixed text LP rather than as a number.
					if (value == 0) stringData = string.Format("{0} 변경 : LP", itemName);
					else stringData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 227:							//과냉전자밸브 사용
					stringData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
					break;
				case 237:							//온도센서 종류
					if (value == 0) stringData = string.Format("{0} 변경 : NTC", itemName);
					else if (value == 1) stringData = string.Format("{0} 변경 : PT", itemName);
					break;
			}
			return stringData;
		}

		/// <summary>
		/// Maps the two alarm bytes to keys 0 to 15. Bits 0 to 7 of data[62] become keys 0 to 7,
		/// and bits 0 to 7 of data[61] become keys 8 to 15. Example: data[62] = 0x05 and data[61] =
		/// 0x80 give keys 0, 2 and 15, so 3 is returned. The dictionary is cleared first so keys
		/// can't collide; a null dictionary returns -1, and data must hold at least 63 bytes.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return (-1);
			items.Clear();
			ushort address = 62;
			if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("temper_sensor_alarm"));
			if ((data[address] & 0x02) > 0) items.Add(1, string.Format("팬1경보"));
			if ((data[address] & 0x04) > 0) items.Add(2, string.Format("콤프1경보"));
			if ((data[address] & 0x08) > 0) items.Add(3, string.Format("콤프2경보"));
			if ((data[address] & 0x10) > 0) items.Add(4, string.Format("LP1경보"));
			if ((data[address] & 0x20) > 0) items.Add(5, string.Format("LP2경보"));
			if ((data[address] & 0x40) > 0) items.Add(6, string.Format("제상히터 경보"));
			if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("alarm_low_temper"));
			address = 61;
			if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));
			if ((data[address] & 0x02) > 0) items.Add(9, string.Format("히터OTC경보"));
			if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("alarm_rp"));
			if ((data[address] & 0x08) > 0) items.Add(11, string.Format("제상센서이상"));
			if ((data[address] & 0x10) > 0) items.Add(12, string.Format("LP1불안정이상"));
			if ((data[address] & 0x20) > 0) items.Add(13, string.Format("LP2불안정이상"));
			if ((data[address] & 0x40) > 0) items.Add(14, string.Format("팬2경보"));
			if ((data[address] & 0x80) > 0) items.Add(15, Res2Str("supercooling_alarm"));
			return (items.Count());
		}

		/// <summary>
		/// Other bits of data[60] don't affect the result.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Index 60, Bit 0 (운전/정지: Status 1bit == 1:운전, 0:정지)
			if ((data[60] & 0x01) > 0) return (true);
			return (false);
		}

		/// <summary>
		/// Any set bit in either alarm byte counts, so this is true exactly when CheckWarningData
		/// would return a nonzero count for the same data.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// 경보 발생 여부는 Data Index 62, Index 61값 검사
			if (data[61] > 0 || data[62] > 0) return (true);
			return (false);
		}

		/// <summary>
		/// Adds one temperature sample, recent_data[30] scaled by 0.1 (raw -35 gives -3.5), to the
		/// running max, min and sum. The first sample after a clear (count 0) seeds all three
		/// values, so no max or min from before the clear survives. Count is incremented last so
		/// that SummaryTrendData can divide sum by it.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			//1) Case 230 확인하기(온도)
			double dTemp = controller.recent_data[30] * 0.1;
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = dTemp;
				controller.loggingDataForStatus[0].min = dTemp;
				controller.loggingDataForStatus[0].sum = dTemp;
			}
			else
			{
				if (dTemp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dTemp;
				if (dTemp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dTemp;
				controller.loggingDataForStatus[0].sum += dTemp;
			}
			controller.loggingDataForStatus[0].count++;
		}

		/// <summary>
		/// Turns the accumulated samples into one trend row for address 230. Max and min are
		/// rounded to one decimal, and average is sum / count; for example, a sum of -10.5 over 3
		/// samples gives -3.5. With no samples no row is added, but the buffer is still cleared and
		/// first_data_logging_time reset, so each call starts a new logging window.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			//1) Case 230 확인하기(온도)
			double maxT = 0.0, minT = 0.0, avgT = 0.0;
			TrendLogItems trendItems = new TrendLogItems(controller);
			if (controller.loggingDataForStatus[0].count > 0)
			{
				maxT = controller.loggingDataForStatus[0].max;
				maxT = Math.Round(maxT, 1);
				minT = controller.loggingDataForStatus[0].min;
				minT = Math.Round(minT, 1);
				avgT = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
				avgT = Math.Round(avgT, 1);

				// The current value recent_data[0], scaled by 0.1, is passed alongside the max,
				// average and min.
				trendItems.AddTrendItem(230, maxT, avgT, minT, (controller.recent_data[0] * 0.1), true);
			}
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;
			return (trendItems);
		}
		#endregion

		#region <<< Excel 데이터 출력 함수들 정의 >>>
		/// <summary>
		/// Writes this controller's block at column datum. Only if both layout and data succeed
		/// does datum move two columns right for the next controller; any exception returns false
		/// and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForUCDualTypeV10Daily(worksheet, datum, controller.Name);
				ExcelPrintDataForUCDualTypeV10Daily(worksheet, datum, log);
				datum += 2;
			}
			catch
			{
				return (false);
			}
			return (true);
		}

		/// <summary>
		/// Describes one temperature group with two columns that both read address 230; the boolean
		/// tells the setting column from the measured one.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
			{
				new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
				{
					new ExcelTrenditem(Res2Str("setting"), 230, true),
					new ExcelTrenditem(Res2Str("measure"), 230, false)
				})
			});
			return (trendGroup);
		}
		#endregion

		#region <<< Excel 레이아웃 및 데이터 출력 함수들 정의 >>>
		/// <summary>
		/// Draws the fixed header for columns datum and datum+1: the name merged on row 4, the
		/// temperature label merged on row 5, and the setting and measure labels on row 6, plus
		/// borders down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. EPPlus GetAddress takes the row
		/// first and then the column, so the variable named row mostly holds a column number here.
		/// </summary>
		private void ExcelBaseLayoutForUCDualTypeV10Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;
			int row = 0;
			string address = string.Empty;

			row = datum + 1;
			address = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			row = datum;
			row++;
			address = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			// ws.Column is given a column index, so these widths apply to columns datum and
			// datum+1.
			row = datum;
			address = ExcelCellBase.GetAddress(6, row);
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(row).Width = 6.63;    // 48 pixels
			address = ExcelCellBase.GetAddress(6, ++row);
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(row).Width = 6.63;

			// Border Drawing
			row = datum + 1;
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, row),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
				ExcelBorderStyle.Thin);
			row = datum + 1;
			address = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			row = datum;
			row++;
			address = ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			// The char holds the number datum + 1 and converts back to int as the end column of
			// each dotted row border.
			char eol = Convert.ToChar(datum + 1);
			// Dotted bottom borders go under data rows 7 through 5 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT, which is every data row but the last.
			for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
			{
				address = ExcelCellBase.GetAddress(index + 7, datum, index + 7, eol);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills data rows starting at row 7. For record index i, row i+7 gets guide in column
		/// datum (setting) and avg in column datum+1 (measure). Records whose bSet is false are
		/// left blank, and seriesList must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForUCDualTypeV10Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			int row;
			string address = String.Empty;
			row = datum;
			row++;
			if (logValues.ContainsKey(230))
			{
				LogValue[] seriesList = null;
				if (logValues.TryGetValue(230, out seriesList))
				{
					if (seriesList != null)
					{
						for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
						{
							if (seriesList[index].bSet)
							{
								address = ExcelCellBase.GetAddress(index + 7, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, seriesList[index].guide);
								address = ExcelCellBase.GetAddress(index + 7, row);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, seriesList[index].avg);
							}
						}
					}
				}
			}
		}
		#endregion Excel Print Functions

		/// <summary>
		/// Returns a single trend item, whose position 0 matches index 0 in
		/// GetTrendDataItemAddress; a null list returns -1.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return (-1);
			items.Clear();
			items.Add(Res2Str("temper"));
			return (items.Count());
		}

		/// <summary>
		/// Index 0 maps to address 230; any other index returns 0xFFFF.
		/// </summary>
		public UInt16 GetTrendDataItemAddress(int index)
		{
			UInt16 address = 0xFFFF;
			if (index == 0) address = 230;
			return (address);
		}

		public int GetPollingDataCount()
		{
			return (-1);
		}

		public byte[] GetPollingData(byte id, int index)
		{
			return (null);
		}

		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			return (false);
		}

		public int GetPrintPageWidth()
		{
			return (100);
		}

		/// <summary>
		/// Lays out a column 100 units wide, matching GetPrintPageWidth. The name starts at y 70
		/// and is 30 high, then the temperature label is 20 high, then the setting and measure
		/// halves of 50 each are 20 high. Values then start at y 140 through PrintLogDataItem for
		/// address 230.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int topOffset = 70;
			int itemWidth = GetPrintPageWidth();
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, itemWidth, 30, mSFAlignmentCenter);
			topOffset += 30;
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			topOffset += 20;
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
			topOffset += 20;
			PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, true, PageNo);
		}

		/// <summary>
		/// The view is initialized before it is returned, so callers receive it ready to show.
		/// </summary>
		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView dv = new DV_UCDualTypeV10(controller, controller.Name);
			dv.InitializeUI();
			return (dv);
		}

		/// <summary>
		/// Starts with the placeholder text -0℃ for both current and set temperature until
		/// UpdateUIForControllerItem fills in packet values.
		/// </summary>
		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("set_temp"), "-0℃", "", "", "", "", 2,
				false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Reads signed 16-bit values at packet addresses 230 (current) and 200 (set) and scales
		/// them by 0.1; for example, raw -185 gives "-18.5℃". The run and alarm flags are copied
		/// from the controller rather than decoded from this packet.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] tempData = new byte[2];
			Int16 temp = 0;

			temp = CalAddress.mGetConverterAddrToInt16(packet, 230);
			item.Value1Current = String.Format("{0:F1}℃", (temp * 0.1));
			item.IsShowValue1 = true;
			temp = CalAddress.mGetConverterAddrToInt16(packet, 200);
			item.Value2Current = String.Format("{0:F1}℃", (temp * 0.1));
			item.IsShowValue2 = true;
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		/// <summary>
		/// Sends the run or stop request as a bit change at address 228 through XProtocolManager,
		/// with "Run" and "Stop" passed for the two states.
		/// </summary>
		public void RunControl(Controller controller, bool bRun)
		{
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 228, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
		}
	}
}
