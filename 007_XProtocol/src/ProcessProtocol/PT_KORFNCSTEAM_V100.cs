/*
 * Maps one steam controller's register layout onto the shared process-protocol interface, as a
 * single lazily created instance. Raw packets are read through Util.CalAddress at fixed addresses.
 * Alarm and run bits become warning lists and flags. Four measured values (addresses 223, 224, 222
 * and 213) are logged, summarised and shown in the UI. The same four values, always in that order,
 * drive the daily Excel sheet and the printed log. Trend slots 0–3, list indexes 0–3 and
 * Excel/print positions all line up with that order, so reordering one place means reordering
 * every place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;

using Common;
using Common.ExcelDraw;

using Util;

using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    class PT_KORFNCSTEAM_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a second thread, reading outside the lock, never sees a
        /// reference to an object that is only partly constructed.
        /// </summary>
        private static volatile PT_KORFNCSTEAM_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_KORFNCSTEAM_V100 Instance()
        {
            // The first check skips the lock once the instance exists. The second check inside the
            // lock stops two threads that both saw null from each creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_KORFNCSTEAM_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a written setting, picked by register address. Any
        /// address not listed below, and any value at 257 other than 0 or 1, returns string.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string returnValue = string.Empty;

            switch (address)
            {
                case 257:   // 가습/제습
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "동시");
                    else if (value == 1)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "스텝");
                    break;

                case 243:   // 스팀공급율
                case 244:   // 최고출력
                case 245:   // 최고만수위
                case 246:   // 최고지상위
                case 250:   // PID목표값
                case 255:   // 현재출력
                case 256:   // 만수위출력
                case 268:   // 설정온도
                case 272:   // 고온한계값
                case 273:   // 설정밸브개도
                    returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 248:   // PID Ti
                case 249:   // PID Td
                case 251:   // 카운터 시간
                case 252:   // 순차기동시간
                case 253:   // 1석 출력optio
                case 254:   // 2석 출력optio
                case 258:   // 공급시간
                case 259:   // 배출시간
                case 288:   // 스팀량
                case 289:   // 기중기1
                case 290:   // 기중기2
                case 291:   // 공공급 시간1
                case 292:   // 공급펌프
                case 293:   // 배출 밸브
                case 294:   // 배출펌프
                case 295:   // 출수밸브
                case 296:   // 강제배수
                case 297:   // 오토콕
                case 298:   // Aux 양식 설정
                    // For these addresses, 0 is the "unused" marker. Any other value is shown with
                    // its unit; for example, value 5 with unit "s" gives "<name> <changed> : 5s".
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 280:   // 저온한계0
                case 281:   // 입력단위
                    // These two addresses use -1 rather than 0 as the "unused" marker, so 0 prints
                    // as a real value.
                    if (value == -1)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 282:   // 설정온도2(다온도 모드)
                case 283:   // 설정온도3(다온도 모드)
                case 284:   // 설정온도4(다온도 모드)
                case 285:   // 설정온도5(다온도 모드)
                    // The extra set temperatures use -11 as the "unused" marker; a value such as
                    // -10 is still printed as a temperature.
                    if (value == -11)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return returnValue;
        }
        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0 to 19, and returns how many were
        /// added. It returns -1 when items is null. The dictionary is cleared first, so bits left
        /// over from a previous call never stay in it.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // PT1 (D402) 
            int pos = Util.CalAddress.mGetConverterAddressPos(241);
            // The second byte of the word, at pos + 1, is tested before the first byte at pos. For
            // example, data[pos + 1] = 0x03 adds keys 0 and 1, and data[pos] = 0x05 adds keys 5
            // and 7.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, "PT1");
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, "PT2");
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, "NTC");
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(3, "압력센서통신");
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(4, "에어압력센서");
            if ((data[pos] & 0x01) > 0)
                items.Add(5, "탱크압력센서");
            if ((data[pos] & 0x02) > 0)
                items.Add(6, "에어고압");
            if ((data[pos] & 0x04) > 0)
                items.Add(7, "에어저압");
            if ((data[pos] & 0x08) > 0)
                items.Add(8, "탱크고압");
            if ((data[pos] & 0x10) > 0)
                items.Add(9, "탱크저압");
            if ((data[pos] & 0x20) > 0)
                items.Add(10, "스팀탱크고온");
            if ((data[pos] & 0x40) > 0)
                items.Add(11, "스팀탱크저온");
            if ((data[pos] & 0x80) > 0)
                items.Add(12, "에어콤프");


            // PT2 (D403)
            pos = Util.CalAddress.mGetConverterAddressPos(242);
            // This second alarm word uses only its byte at pos + 1, with bits 0x01 to 0x40, giving
            // keys 13 to 19.
            if ((data[pos+1] & 0x01) > 0)
                items.Add(13, "공급펌프");
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(14, "히터1");
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(15, "히터2");
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(16, "히터3");
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(17, "최저수위");
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(18, "히터비상정지");
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(19, "수위봉결선");

            return items.Count();
        }
        /// <summary>
        /// Running means bit 0x01 of the byte at pos + 1 for address 240. RunControl writes to the
        /// same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(240);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(241);

            int pos2 = Util.CalAddress.mGetConverterAddressPos(242);

            // Any nonzero byte in the three bytes starting at the alarm word's position, or in the
            // low byte of the second alarm word, counts as a warning, so this can be true even
            // when CheckWarningData lists no item.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos2 + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Appends one sample to each of the four trend slots. Each raw reading is scaled by 0.1
        /// and rounded to one decimal, so a raw 1234 is stored as 123.4. In each pair, the
        /// recent_data index and the trend address used by SummaryTrendData differ by 200, for
        /// example 23 and 223.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int slot = 0;
            value = Math.Round(controller.recent_data[23] * 0.1 , 1);
            controller.loggingDataForStatus[slot].AddValue(value, true);
            slot++;

            value = Math.Round(controller.recent_data[24] * 0.1 , 1);
            controller.loggingDataForStatus[slot].AddValue(value, true);
            slot++;

            value = Math.Round(controller.recent_data[22] * 0.1 , 1);
            controller.loggingDataForStatus[slot].AddValue(value, true);
            slot++;

            value = Math.Round(controller.recent_data[13] * 0.1 , 1);
            controller.loggingDataForStatus[slot].AddValue(value, true);
            slot++;
        }

        /// <summary>
        /// Turns each trend slot that has samples into a max/avg/min entry for its address.
        /// Afterwards it clears the logging buffer and restarts the logging clock, so each call
        /// closes the current logging window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);
            int slot = 0;

            // A slot with no samples is skipped, not reported as zeros, which also avoids dividing
            // by zero when computing avg.
            if (controller.loggingDataForStatus[slot].count > 0)
            {
                max = controller.loggingDataForStatus[slot].max;
                max = Math.Round(max , 1);

                min = controller.loggingDataForStatus[slot].min;
                min = Math.Round(min , 1);

                // The cast forces floating-point division. For example, a sum of 250 over 4
                // samples gives 62.5.
                avg = (double)controller.loggingDataForStatus[slot].sum / controller.loggingDataForStatus[slot].count;
                avg = Math.Round(avg , 1);

                items.AddTrendItem(223 , max , avg , min , 0 , false);
            }
            slot++;

            if (controller.loggingDataForStatus[slot].count > 0)
            {
                max = controller.loggingDataForStatus[slot].max;
                max = Math.Round(max , 1);

                min = controller.loggingDataForStatus[slot].min;
                min = Math.Round(min , 1);

                avg = (double)controller.loggingDataForStatus[slot].sum / controller.loggingDataForStatus[slot].count;
                avg = Math.Round(avg , 1);

                items.AddTrendItem(224 , max , avg , min , 0 , false);
            }
            slot++; 
            
            if (controller.loggingDataForStatus[slot].count > 0)
            {
                max = controller.loggingDataForStatus[slot].max;
                max = Math.Round(max , 1);

                min = controller.loggingDataForStatus[slot].min;
                min = Math.Round(min , 1);

                avg = (double)controller.loggingDataForStatus[slot].sum / controller.loggingDataForStatus[slot].count;
                avg = Math.Round(avg , 1);

                items.AddTrendItem(222 , max , avg , min , 0 , false);
            }
            slot++;

            if (controller.loggingDataForStatus[slot].count > 0)
            {
                max = controller.loggingDataForStatus[slot].max;
                max = Math.Round(max , 1);

                min = controller.loggingDataForStatus[slot].min;
                min = Math.Round(min , 1);

                avg = (double)controller.loggingDataForStatus[slot].sum / controller.loggingDataForStatus[slot].count;
                avg = Math.Round(avg , 1);

                items.AddTrendItem(213 , max , avg , min , 0 , false);
            }
            slot++;

            // The buffer is reset only after all four slots have been read. Doing it earlier would
            // lose the window's samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the block layout, then the values. datum advances by 4, one per measured item,
        /// only when both steps succeed. If any exception occurs, the method returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet , ref int datum , Controller controller , Dictionary<ushort , LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The labels and addresses here must stay in the same order as the trend slots and the
        /// Excel and print columns.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                        new ExcelTrenditems[] { new ExcelTrenditems("에어압력", 223) { horizontalWidth = 10 }
                                              , new ExcelTrenditems("탱크압력", 224) { horizontalWidth = 10 }
                                              , new ExcelTrenditems("탱크온도", 222) { horizontalWidth = 10 }
                                              , new ExcelTrenditems("NTC", 213) { horizontalWidth = 10 }
                        });

                    return group;
        }
        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes (fromRow, fromColumn, toRow, toColumn). So
        /// datum, and the local named row, act as column numbers here: the block spans columns
        /// datum to datum + 3. The sheet rows are 4, 5, 6 and onward.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws , int datum , string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            int offset = 3;

            // 제어기 명칭 : 번호, 제어기명
            row = datum + offset;
            // Merges row 4 across the block's four columns, datum to datum + 3, to hold the
            // controller name.
            address = ExcelCellBase.GetAddress(4 , datum , 4 , row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws , address , 10.0f , "" , true , ref excelFontColor , ref excelCellColor , ExcelHorizontalAlignment.CenterContinuous , ExcelVerticalAlignment.Center , controllerName);

            // 측정 항목

            row = datum;
            // Each call advances by one, so the four item headers take columns datum to datum + 3,
            // in the same order as ExcelPrintDataForDaily.
            ExcelDrawTrendItem(ws , row++ , "에어압력" , ref excelCellColor3 , false);
            ExcelDrawTrendItem(ws , row++ , "탱크압력" , ref excelCellColor4 , false);
            ExcelDrawTrendItem(ws , row++ , "탱크온도" , ref excelCellColor3 , false);
            ExcelDrawTrendItem(ws , row++ , "NTC" , ref excelCellColor4 , false);

            ///////////////////////////////////////////////////
            // 공통
            row = datum + offset;
            SetBorderAround(ws ,
                ExcelCellBase.GetAddress(4 , datum) ,
                ExcelCellBase.GetAddress(4 , row) ,
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT , datum) ,
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT , row) ,
                ExcelBorderStyle.Thin);

            ////////////////////////////////////////////////
            // 표준
            row = datum + offset;
            address = ExcelCellBase.GetAddress(5 , datum , 5 , row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 종료 선
            row = datum;
            row += offset;
            address = ExcelCellBase.GetAddress(6 , datum , 6 , row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //////////////////////////////////////////////
            // 내부 레이아웃            
            // header vertical
            row = datum;
            row++;
            // With offset 3, integer division gives offset / 2 = 1. The loop therefore runs once,
            // at datum + 1; for datum 10 it touches only 11.
            row = datum + (offset / 2);
            for (; row < datum + offset; row += 2)
            {
                address = ExcelCellBase.GetAddress(5 , row , 6 + DAILY_REPORT_TOTAL_RECORD_COUNT , row);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // header horizontal
            char rowChar = Convert.ToChar(datum + offset);
            // Sets a dotted bottom edge on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // the block's columns.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i , datum , 7 + i , rowChar);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each item's logged values at the same offset its header got in
        /// ExcelBaseLayoutForDaily. Returns without writing anything when the worksheet or the log
        /// dictionary is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws , int datum , Dictionary<ushort , LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws , logValues , 223 , row++ , false);
            ExcelPrintLogValues(ws , logValues , 224 , row++ , false);
            ExcelPrintLogValues(ws , logValues , 222 , row++ , false);
            ExcelPrintLogValues(ws , logValues , 213 , row++ , false);
        }

        /// <summary>
        /// Returns 4 after refilling the list, or -1 when items is null. Position i in the list
        /// matches the address returned by GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller , List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("에어압력");
            items.Add("탱크압력");
            items.Add("탱크온도");
            items.Add("NTC");

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 3 returns 0xFFFF.
            ushort address = 0xFFFF;

            if (index == 0) address = 223; // 에어압력
            else if (index == 1) address = 224;// 탱크압력
            else if (index == 2) address = 222; // 탱크온도
            else if (index == 3) address = 213; // NTC

            return address;
        }
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id , int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller , byte[] packet , int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// The page starts 70 units down. A 30-high name strip spans the 700-wide page, then a
        /// 40-high label row, so data begins at 140. Each item takes one 50-wide column, in the
        /// same order as the Excel output.
        /// </summary>
        public void PrintLogData(Graphics g , Controller controller , Dictionary<ushort , LogValue[]> logValues , int leftOffset , int PageNo)
        {
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name , g , mControllerNameFont , leftOffset , topOffset , pageWidth , 30 , mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("에어압력" , g , mNormalFont , leftOffset , topOffset , 50 , 40 , mSFAlignmentCenter);
            DrawTextWithRect("탱크압력" , g , mNormalFont , leftOffset + 50 , topOffset , 50 , 40 , mSFAlignmentCenter);
            DrawTextWithRect("탱크온도" , g , mNormalFont , leftOffset + 100 , topOffset , 50 , 40 , mSFAlignmentCenter);
            DrawTextWithRect("NTC" , g , mNormalFont , leftOffset + 150 , topOffset , 50 , 40 , mSFAlignmentCenter);
            topOffset += 40;

            int topOffsetOld = topOffset;
            // Each column is shifted 50 units right of the previous one, matching the label cells
            // drawn above.
            PrintLogDataItem(g , 223 , logValues , leftOffset , topOffset , false , PageNo);
            leftOffset += 50;
            PrintLogDataItem(g , 224 , logValues , leftOffset , topOffset , false , PageNo);
            leftOffset += 50;
            PrintLogDataItem(g , 222 , logValues , leftOffset , topOffset , false , PageNo);
            leftOffset += 50;
            PrintLogDataItem(g , 213 , logValues , leftOffset , topOffset , false , PageNo);
            leftOffset += 50;
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called here, so callers receive a view that is ready to show.
            BaseDetailView view = new DV_KORFNCSTEAM_V100(controller);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0" texts fill the card until the first packet arrives and
            // UpdateUIForControllerItem replaces them.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "에어압력", "-0bar", "탱크압력", "-0bar", "탱크온도", "-0℃", "NTC", "-0℃",
                                      0, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];

            item.Value1Name = "에어압력";
            // Each value is read as a signed 16-bit register and scaled by 0.1 with one decimal.
            // For example, raw -25 gives "-2.5℃", and raw 57 gives "5.7bar".
            Int16 temp16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 223);
            item.Value1Current = string.Format("{0:F1}bar", temp16 * 0.1);

            item.Value2Name = "탱크압력";
            temp16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value2Current = string.Format("{0:F1}bar", temp16 * 0.1);

            item.Value3Name = "탱크온도";
            temp16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value3Current = string.Format("{0:F1}℃", temp16 * 0.1);

            item.Value4Name = "NTC";
            temp16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value4Current = string.Format("{0:F1}℃", temp16 * 0.1);

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = true;

            // The running and warning flags come from the controller's stored state, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            UInt16 uint16 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 240);
            // The defrost flag is bit 0x2000 of the unsigned word at address 240, the same word
            // whose bit 0x01 marks running.
            item.IsDefrosting = (uint16 & 0x2000) > 0 ? true : false;

            item.IsConnected = controller.IsConnected;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Uses address 240, the word CheckControllerIsRunning reads. bRun picks between the
            // "Run" and "Stop" texts passed along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 240, 1, bRun , "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            DateTime now = DateTime.Now;

            // Builds a Modbus function-16 write of six registers starting at 200: hour, minute,
            // second, day, month, then the year minus 2000 so it fits a two-digit value. If no
            // packet is built, nothing is sent.
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
    }
}
