/*
 * Handles protocol logic for a two-channel temperature controller. It decodes run and warning bits
 * from polled register bytes, collects two temperature channels into per-controller min/max/sum
 * buffers, and turns those buffers into trend items, Excel daily-report blocks, printed log pages
 * and dashboard tiles. One shared instance is reached through Instance(). TrendDataLogging fills
 * controller.loggingDataForStatus slots 0 and 1. SummaryTrendData then reads those slots, clears
 * the buffer and restarts the logging time, so it belongs after a run of logging calls. Register
 * addresses 209 and 210 key the two channels in trend items, log dictionaries, the Excel template
 * and the print output, so these must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Util;

using Common;
using XProtocol.DetailView;

using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common.ExcelDraw;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

//
// PT_TIC2M_Dual_V11 : 고온열풍 컨트롤러 프로토콜
//
// Instance : PT_TIC2M_Dual_V11.Instance().{기능명}... 식으로 호출.
//
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for this controller type; its methods are stateless apart
    /// from the singleton and work on the Controller, packet or worksheet passed in.
    /// </summary>
    class PT_TIC2M_Dual_V11 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Programming Pattern - 초기화 및 인스턴스 참조
        /// <summary>
        /// volatile makes a thread that skips the lock see the instance only after it is fully
        /// constructed.
        /// </summary>
        private static volatile PT_TIC2M_Dual_V11 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_TIC2M_Dual_V11 Instance()
        {
            if (_instance == null)
            {
                lock(syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TIC2M_Dual_V11();
                }
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Rebuilds items from the second byte of register 225: bit 0x01 adds key 0, 0x10 adds key
        /// 1, 0x20 adds key 2. For example, byte 0x21 gives keys 0 and 2 and returns 2. Returns -1
        /// when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first lets the list be reused across polls without Add throwing on keys
            // left from the previous call.
            items.Clear();
     
            // CalAddress turns register number 225 into a byte offset into data; the flag bits
            // tested here sit in the byte after that offset.
            int addr = CalAddress.mGetConverterAddressPos(225);
            ushort tmpBuf_2 = data[addr+1];

            if ((tmpBuf_2 & (0x01)) > 0)
                items.Add(0, Res2Str("whole_warning"));

            if ((tmpBuf_2 & (0x10)) > 0)
                items.Add(1, Res2Str("control_sensor1"));

            if ((tmpBuf_2 & (0x20)) > 0)
                items.Add(2, Res2Str("control_sensor2"));

            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0x01 of the second byte of register 224 is set; RunControl
        /// writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(224);
            ushort tmpBuf = data[addr + 1];

            return ((tmpBuf & (0x01)) > 0);
        }

        /// <summary>
        /// Any nonzero bit in either byte of register 225 counts as a warning, which is broader
        /// than CheckWarningData. For example, first byte 0x04 and second byte 0 gives true here
        /// but zero items there.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(225);
            ushort tmpBuf = data[addr];
            ushort tmpBuf_2 = data[addr + 1];

            return (tmpBuf > 0 || tmpBuf_2 > 0);
        }
    
        /// <summary>
        /// Adds one sample per channel: recent_data[9] goes to slot 0 and recent_data[10] to slot
        /// 1, each scaled by 0.1 (raw 253 becomes 25.3). SummaryTrendData later reads count, max,
        /// min and sum from these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            ///////////////////
            // Trend Logging //
            ///////////////////
            {
                int index = 0;

                double converted_value = controller.recent_data[9] * 0.1;

                // With no samples yet, max, min and sum are seeded from this sample rather than
                // compared against whatever the slot held before.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = converted_value;
                    controller.loggingDataForStatus[index].min = converted_value;
                    controller.loggingDataForStatus[index].sum = converted_value;
                }
                else
                {
                    if (converted_value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = converted_value;

                    if (converted_value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = converted_value;

                    controller.loggingDataForStatus[index].sum += converted_value;
                }
                controller.loggingDataForStatus[index].count++;

                // Moves to slot 1 so the second channel collects into its own statistics.
                index++;

                converted_value = controller.recent_data[10] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = converted_value;
                    controller.loggingDataForStatus[index].min = converted_value;
                    controller.loggingDataForStatus[index].sum = converted_value;
                }
                else
                {
                    if (converted_value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = converted_value;

                    if (converted_value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = converted_value;

                    controller.loggingDataForStatus[index].sum += converted_value;
                }
                controller.loggingDataForStatus[index].count++;

            }
            //////////////////////////
            // END Trend Logging //
            //////////////////////////
        }

        /// <summary>
        /// Builds trend items only for channels with at least one sample. Max, min and average are
        /// each rounded to one decimal; for example, sum 75.6 over count 3 gives average 25.2. The
        /// value passed after min comes from recent_data[28] or [29] scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);
           
            double max = 0.0f;
            double min = 0.0f;
            double avg = 0.0f;

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);

                // Address 209 ties this item to channel 1, matching GetTrendDataItemAddress(0) and
                // the Excel template.
                logItems.AddTrendItem(209, max, avg, min, controller.recent_data[28] * 0.1, true);
            }
            
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(210, max, avg, min, controller.recent_data[29] * 0.1, true);
            }

            // The buffer is cleared and the period start time reset after every call, even when no
            // item was added, so the next period starts empty.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Draws the header layout, then fills values in columns starting at datum. On any
        /// exception it returns false before the increment, leaving datum where it was; on success
        /// it moves the caller's column cursor by 2.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);

                // Calls the private overload with the dictionary signature, not this public
                // method.
                ExcelPrintData(ws, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export as two groups, one per channel. Each group has a setting item
        /// flagged true and a measure item flagged false, both keyed by that channel's register
        /// (209 or 210).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            ExcelTrenditems[] items = new ExcelTrenditems[2];

            items[0] = new ExcelTrenditems(Res2Str("temper1"), new ExcelTrenditem[]{
                new ExcelTrenditem(Res2Str("setting"),  209, true),
                new ExcelTrenditem(Res2Str("measure"),  209, false)
            });
            items[1] = new ExcelTrenditems(Res2Str("temper2"), new ExcelTrenditem[]{
                new ExcelTrenditem(Res2Str("setting"),  210, true),
                new ExcelTrenditem(Res2Str("measure"),  210, false)
            });

            ExcelTrendGroup group = new ExcelTrendGroup(name, items);

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes row first, so datum is a column index. Take datum = 3: row 4
        /// merges columns 3–6 for the controller name, row 5 merges 3–4 for temper1 and 5–6 for
        /// temper2, and row 6 holds setting/measure/setting/measure headers in columns 3–6. Record
        /// rows start at 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int from = 0;

            string excelAddress = String.Empty;

            // 1 호기.
            from = datum +3;
            excelAddress = ExcelCellBase.GetAddress(4, datum, 4, from);
            ws.Cells[excelAddress].Merge = true;
            this.SetExcelText(ws, excelAddress, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // temper1.
            from = datum;
            ++from;
            excelAddress = ExcelCellBase.GetAddress(5, datum, 5, from);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper1"));
            
            // temper2.
            int startColumn = 5;
            // startRow holds a column index here: datum+2, the first column of the second channel.
            int startRow = from+1;
            from = startRow;
            excelAddress = ExcelCellBase.GetAddress(startColumn, startRow, startColumn, ++from);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper2"));

            // 설정온도.
            from = datum;
            excelAddress = ExcelCellBase.GetAddress(6, from);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Each of the four value columns is given width 6.63 as its header is written.
            ws.Column(from).Width = 6.63;

            excelAddress = ExcelCellBase.GetAddress(6, ++from);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(from).Width = 6.63;

            excelAddress = ExcelCellBase.GetAddress(6, ++from);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(from).Width = 6.63;

            excelAddress = ExcelCellBase.GetAddress(6, ++from);
            SetExcelText(ws, excelAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(from).Width = 6.63;

            // 주변 Border 그리기.
            from = datum+3;
            // Frames rows 4 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT across the four columns of
            // this block.
            this.SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, from),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, from),
                ExcelBorderStyle.Thin);

            // 세로 Border Color Change.
            from = datum+3;
            // Row 5 (the channel titles) gets thin top and bottom lines across the whole block.
            excelAddress = ExcelCellBase.GetAddress(5, datum, 5, from);
            ws.Cells[excelAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 세로 Border Color Change.
            from = datum;
            from += 3;
            // Row 6 (the setting/measure headers) gets a thin bottom line separating it from the
            // records.
            excelAddress = ExcelCellBase.GetAddress(6, datum, 6, from);
            ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 가로 Border Color Change.
            from = datum;
            from += 1;
            // Covers columns datum+1 and datum+2 from row 6 to the last record row with dotted
            // side lines, so the setting and measure columns are split by dots.
            excelAddress = ExcelCellBase.GetAddress(6, from, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++from);
            ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[excelAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;            

            // 가로 Border Color Change.
            from = datum;
            from ++;
            // This runs after the dotted pass, so the thin right edge on column datum+1 replaces
            // the dotted one there and draws a solid line between the two channels from row 5
            // down.
            excelAddress = ExcelCellBase.GetAddress(5, from, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, from);
            ws.Cells[excelAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 가로 Border Color Change.
            from = datum + 3;
            // Dotted bottoms go on record rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last record row is left out, so its bottom keeps the style from the surrounding
            // border call.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, from);
                ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For record i it writes into row i+7. Channel 209 puts guide in column datum and avg in
        /// datum+1; channel 210 uses datum+2 and datum+3. Only records with bSet are written. Each
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. datum is a by-value
        /// copy, so changing it does not move the caller's cursor.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int from = 0;

            string excelAddress = String.Empty;
            
            from = datum;
            from++;

            LogValue[] values;
            
            if (logValues.ContainsKey(209) == true)
            {
                values = null;
                if (logValues.TryGetValue(209, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                excelAddress = ExcelCellBase.GetAddress(i + 7, from);
                                this.SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifts to the second channel's pair of columns: guide at original datum+2 and avg at
            // datum+3.
            datum += 2;
            from = datum+1;

            if (logValues.ContainsKey(210) == true)
            {
                values = null;
                if (logValues.TryGetValue(210, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                excelAddress = ExcelCellBase.GetAddress(i + 7, from);
                                this.SetExcelText(ws, excelAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the channel names in index order, and GetTrendDataItemAddress maps the same
        /// indices (0 to 209, 1 to 210). Returns 2, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {            
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper1"));
            items.Add(Res2Str("temper2"));
                
            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0: address = 209; break;
                case 1: address = 210; break;
            }

            return address;
        }

        /// <summary>
        /// Builds a change-log line from the register address. The first group shows value plus
        /// unit. The second shows the unused text when value is 0; for example, 231 with value 5
        /// and unit ℃ ends in "5℃". Address 236 gives only OFF/ON with no item name, and 243/244
        /// give cooling or heating. Any other address returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string loggingMessage = string.Empty;

            switch (address)
            {
                // Set Value with Unit. 
                case 228:
                case 229:
                case 239:
                case 240:
                case 241:
                case 242:
                case 255:
                case 256:
                    loggingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 231:
                case 233:
                case 234:
                case 235:
                    if (value == 0) loggingMessage = string.Format( "{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else            loggingMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);  
                    break;
                case 236:
                    if(value==0) loggingMessage = "OFF";
                    else loggingMessage = "ON";
                    break;
                case 243:
                case 244:
                    if (value == 0) loggingMessage = Res2Str("cooling");
                    else loggingMessage = Res2Str("heating");
                    break;
            }

            return loggingMessage;
        }

        /// <summary>
        /// Returns -1 with no polling frames. GetPollingData returns null and CheckRecvData returns
        /// false, so this class builds no polling requests and validates no received packets
        /// itself.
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
        /// The 200-unit width equals the two 100-unit channel columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Rows stack downward: controller name at y 70 (height 30), channel titles at 100,
        /// setting/measure labels at 120 (height 20 each), and log values from 140. Each channel is
        /// 100 wide, split into 50-wide setting and measure columns.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int startY = 70;

            int width = GetPrintPageWidth();
            int cellHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, startY, width, cellHeight, mSFAlignmentCenter);            
            startY += cellHeight;

            DrawTextWithRect(Res2Str("temper1"), g, mNormalFont, leftOffset, startY, 100, cellHeight - 10, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper2"), g, mNormalFont, leftOffset + 100, startY, 100, cellHeight - 10, mSFAlignmentCenter);         
            startY += (cellHeight -10);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, startY, 50, cellHeight - 10, mSFAlignmentCenter);           
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, startY, 50, cellHeight - 10, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, startY, 50, cellHeight - 10, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, startY, 50, cellHeight - 10, mSFAlignmentCenter);
            startY += (cellHeight - 10);

            int logStartY = startY;
            PrintLogDataItem(g, 209, logValues, leftOffset, startY, true, PageNo);

            // Resets to the saved start so channel 210's column begins on the same row as channel
            // 209's, offset 100 to the right.
            startY = logStartY;
            PrintLogDataItem(g, 210, logValues, leftOffset + 100, startY, true, PageNo);
        }

        /// <summary>
        /// The detail view's UI is initialized here, so callers receive a view ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_TIC2M_Dual_V11(controller);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Builds the initial tile with "-/-" in both value slots until UpdateUIForControllerItem
        /// writes real readings; the message area is set to 2 lines for the dual layout.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem controllerItem = new ControllerItem(
                                controller.ConverterID,
                                controller.ID,               
                                controller.Name,
                                   
                                Res2Str("temper1") + "/" + Res2Str("setting"),          // 설정기온 SV Title
                                "-/-",                      // 설정기온 SV Value (SV/PV)

                                Res2Str("temper2") + "/" + Res2Str("setting"),          // 설정기온 SV Title
                                "-/-",                      // 설정기온 SV Value (SV/PV)
                                
                                "",                        // Device State Alarm Title
                                "-",                      // 1st Line
                                "",                     // 2nd Line
                                "",
                                
                                2,                         // Line Count for Message line 1, 2  (Nomal 1 Line, Dual 2 Line)
                                false,
                                false,
                                false);

            return controllerItem;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // A missed reply resets the tile's data through the item itself; the controller
            // argument is not consulted.
            item.InitDataForNoReply();
            return;
        }

        /// <summary>
        /// Reads channel 1 from registers 209 and 228 and channel 2 from 210 and 229, scales by 0.1
        /// and formats one decimal. For example, raw 1500 and 1487 display as "150.0/148.7℃".
        /// Running and warning flags are copied from the controller, not decoded from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            int sv, pv;
            
            // 설정기온/측정기온
            sv = CalAddress.mGetConverterAddrToInt16(packet, 209);
            pv = CalAddress.mGetConverterAddrToInt16(packet, 228);
            item.Value1Current = string.Format("{0:F1}/{1:F1}℃", sv * 0.1, pv * 0.1);

            sv = CalAddress.mGetConverterAddrToInt16(packet, 210);
            pv = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}/{1:F1}℃", sv * 0.1, pv * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving a packet is treated as proof of connection.
            item.IsConnected = true;     
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan rendering is handed to the matching FPP singleton with the same packet.
            FPP_TIC2M_Dual_V11.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run/stop change through the protocol manager for register 224, the
            // register CheckControllerIsRunning reads, with "Run"/"Stop" as labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 224, 1, bRun, "Run", "Stop");
        }
        #region 시간변경

        /// <summary>
        /// The body is empty, so a clock-set request has no effect for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }

       
        #endregion
    }
}
