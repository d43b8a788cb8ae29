/*
 * Handles one temperature controller model polled over a Modbus-style link with one read of 37
 * registers starting at register 200, so register N sits at index N - 200 of the controller's
 * recent data. Register 233 holds the temperature in tenths of a degree, 201 its setting, 231 the
 * run flag and 232 the alarm bits. A single shared instance turns that data into alarm lists,
 * running and warning flags, trend logs, Excel and printed daily reports, list-view rows and
 * control commands. The Excel layout, data writers and print code all size themselves from the
 * measurement items, using two columns for an item with a setting value and one column for an item
 * without.
 */
using Common;
using Common.ExcelDraw;
using DynamicDataDisplay;
using DynamicDataDisplay.Markers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
	class PT_TCSS3301L_V341Temp : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Uses double-checked locking: the unlocked test skips the lock once the instance exists,
		/// and the second test inside the lock stops two threads that both saw null from each
		/// creating one.
		/// </summary>
		public static PT_TCSS3301L_V341Temp Instance()
		{
			if(_instance == null )
			{
				lock(syncRoot)
				{
					if( _instance == null )
						_instance = new PT_TCSS3301L_V341Temp();
				}
			}

			return _instance;
		}

		private PT_TCSS3301L_V341Temp() : base()
		{
			_polling = new List<PollingItem>();
			// Function 0x03 reads holding registers; 37 registers from 200 cover addresses 200 to
			// 236, which includes every address read below.
			_polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 37 });

			_mi = new List<MeasurementItem>();
			// The raw value is multiplied by 0.1, so a reading of 253 becomes 25.3 ℃; the setting
			// at 201 is scaled the same way in the trend summary.
			_mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1,
				SettingAddress = 201,
				UseSettingValue = true});
			
			_alarm_items = new List<AlarmItems>();

			// Each added item maps one bit of the word at register 232 to an alarm name; bits 0 to
			// 8 are used.
			var alarms_0016 = new AlarmItems(232);

			alarms_0016.AddItem(0, 0, Res2Str("comp1"));
			alarms_0016.AddItem(1, 1, Res2Str("comp2"));
			alarms_0016.AddItem(2, 2, Res2Str("heater_overheat"));
			alarms_0016.AddItem(3, 3, Res2Str("air_blower_alarm"));
			alarms_0016.AddItem(4, 4, Res2Str("alarm_high_temper"));
			alarms_0016.AddItem(5, 5, Res2Str("temper_sensor_alarm"));
			alarms_0016.AddItem(6, 6, Res2Str("comp1_gas_alarm"));
			alarms_0016.AddItem(7, 7, Res2Str("comp2_gas_alarm"));
			alarms_0016.AddItem(8, 8, Res2Str("wl"));

			_alarm_items.Add(alarms_0016);
		}

		/// <summary>
		/// Builds a change-log message for a written register; an address not listed here yields an
		/// empty string.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			var retVal = string.Empty;

			switch(address)
			{
			case 201:
			case 202:
			case 203:
			case 205:
			case 206:
			case 207:
			case 208:
			case 212:
			case 213:
			case 214:
			case 215:
			case 220:
				retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
				
			case 210:
			case 211:
				// A zero here is reported as unused instead of printing 0 with the unit.
				if(value == 0)
					retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				
			case 217:
				retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("a_cp") : Res2Str("b_cp"));
				break;
				
			case 218:
				retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("auto_recovery") : Res2Str("manual_recovery"));
				break;
				
			case 219:
				retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
				break;

			case 226:
			case 227:
				retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("sequencial") : Res2Str("switching"));
				break;
			}

			return retVal;
		}

		// 경보 데이터 확인
		public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
		{
			// Returns -1 when there is no dictionary to fill, as distinct from a count of zero
			// alarms.
			if(items == null)
				return -1;
			
			items.Clear();

			var compressed_data_0016 = 0;

			foreach( var ai in _alarm_items )
			{
				compressed_data_0016 = CalAddress.mGetConverterAddrToUInt16(data, ai.Address);

				foreach( var i in ai.Items.Values )
				{
					// Shift binds tighter than &, so this tests a single bit; a word of 0x0104
					// sets bits 2 and 8 and adds two entries. Dictionary.Add throws if two items
					// share an Index.
					if( (compressed_data_0016 >> i.BitIndex & 0x01) > 0 )
						items.Add(i.Index, i.ItemName);
				}
			}
	
			return items.Count();
		}

		// 운전 여부 확인
		public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
		{
			// Only bit 0 of register 231 marks the controller as running; the other bits are
			// ignored.
			var temp = CalAddress.mGetConverterAddrToUInt16(data, 231);
			return ( temp & 0x01 ) > 0;
		}

		// 경보 여부 확인
		public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
		{
			// Any nonzero bit counts, including bits 9 to 15, which CheckWarningData maps to no
			// alarm names.
			var temp = CalAddress.mGetConverterAddrToUInt16(data, 232);
			return ( temp > 0 );
		}

		// 로깅 처리
		public void TrendDataLogging(Common.Controller controller)
		{
			// accumIdx is the slot of each item in the accumulation buffer, so it advances for
			// every item even when a value is skipped, keeping slots aligned with the order of the
			// list.
			var accumIdx = 0;

			foreach( var item in _mi )
			{
				if(item.CheckUsing)
				{
					// A conditional item is only accumulated while the register at its UseAddress
					// holds UseValue; subtracting 200 turns register numbers into data indexes.
					if(controller.recent_data[item.UseAddress - 200] == item.UseValue)
					{
						AccumTrend(controller, item.Address - 200, item.Multiply, accumIdx);
					}
				}
				else
				{
					AccumTrend(controller, item.Address - 200, item.Multiply, accumIdx);
				}

				accumIdx++;
			}
		}

		
		public TrendLogItems SummaryTrendData(Common.Controller controller)
		{
			var logValue = new TrendLogItems(controller);

			var accumIdx = 0;
			foreach( var item in _mi )
			{
				// The setting value is read from the latest data and scaled, e.g. raw 250 at
				// register 201 gives 25.0; items without a setting pass 0.0.
				StatTrendData(controller, logValue, item.Address, accumIdx,
				              MultiplyToRoundNumber(item.Multiply),
				              ((item.UseSettingValue) ? controller.recent_data[item.SettingAddress - 200] * item.Multiply : 0.0),
				              item.UseSettingValue);

				accumIdx++;
			}
			
			// The buffer is cleared only after every item has been summarised, and the start time
			// is reset so the next period is counted from now.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return logValue;
		}

		/// <summary>
		/// On success datum is advanced past this controller's columns, two for an item with a
		/// setting and one otherwise, so the next controller starts beside it; on an exception it
		/// returns false with datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);

				foreach( var item in _mi )
				{
					if(item.UseSettingValue)
						datum += 2;
                    else
						datum += 1;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// Both entries point at register 233; the flag selects the setting value for the first
			// and the measured value for the second.
			ExcelTrendGroup etg = new ExcelTrendGroup(controller.Name,
			                                          new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
			                                          	new ExcelTrenditem(Res2Str("setting"), 233, true),
			                                          	new ExcelTrenditem(Res2Str("measure"), 233, false),
			                                          }) }
			                                         );
			return etg;
		}
		
		/// <summary>
		/// Row 4 holds the merged controller name, row 5 the item names, row 6 the setting or
		/// measure labels, and the data rows follow down to row 6 +
		/// DAILY_REPORT_TOTAL_RECORD_COUNT; datum is the first column.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if( ws == null )
				return;
			
			int endDatum = 0;
			string address = String.Empty;
			
			int merge_first = 4;
			int merge_second = merge_first + 1;
			
			// 창고온도 병합
			int merge_seq = 0;
			foreach( var item in _mi )
				if(item.UseSettingValue)
					merge_seq += 2;
				else
					merge_seq += 1;
			
			// merge_seq ends as column count minus one, so datum + merge_seq is this controller's
			// last column; with one item that has a setting it is datum + 1.
			merge_seq--;
			endDatum = datum + merge_seq;
			
			// 컨트롤러이름 병합
			address = ExcelCellBase.GetAddress(merge_first, datum, merge_first, endDatum);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, String.Empty, true, ref excelFontColor, ref excelCellColor,
			             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
			
			// 컨트롤러이름.항목이름 병합
			endDatum = datum;
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
				{
					// An item with a setting spans two columns, so its name is merged across both
					// and endDatum skips the extra column.
					address = ExcelCellBase.GetAddress(merge_second, endDatum, merge_second, endDatum + 1);
					ws.Cells[address].Merge = true;
					endDatum += 1;
				}
				else
				{
					address = ExcelCellBase.GetAddress(merge_second, endDatum, merge_second, endDatum);
					ws.Cells[address].Merge = true;
				}
				
				SetExcelText(ws, address, 10, String.Empty, false, ref excelFontColor, ref excelCellColor3,
				             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
				
				endDatum++;
			}
			
			// 항목이름2.계측 레이아웃
			endDatum = datum;
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
				{
					address = ExcelCellBase.GetAddress(merge_second + 1, endDatum);
					SetExcelText(ws, address, 9, String.Empty, false, ref excelFontColor, ref excelCellColor6,
					             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
					// Column index is endDatum, the same column as the label just written.
					ws.Column(endDatum).Width = 9;
					
					endDatum += 1;
				}
				
				address = ExcelCellBase.GetAddress(merge_second + 1, endDatum);
				SetExcelText(ws, address, 9, String.Empty, false, ref excelFontColor, ref excelCellColor6,
				             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
				ws.Column(endDatum).Width = 9;
				
				endDatum++;
			}
			
			endDatum = datum + merge_seq;
			
			// Table 외곽선
			SetBorderAround(ws, ExcelCellBase.GetAddress(merge_first, datum),
			                ExcelCellBase.GetAddress(merge_first, endDatum),
			                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
			                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endDatum),
			                ExcelBorderStyle.Thin);
			
			endDatum = datum + merge_seq;
			// 컨트롤러이름 병합영역 선
			address = ExcelCellBase.GetAddress(merge_first + 1, datum, merge_first + 1, endDatum);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			
			// 항목2.계측 병합영역 선
			endDatum = datum;
			endDatum += merge_seq;
			
			address = ExcelCellBase.GetAddress(merge_second + 1, datum, merge_second + 1, endDatum);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			
			// 항목2가 끝나는 위치에 선
			endDatum = datum;
			
			// A dotted right border on the first column separates the setting column from the
			// measure column down the whole table.
			address = ExcelCellBase.GetAddress(merge_second + 1, endDatum, merge_second + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, endDatum);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			
			// 시간 병합 셀에 선
			endDatum = datum - 1;
			
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
					endDatum += 2;
				else
					endDatum++;
				
				address = ExcelCellBase.GetAddress(merge_first + 1, endDatum, merge_second + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, endDatum);
				ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
				
				if(item.UseSettingValue)
					ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			}
			
			// 항목2.계측 셀에 선
			endDatum = datum + merge_seq;
			
			// Dotted lines go under each data row but the last, whose bottom edge comes from the
			// table outline.
			for( int i = 0 ; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1) ; i++ )
			{
				address = ExcelCellBase.GetAddress(merge_second + 2 + i, datum, merge_second + 2 + i, endDatum);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}
		
		/// <summary>
		/// datum is a copy here, so advancing it per item only moves the write column inside this
		/// method and leaves the caller's value alone.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if( ws == null )
				return;
			
			if( logValues == null )
				return;
			
			foreach( var item in _mi )
			{
				ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
				
				if(item.UseSettingValue)
					datum += 2;
                else
					datum += 1;
			}
		}

		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if(items == null)
				return -1;

			items.Clear();

			foreach( var item in _mi )
			{
				items.Add(item.Name);
			}

			return items.Count();
		}

		/// <summary>
		/// ushort.MaxValue marks an index past the end of the list.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			if(_mi.Count <= index)
				return ushort.MaxValue;

			return _mi[index].Address;
		}

		/// <summary>
		/// With a single polling entry this returns -1 and GetPollingData returns null, so polling
		/// builds no request through either method for this controller.
		/// </summary>
		public int GetPollingDataCount()
		{
			if(_polling.Count == 1)
				return -1;

			return _polling.Count;
		}

		public byte[] GetPollingData(byte id, int index)
		{
			if(_polling.Count > 1)
			{
				if(index < _polling.Count)
					return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
				else
					return null;
			}
			else
				return null;
		}
		
		public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
		{
			return false;
		}

		/// <summary>
		/// Uses the same widths as PrintLogData: 100 for an item printed with its setting and 50
		/// for one without.
		/// </summary>
		public int GetPrintPageWidth()
		{
			int wivdth = 0;
			
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
					wivdth += 100;
				else
					wivdth += 50;
			}
			
			return wivdth;
		}
		
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			// The header starts 70 units down; after the name, item and label rows the content
			// starts at 70 + 30 + 20 + 20 = 120.
			int drawOffsetX = 0;
			int drawOffsetY = 70;
			
			int firstRowHeight = 30;
			int secondRowHeight = 20;
			int thirdRowHeight = 20;
			
			int localWidth1 = 50;
			int localWidth2 = 50;
			
			int printWidth = GetPrintPageWidth();
			
			// 1st Row에 장치이름
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, drawOffsetY, printWidth, firstRowHeight, mSFAlignmentCenter);
			drawOffsetY += firstRowHeight;

			// 2nd Row에 아이템 이름
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
				{
					DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + drawOffsetX, drawOffsetY, localWidth1 + localWidth2, secondRowHeight, mSFAlignmentCenter);
					drawOffsetX += (localWidth1 + localWidth2);
				}
				else
				{
					DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + drawOffsetX, drawOffsetY, localWidth1, secondRowHeight, mSFAlignmentCenter);
					drawOffsetX += localWidth1;
				}
			}

			drawOffsetY += secondRowHeight;
			// Each header row restarts at the left edge, since drawOffsetX is measured from
			// leftOffset.
			drawOffsetX = 0;

			// 3rd Row에 측정/설정 표시
			foreach( var item in _mi )
			{
				if(item.UseSettingValue)
				{
					DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + drawOffsetX, drawOffsetY, localWidth1, thirdRowHeight, mSFAlignmentCenter);
					drawOffsetX += localWidth1;
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + drawOffsetX, drawOffsetY, localWidth2, thirdRowHeight, mSFAlignmentCenter);
					drawOffsetX += localWidth2;
				}
				else
				{
					DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + drawOffsetX, drawOffsetY, localWidth2, thirdRowHeight, mSFAlignmentCenter);
					drawOffsetX += localWidth2;
				}
			}

			drawOffsetY += thirdRowHeight;

			// 4th Row Content
			foreach( var item in _mi )
			{
				// leftOffset is moved instead of drawOffsetX here, so each item's log column
				// starts where its header columns did.
				PrintLogDataItem(g, item.Address, logValues, leftOffset, drawOffsetY, item.UseSettingValue, PageNo);
				
				if(item.UseSettingValue)
					leftOffset += ( localWidth1 + localWidth2 );
				else
					leftOffset += localWidth1;
			}
		}

		public BaseDetailView GetDetailView(Common.Controller controller)
		{
			var temp = new DV_TCSS3301L_V341Temp(controller);
			// The view is initialized before it is returned, so callers receive it ready to show.
			temp.InitializeUI();
			return temp;
		}

		public ControllerItem GetControllerItem(Common.Controller controller)
		{
			return new ControllerItem( controller.ConverterID, controller.ID, controller.Name,
			                          Res2Str("temper"), "℃", String.Empty, String.Empty, String.Empty,
			                          String.Empty, String.Empty, String.Empty,
			                          1, false, false, false );
		}

		public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
		{
			// Read as signed 16-bit so temperatures below zero keep their sign, e.g. raw -52 shows
			// as -5.2℃.
			var temp = CalAddress.mGetConverterAddrToInt16(packet, 233);
			
			item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

			// Running and warning flags come from the controller's stored state, not from this
			// packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			
			item.IsConnected = true;
		}
		
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		
		public void RunControl(Common.Controller controller, bool bRun)
		{
			// Targets register 231, the same register whose bit 0 CheckControllerIsRunning reads.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 231, 1, bRun, "Run", "Stop");
		}
		
		public void SetClock(Common.Controller controller)
		{
		}

		/// <summary>
		/// volatile lets the unlocked check in Instance see a fully published object; syncRoot is
		/// the lock that guards its creation.
		/// </summary>
		private static volatile PT_TCSS3301L_V341Temp _instance = null;
		private static object syncRoot = new Object();
	}
}
