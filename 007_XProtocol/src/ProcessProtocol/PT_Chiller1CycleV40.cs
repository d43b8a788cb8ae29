/*
 * Decodes status packets from a chiller controller and turns its temperature data into list-item
 * text, warnings, trend logs, Excel columns and printed pages. Raw packets feed the
 * running/warning checks and UpdateUIForControllerItem, while TrendDataLogging accumulates samples
 * in the controller's logging slot 0 until SummaryTrendData reduces and clears them. Logged values
 * are keyed by address 213 (0x00D5), and the Excel template, trend summary, Excel writer and print
 * routine all use that same key. Instance lazily creates one shared object for callers that do not
 * construct their own.
 */
#region Using

using System;
using System.Windows.Media;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;
using XControls;
using XProtocol.DetailView;
using DrawingFont = System.Drawing.Font;
using DrawingColor = System.Drawing.Color;
using DrawingFontStyle = System.Drawing.FontStyle;
using Util;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

#endregion // Using

namespace XProtocol.ProcessProtocol
{
	public class PT_Chiller1CycleV40 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Volatile so that a thread reading it outside the lock sees a fully published instance in
		/// the double-checked pattern below.
		/// </summary>
		private static volatile PT_Chiller1CycleV40 _instance = null;

		private static object syncRoot = new Object();

		#region Constructors

		public PT_Chiller1CycleV40()
		{
		}

		/// <summary>
		/// The first null check avoids taking the lock once the instance exists. The second one,
		/// inside the lock, stops two threads that both saw null from each creating an object.
		/// </summary>
		public static PT_Chiller1CycleV40 Instance()
		{
			if (_instance == null)
			{
				lock(syncRoot)
				{
					if (_instance == null)
						_instance = new PT_Chiller1CycleV40();
				}
			}
			return _instance;
		}

		#endregion // Constructors

		#region Operations for Warning

		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;
			items.Clear();

			// Byte 28 is the warning bit field. Bit n maps to dictionary key n, so 0x05 yields
			// keys 0 and 2 and the method returns 2. A zero byte leaves the cleared dictionary
			// empty and returns 0.
			ushort offset = 28;
			if ((data[offset] & 0x01) > (byte)0x00) { items.Add(0, Res2Str("lp")); }
			if ((data[offset] & 0x02) > (byte)0x00) { items.Add(1, Res2Str("pump_over_current")); }
			if ((data[offset] & 0x04) > (byte)0x00) { items.Add(2, Res2Str("comp_overcurrent")); }
			if ((data[offset] & 0x08) > (byte)0x00) { items.Add(3, Res2Str("supercooling")); }
			if ((data[offset] & 0x10) > (byte)0x00) { items.Add(4, Res2Str("water_circulation")); }
			if ((data[offset] & 0x20) > (byte)0x00) { items.Add(5, Res2Str("temper_sensor")); }
			if ((data[offset] & 0x40) > (byte)0x00) { items.Add(6, Res2Str("low_water_level")); }
			if ((data[offset] & 0x80) > (byte)0x00) { items.Add(7, Res2Str("rp")); }

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Only bit 0 of byte 26 decides the running state. Other bits in that byte are
			// ignored.
			if ((data[26] & 0x01) > (byte)0x00)
				return true;

			return false;
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Any nonzero warning byte counts as a warning, which matches CheckWarningData
			// producing at least one item for the same byte.
			if (0x00 < data[28])
				return true;

