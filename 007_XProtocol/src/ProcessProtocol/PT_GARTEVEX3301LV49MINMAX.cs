/*
 * Decodes raw status packets from one controller model into alarm lists, run and warning flags,
 * dashboard values and readable change-log lines, and keeps a single temperature trend. Each poll,
 * TrendDataLogging folds the scaled reading into loggingDataForStatus[0]. SummaryTrendData later
 * turns that buffer into one max, average and min record under address 217 and clears it. Excel
 * export and page printing then read the LogValue arrays stored under that same key, laying out a
 * two-column "setting / measure" block for each controller. The polling and receive hooks return
 * -1, null and false, and one shared instance is handed out through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Windows.Controls;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Common;
using Common.ExcelDraw;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Printing;
using System.Windows.Interop;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Packet offsets used here are fixed byte positions: 34 holds run and defrost bits, 35 and 36
    /// hold alarm bits, 37-38 and 3-4 hold 16-bit values. Callers must pass packets long enough to
    /// reach them.
    /// </summary>
    public class PT_GARTEVEX3301LV49MINMAX : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread checking _instance outside the lock sees either null or
        /// a fully constructed object.
        /// </summary>
        private static volatile PT_GARTEVEX3301LV49MINMAX _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static PT_GARTEVEX3301LV49MINMAX Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV49MINMAX();
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a write to a setting address; any address not listed below
        /// yields an empty string. Example: address 205 with value 0 gives "item changed : unused",
        /// while value 4.5 with unit ℃ gives "item changed : 4.5℃" (the words come from Res2Str).
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                    {
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // For these three addresses a value of zero means the setting is switched off, so
                // the text "unused" replaces the number.
                case 205:
                case 206:
                case 210:
                    {
                        if (value == 0)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 208:
                    {
                        // Address 208 is a two-state choice: 0 is logged as "natural", and every
                        // other value as "heater".
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
                        break;
                    }
                case 211:
                    {
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                        break;
                    }
                case 212:
                    {
                        // Zero on address 212 is logged as the literal text LP rather than as a
                        // number with a unit.
                        if (value == 0)
                            log = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else
                            log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 214:
                    {
                        // For address 214 the off marker is 0.1, not zero. The test is an exact
                        // double comparison, so only a value equal to the literal 0.1 is shown as
                        // unused.
                        if (value == 0.1)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
            }

            return log;
        }

        /// <summary>
        /// Rebuilds items from scratch on every call and returns how many alarms are set, or -1
        /// when items is null. Keys 0-4 come from bits 0, 4, 5, 6 and 7 of byte 36, and keys 5-6
        /// from bits 4 and 7 of byte 35. Example: byte 36 = 0x30 sets bits 4 and 5, so keys 1 and 2
        /// are added and the method returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            ushort address1 = 36; //sensor alarm 127
            if ((data[address1] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));
            if ((data[address1] & (0x01 << 4)) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[address1] & (0x01 << 5)) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[address1] & (0x01 << 6)) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[address1] & (0x01 << 7)) > 0)
                items.Add(4, Res2Str("fan_alarm"));

            address1 = 35; // pressure alarm 125
            if ((data[address1] & (0x01 << 4)) > 0)
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[address1] & (0x01 << 7)) > 0)
                items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of byte 34 decides the running state; the other bits in that byte are ignored
        /// here.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if (((int)data[34] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero bit in either byte counts as a warning, including bits that CheckWarningData
        /// does not map to an item (for example bits 1-3 of byte 36). So this can return true while
        /// the item list stays empty.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0) // 오류 125번지, 127번지
                return true;
            else
                return false;
        }

        /// <summary>
        /// Takes one reading per call, recent_data[17] scaled by 0.1. The first sample after a
        /// clear seeds max, min and sum, and later samples widen the range and add to the sum.
        /// Example: raw 50 then 52 gives max 5.2, min 5.0, sum 10.2, count 2.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            //현재온도 1개의 로그항목이 있음
            double value = controller.recent_data[17]*0.1;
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
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the buffer into one trend item under address 217 with max, average and min each
        /// rounded to one decimal. recent_data[0] scaled by 0.1 is passed along with them. With sum
        /// 10.2 and count 2 the average is 5.1. When count is zero no item is added, but the buffer
        /// is still cleared.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLogs = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                trendLogs.AddTrendItem((ushort)217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing and restarting the interval timestamp happen on every call, so each summary
            // covers only the samples taken since the previous summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLogs;
        }

        /// <summary>
        /// Draws the header, then the values, starting at column datum. On success it moves datum
        /// two columns right, one for setting and one for measure, so the next controller's block
        /// sits beside this one. If either step throws, the method returns false and leaves datum
        /// unchanged.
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
        /// Describes one temperature group with two columns that both read address 217; the
        /// true/false flag tells the setting column from the measured column.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {
                        new ExcelTrenditem(Res2Str("setting"), (ushort)217, true),
                        new ExcelTrenditem(Res2Str("measure"),(ushort)217, false)}),
            });

            return trendGroup;
        }

        /// <summary>
        /// Fills rows 4 to 6 with the header and borders the data rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, all over columns datum and datum + 1. Example: with
        /// datum 3, the controller name is merged across C4:D4 and the setting and measure labels
        /// land in C6 and D6.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int column;
            string address = string.Empty;

            //controller name, group 1
            column = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //group 2-1, 2-2
            column = datum;
            column++;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            column = datum;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column + 1).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, column += 1);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column + 1).Width = 6.63;

            //setting outer border of area 
            column = datum + 1;
            // The outer thin frame runs from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column), ExcelBorderStyle.Thin);

            //setting inner border of area 
            column = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            column = datum;
            column++;
            address = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // A dotted right border on the datum column, from row 6 to the last data row, splits
            // the setting column from the measure column.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar followed by the implicit widening back to int gives the same number,
            // datum + 1.
            column = Convert.ToChar(datum + 1);
            //from 4th to 27th group 2-3,4 ~ 2-51,52
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(j + 7, datum, j + 7, column);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record j into row j + 7: guide goes in column datum and avg in column datum + 1.
        /// Records whose bSet is false leave both cells blank. The array under key 217 must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int column;
            string address = string.Empty;

            column = datum;
            column++;

            // for setting
            if (logValues.ContainsKey((ushort)217))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)217, out value))
                {
                    if (value != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (value[j].bSet)
                            {
                                address = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
                                address = ExcelCellBase.GetAddress(j + 7, column);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
                            }
                        }
                    }
                }
            }
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 is the only valid trend index and maps to 217; any other index returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            if (index == 0) address = 217;
            return address;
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

        /// <summary>
        /// Equals the two 50-wide columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Page numbers are treated as 1-based, and page 0 is handled like page 1. The final page
        /// prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the usual count. Record
        /// index is i + (PageNo - 1) * DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 2 starts at
        /// record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int reportCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                reportCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            // The vertical layout starts at 70 and stacks a 30-high name row, a 20-high group row
            // and a 20-high column-label row, followed by 20-high data rows.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey((ushort)217))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)217, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs here, so the view is returned ready to show.
            DetailView.BaseDetailView dv = new DetailView.DV_GARTEVEX3301LV49MINMAX(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("temper"), "℃", Res2Str("setting"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values are 16-bit big-endian in the packet, so the two bytes are swapped before
        /// BitConverter reads them on a little-endian machine. Example: packet[37]=0x00 and
        /// packet[38]=0xFA give 250, shown as 25.0℃; 0xFF and 0x9C give -100, shown as -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tmp = new byte[2];
            short value16;
            string sValue = string.Empty;

            tmp[0] = packet[38];
            tmp[1] = packet[37];
            value16 = BitConverter.ToInt16(tmp, 0);

            item.Value1Current = string.Format("{0:F1}℃ ", value16 * 0.1);

            tmp[0] = packet[4];
            tmp[1] = packet[3];
            value16 = (short)BitConverter.ToInt16(tmp, 0);
            item.Value2Current = string.Format("{0:F1}℃", value16 * 0.1);

            // Settings 206 and 205 follow the same rule as in GetControllingString. A value of
            // zero, and here also any negative value, is shown as "unused", and that value field
            // is hidden.
            value16 = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (value16 > 0)
                sValue = string.Format("{0:F1}℃", value16 * 0.1);
            else
                sValue = Res2Str("unused");

            if (sValue == Res2Str("unused"))
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            item.Value3Current = sValue;

            value16 = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (value16 > 0)
                sValue = string.Format("{0:F1}℃", value16 * 0.1);
            else
                sValue = Res2Str("unused");

            if (sValue == Res2Str("unused"))
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            item.Value4Current = sValue;


            // Bit 1 of byte 34 is the defrost flag, next to bit 0, the run flag.
            item.IsDefrosting = ((packet[34] & 0x02) > 0);
            // Running and warning states are copied from the controller object rather than decoded
            // again from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan panels for this model are updated by the shared base process with no
        /// model-specific decoding.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent as one bit change on address 215. bRun chooses the state, and
            // "Run" and "Stop" are the labels passed with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)215, 1, bRun, "Run", "Stop");

        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
