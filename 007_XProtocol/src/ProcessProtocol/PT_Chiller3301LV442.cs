/*
 * Handles one chiller controller model. It turns changed register values into log text and decodes
 * the running, warning and alarm bits from received data. It also keeps running statistics of one
 * temperature sample and renders that temperature into daily Excel sheets, printed pages, list
 * items and a detail view. Received data is read through CalAddress, which maps a register number
 * to a byte position; the code then tests the byte one past that position. Trend statistics live
 * in slot 0 of the controller's loggingDataForStatus: TrendDataLogging adds samples and
 * SummaryTrendData turns them into one trend item and clears the buffer, so the two are meant to
 * alternate. RunControl changes the same bit of register 210 that CheckControllerIsRunning reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using Common;
using Common.ExcelDraw;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every method takes the Controller it works on, and none of this class's own fields hold
    /// per-controller data, so the one shared instance serves all controllers of this model.
    /// </summary>
    class PT_Chiller3301LV442 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Created lazily by Instance; volatile so a thread that sees the reference set outside the
        /// lock also sees a fully built object.
        /// </summary>
        static private volatile PT_Chiller3301LV442 _instance = null;
        static private System.Object syncRoot = new System.Object();

        /// <summary>
        /// 인스턴스를 반환합니다
        /// </summary>
        /// <returns></returns>
        static public PT_Chiller3301LV442 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller3301LV442();
                }
            }
            return _instance;
        }
        #endregion
        #region interface

        /// <summary>
        /// 변경된 항목에 대한 제어 문자열을 반환합니다
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address,
            double value)
        {
            // Stays empty for any address not listed below, so callers get an empty string for
            // registers that have no text.
            string str = string.Empty;

            switch (address)
            {
                // Plain value registers: the text is the item name, the changed word, then value
                // and unit, e.g. a value 7 with unit ℃ ends in ": 7℃".
                case (ushort)MIN200.Item:
                case (ushort)MIN201.Item:
                case (ushort)MIN204.Item:
                case (ushort)MIN208.Item:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers 0 stands for the item being switched off, so the text is
                // then only the "unused" word, without name or value.
                case (ushort)MIN202.Item:
                case (ushort)MIN203.Item:
                case (ushort)MIN205.Item:
                case (ushort)MIN206.Item:
                case (ushort)MIN207.Item:

                    //사용유무 값 확인 표기
                    if (value == 0)
                        str = Res2Str("unused");
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName,Res2Str("changed"), value, itemUnit);
                    break;
                // Register 209 is a mode bit: 0 is shown as freeze protection, any other value as
                // warm-up.
                case (ushort)MIN209.Item:
                    if (value == 0) //비트 OFF
                        str = Res2Str("freeze_protection");
                    else             //비트 ON
                        str = Res2Str("warmingup");
                    break;
            }

            return str;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 so the caller can tell "no list" apart from "no warnings",
            // which returns 0.
            if (items == null) return -1;

            // Cleared first so the result holds only this packet's bits; keys 0 to 3 follow bit
            // positions 0x01 to 0x08, and Add would throw on a key left over from an earlier call.
            items.Clear();
            // Warnings come from register 211; only the four low bits of the byte after its
            // position are decoded, e.g. 0x05 yields pump and water circulation and returns 2.
            int addr = CalAddress.mGetConverterAddressPos(211);

            if ((data[addr + 1] & 0x01) > 0)
            {
                items.Add(0, Res2Str("pump"));
            }

            if ((data[addr + 1] & 0x02) > 0)
            {
                items.Add(1, Res2Str("comp"));
            }

            if ((data[addr + 1] & 0x04) > 0)
            {
                items.Add(2, Res2Str("water_circulation"));
            }

            if ((data[addr + 1] & 0x08) > 0)
            {
                items.Add(3, Res2Str("sensor"));
            }

            // The count is the number of warning texts added, from 0 to 4.
            return items.Count();
        }

        /// <summary>
        /// 운전중
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of the state register 210, the same bit RunControl sets or
            // clears.
            int addr = CalAddress.mGetConverterAddressPos((ushort)RECV_ADDR.STATE);

            if ((data[addr + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 경고
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos((ushort)RECV_ADDR.WARN);

            // Any nonzero bit of the byte counts, including bits above 0x08 that CheckWarningData
            // does not name.
            if (data[addr + 1] > 0)
                return true;
            else
                return false;

        }

        public void TrendDataLogging(Controller controller)
        {
            double addAddrValue = 0.0D;
            double addAddrValue2 = 0.0D;
           
            //Chiller 출수온도
            addAddrValue2 = controller.recent_data[12];
            // Raw values are tenths of a degree: a sample of 235 is logged as 23.5.
            addAddrValue = addAddrValue2 * 0.1;  // For Chiller

            // The first sample after a clear seeds max, min and sum, so whatever the slot held
            // before plays no part; later samples widen max and min and add to sum, and count
            // grows on every call.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = addAddrValue;
                controller.loggingDataForStatus[0].min = addAddrValue;
                controller.loggingDataForStatus[0].sum = addAddrValue;
            }
            else
            {
                if (addAddrValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = addAddrValue;

                if (addAddrValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = addAddrValue;

                controller.loggingDataForStatus[0].sum += addAddrValue;
            }

            controller.loggingDataForStatus[0].count++;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0D;
            double min = 0.0D;
            double avg = 0.0D;

            // With no samples logged the item goes back with no trend entry, yet the buffer and
            // start time below are still reset.
            TrendLogItems item = new TrendLogItems(controller);

            //Chiller
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The average is sum over count, rounded to one decimal, e.g. a sum of 70.6 over 3
                // samples gives 23.533, rounded to 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The last value passed is recent_data[0] scaled by 0.1 and left unrounded, next
                // to the rounded max, average and min.
                item.AddTrendItem((ushort)RECV_ADDR.TEMP, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing after reading starts the next period at zero samples, and the time stamp
            // marks when that period began.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;
            return item;
        }

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes two sheet rows, datum and datum+1; datum moves on by 2 only when both steps
            // finish, and any exception returns false with datum unchanged, though cells already
            // written stay written.
            try
            {
                // 날짜, Node ID, Node Name 표시
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                // 로그 데이터 표시
                ExcelPrintDataForDaily(ws, datum, log);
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
            // One group under the controller name with one temperature set, whose setting and
            // measure entries both take register 212 and differ only in the boolean flag.
            ExcelTrendGroup excelTrend = new ExcelTrendGroup(
                                        controller.Name,
                                        new ExcelTrenditems[] 
                                        {
                                            new ExcelTrenditems(
                                                 Res2Str("temper"),
                                                 new ExcelTrenditem[] 
                                                 {
                                                     new ExcelTrenditem(
                                                         Res2Str("setting"),
                                                         (ushort)MOUT212.Item,
                                                         true
                                                     ),
                                                     new ExcelTrenditem(
                                                         Res2Str("measure"),
                                                         (ushort)MOUT212.Item,
                                                         false
                                                     )
                                                 }
                                             )
                                        }
                    );

            return excelTrend;
        }


        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet returns without writing anything.
            if (ws == null) return;


            int addr = 0;
            string items = string.Empty;

            #region Merge Common Cells
            // Merges the node column over both rows so the controller name spans the whole block.
            addr = datum + 1;
            items = ExcelCellBase.GetAddress(DEVICE_NODE, datum, DEVICE_NODE, addr);
            ws.Cells[items].Merge = true;

            this.SetExcelText(ws, items, 10, "", true,
                    ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center,
                    ExcelVerticalAlignment.Center, controllerName);


            //TEMP 
            addr = datum;
            addr++;

            // The point name column is merged over the same two rows and labelled with the
            // temperature text.
            items = ExcelCellBase.GetAddress(POINT_NAME, datum, POINT_NAME, addr);

            ws.Cells[items].Merge = true;

            this.SetExcelText(ws, items, 10, "", false,
            ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center,
            ExcelVerticalAlignment.Center, Res2Str("temper"));


            #endregion

            #region Write Headers
            addr = datum;
            // Header column: "setting" on the first row, "measure" on the second, matching the
            // guide and average rows that ExcelPrintDataForDaily fills.
            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X, addr);
            this.SetExcelText(ws, items, 10, "", false,
                ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(addr).Width = 6.63;

            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X, (addr += 1));
            this.SetExcelText(ws, items, 10, "", false,
                ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(addr).Width = 6.63;

            #endregion

            //Table Outline Drawing
            addr = datum + 1;
            // Medium outline around the block, from the node column to column DATA_INDEX_BEGIN_X +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, over both rows.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(DEVICE_NODE, datum),
                            ExcelCellBase.GetAddress(DEVICE_NODE, addr),
                            ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X + DAILY_REPORT_TOTAL_RECORD_COUNT, addr),
                            ExcelBorderStyle.Medium);

            addr = datum + 1;
            items = ExcelCellBase.GetAddress(POINT_NAME, datum, POINT_NAME, addr);
            ws.Cells[items].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[items].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            addr = datum;
            addr += 1;
            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X, datum, DATA_INDEX_BEGIN_X, addr);
            ws.Cells[items].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;


            // Thin right borders along the first row, from the header column across all record
            // columns.
            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X, datum, DATA_INDEX_BEGIN_X + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[items].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            char tempChar = Convert.ToChar(datum + 1);

            // Thin bottom borders on DAILY_REPORT_TOTAL_RECORD_COUNT - 1 record columns, starting
            // one right of the header column.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X + 1 + i, datum, DATA_INDEX_BEGIN_X + 1 + i, tempChar);
                ws.Cells[items].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null sheet or log dictionary leaves the block with headers only.
            if (logValues == null) return;


            int startRow;
            string items = string.Empty;
            LogValue[] logs2 = null;

            // Row datum holds each record's guide value, and the row below holds its average.
            startRow = datum;
            startRow++;
            #region HOUR FORMAT
            if (logValues.ContainsKey((ushort)MOUT212.Item))
            {
                #region SET PRINT DATA

                // logs2 needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; record i goes to
                // column DATA_INDEX_BEGIN_X + 1 + i, e.g. record 0 to column 7, and unset records
                // leave their cells blank.
                logValues.TryGetValue((ushort)MOUT212.Item, out logs2);
                if (logs2 != null)
                {
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (logs2[i].bSet)
                        {
                            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X + 1 + i, datum);
                            SetExcelText(ws, items, 8f, "", false, ref excelFontColor,
                                ref excelCellColor2, ExcelHorizontalAlignment.Center,
                                ExcelVerticalAlignment.Center, logs2[i].guide);


                            items = ExcelCellBase.GetAddress(DATA_INDEX_BEGIN_X + 1 + i, startRow);
                            SetExcelText(ws, items, 8f, "", false, ref excelFontColor,
                                ref excelCellColor2, ExcelHorizontalAlignment.Center,
                                ExcelVerticalAlignment.Center, logs2[i].avg);
                        }
                    }
                }
                #endregion
            }
            #endregion
        }

        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            // A null list returns -1; otherwise the list holds one item, the temperature, whose
            // index 0 maps to register 212 in GetTrendDataItemAddress.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, the only trend item of this model.
            ushort addr = 0xFFFF;

            switch (index)
            {
                case 0:
                    addr = (ushort)RECV_ADDR.TEMP;
                    break;
            }

            return addr;
        }

        /// <summary>
        /// This model builds no polling frames here: the count is -1, GetPollingData gives null and
        /// CheckRecvData returns false for any packet.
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

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from the top: a name row 30 high, the temperature title, the setting and
            // measure headers, then one row per record; each row is two 50-wide cells, filling the
            // width of 100 from GetPrintPageWidth.
            int topOffset = 70;
            int PAGE_WIDTH = GetPrintPageWidth();
            int nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // Pages are numbered from 1: the last page, DAILY_REPORT_PAGE_COUNT, takes the
            // final-page record count, and PageNo is then turned into a 0-based index, with 0
            // handled like 1.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, PAGE_WIDTH, 30, this.mSFAlignmentCenter);

            topOffset += 30;


            //TEMP 
            DrawTextWithRect(Res2Str("temper"), g, this.mNormalFont,
            leftOffset, topOffset, 100, XProtocolManager.PRINT_ROW_HEIGHT, this.mSFAlignmentCenter);

            topOffset += XProtocolManager.PRINT_ROW_HEIGHT;

            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont,
            leftOffset, topOffset, 50, XProtocolManager.PRINT_ROW_HEIGHT, this.mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont,
            leftOffset + 50, topOffset, 50, XProtocolManager.PRINT_ROW_HEIGHT, this.mSFAlignmentCenter);

            topOffset += XProtocolManager.PRINT_ROW_HEIGHT;

            if (logValues.ContainsKey((ushort)MOUT212.Item))
            {
                LogValue[] logs = null;

                if (logValues.TryGetValue((ushort)MOUT212.Item, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < nRecordCountPerPage; i++)
                        {
                            // Record index is the page index times records per page plus i, e.g.
                            // page 2 starts at DAILY_REPORT_RECORD_COUNT_PER_PAGE; the logs array
                            // must reach the last index of the page.
                            if (logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, this.mTimeFont,
                                leftOffset, topOffset, 50, XProtocolManager.PRINT_ROW_HEIGHT, this.mSFAlignmentCenter);

                                DrawTextWithRect(logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont,
                                leftOffset + 50, topOffset, 50, XProtocolManager.PRINT_ROW_HEIGHT, this.mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records draw two empty boxes so the grid stays whole.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += XProtocolManager.PRINT_ROW_HEIGHT;
                        }

                    }
                }
            }
            else
            {
                // With no register 212 log the page still shows an empty grid of the same size.
                for (int i = 0; i < nRecordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += XProtocolManager.PRINT_ROW_HEIGHT;
                }
            }

        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new view is built for each call and initialised before it is returned.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_Chiller3301LV442(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The shown temperature starts as "-0℃" until UpdateUIForControllerItem writes the
            // first reading.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                            Res2Str("temper"),
                                            "-0℃",
                                               "", "", "", "", "", "",
                                            1, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // No reply resets the item's data through the item itself; nothing is read from the
            // controller.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item,
                                              Common.Controller controller,
                                              byte[] packet)
        {
            byte[] value = new byte[2];

            //Tin
            Int16 nRecv = CalAddress.mGetConverterAddrToInt16(packet, (ushort)RECV_ADDR.TEMP);
            // Register 212 is read as signed 16-bit tenths, so -15 shows as "-1.5℃" and 235 as
            // "23.5℃".
            item.Value1Current = string.Format("{0:F1}℃", nRecv* 0.1);

            // Running and warning come from the controller's stored flags, not from this packet;
            // having a packet is what marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan display goes to the shared BaseFPPProcess instance with no handling
            // particular to this model.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager xprotocol = XProtocolManager.Instance();
            // Through the shared protocol manager, sets bit 0x01 of register 210 when bRun is true
            // and clears it when false, with "Run" and "Stop" passed as the texts for the two
            // states.
            xprotocol.ChangeBit(controller, Res2Str("run_handling"), (ushort)RECV_ADDR.STATE, 0x01, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Setting the clock does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }

        #endregion

        // Register addresses and Excel columns this handler names; the values are the ones the
        // V33 handler of the same chiller uses (settings 200 to 209, state 210, warning 211,
        // temperature 212; name column 4, item column 5, setting/measure column 6, records from 7).
        private enum MIN200 : ushort { Item = 200 }
        private enum MIN201 : ushort { Item = 201 }
        private enum MIN202 : ushort { Item = 202 }
        private enum MIN203 : ushort { Item = 203 }
        private enum MIN204 : ushort { Item = 204 }
        private enum MIN205 : ushort { Item = 205 }
        private enum MIN206 : ushort { Item = 206 }
        private enum MIN207 : ushort { Item = 207 }
        private enum MIN208 : ushort { Item = 208 }
        private enum MIN209 : ushort { Item = 209 }
        private enum MOUT212 : ushort { Item = 212 }
        private enum RECV_ADDR : ushort { STATE = 210, WARN = 211, TEMP = 212 }

        private const int DEVICE_NODE = 4;
        private const int POINT_NAME = 5;
        private const int DATA_INDEX_BEGIN_X = 6;
    }
}
