/*
 * Handles one dual-channel temperature controller type: it decodes run and warning bits from a
 * register snapshot, gathers trend statistics for two channels, and renders them to Excel, print
 * and UI widgets. TrendDataLogging is called once per sample and fills two slots of
 * controller.loggingDataForStatus (slot 0 from recent_data[9], slot 1 from recent_data[10]).
 * SummaryTrendData later turns those slots into trend items keyed 209 and 210 and empties the
 * buffer. The Excel, print and template methods all use the same pair of keys. Each channel shows
 * a setting value next to a measured value.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Shared by callers through Instance(); it holds no per-controller state, so every controller
    /// of this type is handled by the same object.
    /// </summary>
    class PT_TIC2M_Dual_SV11 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile ensures that a thread reading a non-null reference in the unlocked first check
        /// also sees a fully constructed object.
        /// </summary>
        private static volatile PT_TIC2M_Dual_SV11 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists. The
        /// inner check stops a second thread that waited on the lock from building another
        /// instance.
        /// </summary>
        public static PT_TIC2M_Dual_SV11 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TIC2M_Dual_SV11();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Returns -1 when items is null; otherwise returns the number of recognised alarms. Only
        /// bits 0x01, 0x10 and 0x20 of the second byte of register 225 are mapped, to keys 0, 1 and
        /// 2; every other bit is ignored here.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // pos is the byte offset of register 225 inside data; the register's two bytes are at
            // pos and pos+1.
            int pos = Util.CalAddress.mGetConverterAddressPos(225);

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("whole_warning"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(1, Res2Str("control_sensor1"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(2, Res2Str("control_sensor2"));

            return items.Count();

        }
        /// <summary>
        /// Running means bit 0x01 of the second byte of register 224 is set; the first byte is not
        /// examined.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(224);

            return (data[pos + 1] & 0x01) > 0;
        }
        /// <summary>
        /// Tests both bytes of register 225 for any nonzero value. A second byte of 0x02 therefore
        /// counts as a warning even though CheckWarningData would return 0 items for it.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(225);
            return data[pos] > 0 || data[pos + 1] > 0;
        }

        /// <summary>
        /// Adds one sample to each of two running statistics, scaling the raw value by 0.1; for
        /// example, raw 253 becomes 25.3. The count field is what separates a fresh slot from one
        /// that already has data.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int idx = 0;
            double dVal = controller.recent_data[9] * 0.1;
            // For the first sample in a window, max, min and sum are seeded with the value itself,
            // so leftover or zero fields cannot win the min/max comparison.
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = dVal;
                controller.loggingDataForStatus[idx].min = dVal;
                controller.loggingDataForStatus[idx].sum = dVal;
            }
            else
            {
                if (dVal > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = dVal;
                if (dVal < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = dVal;

                controller.loggingDataForStatus[idx].sum += dVal;
            }

            // count increases in both branches, so sum/count in SummaryTrendData is the mean of
            // every sample since the last clear.
            controller.loggingDataForStatus[idx].count++;

            idx++;

            dVal = controller.recent_data[10] * 0.1;
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = dVal;
                controller.loggingDataForStatus[idx].min = dVal;
                controller.loggingDataForStatus[idx].sum = dVal;
            }
            else
            {
                if (dVal > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = dVal;
                if (dVal < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = dVal;

                controller.loggingDataForStatus[idx].sum += dVal;
            }

            controller.loggingDataForStatus[idx].count++;
        }
        /// <summary>
        /// Builds trend items from the accumulated statistics, rounding each value to one decimal.
        /// Example: samples 25.3, 25.6 and 25.8 give sum 76.7 and count 3, so avg is 25.5666,
        /// rounded to 25.6. A slot whose count is 0 adds no item, so calling this twice in a row
        /// gives an empty second result.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            int idx = 0;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is a separate current reading taken from recent_data[28],
                // scaled by 0.1 like the samples.
                items.AddTrendItem((UInt16)209, max, avg, min, controller.recent_data[28] * 0.1, true);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);
                // Same as above for the second channel, using recent_data[29].
                items.AddTrendItem((UInt16)210, max, avg, min, controller.recent_data[29] * 0.1, true);
            }

            // The buffer is cleared and the start time reset only after both slots have been read,
            // so the next window begins at this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;

        }

        /// <summary>
        /// Draws the header block and then the values, starting at column datum. datum is advanced
        /// by 2 only when both steps succeed. Any exception makes the method return false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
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
        /// Describes two groups, one per channel key (209, 210). Each group pairs a "setting" entry
        /// flagged true with a "measure" entry flagged false.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string strHeader = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(strHeader, new Common.ExcelDraw.ExcelTrenditems[] {
                        new Common.ExcelDraw.ExcelTrenditems(@"입구온도", new Common.ExcelDraw.ExcelTrenditem[]{new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 209, true),new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 209, false)}),
                        new Common.ExcelDraw.ExcelTrenditems(@"출구온도", new Common.ExcelDraw.ExcelTrenditem[]{new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 210, true),new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 210, false)})
                    }
                );
            return group;
        }



        /// <summary>
        /// Here datum is a column index: ExcelCellBase.GetAddress takes row before column, so nRow
        /// holds columns in this method. The block covers columns datum to datum+3. Row 4 holds the
        /// controller name, row 5 the two channel titles, row 6 the setting/measure headers, and
        /// rows 7 onward hold one record each.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int nRow = 0;
            string strAddress = string.Empty;

            nRow = datum + 3;
            // Merges row 4 across the four columns datum..datum+3 for the controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nRow = datum;
            nRow++;
            // nRow is datum+1 here, so the first channel title spans columns datum and datum+1 of
            // row 5.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper1"));

            // C# evaluates arguments left to right, so the two increments give columns datum+2 and
            // datum+3; with datum 10, nRow goes from 11 to 12 and then 13.
            strAddress = ExcelCellBase.GetAddress(5, ++nRow, 5, ++nRow);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper2"));

            nRow = datum;
            strAddress = ExcelCellBase.GetAddress(6, nRow);
            SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, which is why nRow is used here.
            ws.Column(nRow).Width = 6.63;

            strAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            strAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            strAddress = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            nRow = datum + 3;

            // The four corners are rows 4 and 6+DAILY_REPORT_TOTAL_RECORD_COUNT by columns datum
            // and datum+3. The last data row is 6+N because record i is written to row i+7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), ExcelBorderStyle.Thin);

            nRow = datum + 3;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            nRow += 3;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            // Covers columns datum+1..datum+2 from row 6 to the last data row. This makes the line
            // between each setting and measure column dotted.
            strAddress = ExcelCellBase.GetAddress(6, ++nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++nRow);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            nRow = datum;
            nRow++;
            // Runs after the dotted borders, so the thin right border of column datum+1 replaces
            // the dotted one and separates the two channels. Swapping the two steps would leave
            // this line dotted.
            strAddress = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nRow = datum + 3;
            // Dotted row separators stop one row short; the last data row keeps the thin outer
            // border drawn by SetBorderAround.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRow);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// For each record i whose bSet is true, writes guide to the first column and avg to the
        /// second at row i+7; unset records stay blank. The loop reads
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array must be at least that long.
        /// </summary>
        void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int nRow = 0;
            string strAddress = string.Empty;

            // nRow is the column for measured values, one to the right of the setting column
            // datum.
            nRow = datum;
            nRow++;

            if (logValues.ContainsKey(209))
            {
                Common.LogValue[] val = null;

                if (logValues.TryGetValue(209, out val) == true)
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet == true)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);

                                strAddress = ExcelCellBase.GetAddress(i + 7, nRow);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy, so moving it two columns right for the second channel does
            // not affect the caller.
            datum += 2;
            nRow = datum + 1;

            if (logValues.ContainsKey(210))
            {
                Common.LogValue[] val = null;

                if (logValues.TryGetValue(210, out val) == true)
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet == true)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);

                                strAddress = ExcelCellBase.GetAddress(i + 7, nRow);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// The label order matches GetTrendDataItemAddress: index 0 is 209 and index 1 is 210.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("입구온도");
            items.Add("출구온도");

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xFFFF.
            UInt16 nAddress = 0xFFFF;

            switch (index)
            {
                case 0:
                    nAddress = 209;//온도(입구)
                    break;
                case 1:
                    nAddress = 210;//온도(출구)
                    break;
            }

            return nAddress;
        }

        /// <summary>
        /// Formats the log text for a changed setting; an address not listed returns an empty
        /// string. For example, value 25.5 with unit "℃" gives "&lt;itemName&gt; &lt;changed&gt; :
        /// 25.5℃", using the default numeric formatting.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 228:
                case 229:
                case 239:
                case 240:
                case 241:
                case 242:
                case 255:
                case 256:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 231:
                case 233:
                case 234:
                case 235:
                    // For these addresses, 0 is reported with the "unused" text instead of a
                    // number.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236:
                    // This case returns only ON or OFF, with no item name.
                    if (value == 0)
                        str = "OFF";
                    else
                        str = "ON";
                    break;
                case 243:
                case 244:
                    // Zero maps to cooling; any other value maps to heating.
                    if (value == 0)
                        str = Res2Str("cooling");
                    else
                        str = Res2Str("heating");
                    break;
            }


            return str;
        }

        /// <summary>
        /// This handler supplies no polling packets of its own: count -1, data null, and
        /// CheckRecvData always false.
        /// </summary>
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
        #region  로그정보 인쇄
        public int GetPrintPageWidth()
        {
            // 200 equals the two 100-wide channel columns that PrintLogData draws.
            return 200;
        }

        /// <summary>
        /// Both columns are drawn from the same starting y, across the 200 units GetPrintPageWidth
        /// reports.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from y 70: a 30-high name row, a 20-high channel row, and a 20-high
            // setting/measure row, so data starts at 120.
            int yStartPos = 70, width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yStartPos, width, 30, mSFAlignmentCenter);
            yStartPos += 30;

            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset, yStartPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + 100, yStartPos, 100, 20, mSFAlignmentCenter);
            yStartPos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yStartPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yStartPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yStartPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yStartPos, 50, 20, mSFAlignmentCenter);
            yStartPos += 20;

            int startYPos = yStartPos;
            PrintLogDataItem(g, 209, logValues, leftOffset, yStartPos, true, PageNo);

            yStartPos = startYPos;
            PrintLogDataItem(g, 210, logValues, leftOffset + 100, yStartPos, true, PageNo);
        }
        #endregion  로그정보 인쇄
        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view whose UI
        /// is already set up.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_TIC2M_Dual_SV11(controller);
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Value fields start as "-/-" placeholders until UpdateUIForControllerItem fills them
            // from a packet.
            return (new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, $"입구온도/{Res2Str("setting")}", $"-/-", $"출구온도/{Res2Str("setting")}", $"-/-", "", "-", "", "", 2, false, false, false));
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads registers 209/228 and 210/229 as signed 16-bit values and scales them by 0.1. For
        /// example, raw 253 and 250 give "25.3/25.0℃", and raw -15 gives -1.5.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];

            /* 입구온도 */
            Int16 enter_temp = CalAddress.mGetConverterAddrToInt16(packet, 209);
            Int16 enter_temp_set = CalAddress.mGetConverterAddrToInt16(packet, 228);
            item.Value1Current = $"{(((double)enter_temp) * 0.1):F1}/{((double)enter_temp_set * 0.1):F1}℃";

            /* 출구온도 */
            enter_temp = CalAddress.mGetConverterAddrToInt16(packet, 210);
            enter_temp_set = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = $"{(((double)enter_temp) * 0.1):F1}/{((double)enter_temp_set * 0.1):F1}℃";

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set on every packet received. The no-reply case goes through
            // NoReplyForControllerItem instead.
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Rendering is handed to the floor-plan singleton, which receives the same packet.
            FPPProcess.FPP_TIC2M_Dual_V11.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Targets register 224, whose 0x01 bit CheckControllerIsRunning reads, with "Run" and
            // "Stop" as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)(224), 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing; no clock is written for this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
    }
}
