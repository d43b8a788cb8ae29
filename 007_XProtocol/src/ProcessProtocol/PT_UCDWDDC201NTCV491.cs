/*
 * Handles one controller model for the shared protocol layer: it decodes status bytes into
 * running, warning and alarm information, collects two temperatures for trend logging, and exports
 * them to Excel and to printed pages. It also formats descriptions of setting changes, fills list
 * items, and sends run and clock commands. TrendDataLogging fills controller.loggingDataForStatus
 * slots 0 and 1, and SummaryTrendData later reads and clears them. Trend addresses 221
 * (temperature) and 222 (defrost temperature) link the summary, the Excel template, the Excel
 * writer and the print code, so they must stay in step. One shared instance is handed out by
 * Instance().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_UCDWDDC201NTCV491 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 멤버 변수
        // singleton을 사용하기 위한 멤버 변수
        private static volatile PT_UCDWDDC201NTCV491 _instance = null;
        /// <summary>
        /// Lock object that makes sure only one thread can create the singleton.
        /// </summary>
        private static object syncRoot = new Object();
        #endregion

        #region 생성 및 파괴자
        /// <summary>
        /// Double-checked locking: the first check skips the lock once the instance exists, and the
        /// second check inside the lock stops two threads that both saw null from each creating an
        /// instance. The volatile field makes sure a thread never reads a half-built instance.
        /// </summary>
        public static PT_UCDWDDC201NTCV491 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201NTCV491();
                }
            }
            return _instance;
        }
        #endregion

        #region UCD-W52 기본 기능
        /// <summary>
        /// Rebuilds items from alarm bits and returns how many are set, or -1 when items is null.
        /// Bits 0–7 of byte 44 map to keys 0–7 and bits 0–6 of byte 43 map to keys 8–14, so each
        /// key appears at most once per call. For example, byte 44 = 0x05 gives keys 0 and 2, and
        /// the result is 2. A null data or controller is not checked and throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means the caller's dictionary holds only the alarms of this packet,
            // and the Add calls below cannot hit a duplicate key.
            items.Clear();

            if ((data[44] & 0x1) > 0)
                items.Add(0, Res2Str("temper_sensor_alarm"));

            if ((data[44] & 0x2) > 0)
                items.Add(1, Res2Str("fan_alarm"));

            if ((data[44] & 0x4) > 0)
                items.Add(2, Res2Str("alarm_comp"));

            if ((data[44] & 0x8) > 0)
            {
                // The text for key 3 is chosen from the controller's cached recent_data[47], not
                // from the packet passed in. A zero there gives "alarm_rp" and any other value
                // gives "op_alarm".
                if (controller.recent_data[47] == 0)
                    items.Add(3, Res2Str("alarm_rp"));
                else
                    items.Add(3, Res2Str("op_alarm"));
            }

            if ((data[44] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_water_pump_alarm"));

            if ((data[44] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            if ((data[44] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));

            if ((data[44] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            if ((data[43] & 0x1) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));

            if ((data[43] & 0x2) > 0)
                items.Add(9, Res2Str("lp_unstable"));

            if ((data[43] & 0x4) > 0)
                items.Add(10, Res2Str("hp_alarm"));

            if ((data[43] & 0x8) > 0)
                items.Add(11, Res2Str("int_alarm"));

            if ((data[43] & 0x10) > 0)
                items.Add(12, Res2Str("pump_down"));

            if ((data[43] & 0x20) > 0)
                items.Add(13, Res2Str("op"));

            if ((data[43] & 0x40) > 0)
                items.Add(14, Res2Str("be_confined"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 42. Other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[42] & 0x1) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero alarm byte counts as a warning. This includes bit 7 of byte 43, which
        /// CheckWarningData does not turn into a list entry.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[43] > 0 || data[44] > 0)
                return true;

            return false;
        }
        #endregion

        #region Trend 로깅 관련
        /// <summary>
        /// Adds one sample to each of the two running statistics. Raw values are in tenths of a
        /// degree, so recent_data[21] = 235 is stored as 23.5. It must be called before
        /// SummaryTrendData, which turns the collected samples into averages.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;

            //공조실 온도
            value = controller.recent_data[21] * 0.1;
            // When a slot has no samples yet, the first value becomes its max, min and sum. This
            // way old min and max values are never compared against a new period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;

                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            // The count goes up for every sample and is the divisor for the average in
            // SummaryTrendData.
            controller.loggingDataForStatus[0].count++;

            //제상 온도
            value = controller.recent_data[22] * 0.1;
            // Same accumulation as above, for the defrost temperature taken from recent_data[22].
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;

                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;

                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
        }

        //로깅된 정보를 평균으로 낸 다음 Controller 로깅정보 리스트를 비워줌.
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Averages the buffered samples, puts them into a trend record, then clears the buffer
            // and restarts the logging period.
            double valueMax = 0;
            double valueMin = 0;
            double valueAvg = 0;

            TrendLogItems logItem = new TrendLogItems(controller);

            //공조실 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                valueMax = controller.loggingDataForStatus[0].max;
                valueMax = Math.Round(valueMax, 1);
                valueMin = controller.loggingDataForStatus[0].min;
                valueMin = Math.Round(valueMin, 1);
                // For example, samples 23.5, 24.0 and 24.6 give a sum of 72.1 and a count of 3.
                // The average is 24.033…, which rounds to 24.0.
                valueAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                valueAvg = Math.Round(valueAvg, 1);

                // Stored under address 221, together with the set value recent_data[0] scaled by
                // 0.1.
                logItem.AddTrendItem(221, valueMax, valueAvg, valueMin,
                    controller.recent_data[0] * 0.1, true /*setvalue*/);
            }

            //제상 온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                valueMax = controller.loggingDataForStatus[1].max;
                valueMax = Math.Round(valueMax, 1);
                valueMin = controller.loggingDataForStatus[1].min;
                valueMin = Math.Round(valueMin, 1);
                valueAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                valueAvg = Math.Round(valueAvg, 1);

                // The defrost record uses address 222, and its set value comes from
                // recent_data[17].
                logItem.AddTrendItem(222, valueMax, valueAvg, valueMin,
                    controller.recent_data[17] * 0.1, true /*setvalue*/);
            }

            // The buffer is cleared only after both slots have been read. Clearing it earlier
            // would lose the period's statistics.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }
        #endregion

        #region Excel 출력 관련
        /// <summary>
        /// Writes one controller's block of four columns, starting at column datum: first the
        /// header layout, then the values. On success datum moves on by 4, so the next controller
        /// goes in the columns to the right. Any exception returns false and leaves datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //해더 출력
                ExcelBaseLayoutForUCDW201_20Daily(ws, datum, controller.Name);

                //데이터 출력
                ExcelPrintDataForUCDW201_20Daily(ws, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the two trend groups for export. Each group has a setting entry (flag true)
        /// and a measured entry (flag false) on the same address, 221 or 222.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string group = controller.Name;
            var items = new ExcelDraw.ExcelTrenditems[2];

            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 221, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 221, false)
            });

            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 222, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 222, false)
            });

            var obj = new ExcelDraw.ExcelTrendGroup(group, items);
            return obj;
        }

        /// <summary>
        /// Draws the header rows 4 to 6 for four columns starting at datum, then adds borders down
        /// to the last data row. OfficeOpenXml GetAddress takes row then column.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int nIndex = 0;
            string address = string.Empty;
            nIndex = datum + 3;

            // Row 4: the controller name is merged across all four columns, datum to datum+3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, nIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            nIndex = datum;
            nIndex++;
            // Row 5: the temperature caption covers columns datum and datum+1.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            int nCol = 5;
            int nRow = nIndex + 1;
            nIndex = nRow;
            nIndex++;
            // Row 5 again, here in columns datum+2 and datum+3: nRow is reused as a column index,
            // and it holds datum+2.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(nCol, nRow, 5, nIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            nIndex = datum;
            // Row 6: the captions alternate setting and measure across the four columns, and each
            // column gets the same width of 6.63.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, nIndex);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nIndex).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, nIndex = nIndex + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nIndex).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, nIndex = nIndex + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nIndex).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, nIndex = nIndex + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nIndex).Width = 6.63;

            //테두리 설정
            nIndex = datum + 3;
            // The outer thin border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is the last data row, because data starts at row 7.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum)
                , OfficeOpenXml.ExcelCellBase.GetAddress(4, nIndex)
                , OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                , OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nIndex)
                , OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            nIndex = datum + 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nIndex);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nIndex = datum;
            nIndex += 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, nIndex);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nIndex = datum;
            nCol = 6;
            nRow = nIndex + 1;
            nIndex = nRow;
            // Dotted left and right borders on columns datum+1 and datum+2 mark the inner columns
            // of the block, from row 6 to the last data row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(nCol, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nIndex = nIndex + 1);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            nIndex = datum;
            nIndex++;
            // A thin right border on column datum+1 separates the temperature pair from the
            // defrost pair, from row 5 down.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, nIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nIndex);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // The value is turned into a char and back into an int, so nIndex ends up as the code
            // of datum + 3.
            nIndex = Convert.ToChar(datum + 3);
            // Dotted bottom borders go under every data row except the last, because the outer
            // border already covers that one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, nIndex);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows. The set value (guide) goes in column datum and the measured average
        /// (avg) in datum+1 for address 221; the same pattern follows two columns to the right for
        /// 222. Row i+7 holds record i. Only records with bSet true are written; the rest stay
        /// blank. A null sheet or dictionary writes nothing.
        /// </summary>
        private void ExcelPrintDataForUCDW201_20Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int nIndex = 0;
            string address = string.Empty;
            nIndex = datum;
            nIndex++;

            #region Setting Temp 값 Write
            if (logValues.ContainsKey(221))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(221, out log))
                {
                    if (log != null)
                    {
                        // Assumes each log array has at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries. A shorter array throws, and ExcelPrintData turns that into
                        // false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nIndex);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            // Moves to the defrost pair. This datum is a local copy, so the caller's column
            // position is not changed here.
            datum += 2;
            nIndex = datum;
            nIndex++;

            #region Defrost Setting Temp 값 Write
            if (logValues.ContainsKey(222))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(222, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nIndex);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region Trend, FPP 출력 관련
        /// <summary>
        /// Gives the two trend item names in the same order as the indices used by
        /// GetTrendDataItemAddress. It returns 2, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps index 0 to address 221 and index 1 to 222. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retAddress = 0xFFFF;

            switch (index)
            {
                case 0:
                    retAddress = 221;
                    break;
                case 1:
                    retAddress = 222;
                    break;
            }

            return retAddress;
        }

        /// <summary>
        /// Builds a "name changed : value" message for a setting write at the given address. The
        /// value is shown either with its unit or as a label that depends on the address. Addresses
        /// not listed here return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strCtrlString = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 204:
                case 212:
                case 214:
                case 217:
                case 218:
                    strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                case 205:
                case 206:
                case 215:
                case 223:
                    // For these addresses a value of 0 is shown as "unused" instead of a number.
                    if (value == 0)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                case 208:
                    // For 207 and 208 the value 1.9 is shown as "unused". The check is an exact
                    // floating-point comparison with the given value.
                    if (value == 1.9)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                    if (value == 0)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("set_defrost"));
                    else
                        strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // 0 means natural, 1 means heater, and any other value means water defrosting.
                    // For 2 the string is then rebuilt with the same label.
                    strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : (value == 1 ? Res2Str("heater") : Res2Str("water_defrosting")));

                    if (value == 2)
                        strCtrlString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting"));

                    break;
                case 210:
                    strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    if (value == 0)
                    {
                        // A value of 0 is shown as "unused" or "LP", depending on the cached
                        // recent_data[13].
                        if (controller.recent_data[13] == 0)
                            strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    }
                    else
                    {
                        // Values up to 59 are seconds. Larger values are minutes counted from 59,
                        // so 62 is shown as "3" followed by the minute label.
                        if (value <= 59)
                            strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));

                    }
                    break;
                case 213:
                    if (value <= 59)
                        strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                    else
                        strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                case 216:
                    strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 243:
                case 244:
                    // Only values 0–3 have a label. Any other value leaves the text empty, so the
                    // message ends after the colon.
                    if (value == 0)
                        strCtrlString = Res2Str("cooling_prop");
                    else if (value == 1)
                        strCtrlString = Res2Str("heating_prop");
                    else if (value == 2)
                        strCtrlString = Res2Str("control_temper_record");
                    else if (value == 3)
                        strCtrlString = Res2Str("defrost_temper_record");

                    strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), strCtrlString);
                    break;
                case 245:
                case 246:
                    strCtrlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 242:
                    if (value == 0)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;
                case 247:
                case 248:
                case 264:
                case 265:
                    // Values 0–5 map to the listed mode codes, and any other value, including a
                    // negative or fractional one, is shown as "PUMP".
                    if (value == 0)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 3)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 4)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else if (value == 5)
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    else
                        strCtrlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PUMP");
                    break;
            }

            return strCtrlString;
        }
        #endregion

        #region Polling 데이터 조회 관련 함수
        /// <summary>
        /// -1 tells the caller that this model has no sub-polling entries to request.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // UCD-W의 경우 폴링을 통한 노드별 서브 폴링이 불필요
            return null;
        }
        #endregion

        #region 데이터 수신
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // UCD-W의 경우 서브 폴링을 참조하는 데이터가 없음으로 별도 처리 불필요
            return false;
        }
        #endregion

        #region Print 관련 함수
        public int GetPrintPageWidth()
        {
            // Width used both for the printed name cell and for stepping to the next controller's
            // column on the page.
            return 200;
        }

        /// <summary>
        /// Prints a 200-wide column: the controller name, then the two item captions, then the
        /// setting and measure headings, each 50 wide. After that each item's values are printed
        /// below, and topOffset marks where the rows begin.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int printWidth = GetPrintPageWidth();

            // Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // 아이템 이름
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            // 설정값 / 측정값
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            #region Per Cell Draw
            bool nRet = true;

            // nRet is passed by value and stays true, so the defrost column starts 100 units to
            // the right of the temperature column.
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, nRet, PageNo);
            leftOffset += nRet ? 100 : 50;

            nRet = true;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, nRet, PageNo);
            #endregion
        }
        #endregion

        #region DetailView / FPP / Trend 에 대한 객체 제공
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a view that is
            // ready to show.
            BaseDetailView retObj = new DV_UCDWDDC201NTCV491(controller, controller.Name);
            retObj.InitializeUI();
            return retObj;
        }
        #endregion

        #region ControllerItem에 대한 Data 처리 부분
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with two labelled value slots showing "0℃" until the first packet arrives
            // through UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , Res2Str("temper"), "0℃"
                , Res2Str("defrost_temper"), "0℃"
                , "", "", "", ""
                , 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads the 16-bit values at packet bytes 45–46 and 47–48, with the first byte as the high
        /// byte, and shows them in tenths of a degree. For example, 0x00 0xFA is 250, shown as
        /// "25.0℃", and 0xFF 0x38 is -200, shown as "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            short temp = 0;

            // The bytes are swapped into the array because BitConverter reads in the machine's
            // byte order, which is little-endian on common platforms.
            value[0] = packet[46];
            value[1] = packet[45];
            temp = BitConverter.ToInt16(value, 0);

            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            // The second value is read and shown only when packet[36] is non-zero. Otherwise it is
            // hidden and its last text is left unchanged.
            if (packet[36] > 0)
            {
                item.IsShowValue2 = true;

                value[0] = packet[48];
                value[1] = packet[47];
                temp = BitConverter.ToInt16(value, 0);

                item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Running and warning flags are copied from the controller state instead of being
            // decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FPP에 대한 Data 처리 부분
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region 콘트롤러 제어 기능
        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop request through the shared manager, for address 219 with
            // argument 1 and the labels "Run"/"Stop" used to describe the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region 콘트롤러 시계 설정
        /// <summary>
        /// Writes the PC's local time as six values, starting at register 228: year minus 2000,
        /// then month, day, hour, minute and second.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 228, new int[] {
                now.Year - 2000,
                now.Month,
                now.Day,
                now.Hour,
                now.Minute,
                now.Second});

            // When no packet could be built, nothing is sent.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    }
}
