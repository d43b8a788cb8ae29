/*
 * Adapts one air-quality controller model to the shared protocol interface, reading six
 * measurements (CO₂, VOC, humidity, temperature, PM2.5, PM10) from converter addresses 221–226 of
 * a received packet. Upper-limit alarm flags come from addresses 215–220, and the overall warning
 * state comes from 214. The same six-item order is used in trend accumulation, trend summaries,
 * the daily Excel report, the printed log and the list item. In the Excel report, datum is a
 * starting column: ExcelPrintData draws the frame first, then fills values below it, then moves
 * datum six columns right for the next controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO.Ports;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Xaml;
using XControls;
using Util;
using XProtocol.DetailView;
using Common;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Holds no per-controller state of its own; every method takes the Controller or packet it
	/// works on, so one shared instance serves all controllers of this model.
	/// </summary>
	public class PT_IAQ06_V10: BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Marked volatile so a thread that sees a non-null reference also sees the fully
		/// constructed object under the double-checked lock below.
		/// </summary>
		private static volatile PT_IAQ06_V10 _instance = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// Creates the instance lazily. The outer null check skips the lock once it exists, and the
		/// inner check stops two threads that both passed the outer check from each creating one.
		/// </summary>
		public static PT_IAQ06_V10 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_IAQ06_V10();
				}
			}

			return _instance;
		}

		/// <summary>
		/// Builds the message for a value change. Only addresses 204–209 produce text; any other
		/// address returns an empty string. For example, itemName "CO₂", unit "ppm" and value 1000
		/// give "CO₂ &lt;localized changed&gt; : 1000ppm".
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strMsg = string.Empty;
			switch (address)
			{
				case 204:
				case 205:
				case 206:
				case 207:
				case 208:
				case 209:
					strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
			}

			return strMsg;
		}

		/// <summary>
		/// Fills items with one localized upper-limit text per nonzero flag at addresses 215–220,
		/// keyed 0–5 in measurement order, and returns how many were added. For example, nonzero
		/// 215 and 218 give keys 0 and 3 and a return of 2. A null list returns -1.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			// Clearing first lets the caller reuse the dictionary and keeps the fixed keys from
			// colliding with entries left from an earlier call.
			items.Clear();

            ushort uValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (uValue > 0)
				items.Add(0, string.Format("CO₂ {0}", Res2Str("upper_limit")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (uValue > 0)
				items.Add(1, string.Format("{0} {1}", Res2Str("voc"), Res2Str("upper_limit")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (uValue > 0)
				items.Add(2, string.Format("{0} {1}", Res2Str("humi"), Res2Str("upper_limit")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (uValue > 0)
				items.Add(3, string.Format("{0} {1}", Res2Str("temper"), Res2Str("upper_limit")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (uValue > 0)
				items.Add(4, string.Format("{0} {1}", Res2Str("fine_particle_pm25"), Res2Str("upper_limit")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (uValue > 0)
				items.Add(5, string.Format("{0} {1}", Res2Str("fine_dust_pm10"), Res2Str("upper_limit")));

			return items.Count();
		}

		/// <summary>
		/// Returns true whatever the packet holds, so this model always counts as running.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			return true;
		}
		
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
            // Any nonzero value left at address 214 after the high bit is ignored marks the
            // controller as warning.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 214) > 0)
				return true;
			else
				return false;
		}

		public void TrendDataLogging(Controller controller)
		{
			// Slots 0–5 passed here line up with the slot indexes that SummaryTrendData reads for
			// addresses 221–226, so both methods must keep the same order.
			AccumTrend(controller, 21, 1, 0);
			AccumTrend(controller, 22, 1, 1);
			AccumTrend(controller, 23, 1, 2);
			AccumTrend(controller, 24, 1, 3);
			AccumTrend(controller, 25, 1, 4);
			AccumTrend(controller, 26, 1, 5);
		}

		/// <summary>
		/// Collects statistics for the six measurements into a new TrendLogItems. It then empties
		/// the controller's logging buffer, so each summary covers only data gathered since the
		/// previous one.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
            TrendLogItems logItems = new TrendLogItems(controller);
            StatTrendData(controller, logItems, 221, 0, 0, 0, false);
			StatTrendData(controller, logItems, 222, 1, 0, 0, false);
			StatTrendData(controller, logItems, 223, 2, 0, 0, false);
			StatTrendData(controller, logItems, 224, 3, 0, 0, false);
			StatTrendData(controller, logItems, 225, 4, 0, 0, false);
			StatTrendData(controller, logItems, 226, 5, 0, 0, false);

            controller.ClearLoggingBuffer();
			// Restarts the period's start time together with the buffer clear, so the next
			// summary's period begins now.
			controller.first_data_logging_time = DateTime.Now;

            return logItems;
		}

        /// <summary>
        /// Draws one controller's block of six columns starting at column datum. On any exception
        /// it returns false and leaves datum unchanged, because the += 6 is skipped. On success
        /// datum points at the next free block.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForDaily(worksheet, datum, controller);
				ExcelPrintDataForDaily(worksheet, datum, log);
				// Six columns per controller, one per measurement.
				datum += 6;
			}
			catch
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Trend items are listed in the same order and with the same addresses (221–226) as the
        /// Excel report columns.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
            ExcelDraw.ExcelTrendGroup excelTrendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems("CO₂", 221){horizontalWidth = 10},
				new ExcelDraw.ExcelTrenditems("VOC",222){horizontalWidth = 10},
				new ExcelDraw.ExcelTrenditems(Res2Str("humi"),223){horizontalWidth = 10},
				new ExcelDraw.ExcelTrenditems(Res2Str("temper"),224){horizontalWidth = 10},
				new ExcelDraw.ExcelTrenditems("PM2.5",225){horizontalWidth = 10},
				new ExcelDraw.ExcelTrenditems("PM10",226){horizontalWidth = 10}
            });

			return excelTrendGroup;
		}

        /// <summary>
        /// EPPlus GetAddress takes row before column, so the layout runs sideways: each measurement
        /// is a column from datum to datum+5. Rows 4–6 hold the header, and data starts at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Controller controller)
        {
            if (ws == null)
                return;
            if (controller == null)
                return;

            //#######################
            // Title
            //#######################
            int row = 0;
            string tgtRange = string.Empty;
            // Here row holds the title's last column, datum+5, so the title spans row 4 across all
            // six columns.
            row = datum+5;
            tgtRange = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            row = datum;
            // Each label cell merges rows 5 and 6 of one column. The row variable steps through
            // the columns datum to datum+5.
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");
            row++;
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "VOC");
            row++;
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            row++;
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row++;
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "PM2.5");
            row++;
            tgtRange = ExcelCellBase.GetAddress(5,row, 6, row);
            ws.Cells[tgtRange].Merge = true;
            SetExcelText(ws, tgtRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "PM10");

            // Draw Border and Line
            row = datum + 5;

            // The outer frame covers rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the last data
            // row, and columns datum to datum+5.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 5;
            tgtRange = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[tgtRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[tgtRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            // Dotted right borders are set on the first five columns only. The sixth column's
            // right edge is the frame drawn above.
            tgtRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[tgtRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row++;
            tgtRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[tgtRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row++;
            tgtRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[tgtRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row++;
            tgtRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[tgtRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row++;
            tgtRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[tgtRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char holds the number datum+5 and widens back to int in GetAddress, giving the
            // block's last column.
            char endcol = Convert.ToChar(datum + 5);     // to merge for each datum
            // Runs to one less than the record count, so the last data row keeps the frame's thin
            // bottom edge and does not get a dotted one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                tgtRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endcol);
                ws.Cells[tgtRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the averages for one address down column col, with record i going to row i+7. It
        /// expects the array to hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A record
        /// whose bSet is false leaves its cell empty, and a missing address or a null array writes
        /// nothing.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string range = string.Empty;

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, (values[i]).avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the six columns datum to datum+5 with the logged averages for addresses 221–226,
        /// matching the header labels drawn by ExcelBaseLayoutForDaily. Despite its name, row
        /// carries the column index.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row = 0;
            string cell = string.Empty;

            row = datum;
            DrawCellData(ws, logValues, 221, row);
            row++;
            DrawCellData(ws, logValues, 222, row);
            row++;
            DrawCellData(ws, logValues, 223, row);
            row++;
            DrawCellData(ws, logValues, 224, row);
            row++;
            DrawCellData(ws, logValues, 225, row);
            row++;
            DrawCellData(ws, logValues, 226, row);
        }

        /// <summary>
        /// Offers one trend item, temperature, whose address comes from GetTrendDataItemAddress(0).
        /// Returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}

		/// <summary>
		/// Index 0 maps to address 255. Any other index returns 0xFFFF.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort address = 0xFFFF;
			if (index == 0)
				address = 255;

			return address;
		}

		/// <summary>
		/// Returns -1 here, while GetPollingData returns null and CheckRecvData returns false,
		/// regardless of their arguments.
		/// </summary>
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

		//
		// Print Log
		//
		public int GetPrintPageWidth()
		{
			// Six columns of 50 make up this width, used for the title cell and by callers laying
			// out pages.
			return 300;
		}

		/// <summary>
		/// Draws the title (30 high) starting at 70, then a label row and a "measure" row (20
		/// each), so data begins at 140. The six 50-wide columns read logged addresses 240–245 in
		/// the same measurement order as the header.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int top = 70;

			int width = GetPrintPageWidth();

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
			top += 30;

			DrawTextWithRect("CO₂", g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("VOC", g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("PM2.5", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("PM10", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
			top += 20;

			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset , top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
			top += 20;

			int tmpTop = top;
			
			// leftOffset is a local copy. Advancing it by 50 after each item places the next
			// column without changing the caller's value.
			PrintLogDataItem(g, 240, logValues, leftOffset, top, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 241, logValues, leftOffset, top, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 242, logValues, leftOffset, top, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 243, logValues, leftOffset , top, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 244, logValues, leftOffset , top, false, PageNo);
			leftOffset += 50;
			PrintLogDataItem(g, 245, logValues, leftOffset , top, false, PageNo);	
		}
		
		//
		// View
		//
		public BaseDetailView GetDetailView(Controller controller)
		{
			// InitializeUI runs before the view is returned, so callers receive a view that is
			// ready to show.
			BaseDetailView dv =  new DV_IAQ06_V10(controller);
			dv.InitializeUI();
			return dv;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			// The "-" texts are placeholders shown until UpdateUIForControllerItem writes real
			// readings in the same temperature/humidity, CO₂, PM2.5, PM10 order.
			ControllerItem controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
									string.Format("{0} / {1}",Res2Str("temper"), Res2Str("humi")), "-℃ / -%", "CO₂", "-ppm", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥", 4, false, false, false);

			return controllerItem;
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] value = new byte[2];
			string str = string.Empty;

			// Temperature is read as a signed 16-bit value. Humidity ignores the high bit. All
			// values are shown as read, with no scaling.
			item.Value1Current = string.Format("{0}℃ / {1}%", CalAddress.mGetConverterAddrToInt16(packet, 224), CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 223));
			item.Value2Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 221));
			item.Value3Current = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(packet, 225));
			item.Value4Current = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(packet, 226));

			item.IsRunning = true;
			// The warning state is taken from the controller, not recalculated from this packet.
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Passes the work to the shared floor-plan processor. This class adds nothing
			// model-specific to it.
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// not supported
		}

		public void SetClock(Controller controller)
		{
			// not supported
		}
	}
}
