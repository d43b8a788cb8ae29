/*
 * Implements the process-protocol behaviour for one pump controller type, shared through a lazily
 * created singleton. It builds control-change messages, reads run and alarm bits from fixed byte
 * offsets of the raw data, and decodes big-endian temperature words for the list view.
 * TrendDataLogging is called once per sample and adds to controller.loggingDataForStatus[0].
 * SummaryTrendData then turns those totals into one trend entry at address 208 and clears them,
 * which opens a new logging window. The daily Excel sheet and the printed page both read the log
 * array stored under key 208 and show each record's guide and avg values side by side.
 */
using XControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 펌프 제어기, ProcessProtocol data class
    /// </summary>
    public class PT_PumpControllerV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes sure a thread that reads a non-null value in Instance() also sees the
        /// finished object, which the double-checked locking needs.
        /// </summary>
        private static volatile PT_PumpControllerV10 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// The outer null check skips the lock once the instance exists. The second check, made
        /// under syncRoot, stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_PumpControllerV10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_PumpControllerV10();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the message text for a write to the given register. For addresses 200–202, 204
        /// and 205 it shows the new value and its unit, for example item "X", value 5 and unit "℃"
        /// give "X &lt;changed text&gt; : 5℃". Address 203 picks one of two resource strings
        /// depending on whether value is zero. Any other address returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string cs = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                    cs = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                    cs = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("a_cp") : Res2Str("b_cp")));
                    break;
            }

            return cs;
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise items is cleared first, so it holds only the
        /// current alarms and the fixed keys 0–3 can never clash. It gets one entry for each set
        /// bit among the low four bits of byte 18. For example, 0x05 adds keys 0 and 2 and returns
        /// 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();

            ushort alarm_data_address = 18;

            if ((data[alarm_data_address] & 0x01) > 0) items.Add(0, "펌프경보");
            if ((data[alarm_data_address] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[alarm_data_address] & 0x04) > 0) items.Add(2, "물흐름");
            if ((data[alarm_data_address] & 0x08) > 0) items.Add(3, Res2Str("sensor_alarm"));

            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of byte 16 is set.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[16] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any non-zero byte 18 counts as a warning, including bits above 0x08. Those bits produce
        /// no entry in CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[18] > 0) //Alarm 1, 2, 3, 4, E
                return true;
            else
                return false;
        }

        /// <summary>
        /// The raw word is scaled by 0.1, so 253 becomes 25.3. When count is 0, the sample seeds
        /// max, min and sum, so values left from an earlier window are never compared. count is
        /// incremented last; SummaryTrendData divides by it.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[8] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Rounds max, min and the mean to one decimal, for example sum 75.9 over count 3 gives avg
        /// 25.3. It adds them at address 208 together with the current value recent_data[0] × 0.1.
        /// With no samples no item is added, which avoids dividing by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems tli = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                tli.AddTrendItem(208, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the window start reset whether or not any samples existed,
            // so every call ends the current window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        // 데일리 레포팅
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception while drawing is swallowed and returned as false. In that case datum
            // is not advanced, so the caller's position stays where it was.
            try
            {
                ExcelBaseLayoutForDWPumpControllerDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDWPumpControllerDaily(worksheet, datum, log);

                // Each controller takes two sheet columns (datum and datum + 1), so the next
                // controller starts two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        // 트랜드 템플릿 헬퍼
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both series read address 208 and differ only in their boolean flag: true for the
            // setting series, false for the measured one.
            ExcelTrendGroup etGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
                                                     { new ExcelTrenditems(Res2Str("temper"),
                                                                           new ExcelTrenditem[]
                                                                           {
                                                                               new ExcelTrenditem(Res2Str("setting"), 208, true),
                                                                               new ExcelTrenditem(Res2Str("measure"), 208, false)
                                                                           })
                                                     });

            return etGroup;
        }

        /// <summary>
        /// EPPlus's GetAddress takes the row first, then the column. So the fixed numbers here (4,
        /// 5, 6, then 7 onward) are sheet rows, and datum and the variable named row are columns.
        /// The block is therefore a vertical strip two columns wide.
        /// </summary>
        private void ExcelBaseLayoutForDWPumpControllerDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col, row;
            string range = string.Empty;

            col = 4;
            row = datum + 1; // 2019-06-27 행 변경
            // Row 4 is merged across the controller's two columns to hold its name.
            range = ExcelCellBase.GetAddress(col, datum, col, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 2019-06-27 행 변경 단락
            row = datum;

            row++;
            // Row 5 is merged across both columns for the temperature label.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum;

            // Row 6 holds the "setting" label in column datum and the "measure" label in column
            // datum + 1.
            range = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, range, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            range = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, range, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;
            // 2019-06-27 행 변경 단락

            // Table border
            row = datum + 1; // 2019-06-27 행 변경
            // A thin outer border frames rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across both
            // columns, covering the headers and every record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // 2019-06-27 행 변경 단락
            row = datum + 1;
            // Row 5 gets thin top and bottom lines across both columns.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            // A thin line under row 6 separates the labels from the record rows.
            range = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the first column, from row 6 to the last record row, divides
            // the setting values from the measured ones.
            range = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char holds code datum + 1 and widens back to that int when passed as
            // GetAddress's column, so each range spans columns datum to datum + 1.
            char ch = Convert.ToChar(datum + 1);
            // The loop runs one time fewer than the record count, so the last record row (6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT) gets no dotted line; the thin outer border already
            // closes it.
            for (int row2 = 0; row2 < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; row2++)
            {
                range = ExcelCellBase.GetAddress(row2 + 7, datum, row2 + 7, ch);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            // 2019-06-27 행 변경 단락
        }

        /// <summary>
        /// Record j goes into sheet row j + 7. Its guide value goes in column datum and its avg in
        /// column datum + 1, since row holds datum + 1 here. Records whose bSet is false are left
        /// blank. The loop reads indices 0 to DAILY_REPORT_TOTAL_RECORD_COUNT − 1, so the array
        /// must be at least that long.
        /// </summary>
        private void ExcelPrintDataForDWPumpControllerDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col, row;
            string range = string.Empty;

            row = datum;
            row++;

            if (logValues.ContainsKey(208))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(208, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                range = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, range, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].guide);
                                range = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, range, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exactly one trend item, temperature, is listed. GetTrendDataItemAddress maps its index 0
        /// to address 208.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for every index other than 0.
            ushort addr = 65535;

            if (index == 0) addr = 208;
            return addr;
        }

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

        /// <summary>
        /// Draws one controller's column: the name, the temperature label, the two sub-headers, and
        /// then contentCount rows, each 20 units high. Each row has a setting cell 50 wide and a
        /// measured cell beside it.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int curHeight = 70;
            int pageWidth = GetPrintPageWidth();

            int contentCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page check compares the 1-based page number, so it has to run before the
            // decrement below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) contentCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // A page number of N reads values from index (N − 1) ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 2 starts at
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. A page of 0 is used as is and starts at the
            // first record.
            if (PageNo != 0) // 지정된 페이지만 출력
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curHeight, pageWidth, 30, mSFAlignmentCenter);
            curHeight += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, curHeight, 100, 20, mSFAlignmentCenter);
            curHeight += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, curHeight, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, curHeight, 50, 20, mSFAlignmentCenter);
            curHeight += 20;

            if (logValues.ContainsKey(208))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(208, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < contentCount; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, curHeight, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, curHeight, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records that are not set still get empty boxes, so the grid
                                // stays aligned with the other columns.
                                g.DrawRectangle(Pens.Black, leftOffset, curHeight, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, curHeight, 50, 20);
                            }
                            curHeight += 20;
                        }
                    }
                }
            }
            else
            {
                // With no data under 208, an empty grid of the same height is drawn.
                for (int j = 0; j < contentCount; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, curHeight, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, curHeight, 50, 20);
                    curHeight += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so the caller gets a view that is
            // already built.
            BaseDetailView bdv = new DV_PumpControllerV10(controller, controller.Name);
            bdv.InitializeUI();

            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The placeholder text is shown until the first packet arrives, and then
            // UpdateUIForControllerItem replaces it.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                                          Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                                                                          "", "",
                                                                          "", "",
                                                                          "", "", 1, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each temperature is a signed 16-bit word stored high byte first. The bytes are
            // swapped into the buffer so BitConverter, on a little-endian host, reads the right
            // value. For example, bytes 0x00 and 0xFD give 253, shown as "25.3℃"; 0xFF and 0x9C
            // give −100, shown as "-10.0℃".
            byte[] _2byte = new byte[2];
            short ac;

            _2byte[0] = packet[20];
            _2byte[1] = packet[19];
            ac = BitConverter.ToInt16(_2byte, 0);

            item.Value1Current = string.Format("{0:F1}℃ / ", ac * 0.1);

            _2byte[0] = packet[4];
            _2byte[1] = packet[3];
            ac = BitConverter.ToInt16(_2byte, 0);

            item.Value1Current += string.Format("{0:F1}℃", ac * 0.1);

            // Bit 1 of byte 16 is the defrost flag. Bit 0 of the same byte is the running bit read
            // by CheckControllerIsRunning.
            item.IsDefrosting = (packet[16] & 0x02) > 0;

            // Running and warning are copied from the controller's stored state, not decoded again
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared process object, with no handling
            // specific to this controller type.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // The shared manager is asked to change a bit at address 206. It passes 1 and bRun,
            // with "Run" and "Stop" as the two state labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 206, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