			return false;
		}

		#endregion // Operations for Warning

		#region Operations for Logging

		public void TrendDataLogging(Controller controller)
		{
			// The raw value at index 13 is in tenths, so 250 becomes 25.0. Every sample
			// accumulates into slot 0, the only trend slot used.
			double temper = (double)controller.recent_data[13] * 0.1;
			// A zero count marks an empty buffer. The first sample seeds max, min and sum so that
			// stale extremes are never compared.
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
			controller.loggingDataForStatus[0].count++;
		}

		/// <summary>
		/// Reduces the samples gathered by TrendDataLogging since the last call. For example,
		/// samples 24.0 and 26.0 give max 26.0, min 24.0 and avg 25.0, each rounded to one decimal.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double maxValue = 0;
			double minValue = 0;
			double avgValue = 0;
			TrendLogItems log = new TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				maxValue = controller.loggingDataForStatus[0].max;
				maxValue = Math.Round(maxValue, 1);
				minValue = controller.loggingDataForStatus[0].min;
				minValue = Math.Round(minValue, 1);
				// Count is positive here, so the division is defined.
				avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				avgValue = Math.Round(avgValue, 1);
				// Key 213 matches the address used by ExcelExportTemplate and the logged data. The
				// current value at index 0 is also passed, scaled by 0.1.
				log.AddTrendItem(213, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);
			}

			// Clearing and restarting the period happens even when no samples arrived, so an empty
			// period yields a log without items.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return log;
		}

		#endregion // Operations for Logging

		#region Operations for Export Excel

		/// <summary>
		/// Any exception from either step makes the method return false without advancing datum. On
		/// success, datum moves by 2 because each controller occupies two adjacent columns.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				//display base layout - Daily
				ExcelBaseLayoutForChiller1Cycle24Daily(ws, datum, controller.Name);

				//display data - Daily
				ExcelPrintDataForChiller1Cycle24Daily(ws, datum, log);

				datum += 2;
			}
			catch
			{	
				return false;
			}
			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// Both entries point to address 213. The boolean separates the setting series (true)
			// from the measured series (false).
			ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, 
					new ExcelTrenditems[] 
					{
						new ExcelTrenditems( Res2Str("temper"), new ExcelTrenditem[]
						{
							new ExcelTrenditem(Res2Str("setting"), 213, true),
							new ExcelTrenditem(Res2Str("measure"), 213, false),
						}),
					}
				);

			return group;
		}

		/// <summary>
		/// EPPlus GetAddress takes the row first and the column second, so datum is a column number
		/// here. The locals named row also hold columns. Rows 4 to 6 are header rows, and data
		/// starts at row 7.
		/// </summary>
		private void ExcelBaseLayoutForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int row;
			string adr;

			// Row 4 is merged across columns datum and datum+1 for the controller name.
			row = datum + 1;
			adr = ExcelCellBase.GetAddress(4, datum, 4, row);
			ws.Cells[adr].Merge = true;
			SetExcelText(ws, adr, 10, "", true, ref excelFontColor, ref excelCellColor,
				ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

			row = datum; ++row;
			adr = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[adr].Merge = true;
			SetExcelText(ws, adr, 10, "", false, ref excelFontColor, ref excelCellColor3,
				ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));


			// Row 6 holds "setting" in column datum and "measure" in column datum+1, the same
			// order the data writer uses.
			row = datum;
			adr = ExcelCellBase.GetAddress(6, row);
			SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor5,
				ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(row + 1).Width = 6.63;
			adr = ExcelCellBase.GetAddress(6, ++row);
			SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor6,
				ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(row + 1).Width = 6.63;

			row = datum + 1;
			// Frames the whole block, from row 4 down to the last data row (6 + record count),
			// across both columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, row),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
				ExcelBorderStyle.Thin);

			row = datum + 1;
			adr = ExcelCellBase.GetAddress(5, datum, 5, row);
			ws.Cells[adr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			row = datum; ++row;
			adr = ExcelCellBase.GetAddress(6, datum, 6, row);
			ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			adr = ExcelCellBase.GetAddress(6, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
			ws.Cells[adr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			adr = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
			ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			row = datum + 1;
			// Runs one fewer than the record count, so dotted separators go under rows 7 through 5
			// + count. The last data row is closed by the outer frame instead.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
			{
				adr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
				ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// The array for key 213 must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. Record
		/// i goes to row i+7, with the guide value in column datum and the average in column
		/// datum+1.
		/// </summary>
		private void ExcelPrintDataForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
				return;

			if (logValues == null)
				return;

			int row;
			string adr;

			row = datum; ++row;
			if (logValues.ContainsKey(213))
			{
				LogValue[] v = null;
				if (logValues.TryGetValue(213, out v))
				{
					if (v != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
						{

							// Unset records are skipped, so their cells stay blank inside the
							// drawn grid.
							if (v[i].bSet)
							{
								adr = ExcelCellBase.GetAddress(i + 7, datum);
								SetExcelText(ws, adr, 8, "", false, ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, v[i].guide);
								adr = ExcelCellBase.GetAddress(i + 7, row);
								SetExcelText(ws, adr, 8, "", false, ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, v[i].avg);
							}
						}
					}
				}
			}
		}

		#endregion // Operations for Export Excel

		#region Operations for making file

		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;
			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}

		/// <summary>
		/// Index 0 corresponds to the single name from GetTrendDataItems and returns 0x00D5, which
		/// is 213. Any other index returns the 0xFFFF sentinel.
		/// </summary>
		public ushort GetTrendDataItemAddress( int index )
		{
			ushort address = 0xFFFF;
			switch(index)
			{
			case 0: address = 0x00D5; break;
			}
			return address;
		}

		/// <summary>
		/// Builds a change-log line from the address. An address not listed returns an empty
		/// string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string message = string.Empty;
			switch(address)
			{
			case 200:
			case 201:
			case 205:
			case 206:
			case 207:
			case 209:
			case 215:
				message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
			case 202:
			case 203:
			case 204:
			case 214:
				// For these addresses a value of 0 is reported as the "unused" text instead of a
				// number.
				if ( value == 0 )
					message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
			case 208:
				// Here the cut-off is 1.9 rather than 0. A value of 1.5 reads as unused, and 3
				// reads as "3" followed by the unit.
				if (value <= 1.9 )
					message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
			case 210:
				// This address is treated as a two-way choice: 0 shows one mode text, and any
				// other value shows the other.
				message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), ( value == 0 ) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
				break;
			}
			return message;
		}

		/// <summary>
		/// These three members return constant results and send or accept no packets.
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

		public int GetPrintPageWidth()
		{
			return 100;
		}

		/// <summary>
		/// Draws one 100-unit-wide table made of two 50-unit columns, which matches
		/// GetPrintPageWidth. The last page shows DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows
		/// instead of the per-page count.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary< ushort, LogValue[] > logValues, int leftOffset, int PageNo)
		{
			int topOffset = 70;
			int pageWidth = GetPrintPageWidth(); ;
			int mCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				mCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			// Converts a 1-based page number to 0-based, while 0 stays 0. Page 2 therefore reads
			// records starting at DAILY_REPORT_RECORD_COUNT_PER_PAGE.
			if( PageNo != 0 ) PageNo--;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter );
			topOffset += 30;
			DrawTextWithRect( Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, pageWidth, 20, mSFAlignmentCenter );
			topOffset += 20;
			DrawTextWithRect( Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter );
			topOffset += 20;

			if( logValues.ContainsKey( 0x00D5 ) )
			{
				LogValue[] v = null;
				if( logValues.TryGetValue( 0x00D5, out v ) )
				{
					if( v != null )
					{	
					 for (int i = 0; i < mCount; ++i)
					 {
							// Set records print their guide and average values. Unset ones draw
							// empty boxes so the grid keeps its shape.
							if( v[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true )
							{
					  DrawTextWithRect(v[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter );
					  DrawTextWithRect(v[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter );
				 }
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
							}
					 topOffset += 20;
					}
					}
				}
			}
			else
			{
				// Without logged data for the key, an empty grid of the same height is drawn.
				for (int cnt = 0; cnt < mCount; ++cnt)
				{
					g.DrawRectangle(System.Drawing.Pens.Black ,leftOffset + 0, topOffset, 50, 20);
					g.DrawRectangle(System.Drawing.Pens.Black ,leftOffset + 50, topOffset, 50, 20);
				 topOffset += 20;
				}
			}
		}

		#endregion // Operations for making file

		#region Operations for UI

		public DetailView.BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView detailView = new DV_Chiller1CycleV24(controller, controller.Name);
			detailView.InitializeUI();
			return detailView;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			// "-0℃" is the placeholder shown until UpdateUIForControllerItem receives a packet.
			return new ControllerItem(controller.ConverterID, controller.ID,
				controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "",
				1, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}


		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			// Bytes 29 (high) and 30 (low) form a signed big-endian value in tenths, assembled by
			// swapping them for BitConverter on a little-endian machine. For example, 0x00 0xFA
			// gives 250, shown as "25.0℃", and 0xFF 0xF6 gives -10, shown as "-1.0℃".
			short temperSet = BitConverter.ToInt16(new byte[] { packet[30], packet[29] }, 0);
			item.Value1Current = string.Format("{0:F1}℃", temperSet * 0.1);

			// The running and warning flags are copied from the controller rather than decoded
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
			// Sends bRun as a bit change for address 0xD3, with "Run" and "Stop" as the labels for
			// the two states.
			XProtocolManager.Instance().ChangeBit( controller, Res2Str("run_handling"), 0xD3, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
		}
	
		#endregion // Operations for UI

	}
}
