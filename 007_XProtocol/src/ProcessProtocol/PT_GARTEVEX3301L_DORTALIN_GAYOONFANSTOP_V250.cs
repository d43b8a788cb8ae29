/*
 * Describes one controller model for the protocol layer, built around a single temperature reading
 * at word 217, whose set point is word 200 and which is scaled by 0.1. It decodes packet words
 * into alarm lists, running and defrost state, and list-row text. It writes the control-change log
 * text, lays out the daily Excel block and the printed log page, and exports ICT records. Every
 * report and print method walks the same `_mi` list, so the width of each block (two columns for
 * an item with a setting value, one otherwise) has to match across layout, data printing and page
 * width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using Common.ExcelDraw;
using System.Drawing;
using Common;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Holds no per-controller state besides `_mi`, so one shared instance serves every controller
	/// of this type; controller data arrives through the parameters.
	/// </summary>
	internal class PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Uses double-checked locking on `syncRoot`: the outer null test skips the lock once the
		/// instance exists, and the inner test stops two threads that both passed the outer test
		/// from each building an instance.
		/// </summary>
		public static PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250 Instance()
		{
			if (_instance == null)
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250();
				}

			return _instance;
		}
		private PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250()
		{
			_mi = new List<MeasurementItem>();

			// This single item drives all report and print layouts; with `UseSettingValue` true it
			// takes two columns (setting and measured), so the daily block is 2 wide and the page
			// width is 100.
			_mi.Add(new MeasurementItem { Address = 217, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true });
		}

		/// <summary>
		/// Builds the log line for a written setting from the item name, the localized "changed"
		/// word and the value. Addresses not listed fall through and return an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string sDesc = string.Empty;

			switch (address)
			{
				case 200:
				case 201:
				case 202:
				case 203:
				case 204:
				case 209:
				case 210:
					sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// The value is rounded to two decimals first, then anything at or below 1.9 is
				// shown as "unused". For example, 1.9 reads "unused" and 2.0 is printed with its
				// unit.
				case 205:
				case 206:
					value = Math.Round(value, 2);
					if (value > 1.9)
					{
						sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					else
					{
						sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					}
					break;
				case 208:
					sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
					break;
				case 211:
					sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
					break;
				// Zero is shown as the literal text "LP"; any other value is printed with its
				// unit.
				case 212:
					if (value == 0)
						sDesc = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
					else
						sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// Only an exact match with -45.1 is shown as "unused"; every other value is
				// printed with its unit.
				case 226:
					if (value == -45.1)
						sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// Three-way choice: 0 gives "LP", 1 gives "defrost", and any other value gives
				// "remote".
				case 213:
					if (value == 0)
						sDesc = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
					else if (value == 1)
						sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
					else
						sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
					break;
				case 214:
					sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 223:
				case 224:
					if (value == 0)
						sDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						sDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
			}

			return sDesc;
		}

		/// <summary>
		/// Rebuilds `items` from the status word at 216 and returns how many alarms are set, or -1
		/// when `items` is null. For example, val 0x0031 sets bits 0, 4 and 5, which adds keys 0, 1
		/// and 2 and returns 3.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;

			// Clearing first keeps keys from the previous call from lingering and stops `Add` from
			// throwing on duplicate keys.
			items.Clear();
			int val = CalAddress.mGetConverterAddrToUInt16(data, 216);
			if ((val & 0x0001) > 0) items.Add(0, Res2Str("sensor_alarm"));
			if ((val >> 4 & 0x0001) > 0) items.Add(1, Res2Str("alarm_low_temper"));
			if ((val >> 5 & 0x0001) > 0) items.Add(2, Res2Str("alarm_high_temper"));
			if ((val >> 6 & 0x0001) > 0) items.Add(3, Res2Str("alarm_comp"));
			if ((val >> 7 & 0x0001) > 0) items.Add(4, Res2Str("fan_alarm"));
			if ((val >> 12 & 0x0001) > 0) items.Add(5, Res2Str("lp_alarm"));
			if ((val >> 15 & 0x0001) > 0) items.Add(6, Res2Str("lp_unstable"));

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int val = CalAddress.mGetConverterAddrToUInt16(data, 215);
			return (val & 0x0001) > 0;
		}

		/// <summary>
		/// True for any non-zero bit in word 216, including bits that `CheckWarningData` does not
		/// map. In that case this can return true while the alarm list is empty.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int val = CalAddress.mGetConverterAddrToUInt16(data, 216);
			return val > 0;
		}

		public void TrendDataLogging(Controller controller)
		{
			// Hands `AccumTrend` the `recent_data` index 17 with a 0.1 scale.
			AccumTrend(controller, 17, 0.1, 0);
		}

		/// <summary>
		/// Computes the trend statistics for address 217 from the buffered samples, passing
		/// `recent_data[0]` scaled by 0.1. It then empties the buffer and restarts the logging
		/// window.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			TrendLogItems log = new TrendLogItems(controller);

			StatTrendData(controller, log,
				217, 0, 1, (controller.recent_data[0] * 0.1), true);

			// Must come after `StatTrendData`; clearing first would leave nothing to summarize.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return log;
		}

		/// <summary>
		/// Draws the frame and then the values for one controller starting at column `datum`. It
		/// advances `datum` by 2, which is the width of this model's block. On any exception it
		/// returns false and leaves `datum` unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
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

		/// <summary>
		/// In EPPlus `GetAddress` takes the row first, so `datum` and the `row` variables here are
		/// column numbers. Sheet rows 4, 5 and 6 hold the controller name, item names and
		/// setting/measure labels, and record rows follow from row 7.
		/// </summary>
		protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int row = 0;
			string sAddress = string.Empty;
			int nCount = 0;

			foreach (var v in _mi)
			{
				// `nCount` ends as the block width minus one, giving the offset of the last
				// column: 2 - 1 = 1 for the single setting item here.
				nCount += v.UseSettingValue ? 2 : 1;
			}
			nCount--;
			row = datum + nCount;

			int col = 0;
			// 제품명
			sAddress = ExcelCellBase.GetAddress(4, datum, col + 4, row);
			ws.Cells[sAddress].Merge = true;
			SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor,
				ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

			// 측정항목 이름셀
			row = datum;
			foreach (var v in _mi)
			{
				// The pre-increment widens the merge to two columns for an item with a setting
				// value. The `row++` after it then moves past both columns.
				sAddress = ExcelCellBase.GetAddress(col + 5, row, col + 5, v.UseSettingValue ? ++row : row);
				ws.Cells[sAddress].Merge = true;
				SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3,
					ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, v.Name);
				row++;
			}

			// 측정항목 설정값이랑 현재값셀
			row = datum;
			foreach (var v in _mi)
			{
				if (v.UseSettingValue)
				{
					sAddress = ExcelCellBase.GetAddress(col + 6, row);
					SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
						ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
					// `row` is a column number here, so this sets the width of the label column.
					ws.Column(row).Width = 9;
					row++;
				}
				
				sAddress = ExcelCellBase.GetAddress(col + 6, row);
				SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
					ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
				ws.Column(row).Width = 9;
				row++;
			}

			// 전체 테두리
			row = datum + nCount;
			// Draws the medium outline from sheet row 4 down to row 6 +
			// DAILY_REPORT_TOTAL_RECORD_COUNT, across columns `datum` to `datum + nCount`.
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(col + 4, datum),
				ExcelCellBase.GetAddress(col + 4, row),
				ExcelCellBase.GetAddress(col + 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(col + 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
				ExcelBorderStyle.Medium
			);
			// 측정항목 이름셀 쪽 외쪽 테두리
			row = datum + nCount;
			sAddress = ExcelCellBase.GetAddress(col + 5, datum, col + 5, row);
			ws.Cells[sAddress].Style.Border.Top.Style = ExcelBorderStyle.Medium;
			ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			// 측정항목 설정값이쪽 테두리
			row = datum;
			row += nCount;
			sAddress = ExcelCellBase.GetAddress(col + 6, datum, col + 6, row);
			ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			// 측정항목셀 오른쪽 테두리
			row = datum;
			sAddress = ExcelCellBase.GetAddress(col + 6, row, col + 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
			ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.DashDotDot;

			// 구분선 셀
			row = datum - 1;
			// Starts one column left of the block so each step lands on the item's last column,
			// for example `datum + 1` for a two-column item. A medium right border is drawn there
			// across the name and record rows.
			foreach (var v in _mi)
			{
				if (v.UseSettingValue) row += 2;
				else row += 1;

				sAddress = ExcelCellBase.GetAddress(col + 5, row, col + 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
				ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.Medium;

				// For an item with a setting value, a dotted left edge is drawn on its last
				// column, splitting the setting column from the measured column.
				if (v.UseSettingValue)
				ws.Cells[sAddress].Style.Border.Left.Style = ExcelBorderStyle.DashDotDot;
			}

			// 기록셀 테두리
			row = datum + nCount;
			// Dotted row lines go below each record row except the last, which the outline closes.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				sAddress = ExcelCellBase.GetAddress(col + 7 + i, datum, col + 7 + i, row);
				ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.DashDotDot;
			}			
		}

		/// <summary>
		/// Writes each item's log values at its column and advances `datum` by 2 or 1, the same
		/// widths the layout used. Changing one without the other misaligns the columns.
		/// </summary>
		protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			foreach (var v in _mi)
			{
				ExcelPrintLogValues(ws, logValues, v.Address, datum, v.UseSettingValue);
				
				//현재셀
				if (v.UseSettingValue) datum += 2;
				else datum += 1;
			}
		}

		/// <summary>
		/// Builds one export group named after the controller. An item with a setting value gets
		/// two entries on the same address, "measure" and "setting", told apart only by the boolean
		/// flag.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			ExcelTrendGroup sampleGrp = new ExcelTrendGroup();
			sampleGrp.GroupTitle = controller.Name;

			ExcelTrenditems ets = null;
			foreach (var v in _mi)
			{
				if (v.UseSettingValue)
				{
					ets = new ExcelTrenditems(v.Name, new ExcelTrenditem[] {
					new ExcelTrenditem(Res2Str("measure"), v.Address, false),
					new ExcelTrenditem(Res2Str("setting"), v.Address, true)
					});
				}
				else
				{
					ets = new ExcelTrenditems(v.Name, new ExcelTrenditem[] {
					new ExcelTrenditem(Res2Str("measure"), v.Address, false),
					});
				}
				
				sampleGrp.list.Add(ets);
			}

			return sampleGrp;
		}

		/// <summary>
		/// Fills `items` with the item names in `_mi` order and returns the count, or -1 when
		/// `items` is null. A list index maps to an address through `GetTrendDataItemAddress`.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return -1;

			items.Clear();

			foreach (var item in _mi)
			{
				items.Add(item.Name);
			}

			return items.Count();
		}

		public ushort GetTrendDataItemAddress(int index)
		{
			// Returns `ushort.MaxValue` for an index at or past the end of `_mi`.
			if (!(_mi.Count > index)) return ushort.MaxValue;

			return _mi[index].Address;
		}

		//////////////////////////////////////////////////////////////////////////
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

		//////////////////////////////////////////////////////////////////////////
		public int GetPrintPageWidth()
		{
			// Uses 100 per setting item and 50 otherwise, the same as `nWidth2` and `nWidth1` in
			// `PrintLogData`, so the title cell spans exactly the item columns.
			int nSum = 0;
			foreach (var v in _mi)
			{
				if (v.UseSettingValue) nSum += 100;
				else nSum += 50;
			}
			return nSum;
		}

		/// <summary>
		/// Draws three header bands from y = 70: the controller name (30 high), item names (20
		/// high) and setting/measure labels (20 high). The data columns are then drawn below them.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int nLeftOffset = 0;
			int nTopOffset = 70;
			int nPageWidth = GetPrintPageWidth();

			int nWidth1 = 50;
			int nWidth2 = nWidth1 * 2;

			int nLineHeight = 20;
			int nLineHeight2 = 30;
			// 제품명 출력
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTopOffset, nPageWidth, nLineHeight2, mSFAlignmentCenter);
			nTopOffset += nLineHeight2;

			foreach (var v in _mi)
			{
				if (v.UseSettingValue)
				{
					DrawTextWithRect(v.Name, g, mNormalFont, leftOffset + nLeftOffset, nTopOffset, nWidth2, nLineHeight, mSFAlignmentCenter);
					nLeftOffset += nWidth2;
				}
				else
				{
					DrawTextWithRect(v.Name, g, mNormalFont, leftOffset + nLeftOffset, nTopOffset, nWidth1, nLineHeight, mSFAlignmentCenter);
					nLeftOffset += nWidth1;
				}
			}
			nTopOffset += nLineHeight;

			// Reset so the label row starts at the page's left edge again.
			nLeftOffset = 0;
			foreach (var v in _mi)
			{
				if (v.UseSettingValue)
				{
					DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + nLeftOffset, nTopOffset, nWidth1, nLineHeight, mSFAlignmentCenter);
					nLeftOffset += nWidth1;
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nLeftOffset, nTopOffset, nWidth1, nLineHeight, mSFAlignmentCenter);
					nLeftOffset += nWidth1;
				}
				else
				{
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nLeftOffset, nTopOffset, nWidth1, nLineHeight, mSFAlignmentCenter);
					nLeftOffset += nWidth1;
				}
			}
			nTopOffset += nLineHeight;

			// Every item's values start at the same top offset. The parameter `leftOffset` itself
			// is advanced so each item lands in its own column.
			foreach (var v in _mi)
			{
				PrintLogDataItem(g, v.Address, logValues, leftOffset, nTopOffset, v.UseSettingValue, PageNo);
				if (v.UseSettingValue) leftOffset += nWidth2;
				else leftOffset += nWidth1;
			}
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			var detail = new DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250(controller);
			detail.InitializeUI();
			return detail;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(
				controller.ConverterID,
				controller.ID,
				controller.Name,
				Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
				Res2Str("deviation"), "℃",
				Res2Str("high_temper"), "℃",
				Res2Str("low_temper"), "℃",
				4, false, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Signed reads at scale 0.1 fill the row, for example a raw 235 at 217 shows as "23.5℃".
		/// Words 206 and 205 are shown only when positive; zero or below hides the cell.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
					CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1,
					CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1
			);
			short val = CalAddress.mGetConverterAddrToInt16(packet, 201);
			item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
			val = CalAddress.mGetConverterAddrToInt16(packet, 206);
			if (val > 0)
			{
				item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
				item.IsShowValue3 = true;
			}
			else
			{
				item.IsShowValue3 = false;
			}
			val = CalAddress.mGetConverterAddrToInt16(packet, 205);
			if (val > 0)
			{
				item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
				item.IsShowValue4 = true;
			}
			else
			{
				item.IsShowValue4 = false;
			}

			int state = CalAddress.mGetConverterAddrToUInt16(packet, 215);
			// Bit 1 of word 215 is read as defrost, while bit 0 of the same word is the running
			// flag read by `CheckControllerIsRunning`.
			item.IsDefrosting = (state & 0x0002) > 0;

			// Running and warning come from state already stored on the controller, not from this
			// packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Sends the change through `ChangeBit` on word 215, with 1 passed as the bit argument
			// and "Run"/"Stop" as the labels.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
		}

		/// <summary>
		/// Adds two records only for a connected controller. The ES01 record carries
		/// `recent_data[17]` and `recent_data[0]` scaled by 0.1, and the EC08 record carries "1"
		/// when the controller is running and "0" otherwise. Each record copies `stall_type` when
		/// the key exists.
		/// </summary>
		public override void ExportICTData(Controller controller, List<ICTData> list)
		{
			if (controller.IsConnected)
			{
				var item = new ICTData();
				item.EQPCode = ICTData.EQPCODE.ES01;
				item.EQPName = controller.Name;
				item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
				item.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
				item.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);				
				item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// The cast assumes the stored value is a string or null; `InitAdditionalData`
				// seeds it with an empty string.
				if (controller.additional_List.ContainsKey("stall_type"))
					item.StallTypeCode = (string)controller.additional_List["stall_type"];
				
				list.Add(item);

				var item2 = new ICTData();
				item2.EQPCode = ICTData.EQPCODE.EC08;
				item2.EQPName = controller.Name;
				item2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
				item2.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
				item2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				if (controller.additional_List.ContainsKey("stall_type"))
					item2.StallTypeCode = (string)controller.additional_List["stall_type"];
				
				list.Add(item2);
			}
		}

		public override void InitAdditionalData(Controller controller)
		{
			UpdateDictionaryValue(controller.additional_List, "stall_type", "");
		}

		/// <summary>
		/// Only the `stall_type` key stores the given object. Any other key is still written, but
		/// with null.
		/// </summary>
		public override void SetAdditionalData(Controller controller, string key, object data)
		{
			object input = null;
			switch (key)
			{
				case "stall_type":
					input = data;
					break;
			}
			if (controller.additional_List.ContainsKey(key))				
				controller.additional_List[key] = input;
			else
				controller.additional_List.Add(key, input);
		}

		/// <summary>
		/// Returns the stored `stall_type` cast to string, and an empty string for a missing key or
		/// any other key.
		/// </summary>
		public override string GetAdditionalData(Controller controller, string key)
		{
			if (controller.additional_List.ContainsKey(key))
			{
				object data = controller.additional_List[key];

				switch (key)
				{
					case "stall_type":
						return (string)data;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// `volatile` makes sure other threads see the fully built instance once the outer null
		/// check in `Instance` passes.
		/// </summary>
		private static volatile PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250 _instance = null;
		private static object syncRoot = new object();
	}
}
