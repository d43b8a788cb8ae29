/*
 * Turns one controller model's raw status bytes and register writes into text, alarm lists, trend
 * statistics, printed pages, Excel columns and UI updates, all through the single shared instance
 * that Instance() returns. Status arrives as byte arrays: bytes 0x22–0x24 drive the running and
 * alarm checks, and bytes 37–38 carry the temperature shown on the controller item.
 * TrendDataLogging builds up one temperature slot in controller.loggingDataForStatus, and
 * SummaryTrendData turns that slot into a trend record, then clears the buffer and restarts the
 * logging time. ExcelPrintData draws a two-column block for the controller and moves the caller's
 * column cursor past it, so successive controllers sit side by side.
 */
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own: every method reads or writes the Controller,
    /// packet, worksheet or item passed in, so the one shared instance can serve every controller
    /// of this type.
    /// </summary>
    public class PT_UC2CycleSepV11 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Slots in controller.loggingDataForStatus.
        /// </summary>
        private enum LoggingItems
        {
            /// <summary>
            /// The only slot used, so TrendDataLogging and SummaryTrendData both work on
            /// loggingDataForStatus[0].
            /// </summary>
            _LOG_TEMPER1 = 0,
        }

        /// <summary>
        /// Volatile, so a thread that sees the first null check fail also sees a fully built
        /// instance.
        /// </summary>
        private static volatile PT_UC2CycleSepV11 _instance = null;
        private static object syncRoot = new Object();
        public static PT_UC2CycleSepV11 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both passed the outer test from each creating an instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2CycleSepV11();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds a log line for a register write; any address not listed falls through and returns
        /// an empty string. For example, address 200 with value 23.5 and unit "℃" gives
        /// "&lt;itemName&gt; &lt;changed text&gt; : 23.5℃".
        /// </summary>
        public string GetControllingString(Common.Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            String strLog = String.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 207:
                case 209:
                    strLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 206:
                    // This is exact double equality, so only a value that is exactly the double
                    // 1.9 selects the "unused" wording; any other value is printed with its unit.
                    if (value == 1.9)
                    {
                        strLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 208:
                    // Uses fixed literal text in place of the "changed" resource, and the value
                    // only chooses between the "natural" label (0) and the "heater" label (any
                    // non-zero value), so the number itself is never shown.
                    strLog = String.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 210:
                case 213:
                    // For 210 and 213, zero means "unused"; any other value is printed with its
                    // unit.
                    if (value == 0)
                    {
                        strLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 211:
                    // Zero shows a fixed literal label, and any other value shows the "interlock2"
                    // resource.
                    strLog = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "항상ON" : Res2Str("interlock2"));
                    break;
                case 212:
                    if (value == 0)
                    {
                        // Zero is reported as the fixed text "LP" rather than as a number.
                        strLog = String.Format("{0} 변경 : LP", itemName);
                    }
                    else
                    {
                        strLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }

            return strLog;
        }

        /// <summary>
        /// Refills the caller's dictionary from the two alarm bytes and returns how many alarms are
        /// set, or -1 if no dictionary is given. For example, data[0x24] = 0x05 adds keys 0 and 2
        /// and returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            ushort m_address;
            m_address = 0x24;
            // Each bit of byte 0x24 maps in order to keys 0–7.
            if ((data[m_address] & 0x01) > 0) items.Add(0, "Sensor 경보");      // 0
            if ((data[m_address] & 0x02) > 0) items.Add(1, "Fan 경보");         // 1
            if ((data[m_address] & 0x04) > 0) items.Add(2, "Comp1 경보");       // 2
            if ((data[m_address] & 0x08) > 0) items.Add(3, "Comp2 경보");       // 3
            if ((data[m_address] & 0x10) > 0) items.Add(4, "LP1 경보");         // 4
            if ((data[m_address] & 0x20) > 0) items.Add(5, "L2 경보");          // 5
            if ((data[m_address] & 0x40) > 0) items.Add(6, "제상히터 경보");    // 6
            if ((data[m_address] & 0x80) > 0) items.Add(7, "저온 경보");        // 7

            // Byte 0x23 adds only bit 0 as key 8 and bit 2 as key 9; its other bits add nothing
            // here.
            m_address = 0x23;
            if ((data[m_address] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));  // 8
            if ((data[m_address] & 0x04) > 0) items.Add(9, "히터OTC 경보");    // 9

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is bit 0 of byte 0x22 alone.
            if ((data[0x22] & 0x01) > 0) return true; else return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any non-zero bit in either alarm byte counts as a warning, including bits that
            // CheckWarningData does not list, so this can be true while that method returns 0.
            if ((data[0x24] > 0) || (data[0x23] > 0)) return true; else return false;
        }

        public void TrendDataLogging(Common.Controller controller)
        {
            // The raw reading is in tenths of a degree: 235 becomes 23.5.
            double temp = controller.recent_data[17] * 0.1;
            // The first sample seeds max, min and sum, so min and max never start from a default
            // 0.
            if (controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].count == 0)
            {
                controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].max = temp;
                controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].min = temp;
                controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].max) controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].max = temp;
                if (temp < controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].min) controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].min = temp;
                controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].sum += temp;
            }
            controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].count++;
        }

        /// <summary>
        /// Reduces the accumulated samples to max, average and min, each rounded to one decimal.
        /// For example, samples 23.5 and 24.1 give sum 47.6, count 2 and average 23.8.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double temp_max = 0;
            double temp_min = 0;
            double temp_avg = 0;

            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            // With no samples, no trend item is added and the returned items are empty, but the
            // buffer is still cleared below.
            if (controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].count > 0)
            {
                temp_max = controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].max;
                temp_max = Math.Round(temp_max, 1);
                temp_min = controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].min;
                temp_min = Math.Round(temp_min, 1);
                temp_avg = (double)controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].sum / controller.loggingDataForStatus[(int)LoggingItems._LOG_TEMPER1].count;
                temp_avg = Math.Round(temp_avg, 1);
                // The setpoint comes from recent_data[0], also in tenths of a degree.
                items.AddTrendItem((ushort)Common.Address.AD_SET_TEMPERATURE, temp_max, temp_avg, temp_min, (double)controller.recent_data[0] * 0.1, true);
            }

            // Clearing here and resetting the start time begins a new interval, so every call to
            // SummaryTrendData closes one logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Here datum is a column index, because EPPlus GetAddress takes row first. The block fills
        /// columns datum and datum+1, and datum moves on by 2 only when both calls succeed. Any
        /// exception leaves datum unchanged and returns false.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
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

        /// <summary>
        /// Both entries use register 200, and only the boolean tells the setting series from the
        /// measured one.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)Common.Address.AD_SET_TEMPERATURE, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)Common.Address.AD_SET_TEMPERATURE, false)
                )
            );

            return group;
        }

        /// <summary>
        /// Header layout: row 4 holds the merged controller name, row 5 the merged temperature
        /// label, and row 6 the setting and measure labels in columns datum and datum+1. Data rows
        /// then start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;

            int rowIndex = 0;
            string pos = String.Empty;

            //-- Write Controller Name
            rowIndex = datum + 1;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, rowIndex);
            ws.Cells[pos].Merge = true;

            SetExcelText(ws, pos, (float)10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowIndex = datum; rowIndex++;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                         5, rowIndex);
            ws.Cells[pos].Merge = true;

            SetExcelText(ws, pos, (float)10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            rowIndex = datum;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, rowIndex);
            SetExcelText(ws, pos, (float)10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // rowIndex holds a column number here, so this sets the width of column datum, and the
            // next width call sets column datum+1.
            ws.Column(rowIndex).Width = 6.63;

            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, pos, (float)10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63;

            //-- Set Line For Unit Name And Temperature
            rowIndex = datum + 1;
            // Draws a thin frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // both columns of the block.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, rowIndex),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            rowIndex = datum + 1;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                         5, rowIndex);

            ws.Cells[pos].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            rowIndex = datum; rowIndex++;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum,
                                                         6, rowIndex);

            ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum,
                                                         6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);

            // Draws a dotted right edge on column datum from row 6 to the last data row,
            // separating setting values from measured values.
            ws.Cells[pos].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Convert.ToChar gives the character with code datum+1, which converts back to the int
            // datum+1, the second column.
            rowIndex = Convert.ToChar(datum + 1);
            // Runs one fewer time than there are records, so the dotted separators cover rows 7 to
            // COUNT+5 and the last data row takes the frame's bottom edge instead.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                pos = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum,
                                                             i + 7, rowIndex);
                ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each set record as the guide value in column datum and the average in column
        /// datum+1, on row i+7. Records whose bSet is false leave their cells blank.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowIndex = 0;
            string pos = String.Empty;

            rowIndex = datum;
            rowIndex++;

            if (logValues.ContainsKey((ushort)Common.Address.AD_SET_TEMPERATURE))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue((ushort)Common.Address.AD_SET_TEMPERATURE, out items))
                {
                    if (items != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries. An exception from
                        // a shorter array is caught by ExcelPrintData, which then returns false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet == true)
                            {
                                pos = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, pos, (float)8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                                pos = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, rowIndex);
                                SetExcelText(ws, pos, (float)8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Publishes one trend series, the temperature, whose index 0 GetTrendDataItemAddress maps
        /// to register 200.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = (ushort)Common.Address._NO_ADDRESS;

            // Any index other than 0 returns _NO_ADDRESS (0xFFFF).
            if (index == 0) addr = (ushort)Common.Address.AD_SET_TEMPERATURE;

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

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Matches PrintLogData's layout of two 50-wide columns under a 100-wide header.
            return 100;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Stacks the name (30 high from y=70), the temperature label (20) and the setting and
            // measure labels (20), so the values start at y=140.
            int topOffset = 70;
            int length = GetPrintPageWidth();

            //-- Print Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, length, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 50), topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            PrintLogDataItem(g, (ushort)Common.Address.AD_SET_TEMPERATURE, logValues, leftOffset, topOffset, true, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a view that is ready
            // to use.
            BaseDetailView detailView = new DV_UC2CycleSepV11(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The item starts with the "temper" label and "-0℃" as its value text;
            // UpdateUIForControllerItem sets Value1Current from real data.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"),
                "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            Int16 temp;
            // The bytes are passed as [38, 37], so on a little-endian host packet[37] is the high
            // byte. For example, 0x00 and 0xEB give 235, shown as "23.5℃", and 0xFF and 0x9C give
            // -100, shown as "-10.0℃".
            temp = BitConverter.ToInt16(new byte[2] { packet[38], packet[37] }, 0);
            item.Value1Current = String.Format("{0:F1}℃", (double)temp * 0.1);
            // Running and warning flags are copied from the controller, not read from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared BaseFPPProcess instance, with the same
            // packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes through the protocol manager to the run/stop word at 215, passing 1, the
            // requested state and the "Run"/"Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)Common.Address.AD_RUN_STOP, 1, bRun,
                "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}

namespace Common
{
    /// <summary>
    /// Register addresses PT_UC2CycleSepV11 names as Common.Address: the set temperature (200, the
    /// trend key), the run/stop bit word (215, as the detail view's power button writes it) and the
    /// "no address" answer (0xFFFF, as the other handlers give for an unknown trend index).
    /// </summary>
    internal enum Address : ushort
    {
        AD_SET_TEMPERATURE = 200,
        AD_RUN_STOP = 215,
        _NO_ADDRESS = 0xFFFF,
    }
}
