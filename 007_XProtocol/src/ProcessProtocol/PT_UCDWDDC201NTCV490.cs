/*
 * Implements the protocol handler for one cooler controller family. It decodes status bytes of
 * received packets into running and warning flags and a keyed alarm list. Each logging tick, two
 * temperature readings are folded into the controller's min/max/sum buffers
 * (loggingDataForStatus[0] and [1]), and SummaryTrendData turns them into trend items for
 * addresses 221 and 222 and then clears the buffers, so logging must run before each summary. The
 * same two addresses drive the daily Excel block, the printed log page and the trend item list.
 * The handler also formats setting-change log text, builds detail and floor-plan UI, and sends
 * run/stop and clock commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Drawing;

using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Drawing = System.Drawing;

using Common;
using Common.ExcelDraw;

using XProtocol.DetailView;
using XProtocol.FPContainer;

using XControls;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary> 분주 쿨러 UCDW201 / UCDW202 / NTCV490에 대한 프로토콜 처리 루틴 </summary>
    class PT_UCDWDDC201NTCV490 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared singleton built lazily by Instance(); volatile so a second thread never reads a
        /// half-built reference between the two null checks.
        /// </summary>
        private static volatile PT_UCDWDDC201NTCV490 _instance = null;
        private static object syncRoot = new Object();

        // Font names of the daily-report cells; empty keeps the sheet's default font, as the sibling
        // handlers (V460) pass it.
        private const string CellFontName = "";
        private const string excelFontName = "";
        
        #region Create Singletone Instance
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from creating two
        /// instances.
        /// </summary>
        public static PT_UCDWDDC201NTCV490 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201NTCV490();
                }
            }

            return _instance;
        }
        #endregion

        #region Implement IProcessProtocolData

        /// <summary> 경고로 display할 아이템에 대해서 처리하도록한다. </summary>
        /// <param name="controller"> 분주 쿨러 컨버터 제어기 </param>
        /// <param name="data">제어기로부터 수신된 데이터</param>
        /// <param name="items">경고 아이템</param>
        /// <returns>경고 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            #region [1] Check
            // A null list returns -1, which callers can tell apart from a count of 0 (no alarms).
            if (items == null)
                return -1;
            #endregion

            // Clearing first keeps keys unique, so the Add calls below cannot throw on a duplicate
            // key.
            items.Clear();

            // Bits 0x01..0x80 of byte 44 map to keys 0..7 in order. Example: data[44]=0x05 and
            // data[43]=0x04 give keys 0, 2 and 10, so the method returns 3.
            if ((data[44] & 0x01) > 0) items.Add(0, Res2Str("temper_sensor_alarm"));
            if ((data[44] & 0x02) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[44] & 0x04) > 0) items.Add(2, Res2Str("alarm_comp"));
            // The text for key 3 is chosen from the controller's stored recent_data[47], not from
            // the data argument: 0 selects the RP alarm text and any other value selects the OP
            // alarm text.
            if ((data[44] & 0x08) > 0) items.Add(3, controller.recent_data[47] == 0 ? Res2Str("alarm_rp") : Res2Str("op_alarm"));
            if ((data[44] & 0x10) > 0) items.Add(4, Res2Str("defrost_water_pump_alarm"));
            if ((data[44] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[44] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[44] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            // Only bits 0x01..0x08 of byte 43 are listed, as keys 8..11; higher bits of byte 43
            // add no item.
            if ((data[43] & 0x01) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[43] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[43] & 0x04) > 0) items.Add(10, Res2Str("hp_alarm"));
            if ((data[43] & 0x08) > 0) items.Add(11, Res2Str("int_alarm"));
            
            // The return value equals the number of set bits listed above, from 0 to 12.
            return items.Count();
        }


        /// <summary> Normal or Warning 응답인 상태 설문하여 제어기의 가동 여부를 판단하도록한다. </summary>
        /// <param name="controller">분주 쿨러 컨버터 제어기</param>
        /// <param name="data">제어기로부터 수신된 데이터</param>
        /// <returns>제어기의 가동 여부</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of byte 42 alone; the other bits of that byte are ignored.
            if ((data[42] & 0x01) > 0)
                return true;
            else
                return false;
        }


        /// <summary> 경고 아이템이 있는 설문하여 제어기의 경고 상태를 판단하도록한다. </summary>
        /// <param name="controller">분주 쿨러 컨버터 제어기</param>
        /// <param name="data">제어기로부터 수신된 데이터</param>
        /// <returns>경고 유무</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in byte 43 or 44 counts as a warning, including bits of byte 43
            // above 0x08 that CheckWarningData does not list, so this can return true while that
            // method returns 0.
            if (data[43] > 0 || data[44] > 0)
                return true;
            else
                return false;
        }

        /// <summary> 전원이 On되어 Graph를 그리기 위한 주기로 호출됨 </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are in tenths of a degree. Example: raw samples 12, 15, 9 become 1.2,
            // 1.5, 0.9, leaving max 1.5, min 0.9, sum 3.6 and count 3.
            double recent_value = controller.recent_data[21] * 0.1;
            // The first sample after a buffer clear seeds max, min and sum, so stale values from
            // the previous period never leak into the new extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = recent_value;
                controller.loggingDataForStatus[0].min = recent_value;
                controller.loggingDataForStatus[0].sum = recent_value;
            }
            else
            {
                if (recent_value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = recent_value;

                if (recent_value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = recent_value;

                controller.loggingDataForStatus[0].sum += recent_value;
            }
            // The count is incremented on both paths; SummaryTrendData divides by it and uses it
            // to decide whether the channel has data.
            controller.loggingDataForStatus[0].count++;

            // Same accumulation for the second channel, which takes its reading from
            // recent_data[22] and stores it in buffer slot 1.
            recent_value = controller.recent_data[22] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = recent_value;
                controller.loggingDataForStatus[1].min = recent_value;
                controller.loggingDataForStatus[1].sum = recent_value;
            }
            else
            {
                if (recent_value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = recent_value;

                if (recent_value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = recent_value;

                controller.loggingDataForStatus[1].sum += recent_value;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary> 
        ///  Graph를 출력하기 위해 매 1시간마다 호출됨 
        /// (실제 Data는 매 interval 간격으로 Buffering 되어 있으며 
        ///  SummaryTrendData에서 내부의 Buffer를 초기화 시킴 )
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for both channels; each is overwritten before use whenever
            // its channel has data.
            double log_max = 0.0;
            double log_min = 0.0;
            double log_avg = 0.0;

            TrendLogItems trend_data = new TrendLogItems(controller);

            // A channel with no samples since the last clear is skipped, so the returned group may
            // hold zero, one or two items.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                log_max = controller.loggingDataForStatus[0].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[0].min;
                log_min = Math.Round(log_min, 1);
                // The average is sum/count rounded to one decimal with .NET's default
                // midpoint-to-even rounding. Example: sum 3.6 over 3 samples gives 1.2.
                log_avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                log_avg = Math.Round(log_avg, 1);
                // The setting value passed with the 221 item is recent_data[0] scaled by 0.1; the
                // 222 item below uses recent_data[17].
                trend_data.AddTrendItem((ushort)221, log_max, log_avg, log_min, (double)( controller.recent_data[0] * 0.1), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                log_max = controller.loggingDataForStatus[1].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[1].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                log_avg = Math.Round(log_avg, 1);
                trend_data.AddTrendItem((ushort)222, log_max, log_avg, log_min, (double)(controller.recent_data[17] * 0.1), true);
            }

            // Clearing the buffers and restarting the period time must come after both channels
            // are read; otherwise the summary would use an empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trend_data;
        }

        /// <summary> ExcelDumpData에서 각 제어기당 1회씩 호출됨 </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Each controller occupies a block four units wide starting at datum. The layout
                // is drawn first and then the values are written into it.
                ExcelBaseLayoutForUCDW201_20Daily(ws, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(ws, datum, log);
                // datum is advanced only on success, so the caller's next controller starts right
                // after this block. An exception (for example a log array shorter than the record
                // count) returns false and leaves datum unchanged.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        


        /// <summary> Excel Export를 위한 Template에 대한 정보를 제공함 </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string control_name = controller.Name;

            // Builds two groups, temperature (221) and defrost temperature (222). Each group holds
            // a setting item flagged true and a measure item flagged false on the same address.
            ExcelTrendGroup excel_group = new ExcelTrendGroup(control_name, new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), (ushort)221, true), new ExcelTrenditem(Res2Str("measure"), (ushort)221, false)), new ExcelTrenditems(Res2Str("defrost_temper"), new ExcelTrenditem(Res2Str("setting"), (ushort)222, true), new ExcelTrenditem(Res2Str("measure"), (ushort)222, false)) );
            return excel_group;
        }
        #endregion
        
        #region Private Excel Methods

        /// <summary>Daily Excel에 대한 기본 Layout을 그린다.</summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            #region [1] Check Draw Excel Valid
            // A null sheet draws nothing and returns without error.
            if (ws == null)
                return;
            #endregion

            int nRow; //Draw item Row index
            string szAddress = string.Empty;


            // EPPlus GetAddress takes (row, column) or (fromRow, fromCol, toRow, toCol), so datum
            // is a column here and nRow actually holds column numbers. Row 4 spans columns
            // datum..datum+3 with the controller name.
            nRow = datum + 3;
            szAddress = ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[szAddress].Merge = true; //Controller Name 
            SetExcelText(ws, szAddress,  10, CellFontName, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            nRow = datum;
            
            nRow++;
            // Row 5, columns datum..datum+1, holds the first item title.
            szAddress = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[szAddress].Merge = true; //Item name
            SetExcelText(ws, szAddress, 10, CellFontName, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper")); //Temperture

            int nCol = 5;
            // C# evaluates arguments left to right, so the two ++nRow yield columns datum+2 and
            // datum+3 for the second item title in row 5.
            szAddress = ExcelCellBase.GetAddress(nCol, ++nRow, 5, ++nRow);
            ws.Cells[szAddress].Merge = true; //Item name
            SetExcelText(ws, szAddress, 10, CellFontName, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper")); //Temperture

            nRow = datum;
            // Row 6 gets setting/measure captions in columns datum..datum+3 in turn, and each of
            // those columns is set to width 6.63.
            szAddress = ExcelCellBase.GetAddress(6, nRow);
            SetExcelText(ws, szAddress, 9, CellFontName, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            szAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, szAddress,  9, CellFontName, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure") );
            ws.Column(nRow).Width = 6.63;

            szAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, szAddress, 9, CellFontName, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting") );
            ws.Column(nRow).Width = 6.63;

            szAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, szAddress, 9, CellFontName, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure") );
            ws.Column(nRow).Width = 6.63;

            nRow = datum + 3;
            // Thin outline around rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT across the block's
            // four columns; data rows run from 7 to 6+count.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), ExcelBorderStyle.Thin);

            nRow = datum + 3;

            // Thin top and bottom lines on row 5 separate the name row and the caption row from
            // the item titles.
            szAddress = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[szAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[szAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;         
            nRow += 3;

            szAddress = ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[szAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            nCol = 6;
            
            // Rows 6 to the last record row, columns datum+1..datum+2: dotted left and right edges
            // on each cell divide setting from measure within each item.
            szAddress = ExcelCellBase.GetAddress( nCol, ++nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++nRow);
            ws.Cells[szAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[szAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;



            nRow = datum;
            nRow++;
            // Overrides the dotted line right of column datum+1 with a thin line from row 5 down,
            // so the two items are separated more strongly than setting and measure are.
            szAddress = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[szAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The char converts back to the column number datum+3 when passed to GetAddress, so
            // the dotted row separators span all four columns.
            char nColChar = Convert.ToChar(datum + 3);
            // Stops one short of the record count because the last record row already gets its
            // bottom edge from the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                szAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nColChar);
                ws.Cells[szAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>Daily Excel에 대한 Layout에 Binary값을 출력한다.</summary>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            #region [1] Check Draw Excel Valid
            // Returns without writing when either the sheet or the log dictionary is null; the
            // layout may already be drawn.
            if (ws == null || logValues == null)
                return;
            #endregion

            int nRow;
            string szAddress = string.Empty;

            // nRow holds the measure column (datum+1); datum itself is the setting column.
            nRow = datum;
            nRow = nRow + 1;

            LogValue[] logItem;

            if (logValues.ContainsKey((ushort)221))
            {
                logItem = null;
                if (logValues.TryGetValue((ushort)221, out logItem))
                {
                    if (logItem != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        // Record j goes to row j+7, and records with bSet false leave their cells
                        // blank.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logItem[j].bSet)
                            {
                                szAddress = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, szAddress, 8, excelFontName, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[j].guide);

                                szAddress = ExcelCellBase.GetAddress(j + 7, nRow);
                                SetExcelText(ws, szAddress, 8, excelFontName, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[j].avg);
                            }
                        } //for j
                    }//if (logItem != null)
                }
            }

            // Moves to the second item's columns, datum+2 (setting) and datum+3 (measure). datum
            // is a local copy, so the caller's value is not affected.
            datum = datum + 1 + 1;
            nRow = datum;
            nRow = nRow + 1;

            if (logValues.ContainsKey((ushort)222))
            {
                logItem = null;
                if (logValues.TryGetValue((ushort)222, out logItem))
                {
                    if (logItem != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logItem[j].bSet)
                            {
                                szAddress = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, szAddress, 8, excelFontName, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[j].guide);

                                szAddress = ExcelCellBase.GetAddress(j + 7, nRow);
                                SetExcelText(ws, szAddress, 8, excelFontName, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[j].avg);
                            }
                        } //for j
                    }//if (logItem != null)
                }
            }
        }

        
        #endregion
       
        #region Implement Trend

        /// <summary> Trend View, Excel Export에서 사용할 Items를 추가한다. </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            #region [1] Check
            // Returns -1 for a null list, in the same way as CheckWarningData.
            if (items == null)
                return -1;
            #endregion

            items.Clear();

            // The list order must match GetTrendDataItemAddress: index 0 is temperature (221) and
            // index 1 is defrost temperature (222).
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }


        /// <summary> index에 해당하는 Controller의 Address 값을 반환한다. </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 65535.
            ushort address = 65535;
            switch (index)
            {
                case 0: address = 221; break;
                case 1: address = 222; break;
            }
            return address;
        }
        #endregion

        #region Implement Etc.

        /// <summary> Controlling Text Log를 남기기 위한 문자열을 반환한다. </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Unlisted addresses return this empty string. Each listed case builds "name changed :
            // value" text, with the unit appended only for plain numeric values.
            string szFormat = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 204:
                case 212:
                case 214:
                case 217:
                case 218:
                    szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); //Change
                    break;

                case 202:
                case 205:
                case 206:
                case 215:
                case 223:
                    // For these addresses a value of 0 is logged as unused instead of a number.
                    if (value == 0)
                        szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); //Unused
                    else
                        szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 207:
                case 208:
                    // For these two addresses a value equal to 1.9 is logged as unused.
                    if (value == 1.9)
                        szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 203:
                    if (value == 0)
                        szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("set_defrost")); //Set_defrost
                    else
                        szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                
                case 209:
                    // 0 maps to natural, 1 to heater and any other value to water defrosting; the
                    // extra check for 2 re-formats the same text.
                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : ( value == 1 ? Res2Str("heater") : Res2Str("water_defrosting")) );
                    if (value == 2)
                        szFormat = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting") ); //Water_defrosting
                    break;
                
                case 210:
                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;

                case 211:
                    // A value of 0 depends on the stored recent_data[13]: 0 logs unused and any
                    // other value logs LP.
                    if (value == 0)
                    {
                        if (controller.recent_data[13] == 0) //제빙
                            szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused") );
                        else //분주
                            szFormat = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        // Values up to 59 are seconds; larger values are minutes offset by 59.
                        // Example: 60 logs 1 minute and 75 logs 16 minutes.
                        if (value <= 59)
                            szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    }
                    break;

                case 213:
                    // Same seconds/minutes encoding as address 211, without the special case for
                    // 0.
                    if (value <= 59)
                        szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                    else
                        szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                
                case 216:
                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run")); 
                    break;

                case 243:
                case 244:
                    // Values 0..3 select one of four texts; any other value leaves szFormat empty,
                    // giving "name changed : " with no value.
                    if (value == 0)
                        szFormat = Res2Str("cooling_prop"); //Cooling_prop
                    else if (value == 1) 
                        szFormat = Res2Str("heating_prop"); //Heating_prop
                    else if (value == 2) 
                        szFormat = Res2Str("control_temper_record"); //Control_temper_record
                    else if (value == 3) 
                        szFormat = Res2Str("defrost_temper_record"); //Defrost_temper_record

                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), szFormat);
                    break;

                case 245:
                case 246:
                    szFormat = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 247:
                    // 0 shows the RP text and any other value shows the literal OP, matching the
                    // choice CheckWarningData makes from recent_data[47].
                    if (value == 0)
                        szFormat = Res2Str("rp"); //RP
                    else
                        szFormat = "OP";
                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), szFormat);
                    break;

                case 248:
                    if (value == 0)
                        szFormat = "INT"; //INT
                    else
                        szFormat = Res2Str("defrost"); //Defrost
                    szFormat = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), szFormat);
                    break;
            }

            return szFormat;
        }

        /// <summary> (용량제어기 전용 Method) 용량제어기 폴링시 필요한 Packet Count를 반환한다. </summary>
        public int GetPollingDataCount()
        {
            // The capacity-controller polling hooks are unused here: a count of -1 and a null
            // packet.
            return -1;
        }

        /// <summary> (용량제어기 전용 Method) 용량제어기 폴링시 필요한 Packet을 index에 맞게 반환한다. </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }


        /// <summary> 양방향 통신 체크 : 해당 ProtocolData에서만 처리되는 Response가 발생 했는지 체크한다. </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Always false, so no received packet is claimed by this handler.
            return false; // Do not support.
        }
        #endregion



        #region Implement Printing Method
        /// <summary> 컨트롤러 LOG DUMP의 프린트 영역의 너비를 반환한다. </summary>
        public int GetPrintPageWidth()
        {
            // 200 units wide: two items of 100, each split into setting and measure columns of 50.
            return 200;
        }

        /// <summary> 컨트롤러 LOG DUMP의 지정된 위치에 출력을 한다. </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header rows stack from top 70: name (30 high), item titles (20), setting/measure
            // captions (20), so data starts at 140.
            int m_nTop = 70;
            int nWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, m_nTop, nWidth, 30, mSFAlignmentCenter);
            m_nTop = m_nTop + 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, m_nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, m_nTop, 100, 20, mSFAlignmentCenter);
            m_nTop = m_nTop + 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, m_nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, m_nTop, 50, 20, mSFAlignmentCenter );

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, m_nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, m_nTop, 50, 20, mSFAlignmentCenter);
            m_nTop = m_nTop + 20;

            int nOriginalTop = m_nTop;
            bool sLog_Sett_calc = true;
            PrintLogDataItem(g, (ushort)221, logValues, leftOffset, m_nTop, sLog_Sett_calc, PageNo);


            // The flag is true, so the second item starts 100 to the right, under its header
            // column.
            leftOffset = leftOffset + (sLog_Sett_calc ? 100 : 50);


            sLog_Sett_calc = true;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, m_nTop, sLog_Sett_calc, PageNo);
        }
        #endregion


        #region Implement DetailView

        /// <summary> 제어기의 상세 화면을 생성한다. </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view must be initialized before it is returned for display.
            BaseDetailView detailView = new DV_UCDWDDC201NTCV490(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion


        #region Implement FloorPlan Panel

        /// <summary> 기본 제어기 Item을 가져온다. </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with two labeled value slots showing "0℃" until the first packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", Res2Str("defrost_temper"), "0℃", "", "", "", "", 2, false, false, false);
        }

        /// <summary> 제어기로부터 RecvTimeout 발생했음을 알린다. </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a receive timeout the item resets its own data for the no-reply state.
            item.InitDataForNoReply();
        }

        /// <summary>제어기로부터 수신 받은 Packet으로 Controller Item 객체를 갱신함 </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Bytes 45/46 are a big-endian signed value in tenths of a degree; swapping them into
            // data suits BitConverter on little-endian hosts. Example: 0xFF, 0xCE gives -50, shown
            // as "-5.0℃".
            byte[] data = new byte[2];
            Int16 value16 = 0;

            data[0] = packet[46]; data[1] = packet[45];
            value16 = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃", value16 * 0.1); //제어

            // The second value is shown only when packet byte 36 is nonzero; otherwise its slot is
            // hidden.
            if (packet[36] > 0)
            {
                item.IsShowValue2 = true;

                data[0] = packet[48]; data[1] = packet[47];
                value16 = BitConverter.ToInt16(data, 0);
                item.Value2Current = string.Format("{0:F1}℃", value16 * 0.1); //제빙
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The running and warning flags come from the controller's stored state, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary> 평면도 패널을 갱신함 </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan rendering is handled by the shared process singleton, not by this
            // handler.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Implement FC16
        /// <summary> 운전 및 정지를 한다. </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Toggles the run flag by passing 1 at address 219, with Run and Stop as the texts for
            // the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)219, 1, bRun, "Run", "Stop");
        }

        /// <summary> 컨트롤러의 Clock을 현재 PC의 Clock으로 설정한다. </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Six FC16 values starting at address 228: year minus 2000, then month, day, hour,
            // minute and second from the PC clock.
            byte [] packetData = GetFC16Packet(controller.ID, (ushort)228, new int[] { now.Year - 2000, now.Month, now.Day, now.Hour, now.Minute, now.Second } );
            // If no packet could be built, nothing is sent.
            if (packetData == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packetData, packetData.Length);
        }
        #endregion
    }
}
