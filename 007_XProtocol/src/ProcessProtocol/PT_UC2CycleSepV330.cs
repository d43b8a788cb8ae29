/*
 * Turns one controller model's raw byte buffers and setting changes into log text, alarm lists,
 * running and warning flags, trend summaries, Excel and printed report blocks, list tile values
 * and ICT export records. A single shared instance is created lazily through Instance. Trend
 * values pass through two steps: TrendDataLogging adds one reading per call to
 * loggingDataForStatus[0], and SummaryTrendData turns the collected max, min and sum into one
 * trend item under key 0xFF and then clears the buffer. The Excel, print, template and
 * trend-address methods use the same 0xFF key to find the logged temperature values. Extra
 * per-controller data lives in controller.additional_List, where only the "stall_type" key gets a
 * real value.
 */
using Common;
using Common.ExcelDraw;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using XProtocol.ProcessProtocol;
using Util;
using System;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own; every method reads or writes the Controller,
    /// packet or list it is given, so one shared instance serves all controllers of this model.
    /// </summary>
    public class PT_UC2CycleSepV330 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The volatile modifier makes the reference written inside the lock visible to threads
        /// that read it outside the lock in Instance.
        /// </summary>
        private static volatile PT_UC2CycleSepV330 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists. The
        /// inner check stops a second thread that also passed the outer check from creating a
        /// second instance.
        /// </summary>
        public static PT_UC2CycleSepV330 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2CycleSepV330();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds a log line for a changed setting by choosing a format from the address. An
        /// address not listed, or a value that no branch matches under 0x11D/0x11E, returns an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log_str = string.Empty;

            switch (address)
            {
                // Plain numeric settings always print the value followed by the unit. For example,
                // value 5 with unit "℃" gives "name, changed text : 5℃".
                case 0xC8:
                case 0xC9:
                case 0xE3:
                case 0xE4:
                case 0xE6:
                case 0xE7:
                case 0xEA:
                case 0xEB:
                case 0xEC:
                    log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings, zero is shown as the "unused" resource text instead of the
                // number. Any other value prints with its unit.
                case 0xCA:
                case 0xCB:
                case 0xCC:
                case 0xD0:
                case 0xD1:
                case 0xD8:
                case 0xD9:
                case 0xDA:
                case 0xDB:
                case 0xDC:
                case 0xDD:
                case 0xDE:
                case 0xDF:
                case 0xE8:
                case 0xE9:
                case 0xEF:
                case 0x127:
                case 0x128:
                    if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-way choice: 0 picks the manual text and any non-zero value picks auto.
                case 0xCD:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Three-way choice: -1 gives the fixed LP label, 0 gives unused, and any other
                // value prints as a number with its unit.
                case 0xD2:
                    if (value == -1)
                        log_str = string.Format("{0} 변경 : LP", itemName);
                    else if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xD3:
                case 0xD4:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 0xD5:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "편차" : "듀얼");
                    break;
                // 0 gives the fixed literal, 1 gives sequential switching, and every other value
                // falls through to simultaneous start.
                case 0xD6:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "적산교번" : value == 1 ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start"));
                    break;
                // Enumerated setting: 0 gives unused, 1 to 3 give fixed labels, and anything else
                // gives "unknown".
                case 0xE0:
                    if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log_str = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2)
                        log_str = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3)
                        log_str = string.Format("{0} 변경 : 핫가스", itemName);
                    else
                        log_str = string.Format("{0} 변경 : unknown", itemName);
                    break;
                // Enumerated setting with five known values, 0 to 4. Values 1 and others use
                // resources or literals as written, and anything above 4 gives "unknown".
                case 0xE1:
                    if (value == 0)
                        log_str = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        log_str = string.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3)
                        log_str = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4)
                        log_str = string.Format("{0} 변경 : 입력", itemName);
                    else
                        log_str = string.Format("{0} 변경 : unknown", itemName);
                    break;
                case 0xE2:
                    if (value == 0)
                        log_str = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        log_str = string.Format("{0} 변경 : 시간온도", itemName);
                    else if (value == 3)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else
                        log_str = string.Format("{0} 변경 : unknown", itemName);
                    break;
                case 0xE5:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                // -50.1 is the marker for unused. UpdateUIForControllerItem reads these same two
                // addresses and treats a raw -501 as unused, which is -50.1 after the 0.1 scale.
                case 0xED:
                case 0xEE:
                    if (value == -50.1)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x106:
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "전체정지" : "개벌졍지");
                    break;
                case 0x107:
                    if (value == 0)
                        log_str = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1)
                        log_str = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2)
                        log_str = string.Format("{0} 변경 : 128회", itemName);
                    else
                        log_str = string.Format("{0} 변경 : unknown", itemName);
                    break;
                // Only 0, 1 and 2 are handled. Any other value leaves log_str empty, so the caller
                // gets an empty string.
                case 0x11D:
                case 0x11E:
                    if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 0x11F:
                case 0x120:
                case 0x121:
                case 0x122:
                    log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same mapping as 0x11D for 0, while 1 and 2 use fixed literals. Values outside 0
                // to 2 give "unknown" instead of an empty string.
                case 0x129:
                    if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        log_str = string.Format("{0} 변경 : 난방", itemName);
                    else if (value == 2)
                        log_str = string.Format("{0} 변경 : 항온", itemName);
                    else
                        log_str = string.Format("{0} 변경 : unknown", itemName);
                    break;
            }

            return log_str;
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it fills items with one entry for each set
        /// alarm bit and returns how many were added. Keys 0 to 7 come from bits 0x01 to 0x80 of
        /// byte 0x5E, and keys 8 to 12 from bits 0x01 to 0x10 of byte 0x5D. Example:
        /// data[0x5E]=0x03 and data[0x5D]=0x04 give keys 0, 1 and 10, and the method returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first removes the previous call's entries, so the fixed keys below can be
            // added again without a duplicate-key exception.
            items.Clear();

            ushort wAddress = 0x005E;

            if ((data[wAddress] & 0x01) > 0)
            {
                items.Add(0, Res2Str("air_blow_alarm"));
            }
            if ((data[wAddress] & 0x02) > 0)
            {
                items.Add(1, "콤프1경보");
            }
            if ((data[wAddress] & 0x04) > 0)
            {
                items.Add(2, "콤프2경보");
            }
            if ((data[wAddress] & 0x08) > 0)
            {
                items.Add(3, "LP1경보");
            }
            if ((data[wAddress] & 0x10) > 0)
            {
                items.Add(4, "LP2경보");
            }
            if ((data[wAddress] & 0x20) > 0)
            {
                items.Add(5, Res2Str("alarm_rp"));
            }
            if ((data[wAddress] & 0x40) > 0)
            {
                items.Add(6, Res2Str("defrost_alarm"));
            }
            if ((data[wAddress] & 0x80) > 0)
            {
                items.Add(7, Res2Str("indoor_temp_sensor_alarm"));
            }

            // Second alarm byte. Only its low five bits are turned into entries.
            wAddress = 0x005D;

            if ((data[wAddress] & 0x01) > 0)
            {
                items.Add(8, Res2Str("defrost_temper_sensor_alarm"));
            }
            if ((data[wAddress] & 0x02) > 0)
            {
                items.Add(9, Res2Str("alarm_high_temper"));
            }
            if ((data[wAddress] & 0x04) > 0)
            {
                items.Add(10, Res2Str("alarm_low_temper"));
            }
            if ((data[wAddress] & 0x08) > 0)
            {
                items.Add(11, "LP1불안정경보");
            }
            if ((data[wAddress] & 0x10) > 0)
            {
                items.Add(12, "LP2불안정경보");
            }

            return items.Count();
        }

        /// <summary>
        /// Bit 0x01 of byte 0x5C is the run flag. UpdateUIForControllerItem reads bit 0x02 of the
        /// same byte as the defrost flag.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[0x005C] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Compares whole bytes, so any non-zero bit in either alarm byte counts as a warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[0x005D] > 0 || data[0x005E] > 0)
                return true;

            return false;
        }

        #region LOG
        /// <summary>
        /// Adds one sample to the running statistics. The value is recent_data[55] scaled by 0.1.
        /// The first sample (count 0) sets max, min and sum, and later samples update them.
        /// Example: raw 41 then 45 give max 4.5, min 4.1, sum 8.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double measure = controller.recent_data[55] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = measure;
                controller.loggingDataForStatus[0].min = measure;
                controller.loggingDataForStatus[0].sum = measure;
            }
            else
            {
                if (measure > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = measure;
                if (measure < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = measure;

                controller.loggingDataForStatus[0].sum += measure;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Closes one logging interval. With count 0 it returns an empty TrendLogItems. Otherwise
        /// it adds one 0xFF item with max, average (sum/count) and min, each rounded to one
        /// decimal, plus recent_data[0]×0.1. Continuing the example: 8.6/2 gives 4.3. Both branches
        /// clear the buffer and restart the interval time.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double measureMax = 0;
            double measureMin = 0;
            double measureAve = 0;

            TrendLogItems tlItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                measureMax = controller.loggingDataForStatus[0].max;
                measureMax = Math.Round(measureMax, 1);

                measureMin = controller.loggingDataForStatus[0].min;
                measureMin = Math.Round(measureMin, 1);

                measureAve = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                measureAve = Math.Round(measureAve, 1);

                tlItems.AddTrendItem(0xFF, measureMax, measureAve, measureMin, (double)controller.recent_data[0] * 0.1, true);
            }

            // This must come after the statistics are read above. Clearing it earlier would leave
            // count at zero and produce an empty summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tlItems;
        }

        /// <summary>
        /// Draws one controller's two-column block starting at column datum. datum moves forward by
        /// 2 only when both steps succeed. On any exception the method returns false and datum is
        /// left unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2CycleSepV30Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes a single "temper" group with two items on key 0xFF: setting, passed true, and
        /// measure, passed false.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[1] { new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[2] { new ExcelTrenditem(Res2Str("setting"), 0xFF, true), new ExcelTrenditem(Res2Str("measure"), 0xFF, false) })});

            return etg;
        }

        /// <summary>
        /// Despite the variable names, datum and row hold column numbers here: GetAddress takes row
        /// then column. Row 4 holds the merged controller name across columns datum and datum+1.
        /// Row 5 holds the merged temperature header, and row 6 holds the setting and measure
        /// headers. The data rows run from 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV30Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string addr = string.Empty;

            //고객화 - 기종
            row = datum + 1;
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;

            //온도
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            //설정
            row = datum;
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column receives the column number kept in row. It sets the setting column width,
            // and the next one sets the measure column width.
            ws.Column(row).Width = 6.63;
            //측정
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 1;
            // Thin outline around the whole block, from row 4 to the last data row, across both
            // columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on the setting column from the header row down to the last data
            // row. It separates the setting values from the measure values.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char converts back to the int datum+1 when passed to GetAddress, so each range
            // below covers both columns of the block.
            char chrow = Convert.ToChar(datum + 1);

            // Dotted bottom borders under data rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last data row is left to the thin outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, chrow);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record index i whose bSet is true, writes info[i].guide into column datum and
        /// info[i].avg into column datum+1 on sheet row i+7. Nothing is written when the 0xFF entry
        /// is missing or null. info must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV30Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string addr = string.Empty;

            row = datum;
            ++row;

            if (logValues.ContainsKey(0xFF))
            {
                LogValue[] info = null;

                if (logValues.TryGetValue(0xFF, out info))
                {
                    if (info != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (info[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, info[i].guide);
                                addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, info[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise the list holds exactly one item, the temperature,
        /// and the method returns 1. Its index 0 maps to 0xFF in GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 gives 0xFF. Any other index, for example 1, gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort add = 0xFFFF;

            if (index == 0)
                add = 0xFF;

            return add;
        }
        #endregion

        #region POLLING
        /// <summary>
        /// Returns -1 whatever the state, and GetPollingData below returns null for any id and
        /// index.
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

        /// <summary>
        /// Returns false for any packet and length.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region PRINT
        /// <summary>
        /// 100 matches the temperature header width and the two 50-wide columns in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Stacks the print block downward from y=70: a 30-high title, then the 20-high temperature
        /// header at y=100, then the setting and measure headers at y=120, each 50 wide. The 0xFF
        /// values are printed from y=140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yOffset = 70;

            int pageWidth = GetPrintPageWidth();

            //this is title
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, pageWidth, 30, mSFAlignmentCenter);
            yOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter);
            yOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);

            yOffset += 20;

            PrintLogDataItem(g, 0xFF, logValues, leftOffset, yOffset, true, PageNo);
        }
        #endregion

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is ready to
        /// show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView item = new DV_UC2CycleSepV330(controller, controller.Name);
            item.InitializeUI();
            return item;
        }

        /// <summary>
        /// Tile with four labelled values shown as "-0℃" until the first packet arrives.
        /// UpdateUIForControllerItem later fills Value1 to Value4 in the same label order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                Res2Str("temper"), "-0℃", Res2Str("setting"), "-0℃", Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Builds signed 16-bit readings from high and low bytes in packet order and scales them by
        /// 0.1. Example: packet[0x71]=0x00 and packet[0x72]=0xFA give 250, shown as "25.0℃". 0xFF
        /// and 0x9C give -100, shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] wTmp = new byte[2];
            short wData;
            string res = string.Empty;

            // The low byte goes first because BitConverter reads little-endian on the usual
            // platform, while the packet stores the high byte first.
            wTmp[0] = packet[0x0072];
            wTmp[1] = packet[0x0071];
            wData = BitConverter.ToInt16(wTmp, 0);

            item.Value1Current = string.Format("{0:F1}℃", wData * 0.1);

            wTmp[0] = packet[0x0004];
            wTmp[1] = packet[0x0003];
            wData = BitConverter.ToInt16(wTmp, 0);

            item.Value2Current = string.Format("{0:F1}℃", wData * 0.1);

            // A raw -501 at this address means unused. The text then shows the unused resource and
            // the value is hidden. Any other value is shown scaled, without a fixed number of
            // decimals.
            wData = CalAddress.mGetConverterAddrToInt16(packet, 0x00EE);
            if (wData == -501)
            {
                res = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                res = string.Format("{0}℃", wData * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = res;

            wData = CalAddress.mGetConverterAddrToInt16(packet, 0x00ED);
            if (wData == -501)
            {
                res = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                res = string.Format("{0}℃", wData * 0.1);
                item.IsShowValue4 = true;
            }
            item.Value4Current = res;

            // Bit 0x02 of byte 0x5C sets the defrost indicator.
            item.IsDefrosting = (packet[0x005C] & 0x02) > 0 ? true : false;

            // Running and warning come from the controller's stored state, not from this packet.
            // Reaching this method marks the tile as connected.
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
            // Passes the run or stop choice to the manager's ChangeBit with fixed arguments 244
            // and 1, using "Run" and "Stop" as the labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the current local time as seven values starting at 246: hour, minute, second,
        /// weekday 0 to 6, day, month and the year minus 2000. When GetFC16Packet returns null,
        /// nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] packet;

            packet = GetFC16Packet(controller.ID, 246, new int[7]{now.Hour, now.Minute, now.Second,
                                                                      DayOfWeekToInt(now.DayOfWeek), now.Day, now.Month, now.Year - 2000});
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday maps to 0 and Saturday to 6. The default branch is never reached by any defined
        /// DayOfWeek value.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A connected controller adds two records and a disconnected one adds one. The ES01 record
        /// carries the measured value recent_data[55] and the setting recent_data[0], both scaled
        /// by 0.1 and formatted to one decimal. The EC08 record is always added, with "1" only when
        /// the controller is both connected and running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData data1 = new ICTData();
                data1.EQPCode = ICTData.EQPCODE.ES01;
                data1.EQPName = controller.Name;
                data1.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data1.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                data1.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Copies the stall type only when the key exists. InitAdditionalData seeds it with
                // "", so the key is normally present.
                if (controller.additional_List.ContainsKey("stall_type"))
                    data1.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data1);
            }

            ICTData data2 = new ICTData();
            data2.EQPCode = ICTData.EQPCODE.EC08;
            data2.EQPName = controller.Name;
            data2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data2.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            data2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                data2.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(data2);
        }

        /// <summary>
        /// Seeds "stall_type" with an empty string so that later reads and exports find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the given data. Any other key is stored with a null value. An
        /// existing key is overwritten and a new one is added.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object result = null;

            switch (key)
            {
                case "stall_type":
                    result = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = result;
            else
                controller.additional_List.Add(key, result);
        }

        /// <summary>
        /// Returns the stored stall type, which is null if null was stored. Any other key, or a
        /// missing key, returns an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return ((string)obj);
                }
            }

            return string.Empty;
        }
    }
}
