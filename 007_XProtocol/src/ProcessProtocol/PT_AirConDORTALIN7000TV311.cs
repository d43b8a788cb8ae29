/*
 * Singleton handler that turns this air conditioner's received packets into status flags, alarm
 * lists and temperature/humidity displays, and produces its trend summaries, Excel sheets and
 * printed pages. TrendDataLogging adds samples to the controller's logging buffer;
 * SummaryTrendData turns that buffer into statistics and then empties it, so the two run in that
 * order for each period. The Excel, print, template and trend-address methods all use the keys
 * 0x109 (temperature) and 0x10A (humidity), so they must be kept in step. The word at address 243
 * carries the run bit, which CheckControllerIsRunning reads and RunControl writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;

using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;

using Util;

using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// NS7000 Server Room Air-conditioner (TV311 protocol)
	/// </summary>
	class PT_AirConDORTALIN7000TV311 : BaseProcessProtocolData, IProcessProtocolData
	{               
		#region     Singletone Pattern       

        /// <summary>
        /// Marked volatile so that a thread which skips the lock still sees a fully built instance.
        /// </summary>
        private static volatile PT_AirConDORTALIN7000TV311 _instance = null;
        private static object syncRoot = new object();
        public static PT_AirConDORTALIN7000TV311 Instance()
        {
            if (_instance == null)
            {
                // The null check is repeated inside the lock so that two threads which both passed
                // the first check create only one instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConDORTALIN7000TV311();
                }
            }

            return _instance;
        }
	
		#endregion  Singletone Pattern

		#region     IProcessProtocolData Members

		/// <summary>
		/// Returns -1 when items is null, otherwise the number of active alarms. Keys 0 to 15 are
		/// fixed alarm indices, not bit numbers: bits 0x0080 and 0x0100 of word 244 add nothing,
		/// and bit 0x0200 maps to key 7.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if ( items == null) return -1;

			// Clearing first keeps Add from throwing on a key left over from an earlier call.
			items.Clear();

			int nVal;

			// Word 244 holds the first alarm group; a value of 0x0203, for example, adds
			// air_blower (0), comp1 (1) and alarm_high_temper (7).
			nVal = CalAddress.mGetConverterAddrToUInt16(data, 244);

			if ((nVal & 0x0001) > 0 ) items.Add( 0, Res2Str("air_blower")); 
			if ((nVal & 0x0002) > 0 ) items.Add( 1, Res2Str("comp1"));       
			if ((nVal & 0x0004) > 0 ) items.Add( 2, Res2Str("comp2"));      
			if ((nVal & 0x0008) > 0 ) items.Add( 3, Res2Str("temper_sensor"));       
			if ((nVal & 0x0010) > 0 ) items.Add( 4, Res2Str("humi_sensor"));       
			if ((nVal & 0x0020) > 0 ) items.Add( 5, Res2Str("humidifier"));      
			if ((nVal & 0x0040) > 0 ) items.Add( 6, Res2Str("wl"));    
			if ((nVal & 0x0200) > 0 ) items.Add( 7, Res2Str("alarm_high_temper"));       
        
			// Word 245 holds the second alarm group, whose bits 0x0001 to 0x0080 map in order to
			// keys 8 to 15.
			nVal = CalAddress.mGetConverterAddrToUInt16(data, 245);

			if ((nVal & 0x0001)	  > 0 ) items.Add( 8, Res2Str("heater"));           
			if ((nVal & 0x0002)   > 0 ) items.Add( 9, Res2Str("current_sensor_alarm"));        
			if ((nVal & 0x0004)    > 0 ) items.Add( 10, Res2Str("drain_check_3"));       
			if ((nVal & 0x0008)      > 0 ) items.Add( 11, Res2Str("humidifier_overcurrent"));         
			if ((nVal & 0x0010)          > 0 ) items.Add( 12, Res2Str("water_supply"));    
			if ((nVal & 0x0020)         > 0 ) items.Add( 13, Res2Str("water_level_meter_check"));     
			if ((nVal & 0x0040)           > 0 ) items.Add( 14, Res2Str("water_shortage"));       
			if ((nVal & 0x0080)        > 0 ) items.Add( 15, Res2Str("water_flow_alarm"));  

			return items.Count(); ;
		}
		
        /// <summary>
        /// Tests bit 0 of the second byte at the position of address 243, the same bit that
        /// RunControl sets or clears.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nAdd = CalAddress.mGetConverterAddressPos(243);         
            
            if ((data[nAdd + 1] & 0x01) > 0  ) return true;         

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at address 244's position is
        /// nonzero. It tests whole bytes, not the bits CheckWarningData maps, so it can return true
        /// while CheckWarningData lists no item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nAdd = CalAddress.mGetConverterAddressPos(244);

            if ((data[nAdd]& 0xff) > 0 || (data[nAdd + 1]& 0xff) > 0 || (data[nAdd + 2]& 0xff) > 0 || (data[nAdd + 3]& 0xff) > 0 ) return true;         

            return false;
        }
        
		/// <summary>
		/// Each sample is scaled by 0.1 and stored under a log index; SummaryTrendData reads those
		/// same indices (0 and 1) back.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
            AccumTrend(controller, 0x41, 0.1d, 0 );    //   LogIndex:0 Temper
            AccumTrend(controller, 0x42, 0.1d, 1 );    //   LogIndex:1 Humi 
		}

		public TrendLogItems SummaryTrendData(Controller controller)
		{	
			// The setting values come from controller.recent_data[0] and [1], scaled by 0.1, so a
			// raw 240 becomes 24.0.
			TrendLogItems recordItems = new TrendLogItems(controller);
			StatTrendData(controller, recordItems, 0x109, 0,1 , controller.recent_data[0]*0.1, true );  // Setting temper
			StatTrendData(controller, recordItems, 0x10A, 1,1 , controller.recent_data[1]*0.1, true );  // Setting humi			
                                                                      
            // Emptying the buffer and resetting the start time opens the next period, so samples
            // gathered before this call are not counted again.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return recordItems;
        }

		/// <summary>
		/// On success datum moves 4 columns to the right, where the next controller's block goes.
		/// On any exception it returns false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout( ws, datum, controller.Name );
				ExcelPrintData( ws, datum, log);
				datum += 4;
			}
			catch
			{
				return false;
			}		

			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate( Controller controller)
		{
            string caption = controller.Name;

            // Each group pairs a setting column (true) with a measured column (false) under the
            // same log key, which matches the header order in ExcelBaseLayout.
            ExcelTrenditems[] trenditems = new ExcelTrenditems[2];
            trenditems[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {
                new ExcelTrenditem(Res2Str("setting"), 0x109, true),
                new ExcelTrenditem(Res2Str("measure"), 0x109, false) });

            trenditems[1] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] {
                new ExcelTrenditem(Res2Str("setting"), 0x10a, true),
                new ExcelTrenditem(Res2Str("measure"), 0x10a, false) });

            ExcelTrendGroup trendgroup = new ExcelTrendGroup(caption, trenditems);

			return trendgroup;

		}

		/// <summary>
		/// datum is the first column of a four-column block. Row 4 holds the controller name, row 5
		/// the temperature and humidity groups, row 6 the setting/measure headers, and rows 7 to
		/// DAILY_REPORT_TOTAL_RECORD_COUNT+6 the records. With datum 2, temperature takes columns
		/// 2-3 and humidity columns 4-5.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if ( ws == null) return;

			int i = 0;
			string sAddr = String.Empty;

			i = datum + 3;
			sAddr = ExcelCellBase.GetAddress( 4, datum, 4, i);
			ws.Cells[sAddr].Merge = true;
			SetExcelText( ws, sAddr, 10, "", true, ref excelFontColor, ref excelCellColor,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);//control-name

			i = datum;
			i++;
			sAddr = ExcelCellBase.GetAddress( 5, datum, 5, i);
			ws.Cells[sAddr].Merge = true;
			// The temperature heading is merged across columns datum and datum+1.
			SetExcelText( ws, sAddr, 10, "", false, ref excelFontColor, ref excelCellColor3,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			i = datum + 2;
			sAddr = ExcelCellBase.GetAddress( 5, i, 5, i+1);
			ws.Cells[sAddr].Merge = true;
			// The humidity heading is merged across columns datum+2 and datum+3.
			SetExcelText( ws, sAddr, 10, "", false, ref excelFontColor, ref excelCellColor4,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

			i = datum;
			sAddr = ExcelCellBase.GetAddress( 6, i);
			SetExcelText( ws, sAddr, 9, "", false, ref excelFontColor, ref excelCellColor5,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(i).Width = 9;

			sAddr = ExcelCellBase.GetAddress( 6, ++i);
			SetExcelText( ws, sAddr, 9, "", false, ref excelFontColor, ref excelCellColor6,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(i).Width = 9;

			sAddr = ExcelCellBase.GetAddress( 6, ++i);
			SetExcelText( ws, sAddr, 9, "", false, ref excelFontColor, ref excelCellColor5,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(i).Width = 9;

			sAddr = ExcelCellBase.GetAddress( 6, ++i);
			SetExcelText( ws, sAddr, 9, "", false, ref excelFontColor, ref excelCellColor6,  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(i).Width = 9;


			i = datum + 3;
			// Draws a thin frame around the whole block, from row 4 down to the last record row,
			// across all four columns.
			SetBorderAround( ws, ExcelCellBase.GetAddress( 4, datum), ExcelCellBase.GetAddress( 4, i), 
				ExcelCellBase.GetAddress( DAILY_REPORT_TOTAL_RECORD_COUNT+6, datum), ExcelCellBase.GetAddress( DAILY_REPORT_TOTAL_RECORD_COUNT+6, i), ExcelBorderStyle.Thin);

			i = datum + 3;
			sAddr = ExcelCellBase.GetAddress( 5, datum, 5, i);
			ws.Cells[sAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			i = datum;
			i += 3;
			sAddr = ExcelCellBase.GetAddress( 6, datum, 6, i);
			ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
					
			i = datum;
			// Arguments are evaluated left to right, so the start column is datum+1 and only then
			// does i become datum+2. This draws dotted verticals on both sides of the two middle
			// columns.
			sAddr = ExcelCellBase.GetAddress( 6, i+1, DAILY_REPORT_TOTAL_RECORD_COUNT+6, i += 2);
			ws.Cells[sAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			ws.Cells[sAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			i = datum;
			// ++i makes both columns datum+1, so this thin right border marks the end of the
			// temperature group. The next i+=2 moves to datum+3, the end of the humidity group.
			sAddr = ExcelCellBase.GetAddress( 5, ++i, DAILY_REPORT_TOTAL_RECORD_COUNT+6, i);

			ws.Cells[sAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			i+=2;
			sAddr = ExcelCellBase.GetAddress( 5, i, DAILY_REPORT_TOTAL_RECORD_COUNT+6, i);
			ws.Cells[sAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;


			i = datum + 3;

			// Dotted row separators run from row 7 to row DAILY_REPORT_TOTAL_RECORD_COUNT+5. The
			// last record row is left out because the outer frame already draws its bottom edge.
			for( int j = 0 ; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1 ; j++)
			{
				sAddr = ExcelCellBase.GetAddress( j+7, datum, j+7, i);
				ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}    

			return;
		}

		/// <summary>
		/// Does nothing if the sheet or the log is null. The temperature values go into columns
		/// datum and datum+1, and the humidity values start two columns to the right.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
		   if ( ws == null) return;
		   if ( logValues == null) return;

			int dt = datum;

			ExcelPrintLogValues( ws, logValues, 0x109, dt, true );

			dt = dt + 2;

			ExcelPrintLogValues( ws, logValues, 0x10a, dt, true );

			return;
		}    

        /// <summary>
        /// Returns -1 for a null list. The order of the names matches the indices that
        /// GetTrendDataItemAddress accepts.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xffff.
            ushort addr = 0xffff;

            switch (index)
            {
                case 0: addr = 0x109; break;
                case 1: addr = 0x10a; break;
            }

            return addr;
        }

        /// <summary>
        /// Addresses here are decimal. Any address not listed returns an empty string. value is a
        /// double compared exactly with whole numbers, so a value such as 1.5 falls into the
        /// fallback branch.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string returnString = String.Empty;

            switch (address)
            {
                case 200: case 201: case 206: case 207: case 208:
                case 210: case 211: case 220: case 221: case 222:
                case 223: case 234:
                    returnString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 is shown as unused, and any other value is shown with its
                // unit.
                case 202: case 203: case 204: case 212: case 213:
                case 214: case 236:
                    if (value == 0) returnString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else returnString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Codes 0, 1 and 2 map to 220V, 380V and 440V; any other value shows
                    // "unknown".
                    returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "220V" : value == 1 ? "380V" : value == 2 ? "440V" : "unknown"));
                    break;
                case 215:
                    if (value == 0) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if (value == 3) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else returnString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // 0 shows Off and 3 shows proportion; any other value is shown as a step count, so
                // 2 becomes "2" followed by the step text.
                case 216: case 217: case 219:
                    if (value == 0) returnString = String.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else returnString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Same as the case above, except that the proportion code is 6 instead of 3.
                case 218:
                    if (value == 0) returnString = String.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else returnString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // 0 shows N.O and any other value shows N.C.
                case 235: case 238:
                    if (value == 0) returnString = String.Format("{0} {1} : N.O", itemName, Res2Str("changed"));
                    else returnString = String.Format("{0} {1} : N.C", itemName, Res2Str("changed"));
                    break;
                case 237:
                    if (value == 0) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 240:
                    if (value == 0) returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else returnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// This protocol supplies no polling packets: the count is -1, each packet is null, and
        /// CheckRecvData returns false for any input.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool  CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        
        public int GetPrintPageWidth()
        {
            return 200;
		}

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows stack from y=70: the name takes 30, the group headings 20 and the
            // setting/measure headings 20, so log values start at y=140.
            int TopPos = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, (int)leftOffset, (int)TopPos, width, 30, mSFAlignmentCenter);
            TopPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, (int)leftOffset, (int)TopPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, (int)leftOffset + 100, (int)TopPos, 100, 20, mSFAlignmentCenter);
            TopPos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, (int)leftOffset, (int)TopPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 50, (int)TopPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, (int)leftOffset + 100, (int)TopPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 150, (int)TopPos, 50, 20, mSFAlignmentCenter);
            TopPos += 20;
            
            int logTopPos = TopPos;
            PrintLogDataItem(g, 0x109, logValues, leftOffset, TopPos, true, PageNo);

            // The humidity columns sit 100 units to the right of the temperature columns, inside
            // the 200-unit page width.
            leftOffset += 100;
            PrintLogDataItem(g, 0x10a, logValues, leftOffset, TopPos, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // Builds a new view on each call and initializes its UI before returning it.
            BaseDetailView view = new DV_AirConDORTALIN7000TV311(controller);
            view.InitializeUI();

            return view;

        }   //function GetDetailView()

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only the temperature and humidity captions are set here; UpdateUIForControllerItem
            // fills in the readings later.
            return new ControllerItem
                (controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "",
                Res2Str("humi"),
                "",
                "",
                "",
                "",
                "",
                2,
                false,
                false,
                false
                );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] rawValue = new byte[2];

            // Signed 16-bit values in tenths: a raw 235 becomes "23.5℃" and a raw -50 becomes
            // "-5.0℃".
            short value = CalAddress.mGetConverterAddrToInt16(packet, 265);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 266);
            item.Value2Current = String.Format("{0:F1}%", value * 0.1);

            // The run and warning flags are copied from the controller, not decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_AirConDORTALIN7000TV311.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Convert.ToInt32("F3", 16) is 243, the status address that CheckControllerIsRunning
            // reads, and mask 0x01 is the bit that method tests.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)(Convert.ToInt32("F3", 16)), 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion  IProcessProtocolData Members

    }   //class PT_AirConDORTALIN7000TV311

}//namespace
