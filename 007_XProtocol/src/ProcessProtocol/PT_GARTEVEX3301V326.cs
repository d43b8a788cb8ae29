/*
 * Turns raw register data from one controller model into user-facing output: change messages,
 * alarm lists, running and warning flags, temperature trend summaries, Excel sheets, printed pages
 * and list-row text. Every register read goes through Util.CalAddress, which maps a register
 * number to a byte position or a 16-bit value in the packet. Each temperature is a raw integer in
 * tenths of a degree, so it is multiplied by 0.1. TrendDataLogging gathers temperature samples
 * into controller.loggingDataForStatus[0], and SummaryTrendData turns them into one trend item and
 * then clears them. The Excel and print routines read the logged values stored under register 217
 * and lay them out in two columns, setting and measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

// EPPlus
using OfficeOpenXml;
using OfficeOpenXml.Style;

// Excel Draw
using Common.ExcelDraw;

using System.Windows;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
	public class PT_GARTEVEX3301V326 : BaseProcessProtocolData, IProcessProtocolData
	{
		private static volatile PT_GARTEVEX3301V326 _instance = null;
		private static object syncRoot = new Object();
		/// <summary>
		/// Returns the single shared instance, created lazily. The second null check inside the
		/// lock stops two threads that both passed the first check from each creating an instance,
		/// and volatile makes the finished object visible to other threads.
		/// </summary>
		public static PT_GARTEVEX3301V326 Instance()
		{
			if (null == _instance)
			{
				lock (syncRoot)
				{
					if (null == _instance)
					{
						_instance = new PT_GARTEVEX3301V326();
					}
				}
			}
			return _instance;
		}

		#region 제어 구문
		/// <summary>
		/// Builds the log text for a written setting, chosen by register address. An address not
		/// listed in the switch returns an empty string. A listed toggle register given a value
		/// other than 0 or 1 returns the literal "unknown".
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strMsg = string.Empty;
			switch (address)
			{
				case 200:
				case 201:
				case 203:
				case 204:
					strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Value 0 and value 1 each map to a named mode; any other value is reported as
				// unknown.
				case 208:	// 팽창변
					if (value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
					else if (value == 1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else
						strMsg = "unknown";
					break;
				case 209:	// 과냉각제어
					if (value == 0)
						strMsg = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
					else if (value == 1)
						strMsg = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
					else
						strMsg = "unknown";
					break;
				case 211:	// 인터록2
					if (value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
					else if (value == 1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
					else
						strMsg = "unknown";
					break;

				// Zero is shown as the text LP rather than as a number; any other value is shown
				// with its unit.
				case 212:	// LP 알람 온도 설정값
					if (value == 0)
						strMsg = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
					else
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// For these two settings, zero means the feature is turned off, so the text reads
				// "unused" instead of "0".
				case 202:	// 근접센서 알람 유예시간
				case 210:	// 제상후 재가동지연
					if (value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// A value above 0.4 is shown with its unit, and anything else counts as unused.
				// For example, 0.5 prints as a number, while 0.4 and 0 print "unused".
				case 205:
				case 206:
				case 207:	// TC2,3
					if (value > 0.4)
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					else
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					break;
			}
			return strMsg;
		}
		#endregion

		#region 이상상태 체크
		/// <summary>
		/// Fills items with one entry per active alarm bit, keyed 0 to 5, and returns how many
		/// there are. It returns -1 when the list is null. Clearing the dictionary first lets
		/// callers reuse it and prevents duplicate-key errors from Add.
		/// </summary>
		public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			int address_pos = Util.CalAddress.mGetConverterAddressPos(216);

			// 215-0
			//		2	=> 제상신호
			// 216	
			// 		0	=> 감지기 이상
			// 		4	=> 과도한 저온
			// 		5	=> 과도한 고온
			//		6	=> COMP 이상
			//		7	=> FAN 이상
			// 217-4	=> LP 신호

			if ((data[address_pos+1] & 0b_0000_0001 ) > 0)
				items.Add(0, Res2Str("sensor_alarm"));
			// Bits 4 to 7 of the byte after the 216 position each raise their own alarm. Bits 1 to
			// 3 of that byte are not mapped to any entry.
			if ((data[address_pos+1] & 0b_00010000) > 0)
				items.Add(1, Res2Str("alarm_low_temper"));
			if ((data[address_pos+1] & 0b_00100000) > 0)
				items.Add(2, Res2Str("alarm_high_temper"));
			if ((data[address_pos+1] & 0b_01000000) > 0)
				items.Add(3, Res2Str("alarm_comp"));
			if ((data[address_pos+1] & 0b_10000000) > 0)
				items.Add(4, Res2Str("fan_alarm"));

			// The LP alarm is bit 4 of the first byte at the 216 position.
			if ((data[address_pos] & 0b_00010000) > 0)
				items.Add(5, Res2Str("lp_alarm"));

			return items.Count();
		}
		#endregion

		#region 상태 체크 (운전중, 경고)
		/// <summary>
		/// Running is bit 0 of the byte that follows the position of register 215.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
		{
			int address_pos = Util.CalAddress.mGetConverterAddressPos(215);
			return ((data[address_pos+1] & 0b_0000_0001) > 0);
		}

		/// <summary>
		/// Reports a warning when any bit in either byte of register 216 is set. This includes bits
		/// that CheckWarningData does not list, so the warning flag can be true while the alarm
		/// list is empty.
		/// </summary>
		public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
		{
			int address_pos = Util.CalAddress.mGetConverterAddressPos(216);
			return (data[address_pos] > 0 || data[address_pos+1] > 0);
		}
		#endregion

		#region 추이 데이터
		/// <summary>
		/// Adds one temperature sample (recent_data[17] in tenths) to the min, max and sum of slot
		/// 0. The first sample after a clear, when count is 0, seeds all three values so that the
		/// zero left from the reset does not count as a min or max.
		/// </summary>
		public void TrendDataLogging(Common.Controller controller)
		{
			double temper = controller.recent_data[17] * 0.1;
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = temper;
				controller.loggingDataForStatus[0].min = temper;
				controller.loggingDataForStatus[0].sum = temper;
			}
			else
			{
				if (temper > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = temper;
				if (temper < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = temper;
				controller.loggingDataForStatus[0].sum += temper;
			}
			++controller.loggingDataForStatus[0].count;
		}

		/// <summary>
		/// Rounds the collected max, min and mean to one decimal place and adds them as a trend
		/// item for register 217. For example, samples 23.4 and 23.6 give sum 47.0 and count 2, so
		/// the average is 23.5. With no samples, the result has no items. Either way, the buffer is
		/// cleared and the logging start time is reset, so the next period starts fresh.
		/// </summary>
		public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
		{
			double max_val = 0;
			double min_val = 0;
			double avg_val = 0;

			Common.TrendLogItems trendLogItems = new Common.TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				max_val = controller.loggingDataForStatus[0].max;
				max_val = Math.Round(max_val, 1);
				min_val = controller.loggingDataForStatus[0].min;
				min_val = Math.Round(min_val, 1);
				avg_val = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				avg_val = Math.Round(avg_val, 1);

				trendLogItems.AddTrendItem(217, max_val, avg_val, min_val, (controller.recent_data[0] * 0.1), true);
			}
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return trendLogItems;
		}
		#endregion

		#region 엑셀 내보내기 - 전체 기록
		/// <summary>
		/// Draws one controller's two-column block, starting at column datum. On success it moves
		/// datum forward by 2 so the next controller's block starts right after this one. If an
		/// exception is thrown, it returns false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
				ExcelPrintDataForDaily(worksheet, datum, log);

				datum += 2;
			}
			catch
			{
				return false;
			}
			return true;
		}
		#endregion

		#region 엑셀 내보내기 - 추이
		/// <summary>
		/// Describes one temperature group with two series for register 217. The true/false flag
		/// tells the setting series apart from the measured series.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
					new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 217, true),
					new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 217, false)
				)
			);

			return trendGroup;
		}
		#endregion

		#region 엑셀 내보내기 내부 함수
		/// <summary>
		/// Lays out the header for columns datum and datum+1: the controller name merged on row 4,
		/// the temperature title merged on row 5, and the setting and measure labels on row 6. Data
		/// rows start at row 7. The outer border runs from row 4 to row
		/// 4+DAILY_REPORT_TOTAL_RECORD_COUNT+2.
		/// </summary>
		private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (null == ws)
				return;

			int col;
			string cr = string.Empty;

			col = datum + 1;
			cr = ExcelCellBase.GetAddress(4, datum, 4, col);
			ws.Cells[cr].Merge = true;
			SetExcelText(ws, cr, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

			col = datum;
			col++;
			cr = ExcelCellBase.GetAddress(5, datum, 5, col);
			ws.Cells[cr].Merge = true;
			SetExcelText(ws, cr, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

			col = datum;		// Set
			cr = ExcelCellBase.GetAddress(6, col);
			SetExcelText(ws, cr, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
			// Column widths are set on col+1, so the two calls cover columns datum+1 and datum+2.
			ws.Column(col+1).Width = 6.63;

			cr = ExcelCellBase.GetAddress(6, ++col);
			SetExcelText(ws, cr, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(col+1).Width = 6.63;

			col = datum + 1;

			// Border Around
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
				ExcelCellBase.GetAddress(4+DAILY_REPORT_TOTAL_RECORD_COUNT+2, datum), ExcelCellBase.GetAddress(4+DAILY_REPORT_TOTAL_RECORD_COUNT+2, col),
				ExcelBorderStyle.Thin);

			//------------------------------------------------------
			// 타이틀 우측 선 라인 보이게
			col = datum + 1;
			cr = ExcelCellBase.GetAddress(5, datum, 5, col);
			ws.Cells[cr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[cr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// 2줄 라인 보이게
			col = datum;
			col++;
			cr = ExcelCellBase.GetAddress(6, datum, 6, col);
			ws.Cells[cr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// 실내온도 / 설정 / 측정 우측라인
			cr = ExcelCellBase.GetAddress(6, datum, 6+DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
			// A dotted right border between the setting and measure columns, from the label row
			// through the last data row.
			ws.Cells[cr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			// 전체 기록 우측 line 표시
			col = Convert.ToChar(datum+1);
			// Adds dotted separators below each data row except the last, which the outer border
			// already closes.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
			{
				cr = ExcelCellBase.GetAddress(7+i, datum, 7+i, col);
				ws.Cells[cr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes each record of register 217 that has bSet true to row 7+index: guide in column
		/// datum and avg in column datum+1. Records that are not set leave their cells blank. A
		/// missing key or a null array writes nothing.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
		{
			if (null == ws)
				return;

			if (null == logValues)
				return;

			int col;
			string cr = string.Empty;

			// 2줄 1
			col = datum;
			col++;

			if (logValues.ContainsKey(217))
			{
				Common.LogValue[] _values = null;
				if (logValues.TryGetValue(217, out _values))
				{
					if (null != _values)
					{
						for (int draw = 0; draw < DAILY_REPORT_TOTAL_RECORD_COUNT; draw++)
						{
							if (true == _values[draw].bSet)
							{
								cr = ExcelCellBase.GetAddress(7 + draw, datum);
								SetExcelText(ws, cr, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, _values[draw].guide);

								cr = ExcelCellBase.GetAddress(7 + draw, col);
								SetExcelText(ws, cr, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, _values[draw].avg);
							}
						}
					}
				}
			}
		}
		#endregion


		#region 항목 리스트 Get
		/// <summary>
		/// 실내온도
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			// Returns -1 for a null list. Otherwise it returns 1, because this model exposes only
			// the temperature series.
			if (items == null)
				return -1;

			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}
		#endregion

		/// <summary>
		/// Index 0 maps to register 217. Any other index returns 65535, meaning there is no such
		/// item.
		/// </summary>
		public UInt16 GetTrendDataItemAddress(int index)
		{
			UInt16 address = 65535;

			// "실내온도"
			if (index == 0)
				address = 217;

			return address;
		}

		#region 폴링 관련
		/// <summary>
		/// Returns -1 and a null frame, so this model offers no polling frames of its own.
		/// </summary>
		public int GetPollingDataCount()
		{
			return -1;
		}

		public byte[] GetPollingData(byte id, int index)
		{
			return null;
		}
		#endregion

		#region 수신 데이터 체크
		// Client에서 Check(Main에 표시 안함)
		public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
		{
			return false;
		}
		#endregion

		#region 프린트
		public int GetPrintPageWidth()
		{
			return 100;
		}
		/// <summary>
		/// Prints one page as a title, a header, then 20-pixel rows of guide and avg from register
		/// 217. The final page (PageNo equal to DAILY_REPORT_PAGE_COUNT) prints
		/// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the normal count. PageNo is
		/// 1-based and is reduced by one to get the record offset. For example, page 2 starts at
		/// index DAILY_REPORT_RECORD_COUNT_PER_PAGE, and pages 0 and 1 both start at index 0.
		/// </summary>
		public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int top_pos = 70;
			int print_width = GetPrintPageWidth();

			int record_skip_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				record_skip_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			if (PageNo != 0)
				PageNo--;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top_pos, print_width, 30, mSFAlignmentCenter);
			top_pos += 30;

			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top_pos, 100, 20, mSFAlignmentCenter);
			top_pos += 20;

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top_pos, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+50, top_pos, 50, 20, mSFAlignmentCenter);
			top_pos += 20;

			if (logValues.ContainsKey(217))
			{
				Common.LogValue[] _values = null;
				if (logValues.TryGetValue(217, out _values))
				{
					if (null != _values)
					{
						for (int draw = 0; draw < record_skip_count; draw++)
						{
							if (true == _values[draw + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
							{
								DrawTextWithRect(_values[draw + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top_pos, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(_values[draw + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset+50, top_pos, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								// Records that are not set still take up a row as empty boxes, so
								// the rows below stay aligned.
								g.DrawRectangle(Pens.Black, leftOffset, top_pos, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset+50, top_pos, 50, 20);
							}

							top_pos += 20;
						}
					}
				}
			}
			else
			{
				// With no data for register 217, it draws the same grid of empty boxes so the page
				// keeps its layout.
				for (int draw = 0; draw < record_skip_count; draw++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, top_pos, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 50, top_pos, 50, 20);

					top_pos += 20;
				}
			}
		}
		#endregion

		#region DetailView, 컨트네
		/// <summary>
		/// The detail view must have InitializeUI called before it is returned to the caller.
		/// </summary>
		public BaseDetailView GetDetailView(Common.Controller controller)
		{
			BaseDetailView dt = new DV_GARTEVEX3301V326(controller);
			dt.InitializeUI();

			return dt;
		}

		public XControls.ControllerItem GetControllerItem(Common.Controller controller)
		{
			XControls.ControllerItem cn = new XControls.ControllerItem(controller.ConverterID, controller.ID,
						controller.Name, Res2Str("temper") + " / " + Res2Str("setting"),
						"℃ / ℃", Res2Str("deviation"), "℃",
						Res2Str("high_temper"), "℃",
						Res2Str("low_temper"), "℃",
						4, false, false, false, false);

			return cn;
		}

		public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Fills the four list-row values from the packet. Value1 is register 217 and register 200
		/// in tenths, for example raw 235 and 240 give "23.5℃ / 24.0℃". Value2 is register 201.
		/// Value3 and Value4 show "unused" at or below a raw cutoff of 9 for register 206 and 19
		/// for register 205. For example, raw 10 for register 206 shows 1.0℃, while raw 9 shows
		/// unused.
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
		{
			byte[] temp = new byte[2];
			short svalue;

			string result = string.Empty;

			// Value_1, Value_2, Value_3, Value_4
			item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
				(Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1),
				(Util.CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1));

			svalue = Util.CalAddress.mGetConverterAddrToInt16(packet, 201);
			item.Value2Current = string.Format("{0:F1}℃", (svalue * 0.1));

			svalue = Util.CalAddress.mGetConverterAddrToInt16(packet, 206);
			if (svalue > 9)
				result = string.Format("{0:F1}℃", svalue * 0.1);
			else
				result = Res2Str("unused");
			item.Value3Current = result;

			svalue = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);
			if (svalue > 19)
				result = string.Format("{0:F1}℃", svalue * 0.1);
			else
				result = Res2Str("unused");
			item.Value4Current = result;

			int address_pos = Util.CalAddress.mGetConverterAddressPos(215);
			// Defrosting is bit 1 of the same byte whose bit 0 gives the running flag. Running and
			// warning themselves are copied from the controller rather than read from this packet.
			item.IsDefrosting = (packet[address_pos+1] & 0b_0000_0010) > 0;
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		#endregion

		#region Control Class
		/// <summary>
		/// Writes the run/stop change through the shared protocol manager. It passes register 215,
		/// the value 1, the requested state, and the labels used for logging.
		/// </summary>
		public void RunControl(Common.Controller controller, bool bRun)
		{
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// Does nothing, so clock setting has no effect for this model.
		/// </summary>
		public void SetClock(Common.Controller controller)
		{
			// ITG-UC3301 V3.26 no support.
		}
		#endregion
	}
}
