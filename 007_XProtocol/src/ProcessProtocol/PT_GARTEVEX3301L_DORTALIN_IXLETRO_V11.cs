/*
 * Handles one controller type. It formats setting-change messages and decodes alarm, run and
 * defrost bits from raw status bytes. It also turns packet words into list-view text and lays out
 * the daily report for register 217 in Excel and on printed pages. One shared instance is built
 * lazily behind a lock. Trend values build up in `controller.loggingDataForStatus[0]` through
 * repeated `TrendDataLogging` calls until `SummaryTrendData` reports them and clears the buffer.
 * `ExcelPrintData` draws the layout, then the data, then moves `datum` two columns right for the
 * next controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using Common.ExcelDraw;

using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using HVACControlLibrary;

namespace XProtocol.ProcessProtocol
{
    class PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton
        /// <summary>
        /// Declared volatile so that a thread which finds `_instance` non-null in the unlocked
        /// check also sees a fully constructed object.
        /// </summary>
        static volatile PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11 _instance = null;
        static object syncRoot = new Object();
        /// <summary>
        /// Uses double-checked locking. The outer check skips the lock once the instance exists,
        /// and the inner check stops two threads that both passed the outer check from each
        /// creating an instance.
        /// </summary>
        public static PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11();
                }
            }
            return _instance;
        }
        #endregion

        #region public functions
        /// <summary>
        /// Builds the log text for a changed setting from the register address. Most addresses
        /// print the value with its unit, and some print a word in place of special values. Any
        /// address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strReturn = string.Empty;

            switch (address)
            {
                case 200: // LC # 143
                case 201: // LC # 62
                case 202: // AA # 1645
                case 203: // AA # 1841
                case 204: // AA # 259
                case 209: // LC # 4102
                case 210: // LC # 4185
                    strReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                case 205: // LC # 223
                case 206: // LC # 254
                    // The value is rounded to two decimals before the test. For example, 1.904
                    // becomes 1.9 and shows "unused", while 1.906 becomes 1.91 and is printed.
                    value = Math.Round(value, 2);
                    if (value > 1.9)
                        strReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    else
                        strReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    break;

                case 208: // LC # 3
                    // Zero shows "natural", and any non-zero value shows "heater".
                    strReturn = $"{itemName} {Res2Str("changed")} : {(value == 0 ? Res2Str("natural") : Res2Str("heater"))}";
                    break;

                case 211: // LC # 27
                    strReturn = $"{itemName} {Res2Str("changed")} : {(value == 0 ? Res2Str("manual") : Res2Str("auto"))}";
                    break;

                // Zero prints the literal text LP instead of a number.
                case 212: // LC # 2043  
                    if (value == 0)
                        strReturn = $"{itemName} {Res2Str("changed")} : LP";
                    else
                        strReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                case 214: // LC # 103
                    strReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // Zero means the item is reported as unused.
                case 223: // LC # 1843
                case 224: // LC # 1845
                    if (value == 0)
                        strReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        strReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Returns -1 when `items` is null. Otherwise it clears `items`, adds one entry per set
        /// alarm bit and returns how many were added. Keys 0 to 6 are fixed per bit, and the clear
        /// beforehand keeps `Add` from meeting a duplicate key. `data` must hold at least 37 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // ±×·ìÀÌ ´Ù¸£°í item index°¡ °ãÄ£´Ù.
            ushort address = 36;
            // AA # 1600 - Sensor Alarm
            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            // AA # 1640 - Low Tmp alarm
            if ((data[address] & 0x10) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            // AA # 1632 - High Tmp alarm
            if ((data[address] & 0x20) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            // AA # 1152 - Compressor Alarm
            if ((data[address] & 0x40) > 0) items.Add(3, Res2Str("alarm_comp"));
            // AA # 16 - Fan Failure alarm
            if ((data[address] & 0x80) > 0) items.Add(4, Res2Str("fan_alarm"));

            // Only bits 0x10 and 0x80 of byte 35 are read here. Byte 36 uses bits 0x01 and 0x10 to
            // 0x80.
            address = 35;
            // LC # 2051 - LP alarm - when, LP 10.2 °¡ continus 30 sec (defrosting Á¦¿Ü)  
            if ((data[address] & 0x10) > 0) items.Add(5, Res2Str("lp_alarm"));
            // LC # 2055 - Conti LP     - from alarm until stop or defrosting start
            if ((data[address] & 0x80) > 0) items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }
        /// <summary>
        /// Running is bit 0x01 of byte 34. The same byte's bit 0x02 is read as the defrost flag in
        /// `UpdateUIForControllerItem`.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[34] & 0x01) > 0)// LC # 292 - °¡µ¿»óÅÂ(on) (0000 0000 0000 0001)
                return true;
            return false;
        }

        /// <summary>
        /// Any non-zero bit in byte 35 or 36 counts as a warning. That includes bits
        /// `CheckWarningData` does not name, so this can return true while that list stays empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to the running max, min, sum and count. For example, a raw word of 235
        /// gives 23.5. The first sample seeds max, min and sum, and `count` goes up on every call,
        /// so the average later divides by the true sample count.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[17] * 0.1; // LC # 1283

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
            ++controller.loggingDataForStatus[0].count;
        }

        /// <summary>
        /// With no samples it returns an item set holding no entries. Otherwise max and min are
        /// rounded to one decimal, and the average is sum divided by count; for example, 70.5 over
        /// 3 samples gives 23.5. `recent_data[0]` scaled by 0.1 is passed alongside them. The
        /// buffer is cleared and the logging start time reset in both cases.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxData = 0;
            double minData = 0;
            double avgData = 0;
            TrendLogItems tloggingItem = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxData = controller.loggingDataForStatus[0].max;
                maxData = Math.Round(maxData, 1);
                minData = controller.loggingDataForStatus[0].min;
                minData = Math.Round(minData, 1);
                // The `count > 0` check above keeps this division away from zero.
                avgData = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgData = Math.Round(avgData, 1);
                tloggingItem.AddTrendItem(217, maxData, avgData, minData, controller.recent_data[0] * 0.1, true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tloggingItem;
        }

        /// <summary>
        /// Any exception from layout or data writing returns false, and `datum` is then left
        /// unchanged. On success `datum` moves by two because this controller fills two columns,
        /// setting and measure.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);

                datum += 2; // ÇÏ·ç¸¦ ºñ¿öµÑ.
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both columns read register 217; the boolean flag tells the setting column from the
        /// measured one.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                { 
                    new ExcelTrenditem(Res2Str("setting"), 217, true),
                    new ExcelTrenditem(Res2Str("measure"), 217, false),
                })
            });

            return group;
        }

        /// <summary>
        /// `datum` is the first of two columns. Row 4 holds the controller name and row 5 the group
        /// title, each merged across both columns. Row 6 holds the sub-headers, and rows 7 to `6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT` hold data. For example, with `datum` 3 the name is
        /// merged across columns 3 and 4.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int column;
            string cellAddress = string.Empty;

            column = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            column = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            column = datum;
            cellAddress = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column).Width = 6.63;

            column++;
            cellAddress = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            column = datum + 1;
            // A thin outer border boxes the whole block, from the name row down to the last data
            // row.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, column),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                ExcelBorderStyle.Thin);

            column = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right border on the first column divides setting from measure in the header
            // row and on every data row.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            column = Convert.ToChar(datum + 1);
            // Dotted bottom borders go on every data row except the last, whose edge comes from
            // the thin outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record flagged `bSet`, writes `guide` into the first column and `avg` into the
        /// second on row `i + 7`. Unset records leave their cells blank. The 217 array must hold at
        /// least `DAILY_REPORT_TOTAL_RECORD_COUNT` entries.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int column;
            string cellAddress = string.Empty;

            column = datum + 1;

            if (logValues.ContainsKey(217))
            {
                LogValue[] lg = null;
                if (logValues.TryGetValue(217, out lg))
                {
                    if (lg != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lg[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lg[i].guide);
                                cellAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lg[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the single trend item. Its index 0 maps to register 217 through
        /// `GetTrendDataItemAddress`.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }
        /// <summary>
        /// Any index other than 0 returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0)
                address = 217;//LC # 2015 "Ãâ±¸¿Âµµ"

            return address;
        }

        /// <summary>
        /// These three methods return fixed values whatever their arguments: -1 here, null from
        /// `GetPollingData` and false from `CheckRecvData`.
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
        /// <summary>
        /// `PageNo` counts from 1, and the last page uses the final-page record count. After the
        /// decrement it offsets into the log. For example, page 2 starts at index
        /// `DAILY_REPORT_RECORD_COUNT_PER_PAGE`, and page 0 is treated the same as page 1. The
        /// title, group and sub-header rows take 30, 20 and 20 pixels, so the first data row starts
        /// at 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int titleWidth = GetPrintPageWidth();

            int pagemaxCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pagemaxCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, titleWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] lg = null;
                if (logValues.TryGetValue(217, out lg))
                {
                    if (lg != null)
                    {
                        for (int i = 0; i < pagemaxCount; i++)
                        {
                            if (lg[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lg[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lg[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records without data still draw empty boxes, so the grid keeps
                                // its full height.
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
                // When register 217 has no log at all, the whole page is drawn as empty boxes.
                for (int i = 0; i < pagemaxCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// The view is initialised here, so callers receive it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_GARTEVEX3301L_DORTALIN_IXLETRO_V11(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        /// <summary>
        /// Builds the list row with labels for measured/setting, deviation, high and low
        /// temperature, each shown in ℃.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                $"{Res2Str("temper")} / {Res2Str("setting")}",
                "℃ / ℃",
                Res2Str("deviation"),
                "℃",
                Res2Str("high_temper"),
                "℃",
                Res2Str("low_temper"),
                "℃",
                4,
                false,
                false,
                false,
                false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Each word in the packet is stored high byte first. Swapping the bytes into `wordBuffer`
        /// lets `BitConverter.ToInt16` read it on a little-endian host, with `packet[37]` as the
        /// high byte.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] wordBuffer = new byte[2];
            /* valueX, valueY of FPP // LC # 1283 »çÅõ¿Â¿Âµµ / °è»ê(LP) * 10 */
            wordBuffer[0] = packet[38];
            wordBuffer[1] = packet[37];

            Int16 preValue = BitConverter.ToInt16(wordBuffer, 0);
            // The value is signed and scaled by 0.1. For example, bytes 0xFF and 0x38 give -200,
            // shown as "-20.0℃ / ", and the setting is appended to complete "measured / setting".
            item.Value1Current = $"{(preValue * 0.1):F1}℃ / ";

            /* case 3 : ¡°ÀÌ»ó(SET) + ¡±¡°ÀÌ»ó(DEV) - group 1 - LC # 503 ¡°ÀÌ»ó(SET) + ¡±¡°ÀÌ»ó(DEV) */
            wordBuffer[0] = packet[4];
            wordBuffer[1] = packet[3];
            preValue = BitConverter.ToInt16(wordBuffer, 0);
            item.Value1Current += $"{(preValue * 0.1):F1}℃";

            wordBuffer[0] = packet[6];
            wordBuffer[1] = packet[5];
            preValue = BitConverter.ToInt16(wordBuffer, 0);
            // Bytes 5 and 6 feed the second column as a signed value scaled by 0.1.
            item.Value2Current = $"{(preValue * 0.1):F1}℃";

            // Raw values above 19 (0x13), meaning 2.0 or more after scaling, are shown; anything
            // lower reads "unused". For example, 25 shows "2.5℃". Visibility is then decided by
            // comparing against the translated "unused" text.
            preValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 206); // LC # 254 EXV / 100
            String strAdd;
            if (preValue > 0x0013)
                strAdd = $"{(preValue * 0.1):F1}℃";
            else strAdd = Res2Str("unused");
            if (strAdd == Res2Str("unused"))
                item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            item.Value3Current = strAdd;

            // Follows the same threshold and hide rule as the value above, this time for the
            // fourth column.
            preValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 205); // LC # 223 A/I / 100
            if (preValue > 0x0013)
                strAdd = $"{(preValue * 0.1):F1}℃";
            else strAdd = Res2Str("unused");
            if (strAdd == Res2Str("unused"))
                item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            item.Value4Current = strAdd;

            // LC # 317 DefrostingStart Flag
            item.IsDefrosting = (packet[34] & 0x02) > 0;
            // Running and warning come from the controller's stored flags rather than from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Hands the change to the manager's `ChangeBit` with address 215 and 1, passing `bRun` and
        /// the "Run"/"Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller) { }
        #endregion
    }
}
