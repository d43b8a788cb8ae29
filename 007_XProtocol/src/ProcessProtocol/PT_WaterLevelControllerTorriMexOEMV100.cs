/*
 * Protocol handler for a water-level controller, created once as a shared instance that holds one
 * measured level word (224, in percent) and one alarm word (218, bits 0 to 3). Status checks read
 * 16-bit words straight from raw packet data, with 217 as the run flag and 218 as the alarm flag.
 * Trend logging accumulates samples per measurement item, and the summary step turns them into
 * statistics and then clears the buffer. The Excel and print outputs give each item one slot, or
 * two when it carries a setting value, and the layout, data-writing and row-advance code must all
 * use that same count to stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
	class PT_WaterLevelControllerTorriMexOEMV100 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Marked volatile so a thread that skips the lock in Instance sees a fully built object
		/// rather than a partly initialised reference.
		/// </summary>
		private static volatile PT_WaterLevelControllerTorriMexOEMV100 _instance = null;
		private static object syncRoot = new object();

		/// <summary>
		/// Double-checked locking: the outer test avoids taking the lock once the instance exists,
		/// and the inner test stops two racing threads from both constructing it.
		/// </summary>
		public static PT_WaterLevelControllerTorriMexOEMV100 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_WaterLevelControllerTorriMexOEMV100();
				}
			}

			return _instance;
		}

		/// <summary>
		/// Runs once per process. It builds the measurement and alarm tables that every other
		/// method iterates, so adding an item here changes the Excel, print and trend layouts
		/// together.
		/// </summary>
		private PT_WaterLevelControllerTorriMexOEMV100()
		{
			_mi = new List<MeasurementItem>();
			_mi.Add(new MeasurementItem { Address = 224, Name = Res2Str("water_level"), Unit = "%", Multiply = 1 });

			_alarm_items = new List<AlarmItems>();
			// Both numbers passed to AddItem are equal for every alarm, so the dictionary key
			// CheckWarningData produces always equals the bit position.
			AlarmItems ai = new AlarmItems(218);
			ai.AddItem(0, 0, Res2Str("ai1_sensor"));
			ai.AddItem(1, 1, Res2Str("ai2_sensor"));
			ai.AddItem(2, 2, Res2Str("ai3_sensor"));
			ai.AddItem(3, 3, Res2Str("ai4_sensor"));
			_alarm_items.Add(ai);
		}

		/// <summary>
		/// Returns -1 for a null dictionary, otherwise the number of active alarms. Example: word
		/// 218 = 0x0005 sets bits 0 and 2, giving two entries and a return of 2. Indexes must be
		/// unique across groups because Dictionary.Add throws on a repeated key.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;
			items.Clear();

			int value = 0;

			foreach (AlarmItems aai in _alarm_items)
			{
				value = Util.CalAddress.mGetConverterAddrToUInt16(data, aai.Address);
				foreach (AlarmItem ai in aai.Items.Values)
				{
					if (((value >> ai.BitIndex) & 1) > 0)
						items.Add(ai.Index, ai.ItemName);
				}
			}

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Running is bit 0 of word 217, the same word RunControl writes.
			var nPFlag = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
			return ((nPFlag & 1) > 0);
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Any nonzero bit counts, including bits 4 to 15. Those bits have no named alarm, so
			// this can be true while CheckWarningData returns 0.
			var nEFlag = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
			return (nEFlag > 0);
		}

		/// <summary>
		/// recent_data is indexed by address minus 200, so address 224 maps to slot 24. The counter
		/// i advances even for skipped items, keeping each item's accumulation slot fixed to its
		/// position in _mi.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			int i = 0;
			foreach (MeasurementItem mi in _mi)
			{
				if (mi.CheckUsing)
				{
					// Items with CheckUsing set are sampled only while their enable word equals
					// UseValue.
					if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
					{
						AccumTrend(controller, mi.Address - 200, mi.Multiply, i);
					}
				}
				else
				{
					AccumTrend(controller, mi.Address - 200, mi.Multiply, i);
				}

				i++;
			}
		}
		/// <summary>
		/// Unlike TrendDataLogging, this passes the raw address rather than address minus 200. A
		/// setting value is scaled by 0.1, so raw 55 becomes 5.5. Call it only after a period's
		/// logging: it empties the buffer and restarts the period clock, so a second call right
		/// away works on no samples.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			TrendLogItems items = new TrendLogItems(controller);
			int j = 0;
			foreach (MeasurementItem mi in _mi)
			{
				StatTrendData(controller, items, mi.Address, j,
					MultiplyToRoundNumber(mi.Multiply),
					(mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0),
					mi.UseSettingValue);
				j++;
			}

			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return items;
		}

		/// <summary>
		/// Advances datum past the columns it used so the next controller starts after this block.
		/// Any exception returns false and leaves datum unchanged, because the advance comes after
		/// both writes.
		/// </summary>
		public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(ws, datum, controller.Name);
				ExcelPrintData(ws, datum, log);

				// The counting rule (2 with a setting value, else 1) must match ExcelBaseLayout
				// and the private ExcelPrintData, or the next block will overlap or leave a gap.
				int rows = 0;
				foreach (MeasurementItem mi in _mi)
				{
					if (mi.UseSettingValue)
						rows += 2;
					else
						rows++;
				}

				datum += rows;
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds one trend entry per item. Items with a setting value get a measure/setting pair
		/// that share the address and differ only in the boolean flag.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			Common.ExcelDraw.ExcelTrendGroup groups = new Common.ExcelDraw.ExcelTrendGroup();
			groups.GroupTitle = controller.Name;

			Common.ExcelDraw.ExcelTrenditems items = null;
			foreach (MeasurementItem mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					items = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
						new Common.ExcelDraw.ExcelTrenditem[]
						{
									new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
									new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true),
						});

				}
				else
				{
					items = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
						new Common.ExcelDraw.ExcelTrenditem[]
						{
									new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
						});

				}

				groups.list.Add(items);
			}

			return groups;
		}

		/// <summary>
		/// EPPlus GetAddress takes the row before the column, so the *_COLUMN_INDEX values act as
		/// sheet rows (4 name, 5 item, 6 label, data from 7). datum and col_datum are sheet
		/// columns, and each item spans one or two columns starting at datum.
		/// </summary>
		private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int col_datum = 0;
			string range = string.Empty;
			
			int CONTROLLER_NAME_COLUMN_INDEX = 4;
			int MEASUREITEM_COLUMN_INDEX = 5;
			int MEASUREITEM_SETTINGVALUE_COLUMN_INDEX = 6;
			int DATA_COLUMN_INDEX = 7;

			int rows = 0;
			foreach (MeasurementItem mi in _mi)
			{
				rows += mi.UseSettingValue ? 2 : 1;
			}
			// Turns the column count into the last column index. Example: a single plain item
			// gives rows 1 then 0, so the name merge covers just column datum.
			rows--;
			col_datum = datum + rows;

			//CONTROLLER_NAME
			range = OfficeOpenXml.ExcelCellBase.GetAddress(CONTROLLER_NAME_COLUMN_INDEX, datum, CONTROLLER_NAME_COLUMN_INDEX, col_datum);
			ws.Cells[range].Merge = true;
			SetExcelText(ws, range, 10f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

			//MEASUREITEM
			col_datum = datum;
			foreach (MeasurementItem mi in _mi)
			{
				// For setting items the pre-increment widens the merge to two columns. The
				// col_datum++ below then steps past both.
				range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_COLUMN_INDEX, col_datum, MEASUREITEM_COLUMN_INDEX, mi.UseSettingValue ? ++col_datum : col_datum);
				ws.Cells[range].Merge = true;
				SetExcelText(ws, range, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, mi.Name);

				col_datum++;
			}

			//MEASUREITEM_SETTINGVALUE_MEASUREVALUE
			col_datum = datum;
			foreach (MeasurementItem mi in _mi)
			{
				// Setting items get a setting label before the measure label in row 6, which
				// matches the order PrintLogData draws.
				if (mi.UseSettingValue)
				{
					range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX, col_datum);
					SetExcelText(ws, range, 9f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
					ws.Column(col_datum).Width = 9;
					col_datum++;
				}

				range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX, col_datum);
				SetExcelText(ws, range, 9f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
				ws.Column(col_datum).Width = 9;
				col_datum++;
			}

			//테두리 선 긋기
			col_datum = datum + rows;
			// Thin outline from row 4 down to row 6 plus the record count, across every column of
			// this controller.
			SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, col_datum), OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX + DAILY_REPORT_TOTAL_RECORD_COUNT, col_datum), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

			col_datum = datum + rows;
			range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_COLUMN_INDEX, datum, MEASUREITEM_COLUMN_INDEX, col_datum);
			ws.Cells[range].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			col_datum = datum;
			col_datum += rows;
			range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX, datum, MEASUREITEM_SETTINGVALUE_COLUMN_INDEX, col_datum);
			ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			col_datum = datum;
			// Dotted right edge on the first column only, spanning from the label row through the
			// data rows.
			range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_SETTINGVALUE_COLUMN_INDEX, col_datum, MEASUREITEM_SETTINGVALUE_COLUMN_INDEX + DAILY_REPORT_TOTAL_RECORD_COUNT, col_datum);
			ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

			// Starting one column left and adding 1 or 2 lands col_datum on each item's last
			// column, where a thin right border separates items. For setting items a dotted left
			// border on that column divides setting from measure.
			col_datum = datum - 1;
			foreach (MeasurementItem mi in _mi)
			{
				col_datum += mi.UseSettingValue ? 2 : 1;

				range = OfficeOpenXml.ExcelCellBase.GetAddress(MEASUREITEM_COLUMN_INDEX, col_datum, MEASUREITEM_SETTINGVALUE_COLUMN_INDEX + DAILY_REPORT_TOTAL_RECORD_COUNT, col_datum);
				ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
				if (mi.UseSettingValue)
					ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			}

			col_datum = datum + rows;
			// Dotted row separators run from row 7 up to one row short of the record count; the
			// outline above supplies the final bottom edge.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				range = OfficeOpenXml.ExcelCellBase.GetAddress(i + DATA_COLUMN_INDEX, datum, i + DATA_COLUMN_INDEX, col_datum);
				ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes values item by item and advances datum with the same 1-or-2 rule as the layout,
		/// so values sit under their headers. A null sheet or log writes nothing.
		/// </summary>
		private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			foreach (MeasurementItem mi in _mi)
			{
				ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
				datum += mi.UseSettingValue ? 2 : 1;
			}
		}

		/// <summary>
		/// Names are added in _mi order, so a name's position here is the index
		/// GetTrendDataItemAddress expects.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null) return -1;
			items.Clear();

			foreach (MeasurementItem mi in _mi)
			{
				items.Add(mi.Name);
			}

			return items.Count();
		}

		/// <summary>
		/// 0xFFFF marks an index beyond the item list.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			if (_mi.Count > index)
				return _mi[index].Address;

			return 0xFFFF;
		}

		/// <summary>
		/// Builds a change-log line for a written address and returns an empty string for addresses
		/// not listed. For 203, 212, 213 and 225 a value of 0 reads as unused. For 209 and 229 any
		/// value up to 1.9 reads as unused, so 1.5 gives unused and 2 gives "2%" when the unit is
		/// %.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string ret = string.Empty;

			switch (address)
			{
				case 201:
				case 202:
				case 204:
				case 205:
				case 206:
				case 207:
				case 208:
				case 210:
				case 226:
				case 227:
					ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 203:
				case 212:
				case 213:
				case 225:
					if (value == 0)
						ret = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 209:
				case 229:
					if (value <= 1.9)
						ret = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 211:
					// Address 211 is a two-state choice: 0 selects warmingup, and any other value
					// selects freeze.
					ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("warmingup") : Res2Str("freeze"));
					break;
			}

			return ret;
		}

		/// <summary>
		/// The polling and receive-check methods return fixed values: -1, null and false.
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

		/// <summary>
		/// Width 100 for a setting item and 50 otherwise, the same widths PrintLogData uses, so the
		/// title rectangle spans exactly the item columns.
		/// </summary>
		public int GetPrintPageWidth()
		{
			int pageWidth = 0;
			foreach (MeasurementItem mi in _mi)
			{
				if (mi.UseSettingValue)
					pageWidth += 100;
				else
					pageWidth += 50;
			}
			return pageWidth;
		}
		/// <summary>
		/// Draws the title band at y 70 (height 30), then item names, then setting/measure labels,
		/// so data starts at y 120. leftOffset is advanced per item, giving each PrintLogDataItem
		/// call its own column.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int offsetX = 0;
			int offsetY = 70;
			int pageWidth = GetPrintPageWidth();

			int measureItemWidth = 50;
			int measureItemWithSettingValueWidth = measureItemWidth * 2;
			int dataHeight = 20;
			int controllerNameHheight = 30;

			//CONTROLLERNAME
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetY, pageWidth, controllerNameHheight, mSFAlignmentCenter);
			offsetY += controllerNameHheight;

			//모델콤보 항목이름
			foreach (MeasurementItem mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetX, offsetY, measureItemWithSettingValueWidth, dataHeight, mSFAlignmentCenter);
					offsetX += measureItemWithSettingValueWidth;
				}
				else
				{
					DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetX, offsetY, measureItemWidth, dataHeight, mSFAlignmentCenter);
					offsetX += measureItemWidth;
				}
			}
			offsetY += dataHeight;

			offsetX = 0;
			foreach (MeasurementItem mi in _mi)
			{
				if (mi.UseSettingValue)
				{
					DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetX, offsetY, measureItemWidth, dataHeight, mSFAlignmentCenter);
					offsetX += measureItemWidth;
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, measureItemWidth, dataHeight, mSFAlignmentCenter);
					offsetX += measureItemWidth;
				}
				else
				{
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, measureItemWidth, dataHeight, mSFAlignmentCenter);
					offsetX += measureItemWidth;
				}
			}

			offsetY += dataHeight;
			int hBeginY = offsetY;

			foreach (MeasurementItem mi in _mi)
			{
				PrintLogDataItem(g, mi.Address, logValues, leftOffset, offsetY, mi.UseSettingValue, PageNo);

				if (mi.UseSettingValue)
					leftOffset += measureItemWithSettingValueWidth;
				else
					leftOffset += measureItemWidth;
			}
		}

		public BaseDetailView GetDetailView(Controller controller)
		{
			// InitializeUI runs before the view is handed out, so callers receive a ready view.
			BaseDetailView view = new DV_WaterLevelControllerTorriMexOEMV100(controller);
			view.InitializeUI();

			return view;
		}

		public XControls.ControllerItem GetControllerItem(Controller controller)
		{
			// Builds a tile with one value, labelled water level in percent; the other value
			// labels are empty.
			return new XControls.ControllerItem(controller.ConverterID,
				controller.ID,
				controller.Name,
				Res2Str("water_level"), "%",
				"", "", "", "", "", "",
				1,
				false,
				false,
				false);
		}

		public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
		{
			byte[] temp = new byte[2];
			// Reads word 224 as signed 16-bit and shows it as a whole percent without the item's
			// Multiply factor. The running and warning flags come from the controller's stored
			// state, not from this packet.
			short nCurrTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 224);

			item.Value1Current = string.Format("{0}%", nCurrTemp);
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan updates go through the shared floor-plan processor without any handling
			// specific to this protocol.
			FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Controller controller, bool bRun)
		{
			// Run and stop go through the protocol manager as a bit change on word 217, the word
			// CheckControllerIsRunning reads.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 217, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// Has an empty body, so a clock-set request has no effect on this controller.
		/// </summary>
		public void SetClock(Controller controller)
		{

		}
	}
}
