/*
 * Turns raw register data from one kind of controller into text, flags, trend statistics, daily
 * report cells and printed pages. The class serves one shared instance and keeps no data of its
 * own. All per-controller state lives on the Controller passed in: its recent_data, its logging
 * buffer and its additional_List. Warning and running state come from the bytes at converted
 * addresses 235 and 234, the measured temperature comes from address 212, and the mode at 240
 * decides whether the set temperature at 239 is shown. TrendDataLogging gathers samples between
 * calls to SummaryTrendData, which turns them into one trend item and then empties the buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;

using Util;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using XControls;

namespace XProtocol.ProcessProtocol
{	
	public class PT_GARTEVEX3301LEvreTroPigstyV100 : BaseProcessProtocolData, IProcessProtocolData
	{		        
		#region - Create Instance -
		/// <summary>
		/// Marked volatile so the double-checked lock in Instance never hands out a reference
		/// before the constructor has finished.
		/// </summary>
		private static volatile PT_GARTEVEX3301LEvreTroPigstyV100 _instance = null;
		private static object syncRoot = new object();
		
		/// <summary>
		/// The first check skips the lock once the instance exists, and the second check inside the
		/// lock stops two racing threads from each creating one.
		/// </summary>
		public static PT_GARTEVEX3301LEvreTroPigstyV100 Instance()
		{
			if (_instance == null) {
				lock (syncRoot) {
					if (_instance == null)
						_instance = new PT_GARTEVEX3301LEvreTroPigstyV100();
				}
			}
			
			return _instance;
		}
		#endregion
		
		#region - Get BaseProcessData -
		/// <summary>
		/// Builds the log text for a write of value to address. An address not listed, or a coded
		/// value outside its known set (for example 3 at address 240), returns an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
		{
			string controllingMessage = string.Empty;
			
			switch (address)
			{	
				// These addresses carry plain numbers, so the value is printed with its unit, e.g.
				// value 25 and unit "℃" gives "... : 25℃".
				case 239:
				case 241:
				case 244:
				case 248:
				case 249:
				{
					controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				}
				break;
					
				// A three-way mode code: 0, 1 and 2 map to the cooling, air_blow and heating
				// texts.
				case 240:
				{
					if (value == 0)			controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 1)	controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
					else if (value == 2)	controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
				}
				break;
					
				// On/off settings, where 0 maps to the unused text and 1 to the used text.
				case 242:
				case 243:
				case 247:
				case 250:
				{
					if (value == 0)			controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)	controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
				}
				break;
				
				// Zero means the setting is off, and any other value is shown as a number with its
				// unit, e.g. 0 gives the unused text and 5 gives "5" plus the unit.
				case 246:
				{
					if (value == 0)	controllingMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else controllingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				}
				break;
			}
			
			return controllingMessage;
		}
		
		/// <summary>
		/// Decodes bits 0 to 6 of the first byte at converted address 235 into items keyed 0 to 6
		/// and returns how many were found; it returns -1 if the list is null. For example, a byte
		/// of 0x05 adds heater (bit 0) and sensor_short (bit 2) and returns 2. Bit 7 is not
		/// decoded.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) 
		{
			if (items == null) return -1;
			
			// Cleared first so items left from an earlier call do not remain and duplicate keys
			// cannot make Add throw.
			items.Clear();
			
			int ConvertAddressPos = CalAddress.mGetConverterAddressPos(235);
			
			if ((data[ConvertAddressPos] & 1) > 0)		items.Add(0, Res2Str("heater"));
			if ((data[ConvertAddressPos] & 2) > 0)		items.Add(1, Res2Str("sensor_open"));
			if ((data[ConvertAddressPos] & 4) > 0)		items.Add(2, Res2Str("sensor_short"));
			if ((data[ConvertAddressPos] & 8) > 0)		items.Add(3, Res2Str("comp"));
			if ((data[ConvertAddressPos] & 0x10) > 0)	items.Add(4, "LP, HP");
			if ((data[ConvertAddressPos] & 0x20) > 0)	items.Add(5, Res2Str("high_temper"));
			if ((data[ConvertAddressPos] & 0x40) > 0)	items.Add(6, Res2Str("indoor_fan_running_time"));

			return items.Count();
		}
		
		/// <summary>
		/// Running is bit 0x02 of the second byte of address 234, the register RunControl writes
		/// through ChangeBit.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int ConvertAddressPos = CalAddress.mGetConverterAddressPos(234);
			
			if ((data[ConvertAddressPos+1] & 0x02) > 0)
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Either byte of address 235 being nonzero counts as a warning, while CheckWarningData
		/// decodes only the bits of the first byte.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int ConvertAddressPos = CalAddress.mGetConverterAddressPos(235);
			
			if (data[ConvertAddressPos+0] >= 0x01 || data[ConvertAddressPos+1] >= 0x01)
				return true;

			return false;
		}
		
		#region - Trend Data & Excel Logging -
		/// <summary>
		/// Adds one sample to the min/max/sum buffer in loggingDataForStatus[0], scaled by 0.1,
		/// e.g. a raw 235 becomes 23.5.
		/// </summary>
		public void TrendDataLogging(Controller controller) 
		{
			double curValue = controller.recent_data[12] * 0.1;
			
			// The first sample seeds max, min and sum; without this, comparisons would run against
			// whatever values were left in the cleared buffer.
			if (controller.loggingDataForStatus[0].count == 0) {
				controller.loggingDataForStatus[0].max = curValue;
				controller.loggingDataForStatus[0].min = curValue;
				controller.loggingDataForStatus[0].sum = curValue;
			} else {
				if (curValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = curValue;
				if (curValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = curValue;
				controller.loggingDataForStatus[0].sum += curValue;
			}
			
			controller.loggingDataForStatus[0].count ++;
		}
		
		/// <summary>
		/// Returns an empty TrendLogItems when no samples were gathered. The buffer is cleared and
		/// the start time reset in both cases, so each call closes one logging period.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller) 
		{
			double valMax = 0;
			double valMin = 0;
			double valAvg = 0;
			
			TrendLogItems logItems = new TrendLogItems(controller);
			
			if (controller.loggingDataForStatus[0].count > 0) {
				valMax = controller.loggingDataForStatus[0].max; valMax = Math.Round(valMax, 1);
				valMin = controller.loggingDataForStatus[0].min; valMin = Math.Round(valMin, 1);
				// Average is sum divided by sample count, rounded to one decimal, e.g. sum 70.5
				// over 3 samples gives 23.5.
				valAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count; valAvg = Math.Round(valAvg, 1);
				
				// Records max, average and min under address 212, together with recent_data[39]
				// scaled by 0.1.
				logItems.AddTrendItem(212, valMax, valAvg, valMin, controller.recent_data[39] * 0.1, true);
			}

			controller.ClearLoggingBuffer();
			
			controller.first_data_logging_time = DateTime.Now;
			
			return logItems;
		}
		
		/// <summary>
		/// Each controller takes two worksheet columns, setting and measure, starting at column
		/// datum. datum moves on by 2 only when both steps succeed; any exception makes the method
		/// return false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
		        ExcelPrintDataForDaily(worksheet, datum, log);
				
				datum = datum + 2;
			}
			catch
			{
				return false;
			}
	       
	        return true;
		}
		
		public ExcelTrendGroup ExcelExportTemplate(Controller controller) 
		{
			ExcelTrendGroup trendItemGroup1 = new ExcelTrendGroup(controller.Name,
			                                                      new ExcelTrenditems(Res2Str("temper"), 
			                                                                          new ExcelTrenditem(Res2Str("setting"), 212, true),
			                                                                          new ExcelTrenditem(Res2Str("measure"), 212, false))
			                                                      );
			
			return trendItemGroup1;
		}
		#endregion
		#endregion
		
		/// <summary>
		/// Draws the header block. Row 4 holds the merged controller name, row 5 the merged
		/// "temper" label, row 6 the setting and measure headers, and rows from 7 up to 6 plus
		/// DAILY_REPORT_TOTAL_RECORD_COUNT hold the records, across columns datum and datum+1.
		/// </summary>
		private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;
			
			string curAddress = string.Empty;
			int curIdx;
			
			
			curIdx = datum + 1;
			
			curAddress = ExcelCellBase.GetAddress(4, datum, 4, curIdx);
			ws.Cells[curAddress].Merge = true;
			SetExcelText(ws, curAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
			
			curIdx = datum; 
			curIdx++;
			
			curAddress = ExcelCellBase.GetAddress(5, datum, 5, curIdx);
			ws.Cells[curAddress].Merge = true;
			SetExcelText(ws, curAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			
			curIdx = datum;
			curAddress = ExcelCellBase.GetAddress(6, curIdx);
			SetExcelText(ws, curAddress, 9f,  "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(curIdx+1).Width = 6.63;
			
			curAddress = ExcelCellBase.GetAddress(6, curIdx = curIdx + 1);
			SetExcelText(ws, curAddress, 9f,  "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(curIdx+1).Width = 6.63;

			
			curIdx = datum + 1;
			// A thin border around the whole block, from row 4 down to the last record row.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, curIdx), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curIdx), ExcelBorderStyle.Thin);
			
			
			curIdx = datum + 1;
			
			curAddress = ExcelCellBase.GetAddress(5, datum, 5, curIdx);
			ws.Cells[curAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[curAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			
			
			curIdx = datum;
			curIdx++;
			
			curAddress = ExcelCellBase.GetAddress(6, datum, 6, curIdx);
			ws.Cells[curAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			
			
			// A dotted right edge on the setting column, running from the header row to the last
			// record row, divides it from the measure column.
			curAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
			ws.Cells[curAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
			
			char endCol =  Convert.ToChar(datum+1) ;
			
			// Stops one row short of the last record row, because that row's bottom edge is
			// already drawn by the outer thin border.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) 
			{
				curAddress = ExcelCellBase.GetAddress(7+i, datum, 7+i, endCol);
				ws.Cells[curAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}
		
		/// <summary>
		/// Fills row 7+i for each record marked bSet, with guide in column datum and avg in column
		/// datum+1. Records not marked bSet leave their cells blank. The array must hold at least
		/// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;
			
			string curAddress = string.Empty;
			int curIdx;
			
			
			curIdx = datum;
			curIdx ++;

		
			if (logValues.ContainsKey(212))
			{
				LogValue[] logValue = null;
				
				if (logValues.TryGetValue(212, out logValue)) 
				{
					if (logValue != null) {
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
			            {
							if (logValue[i].bSet) 
							{
								curAddress = ExcelCellBase.GetAddress(7 + i, datum);
								SetExcelText(ws, curAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
								
								
								curAddress = ExcelCellBase.GetAddress(7 + i, curIdx);
								SetExcelText(ws, curAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
							}
			            }						
					}
				}
			}
		}
		
		#region - Get Trend Data -
		/// <summary>
		/// Offers a single trend item, temperature, so index 0 is the only valid index for
		/// GetTrendDataItemAddress.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items) 
		{
			if (items == null) return -1;
			
			items.Clear();
			
			items.Add(Res2Str("temper"));
			
			return items.Count();
		}
		
		/// <summary>
		/// Any index other than 0 returns UInt16.MaxValue, meaning no address.
		/// </summary>
		public UInt16 GetTrendDataItemAddress(int index) 
		{
			UInt16 address = UInt16.MaxValue;
			
			if (index == 0) 		address = 212;
			
			return address;
		}
		#endregion
		
		#region - Get Polling Data -
		/// <summary>
		/// Returns -1 and null, with no polling requests of its own; CheckRecvData returns false
		/// for every packet.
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

		#region - Recv Data -
		public bool CheckRecvData(Controller controller, byte[] packet, int length) 
		{	
			return false;
		}
		#endregion
		
		#region - Print Report -
		/// <summary>
		/// 100 is the width of the two 50-pixel columns that PrintLogData draws.
		/// </summary>
		public int GetPrintPageWidth ()
		{
			return 100;
		}
		/// <summary>
		/// PageNo is 1-based and page 0 is treated like page 1. The last page,
		/// DAILY_REPORT_PAGE_COUNT, uses its own row count. Records are read from offset (PageNo-1)
		/// times DAILY_REPORT_RECORD_COUNT_PER_PAGE; for example, with 20 per page, page 3 reads
		/// records 40 onward.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
		{
	        int offsetTop = 70;
			int pageWidth = GetPrintPageWidth();

	        int dailyRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				dailyRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			if (PageNo != 0)
				PageNo--;

 
	        // 항목 그리기
	        DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetTop, pageWidth, 30, mSFAlignmentCenter);
	        // Layout moves downward: a 30-pixel name row, a 20-pixel "temper" row, a 20-pixel
	        // header row, then one 20-pixel row per record.
	        offsetTop += 30;

	        DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offsetTop, 100, 20, mSFAlignmentCenter);
	        offsetTop += 20;

	        DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offsetTop, 50, 20, mSFAlignmentCenter);
	        DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offsetTop, 50, 20, mSFAlignmentCenter);
	        offsetTop += 20;
	        
	        
	        if (logValues.ContainsKey(212))
			{
				LogValue[] logValue = null;
				
				if (logValues.TryGetValue(212, out logValue)) 
				{
					if (logValue != null) {
					
				        for (int i = 0; i < dailyRecordPerPage; i++)
				        {
				            if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
				            {
				                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, offsetTop, 50, 20, mSFAlignmentCenter);
				                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, offsetTop, 50, 20, mSFAlignmentCenter);
				            }
				            else
				            {
				                g.DrawRectangle(Pens.Black, leftOffset, offsetTop, 50, 20);
				                g.DrawRectangle(Pens.Black, leftOffset + 50, offsetTop, 50, 20);
				            }
				            offsetTop += 20;
				        }						
					}
				}
			}
			else
			{
		        for (int i = 0; i < dailyRecordPerPage; i++)
		        {
		            g.DrawRectangle(Pens.Black, leftOffset, offsetTop, 50, 20);
		            g.DrawRectangle(Pens.Black, leftOffset + 50, offsetTop, 50, 20);

		            offsetTop += 20;
		        }						
			}
		}
		#endregion

		#region - Get Info for UI -
		public BaseDetailView GetDetailView(Controller controller)
		{
			// InitializeUI runs before the view is returned, so callers receive a view that is
			// ready to use.
			BaseDetailView view = new DV_GARTEVEX3301LEVRETROPIGSTYV10(controller, controller.Name);
			
			view.InitializeUI();
			
			return view;
		}
		
		public ControllerItem GetControllerItem(Controller controller) 
		{
			// Both value texts start as "-0℃" until UpdateUIForControllerItem fills them from a
			// packet.
			ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
			                                         Res2Str("temper"), "-0℃",
			                                         Res2Str("set_temp"), "-0℃",
			                                         "", "", "", "",
			                                         2, false, false, false);
			
			return item;
		}
		
		public void NoReplyForControllerItem(ControllerItem item, Controller controller) 
		{
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet) 
		{
			byte[] bTemper = new byte[2];
			Int16 iTemper;
			
			string iTemp = string.Empty;
			
			
			iTemper = CalAddress.mGetConverterAddrToInt16(packet, 212);
			// Raw temperature is in tenths, e.g. 235 becomes "23.5℃".
			item.Value1Current = string.Format("{0:F1}℃", iTemper * 0.1);
			
			iTemper = CalAddress.mGetConverterAddrToInt16(packet, 240);
			
			// Mode 1 at address 240, the air_blow case in GetControllingString, has no set
			// temperature, so the second value is hidden; other modes show address 239.
			if (iTemper == 1)
				item.IsShowValue2 = false;
			else {
				iTemper = CalAddress.mGetConverterAddrToInt16(packet, 239);
				item.Value2Current = string.Format("{0:F1}℃", iTemper * 0.1);
				
				item.IsShowValue2 = true;
			}	
			
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			
			item.IsConnected = true;
		}
		
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet) 
		{
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		#endregion
				
		#region - Control -
		public void RunControl(Controller controller, bool bRun) 
		{
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 234, 1, bRun, "Run", "Stop");
		}
		
		public void SetClock(Controller controller) 
		{	
		}
		#endregion
		
		#region - ICT -
		/// <summary>
		/// Adds an ES01 entry with the two scaled temperature readings only while the controller is
		/// connected. An EC08 entry is always added, with Val1 "1" only when the controller is both
		/// connected and running.
		/// </summary>
		public override void ExportICTData(Controller controller, List<ICTData> list) 
		{
			if (controller.IsConnected)
			{
				ICTData item1 = new ICTData();
				item1.EQPCode = ICTData.EQPCODE.ES01;
				item1.EQPName = controller.Name;
				item1.EQPNo = String.Format("{0}-{1}",controller.ConverterID, controller.ID);
				item1.Val1 = string.Format("{0:F1}", controller.recent_data[12] * 0.1);
				item1.Val2 = string.Format("{0:F1}", controller.recent_data[39] * 0.1);
				item1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// StallTypeCode is set only when stall_type exists in additional_List.
				if(controller.additional_List.ContainsKey("stall_type"))
					item1.StallTypeCode = (string)controller.additional_List["stall_type"];
				list.Add(item1);
			}
			
			ICTData item = new ICTData();
			item.EQPCode = ICTData.EQPCODE.EC08;
			item.EQPName = controller.Name;
			item.EQPNo = String.Format("{0}-{1}",controller.ConverterID, controller.ID);
			item.Val1 = (controller.IsConnected && controller.IsRunning )?"1":"0";
			item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if(controller.additional_List.ContainsKey("stall_type"))
				item.StallTypeCode = (string)controller.additional_List["stall_type"];
			list.Add(item);
		}				
		
		/// <summary>
		/// Seeds stall_type with an empty string so a new controller has the key before anything
		/// sets it.
		/// </summary>
		public override void InitAdditionalData(Controller controller)
		{
			UpdateDictionaryValue(controller.additional_List, "stall_type", "");
		}
		
		/// <summary>
		/// Only stall_type keeps the value it is given. Any other key is still stored, but with
		/// null.
		/// </summary>
		public override void SetAdditionalData(Controller controller, string key, object data)
		{
			object converted = null;
			switch(key)
			{
				case "stall_type":
					converted = data;
					break;
			}
			
			if (controller.additional_List.ContainsKey(key))
				controller.additional_List[key] = converted;
			else
				controller.additional_List.Add(key, converted);
		}

		/// <summary>
		/// Returns the stored stall_type as a string; missing keys and every other key give an
		/// empty string.
		/// </summary>
		public override string GetAdditionalData(Controller controller, string key)
		{
			if(controller.additional_List.ContainsKey(key))
			{
				object converted = controller.additional_List[key];
				switch(key)
				{
					case "stall_type":
						return (string)converted;
				}
			}
			return string.Empty;
		}

		#endregion
	}
}
