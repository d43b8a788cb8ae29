/*
 * Implements the process protocol for a single-temperature chiller controller as a lazily created
 * shared instance. Raw status packets are decoded into run, warning and alarm flags and a
 * displayed temperature. A min/max/sum accumulator on the controller is filled sample by sample by
 * TrendDataLogging and drained by SummaryTrendData into one trend item at address 215. The same
 * address 215 log drives the Excel daily sheet and the printed page. Each of these shows a setting
 * column and a measured column per record.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Windows;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
#endregion

namespace XProtocol.ProcessProtocol

{
	public class PT_Chiller2CycleV10 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region For Singleton Class


		/// <summary>
		/// Marked volatile so the unlocked null check in Instance sees a fully constructed object.
		/// </summary>
		private static volatile PT_Chiller2CycleV10 _instance = null;
		private static object syncRoot = new object();

		public static PT_Chiller2CycleV10 Instance()
		{
			// The outer check avoids taking the lock after creation; the inner check stops two
			// threads that both saw null from each creating an instance.
			if( _instance == null )
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_Chiller2CycleV10();
				}
			}

			return _instance;
		}

		#endregion

		#region IProcessProtocolData 멤버

		/// <summary>
		/// Returns -1 when items is null, otherwise the number of active alarms after clearing
		/// items. For example, data[32] = 0x05 yields keys 0 and 2.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if( items == null ) return -1;
			items.Clear();

			// Byte 32 carries eight alarm bits, mapped in bit order to keys 0 through 7.
			ushort baseAddress = 32;
			if( (data[baseAddress + 0] & 0x01) > 0 ) items.Add(  0, Res2Str("comp2"));
			if( (data[baseAddress + 0] & 0x02) > 0 ) items.Add(  1, Res2Str("lp1"));
			if( (data[baseAddress + 0] & 0x04) > 0 ) items.Add(  2, Res2Str("pump_over_current"));
			if( (data[baseAddress + 0] & 0x08) > 0 ) items.Add(  3, Res2Str("comp_overcurrent"));
			if( (data[baseAddress + 0] & 0x10) > 0 ) items.Add(  4, Res2Str("supercooling"));
			if( (data[baseAddress + 0] & 0x20) > 0 ) items.Add(  5, Res2Str("water_circulation"));
			if( (data[baseAddress + 0] & 0x40) > 0 ) items.Add(  6, Res2Str("overcurrent"));
			if( (data[baseAddress + 0] & 0x80) > 0 ) items.Add(  7, Res2Str("temper_sensor"));

			// Only the two low bits of byte 31 are mapped, to keys 8 and 9.
			baseAddress = 31;
			if( (data[baseAddress + 0] & 0x01) > 0 ) items.Add( 8, Res2Str("low_water_level"));
			if( (data[baseAddress + 0] & 0x02) > 0 ) items.Add( 9, Res2Str("lp2"));

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
            // Bit 0 of byte 30 is the run flag.
            if ((data[30] & 0x01) > 0) return true;
			return false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Any nonzero value in byte 31 or 32 counts as a warning, including bits
			// CheckWarningData does not list.
			if( ( data[31] > 0 ) || (data[32] > 0 ) ) return true;
			return false;
		}

		public void TrendDataLogging(Controller controller)
		{
			#region Tend Logging
			// The raw value is in tenths of a degree, so 235 becomes 23.5.
			double tR = controller.recent_data[15] * 0.1;
			
			// The first sample after a reset seeds max, min and sum, so stale extremes never
			// survive a clear.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = tR;
				controller.loggingDataForStatus[0].min = tR;
				controller.loggingDataForStatus[0].sum = tR;
			}
			else
			{
				if( controller.loggingDataForStatus[0].max < tR ) controller.loggingDataForStatus[0].max = tR;
				if( controller.loggingDataForStatus[0].min > tR ) controller.loggingDataForStatus[0].min = tR;
				controller.loggingDataForStatus[0].sum += tR;
			}
			controller.loggingDataForStatus[0].count++;
			#endregion
		}

		/// <summary>
		/// Reads the accumulator filled by TrendDataLogging. It always clears the accumulator and
		/// restarts the logging time, even when no samples were taken.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			#region Trend Data
			double max = 0; double min = 0; double avg = 0;
			TrendLogItems logItems = new TrendLogItems(controller);

			// With no samples no trend item is added, which also avoids dividing by a zero count.
			if( controller.loggingDataForStatus[0].count > 0 )
			{
				max = controller.loggingDataForStatus[0].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[0].min;
				min = Math.Round(min, 1);
				// For example, a sum of 70.5 over 3 samples gives an average of 23.5.
				avg = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
				avg = Math.Round(avg, 1);

				// The current value comes from recent_data[0], not from index 15 used for the
				// samples.
				logItems.AddTrendItem((ushort)215, max, avg, min, controller.recent_data[ 0] * 0.1, true );
			}
			controller.ClearLoggingBuffer();

			// 최초 데이터 로깅 시각 - 트렌드 리셋시각
			controller.first_data_logging_time = DateTime.Now;
			#endregion

			return logItems;
		}

		/// <summary>
		/// Any exception from either step returns false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForChiller2Cycle10Daily(ws, datum, controller.Name);
				ExcelPrintDataForChiller2Cycle10Daily( ws, datum, log);

				// Each controller occupies two worksheet columns, datum and datum + 1, so the next
				// controller starts two columns further right.
				datum += 2;
			}
			catch
			{
				return false;
			}

			return true;
		}

		public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// Setting and measure both read address 215; the boolean flag is true for the setting
			// entry and false for the measure entry.
			ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup( controller.Name,
				new ExcelDraw.ExcelTrenditems[]
				{
					new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
						new ExcelDraw.ExcelTrenditem[]
							{
								new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)215, true),
								new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)215, false),
							})
				});

			return group;
		}

		/// <summary>
		/// Here datum is a column index: GetAddress takes (fromRow, fromCol, toRow, toCol). Row 4
		/// holds the controller name, row 5 the temperature caption, row 6 the setting and measure
		/// headers, and records start at row 7.
		/// </summary>
		private void ExcelBaseLayoutForChiller2Cycle10Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int row = 0;
			string address = string.Empty;

			row = datum + 1;

			// Merges row 4 across the controller's two columns.
			address = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[address].Merge = true;
			SetExcelText( ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			row = datum;
			row++;

			//Temperature
			address = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[address].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
			
			row = datum;
			address = ExcelCellBase.GetAddress(6, row);
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			// The variable named row holds a column index here, so this sets the width of column
			// datum.
			ws.Column(row).Width = 6.63; //COLUMN_WIDTH_TEMP1

			address = ExcelCellBase.GetAddress(6, ++row );
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(row).Width = 6.63; //COLUMN_WIDTH_TEMP2

			row = datum + 1;
			// Frames rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across both columns.
			SetBorderAround( ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
				ExcelBorderStyle.Thin);

			row = datum + 1;
			address	= ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[address].Style.Border.Top.Style		= ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style		= ExcelBorderStyle.Thin;

			row = datum;
			row++;
			address	= ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[address].Style.Border.Bottom.Style		= ExcelBorderStyle.Thin;

			address	= ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[address].Style.Border.Right.Style		= ExcelBorderStyle.Dotted;

			// The char converts back to the integer datum + 1 in GetAddress, so the loop covers
			// both columns.
			char columnZero = Convert.ToChar(datum + 1);
			// Dotted lines are drawn under each record row except the last, which keeps the thin
			// frame border.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, columnZero);
				ws.Cells[address].Style.Border.Bottom.Style	= ExcelBorderStyle.Dotted;
			}
		}


		/// <summary>
		/// Record j goes to row 7 + j, with the setting (guide) in column datum and the average in
		/// column datum + 1. Records whose bSet is false are left blank. The array must hold at
		/// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForChiller2Cycle10Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues )
		{
			if ( ws == null)
				return;

			if ( logValues == null)
				return;

			int row = 0;
			
			//string address
			string address	= string.Empty;

			//Set
			row = datum;
			row++;

			// Set the temperature
			if (logValues.ContainsKey(215))
			{
				LogValue[] logValue = null;
				if (logValues.TryGetValue(215, out logValue))
				{
					if (logValue != null)
					{
						for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
						{
							if (logValue[j].bSet == true)
							{
								address = ExcelCellBase.GetAddress(7 + j, datum);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[j].guide);

								address = ExcelCellBase.GetAddress(7 + j, row);
								SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[j].avg);
							}
						}
					}
				}
			}
		}

		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if( items == null ) return -1;
			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}

		/// <summary>
		/// Index 0 is the only trend item; any other index returns 0xFFFF.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort address = 0xFFFF;
			switch( index )
			{
			case 0:		address = 215; break;
			}
			return address;
		}

		/// <summary>
		/// Builds the change-log text for a written setting. Addresses not listed here, such as
		/// 202, give an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			#region Controlling
			string strLog = string.Empty;
			switch (address)
			{
			case 200:
			case 201:
			case 203:
			case 204:
			case 205:
			case 206:
			case 207:
			case 208:
			case 209:
			case 210:
			case 211:
				strLog = string.Format("{0} {1} : {2}{3}",
					itemName, Res2Str("changed"), value, itemUnit);
				break;
			// Address 212 is a mode, not a number: 0 is logged as warming-up and any other value
			// as freeze protection.
			case 212:
				strLog = string.Format("{0} {1} : {2}",
					itemName, Res2Str("changed"), value == 0 ? Res2Str("warmingup") : Res2Str("freeze_protection") );
				break;
			}

			return strLog;
			#endregion
		}

		/// <summary>
		/// This controller uses no extra polling requests and has no packet check of its own here.
		/// </summary>
		public int GetPollingDataCount()
		{
			return -1;
		}

		public byte[] GetPollingData( byte id, int index)
		{
			return null;
		}


		public bool CheckRecvData( Controller controller, byte[] packet, int length)
		{
			return false;
		}

		/// <summary>
		/// 100 matches the two 50-unit columns drawn by PrintLogData.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 100;
		}

		public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			#region
			int y = 70;

			int width = GetPrintPageWidth();
			int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

			// The final page holds a different number of records than the other pages.
			if( PageNo == DAILY_REPORT_PAGE_COUNT )
				count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

			// For not including initial value
			if( PageNo != 0) PageNo--;

			DrawTextWithRect( controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
			y += 30;

			DrawTextWithRect( Res2Str("temper"), g, mNormalFont, leftOffset, y,     100, 20, mSFAlignmentCenter);
			y += 20;

			DrawTextWithRect( Res2Str("setting"), g, mTimeFont, leftOffset, y,      50, 20, mSFAlignmentCenter);
			DrawTextWithRect( Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
			y += 20;
			
			// 0x00D7 is address 215, the same log used by the Excel export.
			if (logValues.ContainsKey(0x00D7))
			{
				LogValue[] vLogValue = null;
				if (logValues.TryGetValue(0x00D7, out vLogValue))
				{
					if (vLogValue != null)
					{
						for (int j = 0; j < count; j++)
						{
							if(vLogValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(vLogValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(vLogValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
							}
							y += 20;
						}
					}
				}
			}
			else
			{
				// Without any log for address 215, an empty grid of the same height is drawn.
				for (int j = 0; j < count; j++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
					y += 20;
				}
			}
			#endregion
		}
		
		public BaseDetailView GetDetailView( Controller controller )
		{
			// InitializeUI is called before the view is returned, so callers get a ready view.
			BaseDetailView detailView = new DV_Chiller2CycleV10( controller, controller.Name );
			detailView.InitializeUI();

			return detailView;
		}

		public ControllerItem GetControllerItem( Controller controller )
		{
			// ControllerItem(int convID, int ctId, string ctName, string item1Name, string item1Current, string item1Setting, string item2Name, string item2Current, string item2setting, string item3Name, string item3Current, int bCheckable, bool bChecked, bool bConnected)
			ControllerItem item = new ControllerItem( controller.ConverterID, controller.ID, controller.Name,
				Res2Str("temper"), "-0℃",
				"", "", "",
				"", "", "",
				1, false, false, false);
			return item;
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			// Byte 33 is the high byte and byte 34 the low byte. The array is reversed for
			// BitConverter on a little-endian host, so 0x00, 0xEB gives 235 and "23.5℃". The
			// signed value allows negative temperatures.
			short tR = BitConverter.ToInt16(new byte[] { packet[34], packet[33] }, 0);
			item.Value1Current = string.Format("{0:F1}℃", tR * 0.1);
					
            // Copies the flags already stored on the controller rather than decoding them again
            // from this packet.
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
			// Writes the run state to address 213, logged under the run-handling label as Run or
			// Stop.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)213, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// Does nothing for this controller type.
		/// </summary>
		public void SetClock(Controller controller)
		{
		}
		#endregion
	}
}
