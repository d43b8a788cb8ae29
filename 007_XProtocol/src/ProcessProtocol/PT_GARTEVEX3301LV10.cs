/*
 * Handles one controller type as a lazily created singleton. It reads raw packet bytes for run,
 * warning and alarm state and for the temperature shown in the controller list. It accumulates
 * temperature statistics from controller.recent_data and reduces them into trend log items. Daily
 * logs are laid out as two-column Excel blocks and printed pages. One log address, (12 * 16) + 25
 * = 217, ties the trend summary, export template, trend item lookup, Excel output and print
 * together. Setting writes are turned into change messages by register address, and polling and
 * receive checks report that they are not used.
 */
using Common;
using Common.ExcelDraw;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301LV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null value in the unlocked check also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_GARTEVEX3301LV10 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null check skips the lock once the instance exists,
        /// and the inner check stops two threads that both passed the outer check from each
        /// creating one.
        /// </summary>
        public static PT_GARTEVEX3301LV10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV10();
                }
            }

            return _instance;
        }

        #region PrivateMethod\

        /// <summary>
        /// Builds the change message for a setting write, chosen by register address; any address
        /// not listed here, and some values, leave the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string retStr = string.Empty;

            switch (address)
            {
                // These addresses always print the raw value followed by the caller's unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 210:
                    retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 205:
                case 206:
                    // Rounding happens before the threshold test, so it decides the case; for
                    // example 1.904 becomes 1.9, which is not greater than 1.9 and is reported as
                    // unused under the first protocol key.
                    value = Math.Round(value, 2);
                    // The "in use" threshold depends on ProtocolKey: greater than 1.9 for one key,
                    // greater than 0 for the other, greater than 0.4 for every other key; at or
                    // below it, fixed "unused" text is produced instead of the value.
                    if (controller.ProtocolKey == "UCSS3301LINTV100001")
                    {
                        if (value > 1.9)
                            retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                        else
                            retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    }
                    else if (controller.ProtocolKey == "UCSS3301LINTV240002")
                    {
                        if ((value > 0))
                            retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                        else
                            retStr = $"{itemName} 변경 : 사용안함 변경 : ";
                    }
                    else
                    {
                        if (value > 0.4)
                            retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                        else
                            retStr = $"{itemName} 변경 : 사용안함 변경 : ";
                    }
                    break;
                // Values of 1 or less are reported with the fixed "unused" text rather than a
                // number.
                case 207:
                    if (value > 1)
                        retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    else
                        retStr = $"{itemName} 변경 : 사용안함 변경 : ";
                    break;
                // Two-state setting: exactly 0 selects the first label and any other value the
                // second.
                case 208:
                    retStr = $"{itemName} 변경 : {(value == 0 ? Res2Str("natural") : Res2Str("heater"))}";
                    break;
                case 209:
                    retStr = $"{itemName} 변경 : {(value == 0 ? "제상중" : "온도표시")}";
                    break;
                case 211:
                    retStr = $"{itemName} 변경 : {(value == 0 ? "계속" : Res2Str("interlock2"))}";
                    break;
                // Zero is reported as unused; any other value is printed followed by a fixed unit
                // literal.
                case 212:
                    if (value == 0)
                        retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        retStr = $"{itemName} 변경 : {value} 분";
                    break;
                // Only 0, 1 and 2 have a label; any other value leaves retStr empty.
                case 213:
                    if (value == 0)
                    {
                        retStr = $"{itemName} 변경 : 제상입력";
                    }
                    else if (value == 1)
                    {
                        retStr = $"{itemName} 변경 : 제상주기";
                    }
                    else if (value == 2)
                    {
                        retStr = $"{itemName} 변경 : 콤프적산";
                    }
                    break;
            }

            return retStr;
        }

        /// <summary>
        /// Rebuilds the alarm list from byte 36: bits 0x01, 0x02, 0x04, 0x10 and 0x20 map to keys 0
        /// to 4, and other bits are ignored. For example 0x21 adds keys 0 and 4 and returns 2. A
        /// null list returns -1.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps each Add from hitting a key left over from the previous call.
            items.Clear();
            UInt16 alarmStart = 36;

            if ((data[alarmStart] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));
            if ((data[alarmStart] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[alarmStart] & 0x04) > 0)
                items.Add(2, Res2Str("hp_alarm"));
            if ((data[alarmStart] & 0x10) > 0)
                items.Add(3, Res2Str("alarm_low_temper"));
            if ((data[alarmStart] & 0x20) > 0)
                items.Add(4, Res2Str("alarm_high_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 34 alone.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[34] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero bit in byte 35 or 36 counts, so this can be true while CheckWarningData,
        /// which only reads five bits of byte 36, returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one temperature sample to loggingDataForStatus[0]; SummaryTrendData later reduces
        /// these running values and clears them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Element 17 of recent_data scaled by 0.1; for example a raw 245 gives 24.5.
            double current = controller.recent_data[(8 * 2) + 1] * 0.1;

            // The first sample after a clear seeds max, min and sum, so the earlier values never
            // take part in the comparison.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = current;
                controller.loggingDataForStatus[0].min = current;
                controller.loggingDataForStatus[0].sum = current;
            }
            else
            {
                if (current > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = current;

                if (current < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = current;

                controller.loggingDataForStatus[0].sum += current;
            }
            // Count rises in both branches, so it always equals the number of samples added to
            // sum.
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Turns the accumulated samples into at most one trend item, then clears the buffer and
        /// restarts the logging time whether or not an item was added.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;
            TrendLogItems tli = new TrendLogItems(controller);

            // With no samples, no item is added and the division below is skipped.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // For example sum 72.3 over count 3 gives 24.1 after rounding to one decimal.
                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // Key 217 is the same address that GetTrendDataItemAddress, ExcelExportTemplate
                // and the two report writers use.
                tli.AddTrendItem((12 * 16) + 25, maxValue, avgValue, minValue, controller.recent_data[0 * 2] * 0.1, true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tli;
        }

        /// <summary>
        /// Draws the layout, then the values, into columns datum and datum + 1, then moves datum
        /// two columns right for the next block. Any exception returns false before datum is
        /// advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// One group with two items on address 217; the boolean is true for the setting column and
        /// false for the measured column.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[] {
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), (12 * 16) + 25, true), new ExcelTrenditem(Res2Str("measure"), (12 * 16) + 25, false) })
                });

            return trendGroup;
        }

        /// <summary>
        /// Lays out one block: row 4 holds the merged controller name and row 5 the merged item
        /// title, each spanning columns datum and datum + 1. Row 6 holds the two column heads, and
        /// data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;

            int colnum, rownum;
            string targetCellString = string.Empty;

            colnum = datum + 1;
            targetCellString = ExcelCellBase.GetAddress(4, datum, 4, colnum);
            ws.Cells[targetCellString].Merge = true;
            SetExcelText(ws, targetCellString, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            colnum = datum;
            colnum = colnum + 1;
            targetCellString = ExcelCellBase.GetAddress(5, datum, 5, colnum);
            ws.Cells[targetCellString].Merge = true;
            SetExcelText(ws, targetCellString, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            colnum = datum;
            targetCellString = ExcelCellBase.GetAddress(6, colnum);
            SetExcelText(ws, targetCellString, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(colnum + 1).Width = 6.63;

            targetCellString = ExcelCellBase.GetAddress(6, colnum = colnum + 1);
            SetExcelText(ws, targetCellString, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(colnum + 1).Width = 6.63;

            rownum = datum + 1;

            // Passes the four corner cells of the whole block, rows 4 to the last data row, so it
            // gets one thin outer border.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, rownum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rownum),
                ExcelBorderStyle.Thin);

            rownum = datum + 1;
            targetCellString = ExcelCellBase.GetAddress(5,
                datum,
                5,
                rownum);
            ws.Cells[targetCellString].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[targetCellString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rownum = datum;
            rownum = rownum + 1;

            targetCellString = ExcelCellBase.GetAddress(6,
                datum,
                6,
                rownum);
            ws.Cells[targetCellString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            targetCellString = ExcelCellBase.GetAddress(6,
                datum,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
                datum);
            // A dotted right edge on the first column from row 6 down separates the two columns.
            ws.Cells[targetCellString].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            char i;
            // The char holds the code datum + 1, and that numeric value is what reaches GetAddress
            // as the end column.
            i = Convert.ToChar(datum + 1);
            // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, putting dotted lines under rows 7 to
            // 5 + the count; the last data row's bottom is left to the thin outer border.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                targetCellString = ExcelCellBase.GetAddress(index + 7,
                    datum,
                    index + 7,
                    i);
                ws.Cells[targetCellString].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each set slot's guide value into column datum and its avg into datum + 1 on row
        /// index + 7. Unset slots stay blank. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rownum;
            string targetCellString = string.Empty;

            rownum = datum;
            rownum = rownum + 1;

            // When address 217 has no log entry or a null array, the data cells are left empty.
            if (logValues.ContainsKey((12 * 16) + 25))
            {
                LogValue[] value = null;

                if (logValues.TryGetValue((12 * 16) + 25, out value))
                {
                    if (value != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (value[index].bSet == true)
                            {
                                targetCellString = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, targetCellString, 8f, String.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[index].guide);

                                targetCellString = ExcelCellBase.GetAddress(index + 7, rownum);
                                SetExcelText(ws, targetCellString, 8f, String.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[index].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only one trend item exists; its index 0 matches the only index GetTrendDataItemAddress
        /// resolves.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 returns ushort.MaxValue.
            ushort addr = ushort.MaxValue;
            if (index == 0)
                addr = (12 * 16) + 25;

            return addr;
        }

        /// <summary>
        /// This controller type has no polling data, so the polling members return -1 and null, and
        /// CheckRecvData returns false.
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
            // Matches the two 50-unit columns drawn in PrintLogData.
            return 100;
        }

        /// <summary>
        /// Draws one page starting 70 units down: the name takes 30 units, the title 20 and the
        /// column heads 20, then listCount rows of 20. PageNo is 1-based, and page n reads slots
        /// starting at (n - 1) * DAILY_REPORT_RECORD_COUNT_PER_PAGE. Page 0 also starts at slot 0.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int upOffset = 70, listCount;
            const int ROW_HEIGHT = 20;
            int pageWidth = this.GetPrintPageWidth();

            listCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Compared before the decrement below, so the final-page count is chosen by the
            // 1-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                listCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, upOffset, pageWidth, 30, mSFAlignmentCenter);

            upOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, upOffset, 100, 20, mSFAlignmentCenter);

            upOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, upOffset, 50, ROW_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, upOffset, 50, ROW_HEIGHT, mSFAlignmentCenter);

            upOffset += ROW_HEIGHT;
            if (logValues.ContainsKey((12 * 16) + 25))
            {
                LogValue[] value = null;

                if (logValues.TryGetValue((12 * 16) + 25, out value))
                {
                    if (value != null)
                    {
                        for (int index = 0; index < listCount; index++)
                        {
                            // Unset slots still get empty boxes so the grid keeps its rows.
                            if (value[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(value[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, upOffset, 50, ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(value[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, upOffset, 50, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, upOffset, 50, ROW_HEIGHT);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, upOffset, 50, ROW_HEIGHT);
                            }

                            upOffset += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                // With no entry for address 217, an empty grid of listCount rows is drawn instead.
                for (int index = 0; index < listCount; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, upOffset, 50, ROW_HEIGHT);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, upOffset, 50, ROW_HEIGHT);

                    upOffset += ROW_HEIGHT;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called here, so callers receive a view that is already built.
            BaseDetailView dv = new DV_GARTEVEX3301LV10(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder values shown until the first packet arrives and
            // UpdateUIForControllerItem replaces Value1Current.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"),
                "-0℃", "", "", "", "", "", "", 1, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 val;

            // Temperature is a signed 16-bit value with byte 37 as the high byte and byte 38 as
            // the low byte; on a little-endian host BitConverter reads the reversed pair that way.
            // For example 0x00 0xF5 gives 245, shown as "24.5℃", and 0xFF 0xEC gives -20, shown as
            // "-2.0℃".
            val = System.BitConverter.ToInt16(new byte[] { packet[38], packet[37] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            // Run and warning flags come from the controller's stored state, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handled by the shared BaseFPPProcess singleton.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop go through XProtocolManager.ChangeBit at address 215, with the
            // localized run-handling label and the "Run" and "Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Has no body, so setting the clock does nothing for this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {

        }

        #endregion
    }
}
