/*
 * Handles one temperature controller model: it declares one read block (function 0x03, 37
 * registers from 200), one temperature measurement at 233 with its set value at 201, and one alarm
 * word at 0xE8 whose bits 0 to 8 carry named alarms. The measurement list `_mi` drives trend
 * logging and summaries, the Excel report layout and values, and the printed report columns. A
 * measurement with a set value takes two columns (100 print units) and one without takes one (50).
 * `recent_data` is indexed by register address minus 200. The UI methods build the detail view and
 * list item, and send run/stop through register 0xE7.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Util;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;

#endregion //using

namespace XProtocol.ProcessProtocol
{
    internal class PT_TCSS3301L_V321Temp : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Lazy singleton with double-checked locking; the volatile field lets the unlocked first
		/// check see a fully built instance.
		/// </summary>
		public static PT_TCSS3301L_V321Temp Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_TCSS3301L_V321Temp();
				}
			}

			return _instance;
		}

		private PT_TCSS3301L_V321Temp()
		{
			_polling = new List<PollingItem>();
			// Reads registers 200 through 236 (200 + 37 - 1), which covers the set value 201, the
			// status word 0xE7 (231), the alarm word 0xE8 (232) and the temperature 0xE9 (233).
			_polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 37 });

			_mi = new List<MeasurementItem>();

			// Raw values are scaled by 0.1, so a register value of 253 means 25.3℃;
			// UseSettingValue pairs the measurement with the set value at 201.
			_mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress=201, UseSettingValue=true });

			_alarm_items = new List<AlarmItems>();
			// All alarm bits come from the single word 0xE8; index and bit number are equal for
			// every entry here.
			var citems = new AlarmItems(0xE8);
			citems.AddItem(0, 0, Res2Str("comp1"));
			citems.AddItem(1, 1, Res2Str("comp2"));
			citems.AddItem(2, 2, Res2Str("heater_overheat"));
			citems.AddItem(3, 3, Res2Str("air_blower_alarm"));
			citems.AddItem(4, 4, Res2Str("alarm_high_temper"));
			citems.AddItem(5, 5, Res2Str("temper_sensor_alarm"));
			citems.AddItem(6, 6, Res2Str("comp1_gas_alarm"));
			citems.AddItem(7, 7, Res2Str("comp2_gas_alarm"));
			citems.AddItem(8, 8, Res2Str("wl"));
			_alarm_items.Add(citems);
		}

		/// <summary>
		/// Builds the log text for a setting write; any address not listed (for example 204 or 209)
		/// returns an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string str = string.Empty;

			switch (address)
			{
				case 201:
				case 202:
				case 203:
				case 205:
				case 206:
				case 207:
				case 208:
				case 210:
				case 211:
				case 212:
				case 213:
				case 214:
				case 215:
				case 220:
					str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 216:
					// Two-state settings print a label chosen by zero versus any nonzero value,
					// not the number.
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("prohibit") : Res2Str("operation"));
					break;
				case 217:
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
					break;
				case 218:
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("auto_recovery") : Res2Str("manual_recovery"));
					break;
				case 219:
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
					break;
				case 226:
				case 227:
					str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("sequencial") : Res2Str("switching"));
					break;
			}

			return str;
		}

		/// <summary>
		/// Returns -1 for a null dictionary; otherwise it refills it with one entry per set alarm
		/// bit and returns the count. For example, a word of 0x0005 sets bits 0 and 2, giving comp1
		/// and heater_overheat. Index values must be unique across all groups, because
		/// Dictionary.Add throws on a duplicate key.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null) return -1;
			items.Clear();

			int ret = 0;
			foreach (var item in _alarm_items)
			{
				ret = CalAddress.mGetConverterAddrToUInt16(data, item.Address);
				foreach (var i in item.Items.Values)
				{
					if (((ret >> i.BitIndex) & 1) > 0)
						items.Add(i.Index, i.ItemName);
				}
			}

			return items.Count();
		}

		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Running means bit 0 of status register 0xE7 is set.
			int ret = CalAddress.mGetConverterAddrToUInt16(data, 0xE7);
			return (((ret >> 0) & 1) > 0);
		}

		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			// Any nonzero alarm word counts as a warning, so bits 9 to 15 also raise it even
			// though CheckWarningData gives them no name.
			return (CalAddress.mGetConverterAddrToUInt16(data, 0xE8) > 0);
		}

		public void TrendDataLogging(Controller controller)
		{
			int idx = 0;
			// idx is the item's position in `_mi`, which picks its trend accumulator slot; it
			// advances even when an item is skipped so the slots stay aligned.
			foreach (var item in _mi)
			{
				if (item.CheckUsing)
				{
					// A gated item is accumulated only while the register at UseAddress holds
					// UseValue.
					if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
					{
						AccumTrend(controller, item.Address - 200, item.Multiply, idx);
					}
				}
				else
				{
					AccumTrend(controller, item.Address - 200, item.Multiply, idx);
				}

				idx++;
			}
		}

		public TrendLogItems SummaryTrendData(Controller controller)
		{
			TrendLogItems log = new TrendLogItems(controller);
			var idx = 0;
			foreach (var item in _mi)
			{
                // The set value passed in is the current raw register 201 times the multiplier,
                // e.g. 300 gives 30.0; items without a set value pass 0.
                StatTrendData(controller, log, item.Address, idx, MultiplyToRoundNumber(item.Multiply)
                    , (item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * item.Multiply : 0)
                    , item.UseSettingValue);
				idx++;
			}
			// The buffer is cleared only after the statistics are built, so the next summary
			// period starts empty from this moment.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;
			return log;
		}

        /// <summary>
        /// datum is a worksheet column; on success it moves past the columns this controller used
        /// (2 here), so the next block starts after them. If anything throws, it returns false and
        /// datum stays unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);

				foreach ( MeasurementItem item in _mi )
				{
					if ( item.UseSettingValue )
						datum = datum + 2;
					else
						datum = datum + 1;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			// The trend chart takes both the set series and the measured series from the trend
			// item logged at 0xE9 (233).
			var trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name
				, new ExcelDraw.ExcelTrenditems(Res2Str("temper")
				, new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xE9, true)
				, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xE9, false)));

			return trendGroup;
		}

		/// <summary>
		/// Column layout built with EPPlus GetAddress(row, column[, toRow, toColumn]): row 4 holds
		/// the merged controller name, row 5 the item names, row 6 the setting/measure labels, and
		/// rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data.
		/// </summary>
		private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
		{
			if ( ws == null ) return;

			int offset = 0;
			string address = string.Empty;

			// 측정치 아래 마지막 행 수 찾기
			int maxOffset = 0;
			foreach ( MeasurementItem item in _mi )
			{
				maxOffset += item.UseSettingValue ? 2 : 1;
			}

			// maxOffset becomes the last column relative to datum: one item with a set value gives
			// 2 - 1 = 1, so the block spans datum..datum+1.
			maxOffset--;

			offset = datum + maxOffset;

			 address = ExcelCellBase.GetAddress(4, datum, 4, offset);
			ws.Cells[ address ].Merge = true;
			SetExcelText(ws, address, 10, "", true
				, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
			
			offset = datum;
			foreach ( MeasurementItem item in _mi )
			{
				// The pre-increment widens the name merge to two columns for a set-valued item,
				// and the offset++ below moves past both.
				address = ExcelCellBase.GetAddress( 5, offset, 5, item.UseSettingValue ? ++offset : offset);
				ws.Cells[address].Merge = true;
				SetExcelText(ws, address, 10, "", false
					, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
				offset++;
			}

			offset = datum;
			foreach ( MeasurementItem item in _mi )
			{
				if ( item.UseSettingValue )
				{
					address = ExcelCellBase.GetAddress(6, offset);
					SetExcelText(ws, address, 9, "", false
						, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
					ws.Column(offset).Width = 9.0;
					offset++;
				}

				address = ExcelCellBase.GetAddress( 6, offset );
				SetExcelText(ws, address, 9, "", false
					, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
				ws.Column(offset).Width = 9.0;
				offset++;
			}

			// draw box for log info data
			offset = datum + maxOffset;
			// Thin box from row 4 down to the last data row across all of this controller's
			// columns.
			SetBorderAround(ws, ExcelCellBase.GetAddress( 4, datum ), ExcelCellBase.GetAddress( 4, offset )
				, ExcelCellBase.GetAddress( (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum ), ExcelCellBase.GetAddress( (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), offset ), ExcelBorderStyle.Thin);

			// draw line for merged cell horizontal
			offset = datum + maxOffset;
			address = ExcelCellBase.GetAddress( 5, datum, 5, offset );
			ws.Cells[ address ].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[ address ].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// draw line merged cell with vertical
			offset = datum;
			offset += maxOffset;
			address = ExcelCellBase.GetAddress( 6, datum, 6, offset );
			ws.Cells[ address ].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// draw line horizontal
			offset = datum;
			address = ExcelCellBase.GetAddress( 6, offset, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), offset);
			ws.Cells[ address ].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			offset = datum - 1;
			foreach ( MeasurementItem item in _mi )
			{
				// offset lands on each item's last column, which gets a thin right edge; a dotted
				// left edge on that same column separates the setting column from the measure
				// column.
				offset += item.UseSettingValue ? 2 : 1;
				address = ExcelCellBase.GetAddress(5, offset, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), offset);
				ws.Cells[ address ].Style.Border.Right.Style = ExcelBorderStyle.Thin;

				if ( item.UseSettingValue )
					ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			}

			// draw line vertical
			offset = datum;
			offset += maxOffset;
			// Dotted separators under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the
			// last row's bottom is left to the outer box.
			for ( int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); ++i )
			{
				address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, offset);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// datum is a local copy and advances by the same per-item column counts that
		/// ExcelBaseLayout uses, so values line up under their headers.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if ( ws == null ) return;
			if ( logValues == null ) return;

			foreach ( MeasurementItem item in _mi )
			{
				ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

				if ( item.UseSettingValue )
					datum += 2;
				else
					datum++;
			}
		}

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
			// 0xFFFF signals an index past the end of the list.
			if (_mi.Count <= index) return 0xFFFF;

			return _mi[index].Address;
		}

		public int GetPollingDataCount()
		{
			// A single block reports -1, and GetPollingData returns null unless there is more than
			// one block, so with this setup it always returns null.
			return (_polling.Count == 1) ? -1 : _polling.Count;
		}
		
		public byte[] GetPollingData(byte id, int index)
		{
			if (_polling.Count > 1)
			{
				if(index < _polling.Count)
					return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
				else
					return null;
			}
			else
				return null;
		}

		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			// Always reports the packet as not handled.
			return false;
		}

		/// <summary>
		/// The result must match the column widths used in PrintLogData: 100 for the one set-valued
		/// item here.
		/// </summary>
		public int GetPrintPageWidth()
		{
			int page_width = 0;

			foreach ( MeasurementItem item in _mi )
			{
				if ( item.UseSettingValue )
					page_width += 100;
				else
					page_width += 50;
			}
		
			return page_width;
		}

		/// <summary>
		/// Vertical trace: the title is drawn at 70 with height 30, item names at 100, labels at
		/// 120, and data rows start at 140.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int itemOffset = 0;
			int topOffset = 70;
			int itemPageWidth = GetPrintPageWidth();
			const int onePageWidth = 50;
			const int onePageWidthComposite = onePageWidth * 2;
			const int oneHeight = 20;
			const int titleHeight = 30;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, itemPageWidth, titleHeight, mSFAlignmentCenter);
			topOffset += titleHeight;

			foreach ( MeasurementItem item in _mi )
			{
				if ( item.UseSettingValue )
				{
					DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + itemOffset, topOffset, onePageWidthComposite, oneHeight, mSFAlignmentCenter);
					itemOffset += onePageWidthComposite;
				}
				else
				{
					DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + itemOffset, topOffset, onePageWidth, oneHeight, mSFAlignmentCenter);
					itemOffset += onePageWidth;
				}
			}
			topOffset += oneHeight;

			itemOffset = 0;
			foreach ( MeasurementItem item in _mi )
			{
				if ( item.UseSettingValue )
				{
					DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + itemOffset, topOffset, onePageWidth, oneHeight, mSFAlignmentCenter);
					itemOffset += onePageWidth;

					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemOffset, topOffset, onePageWidth, oneHeight, mSFAlignmentCenter);
					itemOffset += onePageWidth;
				}
				else
				{
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemOffset, topOffset, onePageWidth, oneHeight, mSFAlignmentCenter);
					itemOffset += onePageWidth;
				}
			}
			topOffset += oneHeight;

			// print data line
			const int rowHeight = 12;
			int firstTopOffset = topOffset;

			foreach ( var item in _mi )
			{
				// Each item prints its own columns from the same top; leftOffset then moves by 100
				// or 50 to match the headers above.
				PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

				if ( item.UseSettingValue )
					leftOffset += onePageWidthComposite;
				else
					leftOffset += onePageWidth;
			}
		}

		#region GUI for UI Thread

		public BaseDetailView GetDetailView(Controller controller)
		{
			var v = new DV_TCSS3301L_V321Temp(controller);
			// InitializeUI is called before the view is returned, so callers get a ready view.
			v.InitializeUI();
			return v;
		}

		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "℃", "", "", "", "", "", "", 1, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			// Read as signed, so below-zero temperatures display correctly: raw -55 shows as
			// -5.5℃.
			short value = CalAddress.mGetConverterAddrToInt16(packet, 0xE9);
			item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

			// Running and warning flags come from the controller's stored state, not from this
			// packet.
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
			// Run/stop writes go to register 0xE7, the same register CheckControllerIsRunning
			// reads, through the shared protocol manager.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xE7, 1, bRun, "Run", "Stop");
		}

		/// <summary>
		/// Does nothing for this controller.
		/// </summary>
		public void SetClock(Controller controller)
		{
		}
		#endregion

		static volatile PT_TCSS3301L_V321Temp _instance = null;
		static object syncRoot = new Object();
	}
}
