/*
 * Implements the protocol for one heat-pump air-handling controller type, exposed as a lazily
 * created singleton. Polling builds two Modbus-style read requests covering registers 200–299 and
 * 300–396. CheckRecvData joins the two replies in the controller's buffer. The other methods
 * decode fixed register positions from that data: warning bits, run and defrost flags, operating
 * mode and eight temperature channels at 0xDA–0xE1. TrendDataLogging accumulates min, max and sum
 * for those eight channels, SummaryTrendData turns them into one record and resets the
 * accumulators, and the Excel and print routines lay out daily values in the same channel order.
 * GetControllingString turns a written setting into a log message keyed by register address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Common;
using Util;
using Newtonsoft.Json.Linq;
using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Windows;
using XControls;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// PT_AHHitPumpDDC470DraritoV151 공기조화중계기에 대한 프로토콜의 내용을 정의한 클래스이다.
	/// </summary>
	internal class PT_AHHitPumpDDC470DraritoV151 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region Instance

		/// <summary>
		/// Single shared instance. It is volatile so that a thread which sees it non-null at the
		/// unlocked check in Instance also sees a fully constructed object.
		/// </summary>
		private static volatile PT_AHHitPumpDDC470DraritoV151 _instance = null;
		/// <summary>
		/// Lock object that guards only the first creation of _instance.
		/// </summary>
		private static object syncRoot = new object();

		/// <summary>
		/// Returns the shared instance and creates it on first use with double-checked locking. The
		/// outer test lets every later call skip the lock. The inner test stops two threads that
		/// both passed the outer test from each creating an instance.
		/// </summary>
		public static PT_AHHitPumpDDC470DraritoV151 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_AHHitPumpDDC470DraritoV151();
				}
			}
			// Every caller receives the same object, so the class must not keep per-controller
			// state in fields; per-controller data lives on the Controller passed in.
			return _instance;
		}

		#endregion

		#region IProcessProtocolData 멤버

		/// <summary>
		/// 경고 정보를 가져오는 함수
		/// </summary>
		/// <param name="controller">컨트롤러 정보</param>
		/// <param name="data">데이터 전체 버퍼</param>
		/// <param name="items">경고 아이템을 등록한 사전 인스턴스</param>
		/// <returns>경고 아이템 개수</returns>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			// A null dictionary returns -1, which callers can tell apart from 0, meaning no
			// warnings.
			if (items == null)
				return -1;

			// The dictionary is cleared first so it holds only the warnings in this buffer. Add
			// would also throw on a key left over from an earlier call.
			items.Clear();

			// In the first warning word, bit n maps to key n (0x00–0x0F). For example, a word of
			// 0x0005 has bits 0 and 2 set and yields keys 0x00 and 0x02.
			ushort errorBitData = CalAddress.mGetConverterAddrToUInt16(data, 0x00F5);

			// Each test is independent, so several bits set together add several entries.
			if ((errorBitData & 0x01) > 0)
				items.Add(0x00, "PUMP 점검");

			if ((errorBitData & 0x02) > 0)
				items.Add(0x01, "증발기팬 점검");

			if ((errorBitData & 0x04) > 0)
				items.Add(0x02, "콤프1 점검");

			if ((errorBitData & 0x08) > 0)
				items.Add(0x03, "콤프2 점검");

			if ((errorBitData & 0x10) > 0)
				items.Add(0x04, "LP1 점검");

			if ((errorBitData & 0x20) > 0)
				items.Add(0x05, "LP2 점검");

			if ((errorBitData & 0x40) > 0)
				items.Add(0x06, "HP1 점검");

			if ((errorBitData & 0x80) > 0)
				items.Add(0x07, "HP2 점검");

			if ((errorBitData & 0x100) > 0)
				items.Add(0x08, "OLS1 점검");

			if ((errorBitData & 0x200) > 0)
				items.Add(0x09, "INT1 점검");

			if ((errorBitData & 0x400) > 0)
				items.Add(0x0A, "물흐름이상 점검");

			if ((errorBitData & 0x800) > 0)
				items.Add(0x0B, "역상 점검");

			if ((errorBitData & 0x1000) > 0)
				items.Add(0x0C, "저온 점검");

			if ((errorBitData & 0x2000) > 0)
				items.Add(0x0D, "고온 점검");

			if ((errorBitData & 0x4000) > 0)
				items.Add(0x0E, "센서1 점검");

			if ((errorBitData & 0x8000) > 0)
				items.Add(0x0F, "센서2 점검");

			// The second word continues the numbering at 0x10, so bit n maps to key 0x10 + n. Only
			// bits 0 through 13 are decoded, giving keys up to 0x1D; bits 0x4000 and 0x8000 add no
			// entry.
			errorBitData = CalAddress.mGetConverterAddrToUInt16(data, 0x00F6);

			if ((errorBitData & 0x01) > 0)
				items.Add(0x10, "센서3 점검");

			if ((errorBitData & 0x02) > 0)
				items.Add(0x11, "센서4 점검");

			if ((errorBitData & 0x04) > 0)
				items.Add(0x12, "센서5 점검");

			if ((errorBitData & 0x08) > 0)
				items.Add(0x13, "센서6 점검");

			if ((errorBitData & 0x10) > 0)
				items.Add(0x14, "센서7 점검");

			if ((errorBitData & 0x20) > 0)
				items.Add(0x15, "센서8 점검");

			if ((errorBitData & 0x40) > 0)
				items.Add(0x16, "LP1불안정 점검");

			if ((errorBitData & 0x80) > 0)
				items.Add(0x17, "LP2불안정 점검");

			if ((errorBitData & 0x100) > 0)
				items.Add(0x18, "OLS2 점검");

			if ((errorBitData & 0x200) > 0)
				items.Add(0x19, "INT2 점검");

			if ((errorBitData & 0x400) > 0)
				items.Add(0x1A, "하론 점검");

			if ((errorBitData & 0x800) > 0)
				items.Add(0x1B, "히터 점검");

			if ((errorBitData & 0x1000) > 0)
				items.Add(0x1C, "토출과고온1점검");

			if ((errorBitData & 0x2000) > 0)
				items.Add(0x1D, "토출과고온2점검");

			// Returns the number of decoded warnings, from 0 to 30.
			return items.Count();
		}

		/// <summary>
		/// 장치의 현재 상태에 대한 운전상태를 전문 데이터와 해당 컨트롤러 ID로 체크하는 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		/// <param name="data">데이터 전체 버퍼</param>
		/// <returns>true - 운전중, false - 정지중</returns>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Finds the buffer position of register 0xF4. Bit 0 of the byte after it is the run
			// flag; UpdateUIForControllerItem reads bit 1 of the same byte as the defrost flag.
			int pos = CalAddress.mGetConverterAddressPos(0xF4);

			// Only bit 0 is tested, so other bits in that byte, such as defrost, do not affect the
			// result.
			if ((data[pos + 1] & 0x01) > 0)
				return true;

			return false;
		}

		/// <summary>
		/// 장치의 현재 상태에 대한 경고상태를 전문 데이터와 해당 컨트롤러 ID로 체크하는 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		/// <param name="data">데이터 전체 버퍼</param>
		/// <returns>true - 경고발생중, false - 경고없음</returns>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Reports a warning when any of the four bytes starting at register 0xF5's position is
			// nonzero, without working out which bit is set. CheckWarningData decodes the
			// individual bits.
			int pos = CalAddress.mGetConverterAddressPos(0xF5);

			if ((data[pos] > 0) || (data[pos + 1] > 0) || (data[pos + 2] > 0) || (data[pos + 3] > 0))
				return true;

			return false;
		}


		/// <summary>
		/// 운전 상태 수집 기능을 위한 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		public void TrendDataLogging(Controller controller)
		{
			// One flag per temperature channel, taken from bit 0 of the eight enable registers
			// 0x14C–0x153 in the raw byte buffer. Flag i governs the channel at addrItems[i].
			bool[] bUse = new bool[8];
			ushort addrBit;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x14C);
			// Only bit 0 of each enable register counts. Any value with that bit set enables the
			// channel, and any even value disables it.
			bUse[0] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x14D);
			bUse[1] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x14E);
			bUse[2] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x14F);
			bUse[3] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x150);
			bUse[4] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x151);
			bUse[5] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x152);
			bUse[6] = (addrBit & 0x01) > 0 ? true : false;

			addrBit = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, (ushort)0x153);
			bUse[7] = (addrBit & 0x01) > 0 ? true : false;

			// Channel addresses in the same order as the enable flags, the Excel template,
			// GetTrendDataItems and GetTrendDataItemAddress. Each channel's accumulator slot is
			// its index in this array.
			ushort[] addrItems = new ushort[] {
                0xDA, 0xDB, 0xDC, 0xDD, 0xDE, 0xDF, 0xE0, 0xE1
            };

			// ndex moves in step with i, so slot i of loggingDataForStatus always belongs to the
			// channel at addrItems[i].
			int ndex = 0;
			for (int i = 0; i < bUse.Length; i++)
			{
				if (bUse[i])
				{
					// recent_data is indexed from register 200, where the first polling block
					// starts, and raw values are in tenths. Register 0xDA is 218, so index 18, and
					// a raw 235 becomes 23.5.
					double dv = controller.recent_data[addrItems[i] - 200] * 0.1;

					// A zero count means the slot is empty or was reset. This sample then seeds
					// max, min and sum rather than being compared with stale values.
					if (controller.loggingDataForStatus[ndex].count == 0)
					{
						controller.loggingDataForStatus[ndex].max = dv;
						controller.loggingDataForStatus[ndex].min = dv;
						controller.loggingDataForStatus[ndex].sum = dv;
					}
					else
					{
						// Later samples only widen max and min, and the sum accumulates for the
						// average that SummaryTrendData works out.
						if (dv > controller.loggingDataForStatus[ndex].max) controller.loggingDataForStatus[ndex].max = dv;
						if (dv < controller.loggingDataForStatus[ndex].min) controller.loggingDataForStatus[ndex].min = dv;
						controller.loggingDataForStatus[ndex].sum += dv;
					}

					controller.loggingDataForStatus[ndex].count++;
				}
				else
				{
					// A disabled channel has its sample count reset. When it is enabled again, its
					// next sample restarts max, min and sum, and SummaryTrendData skips any slot
					// whose count is zero.
					controller.loggingDataForStatus[ndex].count = 0;
				}

				ndex++;
			}
		}

		/// <summary>
		/// 수집된 운전 상태 데이터를 함수 호출 시점에 요약하는 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		/// <returns>요약된 데이터</returns>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			// Summarises what TrendDataLogging gathered since the last call, then resets the
			// accumulators. Each call therefore closes one logging interval, and the two methods
			// must share the same slot order.
			double dMax = 0.0;
			double dMin = 0.0;
			double dAvg = 0.0;
			TrendLogItems item = new TrendLogItems(controller);

			int ndex = 0;
			ushort[] addrItems = new ushort[]
			{
				0xDA, 0xDB, 0xDC, 0xDD, 0xDE, 0xDF, 0xE0, 0xE1
			};

			for (int mm = 0; mm < addrItems.Length; mm++)
			{
				// Slots with no samples add no entry, so the returned item may hold fewer than
				// eight channels.
				if (controller.loggingDataForStatus[ndex].count > 0)
				{
					dMax = controller.loggingDataForStatus[ndex].max;
					// Max and min are rounded to one decimal, like the average, so all three
					// values share one precision.
					dMax = Math.Round(dMax, 1);

					dMin = controller.loggingDataForStatus[ndex].min;
					dMin = Math.Round(dMin, 1);

					// The average is sum divided by sample count, rounded to one decimal. Samples
					// 23.5, 24.0 and 24.6 give 72.1 / 3 = 24.033…, stored as 24.0.
					dAvg = (double)controller.loggingDataForStatus[ndex].sum / controller.loggingDataForStatus[ndex].count;
					dAvg = Math.Round(dAvg, 1);

					// Passes max, average and min in that order, then 0.0 and false.
					item.AddTrendItem(addrItems[mm], dMax, dAvg, dMin, 0.0, false);
				}

				ndex++;
			}

			// Clearing after the summary starts the next interval empty and stamps its start time.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return item;
		}

		/// <summary>
		/// 일일 데이터를 Excel의 시트에 출력하기 위한 함수, 모든 컨트롤러 정보가 이 함수에 의해 출력
		/// </summary>
		/// <param name="ws">현재 Excel 시트</param>
		/// <param name="datum">데이터 컬럼 시작 위치</param>
		/// <param name="controller">대상 컨트롤러</param>
		/// <param name="log">대상 컨트롤러 ID 별 데이터 셋</param>
		/// <returns></returns>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			// Writes one controller block, then advances datum so the next controller starts
			// twelve columns to the right. The block spans eight columns, which leaves a gap of
			// four.
			try
			{
				// The frame and labels are drawn before the values, which go into the rows this
				// layout reserves.
				ExcelBaseLayout(ws, datum, controller.Name);
				ExcelPrintData(ws, datum, log);

				datum += 12;
			}
			catch
			{
				// Any exception while writing returns false and leaves datum unchanged, because
				// the increment comes after both calls.
				return false;
			}

			return true;
		}

		/// <summary>
		/// 항목별 일일 데이터를 Excel에 출력하기 위한 템플릿 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		/// <returns>컨트롤러의 모든 항목이 포함된 일일 통계 데이터 들에 대한 템플릿</returns>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// Lists the eight channels with their register addresses, in the same order used by
			// the logging, Excel and print routines.
			ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems("부하입구온도", 0x00DA), 
                new ExcelTrenditems("부하출구온도", 0x00DB),
                new ExcelTrenditems("외기온도", 0x00DC), 
                new ExcelTrenditems("증발기온도", 0x00DD), 
                new ExcelTrenditems("고압토출온도1", 0x00DE), 
                new ExcelTrenditems("고압토출온도2", 0x00DF), 
                new ExcelTrenditems("열원입구온도", 0x00E0), 
                new ExcelTrenditems("열원출구온도", 0x00E1) 
                );

			return group;
		}

		#endregion

		/// <summary>
		/// Draws one controller block using EPPlus GetAddress(row, column, toRow, toColumn), so
		/// datum is the first of eight columns. Row 4 holds the controller name, rows 5–6 the
		/// channel labels, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT one record each.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			// A null sheet draws nothing; ExcelPrintData still advances datum.
			if (ws == null)
				return;

			int nRow = 0;
			string strVal = string.Empty;

			nRow = datum + 7;
			// Merges row 4 across columns datum to datum + 7 for the controller name.
			strVal = ExcelCellBase.GetAddress(4, datum, 4, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// 부하입구온도
			nRow = datum;
			// Each label merges rows 5 and 6 of one column. Here nRow holds the column index, one
			// per channel, starting at datum.
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "부하입구온도");

			// 부하출구온도
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "부하출구온도");

			// 외기온도
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "외기온도");

			// 증발기온도
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "증발기온도");

			// 고압토출온도1
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압토출온도1");

			// 고압토출온도2
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압토출온도2");

			// 열원입구온도
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "열원입구온도");

			// 열원출구온도
			nRow++;
			strVal = ExcelCellBase.GetAddress(5, nRow, 6, nRow);
			ws.Cells[strVal].Merge = true;
			SetExcelText(ws, strVal, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "열원출구온도");

			nRow = datum + 7;
			// Draws a thin outline around the whole block, from row 4 to the last record row and
			// from column datum to datum + 7, given as its four corner cells.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), ExcelBorderStyle.Thin);

			nRow = datum + 7;
			// Adds top and bottom borders to the two label rows across all eight columns.
			strVal = ExcelCellBase.GetAddress(5, datum, 6, nRow);
			ws.Cells[strVal].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[strVal].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			nRow = datum;
			// The post-increment runs after nRow has been passed as both the start and the end
			// column. Each call therefore edges one column from row 5 to the last record row, then
			// moves on; eight calls cover datum to datum + 7.
			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			strVal = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow++);
			ws.Cells[strVal].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			nRow = datum + 7;
			// Draws dotted lines under every record row except the last, which keeps the thin
			// outline. For N records the loop runs N - 1 times, over rows 7 to N + 5.
			for (int ndi = 0; ndi < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ndi++)
			{
				strVal = ExcelCellBase.GetAddress(ndi + 7, datum, ndi + 7, nRow);
				ws.Cells[strVal].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Excel에 등록된 컨트롤러의 Address를 읽어 출력하는 함수
		/// </summary>
		/// <param name="ws">Excel 시트</param>
		/// <param name="datum">항목이름 컬럼 시작 위치</param>
		/// <param name="logValues">Address, LogValue 사전 인스턴스</param>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			// A null sheet or a null log dictionary writes no values.
			if (ws == null)
				return;

			if (logValues == null)
				return;

			// startRow holds the current channel's column. It starts at datum and moves one column
			// right per channel, in the label order used by ExcelBaseLayout.
			int startRow = 0;
			string strVal = string.Empty;
			LogValue[] objVal = null;
			
			//===
			//a. 부하입구온도
			startRow = datum;

			// A channel missing from the dictionary leaves its column empty but keeps its place,
			// because the column still advances before the next channel.
			if (logValues.ContainsKey(0x00DA))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DA, out objVal))
				{
					if (objVal != null)
					{
						// Reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array must hold
						// at least that many. Only entries marked bSet are written, with the
						// record's average, so unset records stay blank.
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								// Record ndx goes to row ndx + 7, the first row below the two
								// label rows.
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			//b. 부하출구온도
			startRow++;

			// Same pattern as above, one column to the right.
			if (logValues.ContainsKey(0x00DB))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DB, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// c. 외기온도
			startRow++;

			if (logValues.ContainsKey(0x00DC))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DC, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// d. 증발기온도
			startRow++;

			if (logValues.ContainsKey(0x00DD))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DD, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// e. 고압토출온도1
			startRow++;

			if (logValues.ContainsKey(0x00DE))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DE, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// f. 고압토출온도2
			startRow++;

			if (logValues.ContainsKey(0x00DF))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00DF, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// g. 열원입구온도
			startRow++;

			if (logValues.ContainsKey(0x00E0))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00E0, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}

			//==
			// h. 열원출구온도
			startRow++;

			if (logValues.ContainsKey(0x00E1))
			{
				objVal = null;
				if (logValues.TryGetValue(0x00E1, out objVal))
				{
					if (objVal != null)
					{
						for (int ndx = 0; ndx < DAILY_REPORT_TOTAL_RECORD_COUNT; ndx++)
						{
							if (objVal[ndx].bSet)
							{
								strVal = ExcelCellBase.GetAddress(ndx + 7, startRow);
								SetExcelText(ws, strVal, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, objVal[ndx].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 컨트롤러 LogValue 데이터 수집 항목을 등록하는 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러 인스턴스</param>
		/// <param name="items">수집 항목 이름을 등록할 리스트 인스턴스</param>
		/// <returns>추가된 항목의 개수</returns>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			// A null list returns -1. Otherwise the list is refilled with the eight channel names
			// in addrItems order, and 8 is returned.
			if (items == null)
				return -1;

			items.Clear();

			items.Add("부하입구온도");
			items.Add("부하출구온도");
			items.Add("외기온도");
			items.Add("증발기온도");
			items.Add("고압토출온도1");
			items.Add("고압토출온도2");
			items.Add("열원입구온도");
			items.Add("열원출구온도");

			return items.Count();
		}

		/// <summary>
		/// 수집된 데이터에 해당하는 항목의 Address를 검색하는 함수
		/// </summary>
		/// <param name="index">대상 인덱스</param>
		/// <returns>항목 Index에 대한 통신 Address</returns>
		public ushort GetTrendDataItemAddress(int index)
		{
			// Any index outside 0–7 returns 0xFFFF. Valid indexes follow the order of
			// GetTrendDataItems, so index 2 gives 0xDC.
			ushort addr = 0xFFFF;

			switch (index)
			{
				case 0x00: addr = 0x00DA; break;
				case 0x01: addr = 0x00DB; break;
				case 0x02: addr = 0x00DC; break;
				case 0x03: addr = 0x00DD; break;
				case 0x04: addr = 0x00DE; break;
				case 0x05: addr = 0x00DF; break;
				case 0x06: addr = 0x00E0; break;
				case 0x07: addr = 0x00E1; break;
			}

			return addr;
		}

		/// <summary>
		/// 항목 제어시 발생하는 문자열을 출력하기 위한 함수
		/// </summary>
		/// <param name="controller">대상 컨트롤러</param>
		/// <param name="itemName">항목 이름</param>
		/// <param name="itemUnit">항목 단위</param>
		/// <param name="address">항목에 대한 통신 Address</param>
		/// <param name="value">제어 값</param>
		/// <returns></returns>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			// Addresses that match no case return an empty string.
			string retString = string.Empty;

			switch (address)
			{
				// Plain numeric settings: the message shows the value followed by itemUnit.
				case 0x00F9:
				case 0x00FA:
				case 0x00FB:
				case 0x00FC:
				case 0x00FD:
				case 0x00FE:
				case 0x00FF:
				case 0x0100:
				case 0x0101:
				case 0x0102:
				case 0x0103:
				case 0x013E:
				case 0x013F:
				case 0x0140:
				case 0x0141:
				case 0x0142:
				case 0x0143:
				case 0x0144:
				case 0x0145:
				case 0x0146:
				case 0x0147:
				case 0x0148:
				case 0x0149:
				case 0x014A:
				case 0x014B:
				case 0x0154:
				case 0x0155:
				case 0x0156:
				case 0x0157:
				case 0x0158:
				case 0x0159:
				case 0x015A:
				case 0x015B:
				case 0x0160:
				case 0x0161:
				case 0x0166:
				case 0x0167:
				case 0x0168:
				case 0x0169:
				case 0x016B:
				case 0x016D:
				case 0x0172:
				case 0x0173:
				case 0x0178:
				case 0x0179:
					retString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x0132:
				case 0x0133:
					// A value equal to exactly -20.1 is shown as unused instead of a number; any
					// other value is printed with its unit.
					if (value == -20.1)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						retString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x0180:
					// For this register, exactly 29 is the value shown as unused.
					if (value == 29)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						retString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x010A:
					// Enumerated settings map small integers to fixed text. Any value outside the
					// list gives the localized unknown word followed by the literal text unknown,
					// instead of the changed word.
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
					else if (value == 2)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "경제");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x010B:
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Y-D방식");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PW방식");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x010C:
					if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1스텝");
					else if (value == 2)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "2스텝");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x010D:
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동복귀");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동복귀");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x010E:
				case 0x010F:
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구온도");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구온도");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x0110:
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				// 0이면 X, 0아니면 V
				case 0x0104:
				case 0x0105:
				case 0x0107:
				case 0x0108:
				case 0x0111:
				case 0x0112:
				case 0x0116:
				case 0x0117:
				case 0x0118:
				case 0x0119:
				case 0x011A:
				case 0x011B:
				case 0x011C:
				case 0x011D:
				case 0x0120:
				case 0x0121:
				case 0x0122:
				case 0x0123:
				case 0x0124:
				case 0x0125:
				case 0x0126:
				case 0x0127:
				case 0x0128:
				case 0x0129:
				case 0x012A:
				case 0x012B:
				case 0x0131:
				case 0x0134:
				case 0x016E:
				case 0x016F:
				case 0x0174:
				case 0x0175:
				case 0x0176:
				case 0x0177:
				case 0x017A:
				case 0x017C:
				case 0x0183:
					if (value == 0)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						retString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x0170:
				case 0x017D:
				case 0x017E:
				case 0x0181:
					// In this group, -30.1 is the value shown as unused.
					if (value == -30.1)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						retString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x0171:
					// Maps 0, 1 and 2 to three fixed labels; the text is not localized through
					// Res2Str.
					if (value == 0)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "사용안함");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "운전시");
					else if (value == 2)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "상시");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x0113:
				case 0x0135:
				case 0x0137:
				case 0x0138:
				case 0x0139:
				case 0x013A:
				case 0x013B:
				case 0x013C:
				case 0x013D:
				case 0x014C:
				case 0x014D:
				case 0x014E:
				case 0x014F:
				case 0x0150:
				case 0x0151:
				case 0x0152:
				case 0x0153:
				case 0x016A:
				case 0x017B:
					// On/off switches where 0 and 1 map to the localized unused and used. This
					// group includes the enable registers 0x14C–0x153 that TrendDataLogging reads.
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				case 0x0114:
				case 0x0115:
					// Any nonzero value takes the second label, not only 1.
					if (value == 0)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "ON시OFF");
					else
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "ON시ON");
					break;

				// 주중,주말
				case 0x0136:
					// Maps values 0 to 6 to day names, with Sunday at 0.
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "일요일");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "월요일");
					else if (value == 2)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "화요일");
					else if (value == 3)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수요일");
					else if (value == 4)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "목요일");
					else if (value == 5)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "금요일");
					else if (value == 6)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토요일");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				// 입구.출구.외기.증발기.토출1.토출2.열원입구.열원출구
				case 0x0164:
				case 0x0165:
					// Selects one of the eight temperature channels by position 0–7, in the same
					// order as addrItems.
					if (value == 0)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구");
					else if (value == 1)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구");
					else if (value == 2)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "외기");
					else if (value == 3)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "증발기");
					else if (value == 4)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토출1");
					else if (value == 5)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토출2");
					else if (value == 6)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "열원입구");
					else if (value == 7)
						retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "열원출구");
					else
						retString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
					break;

				// 0경우 전체만족, 0이 아닐 경우 개별 만족
				case 0x016C:
					if (value == 0)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "전체만족");
					else
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "개별만족");
					break;

				// 0경우 한개이상, 0이 아닐 경우 두개이상
				case 0x017F:
					if (value == 0)
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "한개이상");
					else
						retString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "두개이상");
					break;

				case 0x0182:
					// Values of 60 or more get one suffix and smaller values another. The value
					// itself is printed unchanged, so 90 appears as 90 with the first suffix.
					if (value >= 60)
						retString = string.Format("{0}  {1} : {2}{3}{4}", itemName, Res2Str("changed"), value, itemUnit, "분");
					else
						retString = string.Format("{0}  {1} : {2}{3}{4}", itemName, Res2Str("changed"), value, itemUnit, "초");
					break;
			}

			return retString;
		}

		/// <summary>
		/// 폴링을 위한 전문 최대 개수를 체크하는 함수
		/// </summary>
		/// <returns>폴링의 숫자</returns>
		public int GetPollingDataCount()
		{
			// Matches the two request indexes, 0 and 1, that GetPollingData builds.
			return 2;
		}

		/// <summary>
		/// 인덱스에 해당하는 폴링 전문을 리턴하는 함수
		/// </summary>
		/// <param name="id">폴링을 전송할 Converter ID</param>
		/// <param name="index">폴링의 인덱스</param>
		/// <returns></returns>
		public byte[] GetPollingData(byte id, int index)
		{
			// Builds a Modbus-style read request: id, function 0x03, start register, register
			// count, then a CRC over the first six bytes. Taking BitConverter bytes [1] then [0]
			// writes each field high byte first on a little-endian machine, and the CRC bytes are
			// written in the same order.
			ushort crcData;
			byte[] retBytes = null;

			if (index == 0)
			{
				byte[] packet = new byte[8];
				packet[0] = (byte)id;
				packet[1] = 0x03;

				// Index 0 reads 0x64 = 100 registers starting at 0x00C8 = 200, so registers
				// 200–299. This matches the addr - 200 indexing in TrendDataLogging.
				crcData = (ushort)0x00C8;
				retBytes = BitConverter.GetBytes(crcData);
				packet[2] = retBytes[1];
				packet[3] = retBytes[0];

				crcData = (ushort)0x0064;
				retBytes = BitConverter.GetBytes(crcData);
				packet[4] = retBytes[1];
				packet[5] = retBytes[0];

				crcData = CRC.GetCRC16(packet, 6);
				retBytes = BitConverter.GetBytes(crcData);
				packet[6] = retBytes[1];
				packet[7] = retBytes[0];

				return packet;
			}
			else if (index == 1)
			{
				byte[] packet = new byte[8];
				packet[0] = (byte)id;
				packet[1] = 0x03;

				// Index 1 reads 89 + 8 = 97 registers starting at 0x012C = 300, so registers
				// 300–396.
				crcData = (ushort)0x012C;
				retBytes = BitConverter.GetBytes(crcData);
				packet[2] = retBytes[1];
				packet[3] = retBytes[0];

				crcData = (ushort)(89 + 8);
				retBytes = BitConverter.GetBytes(crcData);
				packet[4] = retBytes[1];
				packet[5] = retBytes[0];

				crcData = CRC.GetCRC16(packet, 6);
				retBytes = BitConverter.GetBytes(crcData);
				packet[6] = retBytes[1];
				packet[7] = retBytes[0];

				return packet;
			}

			// Any index other than 0 or 1 yields null.
			return null;
		}

		/// <summary>
		/// 수신된 데이터가 적합한지 검사, 패킷 중계 매니저는 여러개의 Converter 중에서 가장 문제없는 데이터를 메인 데이터로 채택하기 위한 방식을 제공하며
		/// 이 과정중에 각 Controller에게 문제 없는지 체크하기 위한 함수
		/// </summary>
		/// <param name="controller">수집된 정보</param>
		/// <param name="packet">데이터가 수신된 버퍼</param>
		/// <param name="length">버퍼의 길이</param>
		/// <returns>true - 적합함, false - 적합하지 않음</returns>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			// Replies are expected in polling order. An empty buffer accepts only the first reply
			// and a non-empty buffer only the second, and a length mismatch at either step
			// discards what was gathered.
			if (controller.DataBufferingCount == 0)
			{
				// The first reply is 100 registers × 2 bytes + 5 framing bytes = 205 bytes. It is
				// buffered from offset 0 with length - 2 = 203.
				if (length == (0x64 * 2 + 5))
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
				// The second reply is 97 × 2 + 5 = 199 bytes, buffered from offset 3 with length -
				// 3 = 196. Only this branch returns true, once both parts are in the buffer.
				if (length == (97 * 2 + 5))
				{
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				else
				{
					controller.ClearDataBuffer();
				}
			}

			// Returns false both for a rejected reply and for an accepted first reply, since the
			// data is not complete yet.
			return false;
		}

		#region IProcessProtocol - Printer

		/// <summary>
		/// Page width in print units; it is also the width of the centred controller name row.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 840;
		}

		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			// Page layout from the top: the name row sits at y 70 and is 30 high, channel labels
			// at 100, measure captions at 120, then 20-high data rows from 140. Channel k sits at
			// leftOffset + k × 70, so the eight columns span 560.
			int nTop = 70;
			int nPageWidth = GetPrintPageWidth();

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nPageWidth, 30, mSFAlignmentCenter);

			nTop += 30;

			DrawTextWithRect("부하입구온도", g, mNormalFont, (int)(leftOffset), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("부하출구온도", g, mNormalFont, (int)(leftOffset + 1 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("외기온도", g, mNormalFont, (int)(leftOffset + 2 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("증발기온도", g, mNormalFont, (int)(leftOffset + 3 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("고압토출온도1", g, mNormalFont, (int)(leftOffset + 4 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("고압토출온도2", g, mNormalFont, (int)(leftOffset + 5 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("열원입구온도", g, mNormalFont, (int)(leftOffset + 6 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect("열원출구온도", g, mNormalFont, (int)(leftOffset + 7 * 70), nTop, 70, 20, mSFAlignmentCenter);

			nTop += 20;
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 0 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 1 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 2 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 3 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 4 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 5 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 6 * 70), nTop, 70, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)(leftOffset + 7 * 70), nTop, 70, 20, mSFAlignmentCenter);


			nTop += 20;
			int nCurTop = nTop;
			//==
			//부하입구온도
			PrintLogDataItem(g, 0x00DA, logValues, (int)(leftOffset + 0 * 70), nTop, false, PageNo);
			//==
			//부하출구온도
			PrintLogDataItem(g, 0x00DB, logValues, (int)(leftOffset + 1 * 70), nTop, false, PageNo);
			//==
			//외기온도
			PrintLogDataItem(g, 0x00DC, logValues, (int)(leftOffset + 2 * 70), nTop, false, PageNo);
			//==
			//증발기온도
			PrintLogDataItem(g, 0x00DD, logValues, (int)(leftOffset + 3 * 70), nTop, false, PageNo);
			//==
			//고압토출온도1
			PrintLogDataItem(g, 0x00DE, logValues, (int)(leftOffset + 4 * 70), nTop, false, PageNo);
			//==
			//고압토출온도2
			PrintLogDataItem(g, 0x00DF, logValues, (int)(leftOffset + 5 * 70), nTop, false, PageNo);
			//==
			//열원입구온도
			PrintLogDataItem(g, 0x00E0, logValues, (int)(leftOffset + 6 * 70), nTop, false, PageNo);
			//==
			//열원출구온도
			PrintLogDataItem(g, 0x00E1, logValues, (int)(leftOffset + 7 * 70), nTop, false, PageNo);
		}

		#endregion

		/// <summary>
		/// 프린트 출력을 위한 내부 함수
		/// </summary>
		/// <param name="g">Printer Graphics 인스턴스</param>
		/// <param name="address">항목의 Address</param>
		/// <param name="logValues">컨트롤러 ID, LogValue 인스턴스</param>
		/// <param name="leftOffset">X 좌표 시작</param>
		/// <param name="y_offset">Y 좌표 시작</param>
		/// <param name="bUseSetup">설정 온도 사용 유무</param>
		/// <param name="PageNo"></param>
		private void PrintLogDataItem(System.Drawing.Graphics g, ushort address, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
		{
			// Rows printed on this page; the final page, where PageNo equals
			// DAILY_REPORT_PAGE_COUNT, uses its own count.
			int nLineCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			if (PageNo == (DAILY_REPORT_PAGE_COUNT))
				nLineCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

			// PageNo arrives 1-based. After the decrement, page 1 starts at record 0 and page 2 at
			// DAILY_REPORT_RECORD_COUNT_PER_PAGE; a PageNo of 0 stays 0 and also starts at record
			// 0.
			if (PageNo != 0) PageNo--;


			if (logValues.ContainsKey(address))
			{
				LogValue[] logVal = null;

				if (logValues.TryGetValue(address, out logVal))
				{
					if (logVal != null)
					{
						// With bUseSetup, each row gets two boxes, guide then average.
						// PrintLogData passes false, so its columns show only averages.
						if (bUseSetup)
						{
							for (int ndx = 0; ndx < nLineCount; ndx++)
							{
								// Records not marked set are drawn as empty boxes so the grid
								// keeps its shape.
								if (logVal[ndx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
								{
									DrawTextWithRect(logVal[ndx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, (int)(leftOffset), y_offset, 70, 20, mSFAlignmentCenter);
									DrawTextWithRect(logVal[ndx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, (int)(leftOffset + 1 * 70), y_offset, 70, 20, mSFAlignmentCenter);
								}
								else
								{
									g.DrawRectangle(Pens.Black, (int)(leftOffset), y_offset, 70, 20);
									g.DrawRectangle(Pens.Black, (int)(leftOffset + 1 * 70), y_offset, 70, 20);
								}

								y_offset += 20;
							}
						}
						else
						{
							for (int ndx = 0; ndx < nLineCount; ndx++)
							{
								if (logVal[ndx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
								{
									// The average is printed with its default ToString formatting,
									// without the one-decimal layout used in Excel.
									DrawTextWithRect(logVal[ndx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, (int)(leftOffset), y_offset, 70, 20, mSFAlignmentCenter);
								}
								else
								{
									g.DrawRectangle(Pens.Black, (int)(leftOffset), y_offset, 70, 20);
								}

								// Each row moves down 20 units, the height of the boxes drawn
								// above.
								y_offset += 20;
							}
						}
					}
				}
			}
			else
			{
				// An address missing from the dictionary still draws nLineCount empty boxes,
				// keeping this column aligned with the others.
				if (bUseSetup)
				{
					for (int ndx = 0; ndx < nLineCount; ndx++)
					{
						g.DrawRectangle(Pens.Black, (int)(leftOffset), y_offset, 70, 20);
						g.DrawRectangle(Pens.Black, (int)(leftOffset + 1 * 70), y_offset, 70, 20);

						y_offset += 20;
					}
				}
				else
				{
					for (int ndx = 0; ndx < nLineCount; ndx++)
					{
						g.DrawRectangle(Pens.Black, (int)(leftOffset), y_offset, 70, 20);

						y_offset += 20;
					}
				}
			}
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			// InitializeUI runs before the view is returned, so callers receive a view that is
			// already built.
			BaseDetailView view = new DV_AHHitPumpDDC470DraritoV151(controller);
			view.InitializeUI();

			return view;
		}

		public XControls.ControllerItem GetControllerItem(Controller controller)
		{
			// Builds the summary tile from the controller's converter ID, ID and name, with
			// localized captions and ℃ units for the value rows.
			return new XControls.ControllerItem(
				controller.ConverterID, controller.ID,
				controller.Name,
				Res2Str("run_status"), "",
				Res2Str("tank_temper"), "℃",
				Res2Str("inlet_water_temper"), "℃",
				Res2Str("water_outlet_temper"), "℃",
				1,
				false, false, false, false);
		}

		public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
		{
			// When the controller did not answer, the tile's values are reset through
			// InitDataForNoReply.
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] val = new byte[2];

			//수정30) 냉방/난방 모드 구분 표시, 제상중이면 노란색 표시, 경고발생중이면 "경고" 표시(경고가 있어도 운전중일수 있기에 운전문구가 아닌 chkWarning으로 구분)
			ushort nMode = CalAddress.mGetConverterAddrToUInt16(packet, 0x00F8);					// 난방모드
			string modeString;

			// Register 0x00F8 selects the mode caption: 0 is cooling, 1 is heating, and anything
			// else shows the literal text unknown.
			if (nMode == 0)
				modeString = Res2Str("cooling_mode");
			else if (nMode == 1)
				modeString = Res2Str("heating_mode");
			else
				modeString = "unknown";

			item.Value1Current = modeString;
			// Running and warning states are copied from the controller's properties, not decoded
			// from this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;

			var pos = CalAddress.mGetConverterAddressPos(0x00F4);
			// Defrost is bit 1 of the same byte whose bit 0 CheckControllerIsRunning reads as the
			// run flag.
			item.IsDefrosting = (packet[pos + 1] & 0x02) > 0;
			// Receiving a packet marks the tile as connected.
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan drawing is left to the shared BaseFPPProcess instance.
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Run and stop are sent through XProtocolManager as a bit change on register 0x00F4,
			// the register whose run flag CheckControllerIsRunning reads. Run and Stop are the
			// labels for the two states.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00F4, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// 시계정보를 설정하는 코드
		/// </summary>
		/// <param name="controller">설정 대상 컨트롤러</param>
		public void SetClock(Controller controller)
		{
		}
	}
}
