/*
 * Adapts one controller model's register map to the shared protocol interface used by the rest of
 * the program. It turns written register values into change-log text, decodes run and warning
 * flags from polled data, gathers one temperature trend channel (address 217), and lays that
 * channel out in Excel sheets, printed pages and the status tile. TrendDataLogging accumulates
 * max, min and sum in controller.loggingDataForStatus[0] until SummaryTrendData reads them,
 * reports one item and clears the buffer, so logging calls must come before each summary. The
 * Excel export draws the layout first, then fills the cells and moves the caller's column cursor.
 * One lazily created instance is shared by all callers.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
	public class PT_GARTEVEX3301L_COOLMAXHOTGAS_V110 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Shared singleton, created on first call to Instance; volatile so that a thread reading
		/// it outside the lock sees a fully built object.
		/// </summary>
		private static volatile PT_GARTEVEX3301L_COOLMAXHOTGAS_V110 _instance = null;
		static object syncRoot = new object();

		public static PT_GARTEVEX3301L_COOLMAXHOTGAS_V110 Instance()
		{
			if (_instance == null)
				lock (syncRoot)
					if (_instance == null) 
						_instance = new PT_GARTEVEX3301L_COOLMAXHOTGAS_V110();

			return _instance;
		}

		/// <summary>
		/// Builds the change-log line for a written register. Addresses not listed, and enum-style
		/// values that match no branch (for example 208 with value 3), return an empty string.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			String str = String.Empty;

			switch (address)
			{
				case 200:
				case 201:
				case 202:
				case 203:
				case 204:
				case 212:
					{
						str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
						break;
					}
				case 234:
				case 235:
					{
						str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
						break;
					}
				case 207:
				case 210:
				case 213:
				case 222:
				case 236:
				case 237:
				case 238:
				case 239:
				case 240:
					{
						// For these addresses a zero means the feature is switched off, so the
						// text shows "unused" instead of a number.
						if (value == 0)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						}
						else
						{
							str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
						}

						break;
					}
				case 205:
				case 206:
					{
						// The value is rounded to two decimals before the test, so 1.904 becomes
						// 1.9 and shows "unused", while 1.91 is printed with its unit.
						// UpdateUIForControllerItem hides the same registers when the raw value is
						// 19 or less.
						value = Math.Round(value, 2);
						if( value > 1.9)
						{
							str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
						}
						else
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						}
					}
					break;
				case 208:
					{
						if (value == 0)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						}
						else if(value == 1)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
						}
						else if(value == 2)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
						}
						break;
					}
				case 221:
					{
						if (value == 0)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "일반");
						}
						else if (value == 1)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "연속");
						}
						break;
					}
				case 209:
					{
						if (value == 0)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
						}
						else
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ON");
						}

						break;
					}
				case 211:
					{
						if (value == 0)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
						}
						else if (value == 1)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
						}
						else if(value == 2)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
						}
						break;
					}
				case 214:
					{
						// Only a value exactly equal to 0.1 is shown as "unused"; every other
						// value, including 0, is printed with its unit.
						if (value == 0.1)
						{
							str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						}
						else
						{
							str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
						}
						break;
					}
				case 223:
					{
						// Zero selects the "cycle" text and any other value selects "time".
						str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("cycle") : Res2Str("time")));
						break;
					}
			}

			return str;
		}

		/// <summary>
		/// Returns -1 for a null list. Otherwise it refills the list from the bits of address 216
		/// and returns how many were set. For example, warning 0x0011 adds keys 0 and 4 and returns
		/// 2.
		/// </summary>
		public int CheckWarningData(Common.Controller controller, Byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			UInt16 warning = CalAddress.mGetConverterAddrToUInt16(data, 216);
			if ((warning & 0x0001) > 0)
				items.Add(0, "온도센서");

			if ((warning & 0x0002) > 0)
				items.Add(1, "도어1경보");

			if ((warning & 0x0004) > 0)
				items.Add(2, "도어2경보");

			if ((warning & 0x0008) > 0)
				items.Add(3, "감금경보");

			if ((warning & 0x0010) > 0)
				items.Add(4, "저온경보");

			if ((warning & 0x0020) > 0)
				items.Add(5, "고온경보");

			// Bit 0x0040 is not tested, so key 6 comes from bit 0x0080.
			if ((warning & 0x0080) > 0)
				items.Add(6, "팬경보");

			return items.Count();
		}

		/// <summary>
		/// Tests only bit 0 of the byte after the start position of address 215. RunControl writes
		/// the run flag to this same address.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, Byte[] data)
		{
			int size = CalAddress.mGetConverterAddressPos(215);

			if ((data[size + 1] & 0x0001) > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Any nonzero bit in either byte of address 216 counts as a warning. That includes bits
		/// that CheckWarningData does not list, such as 0x0040, so this can return true while that
		/// list is empty.
		/// </summary>
		public bool CheckControllerIsWarning(Common.Controller controller, Byte[] data)
		{
			int size = CalAddress.mGetConverterAddressPos(216);

			if (data[size] > 0 || data[size + 1] > 0)
				return true;

			return false;
		}

		public void TrendDataLogging(Common.Controller controller)
		{
			// The raw reading is in tenths, so 235 becomes 23.5.
			double data = (double)controller.recent_data[17] * 0.1;

			// The first sample after a clear sets max, min and sum, so the old buffer contents
			// never leak into the new period.
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = data;
				controller.loggingDataForStatus[0].min = data;
				controller.loggingDataForStatus[0].sum = data;
			}
			else
			{
				if (data > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = data;

				if (data < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = data;

				controller.loggingDataForStatus[0].sum += data;
			}

			controller.loggingDataForStatus[0].count++;
		}

		/// <summary>
		/// Turns the accumulated samples into one trend item for address 217, with values rounded
		/// to one decimal. For example, samples 23.5 and 24.1 give max 24.1, min 23.5 and average
		/// 47.6 / 2 = 23.8. The current value in the item comes from recent_data[0], while the
		/// samples came from recent_data[17].
		/// </summary>
		public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
		{
			double max1 = 0, min1 = 0, avg1 = 0;
			Common.TrendLogItems items = new Common.TrendLogItems(controller);

			if (controller.loggingDataForStatus[0].count > 0)
			{
				max1 = (double)controller.loggingDataForStatus[0].max;
				max1 = Math.Round(max1, 1);

				min1 = (double)controller.loggingDataForStatus[0].min;
				min1 = Math.Round(min1, 1);

				avg1 = (double)((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
				avg1 = Math.Round(avg1, 1);

				items.AddTrendItem(217, max1, avg1, min1, ((double)controller.recent_data[0] * 0.1), true);
			}

			// The buffer is cleared and the start time reset even when no samples were logged, so
			// an empty period produces an empty item list.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return items;
		}

		/// <summary>
		/// Any exception from drawing the layout or filling the data, such as a log array shorter
		/// than the daily record count, makes this return false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				{
					ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
					ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
				}

				// Each controller takes two columns (setting and measured), so the cursor moves
				// past both for the next controller.
				datum += 2;
			}
			catch
			{
				return false;
			}

			return true;
		}

		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			// Both entries read address 217 and differ only in their boolean flag, which pairs
			// them with the setting and measured columns.
			ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
				new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {
					new ExcelTrenditem(Res2Str("setting"), 217, true),
					new ExcelTrenditem(Res2Str("measure"), 217, false)
				})
			});

			return group;
		}

		/// <summary>
		/// datum is the first of two columns. Row 4 holds the controller name, row 5 the group
		/// caption, row 6 the two sub-headers, and rows 7 through 6 +
		/// DAILY_REPORT_TOTAL_RECORD_COUNT hold the data.
		/// </summary>
		private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int offset = 0;

			string excelAddress = string.Empty;

			// 제어기 명
			offset = datum + 1;
			excelAddress = ExcelCellBase.GetAddress(4, datum, 4, offset);
			ws.Cells[excelAddress].Merge = true;

			SetExcelText(ws, excelAddress, 10, "Arial", true,
					ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
					ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// 곡물 온도
			offset = datum;			
			offset += 1;
			excelAddress = ExcelCellBase.GetAddress(5, datum, 5, offset);
			ws.Cells[excelAddress].Merge = true;

			SetExcelText(ws, excelAddress, 10, "Arial", false,
				ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			offset = datum;
			excelAddress = ExcelCellBase.GetAddress(6, offset);
			SetExcelText(ws, excelAddress, 9, "Arial", false,
				ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(offset + 1).Width = 6.63;

			excelAddress = ExcelCellBase.GetAddress(6, offset += 1);
			SetExcelText(ws, excelAddress, 9, "Arial", false,
				ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(offset + 1).Width = 6.63;

			// 전체 테두리
			offset = (datum + 1);
			// A thin outer border spans from the name row down to the last data row, across both
			// columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, offset),
				ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, offset),
				ExcelBorderStyle.Thin);

			// column 별 상단 테두리 (데이터 부분 제외)
			offset = (datum + 1);
			excelAddress = ExcelCellBase.GetAddress(5, datum, 5, offset);
			ws.Cells[excelAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			offset = datum;
			offset += 1;
			excelAddress = ExcelCellBase.GetAddress(6, datum, 6, offset);
			ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// A dotted right border on the first column, from the header row down, separates
			// setting values from measured values.
			excelAddress = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
			ws.Cells[excelAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			offset = datum + 1;
			// The loop runs one step fewer than the record count: it draws dotted separators under
			// rows 7 through 5 + count, and the last data row keeps the thin outer border instead.
			for (var j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
			{
				excelAddress = ExcelCellBase.GetAddress((7 + j), datum, (7 + j), offset);
				ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes only slots whose bSet flag is true: guide goes in the first column and avg in the
		/// second, at row 7 + i. Unset slots stay blank. The array needs at least
		/// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			int offset = 0;
			string address = string.Empty;

			offset = datum + 1;

			// 공기온도
			if (logValues.ContainsKey(217))
			{
				LogValue[] value = null;

				if (logValues.TryGetValue(217, out value))
				{
					if (value != null)
					{
						for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (value[i].bSet)
							{
								address = ExcelCellBase.GetAddress((7 + i), datum);
								SetExcelText(ws, address, 8, "Arial", false,
											ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
											ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);

								address = ExcelCellBase.GetAddress((7 + i), offset);
								SetExcelText(ws, address, 8, "Arial", false,
											ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
											ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Exposes a single trend channel, and GetTrendDataItemAddress maps index 0 to its address
		/// 217.
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}

		public UInt16 GetTrendDataItemAddress(int index)
		{
			// 65535 is returned for any index other than 0.
			UInt16 address = 65535;

			if (index == 0)
			{
				address = 217;
			}

			return address;
		}

		/// <summary>
		/// Polling and receive checks are not used by this model: the count is -1, the data is null
		/// and received packets are never accepted.
		/// </summary>
		public int GetPollingDataCount()
		{
			return -1;
		}

		public byte[] GetPollingData(byte id, int index)
		{
			return null;
		}

		public bool CheckRecvData(Common.Controller controller, Byte[] packet, int length)
		{
			return false;
		}

		
		public int GetPrintPageWidth()
		{
			return 100;
		}

		/// <summary>
		/// Draws one page of the daily report as a 100-pixel-wide, two-column table. It places a
		/// 30-pixel name row at top 70, then two 20-pixel header rows, then one 20-pixel row per
		/// record.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int topOffset = 70;
			
			int PageWidth = GetPrintPageWidth();


			Int32 recodeCntPerPage;
			recodeCntPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			// The last page uses the smaller final-page record count.
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				recodeCntPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			// Page numbers arrive 1-based and are turned into a 0-based page index. Page 0 is left
			// as 0, so it prints the same records as page 1.
			if (PageNo != 0)
				PageNo = PageNo - 1;



			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
			topOffset += 30;

			// 곡물온도

			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			topOffset += 20;

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset , 50, 20, mSFAlignmentCenter);
			topOffset += 20;


			if (logValues.ContainsKey(217))
			{
				LogValue[] value = null;

				if (logValues.TryGetValue(217, out value))
				{
					if (value != null)
					{
						for (int i = 0; i < recodeCntPerPage; i++)
						{
							// Record index = slot + page index × records per page, so page 2
							// starts at index DAILY_REPORT_RECORD_COUNT_PER_PAGE.
							if (value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								// Unset records still get empty cell outlines so the grid stays
								// complete.
								g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
							}

							topOffset += 20;
						}
					}
				}
			}
			else
			{
				// Without any log for address 217, an empty grid is drawn. A key present with a
				// null array draws no data rows at all.
				for (int i = 0; i < recodeCntPerPage; i++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
					g.DrawRectangle(Pens.Black, (leftOffset+ 50), topOffset, 50, 20);

					topOffset += 20;
				}
			}
		}

		public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
		{
			// InitializeUI is called here, before the view is returned, so callers get a ready
			// view.
			XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_GARTEVEX3301L_COOLMAXHOTGAS_V110(controller, controller.Name);
			detailView.InitializeUI();

			return detailView;
		}

		public XControls.ControllerItem GetControllerItem(Common.Controller controller)
		{
			XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
													   Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃", "냉방편차", "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);

			return item;
		}

		public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Fills the status tile from a raw packet. Each word is stored high byte first, so the two
		/// bytes are swapped before BitConverter reads them on a little-endian machine. For
		/// example, packet[37] = 0x00 and packet[38] = 0xEB give 235, shown as "23.5℃".
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
		{
			byte[] data = new byte[2];
			Int16 temp = 0;

			String str = String.Empty;

			data[0] = packet[38];
			data[1] = packet[37];
			temp = BitConverter.ToInt16(data, 0);

			// 상태 부분 현재 설정치
			item.Value1Current = String.Format("{0:F1}℃ / ", temp * 0.1);

			data[0] = packet[4];
			data[1] = packet[3];
			temp = BitConverter.ToInt16(data, 0);
			item.Value1Current += String.Format("{0:F1}℃", temp * 0.1);

			data[0] = packet[6];
			data[1] = packet[5];
			temp = BitConverter.ToInt16(data, 0);
			item.Value2Current = String.Format("{0:F1}℃", temp * 0.1);

			temp = CalAddress.mGetConverterAddrToInt16(packet, 206);
			// A raw value of 19 or less (1.9 after scaling) hides the value, matching the "unused"
			// rule for addresses 205 and 206 in GetControllingString.
			if (temp > 19)
			{
				item.IsShowValue3 = true;
				str = String.Format("{0:F1}℃", temp * 0.1);
				item.Value3Current = str;
			}
			else
			{
				item.IsShowValue3 = false;
			}

			temp = CalAddress.mGetConverterAddrToInt16(packet, 205);
			if (temp > 19)
			{
				item.IsShowValue4 = true;
				str = String.Format("{0:F1}℃", temp * 0.1);
				item.Value4Current = str;
			}
			else
			{
				item.IsShowValue4 = false;
			}
			
			// Bit 0x02 of packet byte 34 sets the defrost indicator.
			item.IsDefrosting = ((packet[34] & 0x02) > 0) ? true : false;
			
			// Run and warning states come from the controller object, not from this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Common.Controller controller, bool bRun)
		{
			// Writes the run flag to address 215 through the shared manager, which is given the
			// log caption and the "Run"/"Stop" texts.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Common.Controller controller)
		{
		}
	}
}
