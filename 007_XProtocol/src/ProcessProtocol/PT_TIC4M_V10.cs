/*
 * Decodes controller packets and settings for one controller type and drives the reports built
 * from them: alarm and run flags, a single temperature trend, setting-change messages, Excel and
 * printed daily reports, list-item UI and ICT export. One shared instance from Instance() serves
 * every controller. Per-controller state lives on the Controller (recent_data,
 * loggingDataForStatus, additional_List), not in this class. TrendDataLogging folds repeated
 * samples into slot 0 and SummaryTrendData reads and then clears them, so the two calls alternate
 * once per logging period. ExcelPrintData draws the two-column layout first and then fills values
 * into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XControls;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Shared protocol handler; it keeps no per-controller fields, so the single instance can be
    /// reused for every controller of this type.
    /// </summary>
    class PT_TIC4M_V10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null value in the first check also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_TIC4M_V10 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        static public PT_TIC4M_V10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null
                        )
                        _instance = new PT_TIC4M_V10();
                }
            }

            return _instance;
        }


        #region IProcessProtocolData 멤버

        /// <summary>
        /// 컨트롤러에서 전달된 데이터에서 발생된 경고 리스트
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null list, which callers can tell apart from a count of 0 when no
            // alarm is set.
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this packet, and so the fixed keys 0 to 8
            // cannot be added twice.
            items.Clear();

            // The word at address 225 spans two bytes: the byte at pos+1 carries bits for keys 0
            // to 7, and bit 0 of the byte at pos gives key 8. For example, 0x05 at pos+1 and 0x00
            // at pos add keys 0 and 2 and return 2. There is no bounds check, so data must reach
            // at least pos+1.
            int convertAddrPos = Util.CalAddress.mGetConverterAddressPos(225);

            if ((data[convertAddrPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("fan_alarm"));

            if ((data[convertAddrPos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));

            if ((data[convertAddrPos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("heater_alarm"));

            if ((data[convertAddrPos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("defrost_alarm"));

            if ((data[convertAddrPos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("indoor_temp_sensor_alarm"));

            if ((data[convertAddrPos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("defrost_temper_sensor_alarm"));

            // The two resource strings are joined with no separator between them.
            if ((data[convertAddrPos + 1] & 0x40) > 0)
                items.Add(6, string.Format("{0}{1}", Res2Str("reserved_temper"), Res2Str("sensor_alarm")));

            if ((data[convertAddrPos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            if ((data[convertAddrPos] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        /// <summary>
        /// 컨트롤러의 RUN 상태 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the byte at pos+1 for address 224, the same byte order
            // CheckWarningData uses.
            int convertAddrPos = Util.CalAddress.mGetConverterAddressPos(224);

            return (data[convertAddrPos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// 컨트롤러에 경보 발생 상태 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any bit in the four bytes starting at address 225 is set, which also
            // covers the following word. It can therefore be true while CheckWarningData, which
            // maps only nine bits, returns 0.
            int convertAddrPos = Util.CalAddress.mGetConverterAddressPos(225);

            return ((data[convertAddrPos] > 0) || (data[convertAddrPos + 1] > 0)
                || (data[convertAddrPos + 2] > 0) || (data[convertAddrPos + 3] > 0)
                );
        }

        public void TrendDataLogging(Controller controller)
        {
            // Raw values are tenths; for example, 235 becomes 23.5.
            double value = controller.recent_data[9] * 0.1; // 실내온도

            // The first sample seeds max, min and sum, so leftover or zero fields from a cleared
            // buffer cannot win the comparisons.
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

            // Count grows once per call and is the divisor SummaryTrendData uses for the average.
            controller.loggingDataForStatus[0].count++;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0, min = 0.0, avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no trend item is added and the returned collection stays empty; the
            // zero defaults are never used.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // For example, a sum of 70.5 over 3 samples gives an average of 23.5, rounded to
                // one decimal like max and min.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Reports the figures under address 209, together with the scaled recent_data[28]
                // value and the flag true.
                items.AddTrendItem(209, max, avg, min, controller.recent_data[28] * 0.1, true);
            }

            // Clearing and restarting the timer run even when no samples were taken, so each
            // summary covers only the period since the previous one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// datum is a starting column: each controller uses columns datum and datum+1, and datum
        /// moves on by 2 only when both steps succeed. Any exception returns false and leaves datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both columns read address 209; the flag separates the setting column (true) from the
            // measured column (false).
            Common.ExcelDraw.ExcelTrendGroup template = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[] {
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 209, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 209, false)
                    })
                });

            return template;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row before the column. The variable rNum therefore holds a
        /// column index here (datum or datum+1), while rows are fixed: 4 for the name, 5 for the
        /// temperature label, 6 for the sub-headers, and 7 onward for records.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rNum = 0, lCol = 0;
            string key = string.Empty;

            rNum = datum + 1;
            // Row 4 merged across both columns holds the controller name.
            key = ExcelCellBase.GetAddress(4, datum, 4, rNum);
            ws.Cells[key].Merge = true;
            SetExcelText(ws, key, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                controllerName);

            rNum = datum;
            rNum++;
            // Row 5 merged across both columns holds the temperature label.
            key = ExcelCellBase.GetAddress(5, datum, 5, rNum);
            ws.Cells[key].Merge = true;
            SetExcelText(ws, key, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            rNum = datum;
            // Row 6 holds the sub-headers, "setting" in column datum and "measure" in column
            // datum+1, and both columns are set to the same width.
            key = ExcelCellBase.GetAddress(6, rNum);
            SetExcelText(ws, key, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(rNum).Width = 6.63;

            key = ExcelCellBase.GetAddress(6, ++rNum);
            SetExcelText(ws, key, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(rNum).Width = 6.63;

            rNum = datum + 1;
            // Outlines the block from row 4 to the last record row (6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT) across both columns, using its four corner cells.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, rNum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rNum),
                ExcelBorderStyle.Thin
                );


            rNum = datum + 1;
            key = ExcelCellBase.GetAddress(5, datum, 5, rNum);
            // Thin lines above and below the row-5 label.
            ws.Cells[key].Style.Border.Top.Style =
                ws.Cells[key].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rNum = datum;
            rNum++;
            key = ExcelCellBase.GetAddress(6, datum, 6, rNum);
            // Thin line under the row-6 headers, separating them from the records.
            ws.Cells[key].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lCol = 6;
            rNum = datum; rNum++;
            // Hair line on the left of the second column from row 6 down, dividing setting from
            // measure.
            key = ExcelCellBase.GetAddress(lCol, rNum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rNum);
            ws.Cells[key].Style.Border.Left.Style = ExcelBorderStyle.Hair;

            rNum = datum; rNum++;
            // Thin right edge on the second column from row 5 to the last record row.
            key = ExcelCellBase.GetAddress(5, rNum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rNum);
            ws.Cells[key].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rNum = datum + 1;
            // Hair lines under record rows 7 through 5 + count. The last row is skipped because
            // the outline already draws its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                key = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rNum);
                ws.Cells[key].Style.Border.Bottom.Style = ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Writes only address 209: the guide value goes in column datum and the average in column
        /// datum+1, on row 7+i for record i.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum,
            Dictionary<ushort, LogValue[]> logValues
            )
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rNum=0;
            string key = string.Empty;

            rNum = datum;
            rNum++;
            #region 온도

            if (logValues.ContainsKey(209))
            {
                LogValue[] mlv = null;

                if (logValues.TryGetValue(209, out mlv))
                {
                    if (mlv != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        // Entries without bSet leave their row blank but keep its outline.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mlv[i].bSet)
                            {
                                key = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, key, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, mlv[i].guide);

                                key = ExcelCellBase.GetAddress(i + 7, rNum);
                                SetExcelText(ws, key, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, mlv[i].avg);
                            }
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Lists exactly one trend item; its index 0 matches the single case in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, meaning there is no address.
            UInt16 StartAddress = 0xFFFF;

            switch (index)
            {
                case 0:
                    StartAddress = 209;
                    break;

                default:
                    break;
            }

            return StartAddress;
        }

        /// <summary>
        /// Builds a log line for a changed setting at the given address, with the value shown raw
        /// plus its unit or mapped to a word. Addresses not listed return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string message = string.Empty;

            switch(address)
            {
                case 228:
                case 229:
                case 230:
                case 233:
                case 241:
                case 242:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                    {
                        message = string.Format("{0} {1} : {2}{3}",
                            itemName,
                            Res2Str("changed"),
                            value,
                            itemUnit
                            );
                    }
                    break;

                case 231:
                case 232:
                case 234:
                case 235:
                case 236:
                case 237:
                case 243:
                case 244:
                case 245:
                    {
                        // In this group, 0 is shown as "unused" instead of a number.
                        if(value == 0.0)
                            message = string.Format("{0} {1} : {2}",
                                itemName,
                                Res2Str("changed"),
                                Res2Str("unused")
                                );
                        else
                            message = string.Format("{0} {1} : {2}{3}",
                                itemName,
                                Res2Str("changed"),
                                value,
                                itemUnit
                                );
                    }
                    break;

                case 238:
                case 239:
                    {
                        // For these two addresses, values at or below -50.1 show as "unused"; for
                        // example, -50.1 gives "unused" and -50.0 gives "-50.0" with the unit.
                        if(value <= -50.1)
                            message = string.Format("{0} {1} : {2}",
                                itemName,
                                Res2Str("changed"),
                                Res2Str("unused")
                                );
                        else
                            message = string.Format("{0} {1} : {2}{3}",
                                itemName,
                                Res2Str("changed"),
                                value,
                                itemUnit
                                );
                    }
                    break;

                case 240:
                    {
                        // 0 is OFF, 1 is heater, and any other value, such as 2, is natural.
                        if(value == 0)
                            message = string.Format("{0}  {1} : OFF", itemName, Res2Str("changed"));
                        else if (value == 1)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    }
                    break;
                    
                case 246:
                    {
                        if(value == 0)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    }
                    break;

                case 247:
                    {
                        if(value == 0)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        else
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm"));
                    }
                    break;

                case 248:
                case 249:
                    {
                        // Values 0 to 3 map to fan, comp, heater and defrost; anything else, such
                        // as 4, maps to remote.
                        if(value == 0)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                        else if (value == 1)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                        else if (value == 2)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 3)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        else
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    }
                    break;

                case 260:
                    {
                        // 0 maps to "always2"; any other value maps to auto.
                        if(value == 0)
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                        else
                            message = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;

                default:
                    break;
            }

            return message;
        }

        /// <summary>
        /// These three methods return fixed values: -1, null and false.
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
        /// Stacks from y=70: the name (30 high), the temperature label (20 high), then setting and
        /// measure side by side, each 50 wide. Records start at y=110. The total width of 100
        /// matches GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);

            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            PrintLogDataItem(g, 209, logValues, leftOffset, top, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;
            // Only the exact key "TIC4MV150001" gets the V15 view; every other key, including
            // unknown ones, gets the V10 view.
            if (controller.ProtocolKey.Equals("TIC4MV150001"))
            {
                detailView = new DV_TIC4M_V15(controller, controller.Name);
            }
            else
            {
                detailView = new DV_TIC4M_V10(controller, controller.Name);
            }
            
            // The UI is initialized here, so callers receive a view that is ready to show.
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"),
                "℃ / ℃",
                Res2Str("deviation"),
                "℃",
                "", "", "", "",
                2, false, false, false, false
            );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Shows addresses 209 and 228 in tenths; for example, raw 235 and 250 give "23.5℃ /
            // 25.0℃".
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                Util.CalAddress.mGetConverterAddrToInt16(packet, 209) * 0.1,
                Util.CalAddress.mGetConverterAddrToInt16(packet, 228) * 0.1
            );

            // Status bit 0x40 selects the value at address 229 as the second value, otherwise bit
            // 0x200 selects address 230; when both bits are set, 0x40 wins.
            short status_bit = Util.CalAddress.mGetConverterAddrToInt16(packet, 224);

            if ((status_bit & 0x40) > 0)
            {
                item.IsShowValue2 = true;

                status_bit = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
                item.Value2Current = string.Format("{0:F1}℃", status_bit * 0.1);
            }
            else if ((status_bit & 0x200) > 0)
            {
                item.IsShowValue2 = true;

                status_bit = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                item.Value2Current = string.Format("{0:F1}℃", status_bit * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The status word is read again because status_bit was overwritten with the value from
            // address 229 or 230 above; without this, the defrost test would check the wrong data.
            status_bit = Util.CalAddress.mGetConverterAddrToInt16(packet, 224);

            item.IsDefrosting = (status_bit & 0x02) > 0;
            // Running and warning come from the controller's stored flags, not from this packet.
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
            // Hands the change to the protocol manager with address 224, the value 1 and bRun,
            // plus the Run/Stop labels and run_handling text.
            XProtocolManager.Instance().ChangeBit(controller,
                Res2Str("run_handling"), 224, 1, bRun,
                "Run", "Stop"
                );
        }

        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }

        #endregion

        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            // The temperature record, holding scaled recent_data[20] and recent_data[0], is
            // exported only while the controller is connected.
            if (controller.IsConnected)
            {
                ICTData temper = new ICTData();
                temper.EQPCode = ICTData.EQPCODE.ES01;
                temper.EQPName = controller.Name;
                temper.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                temper.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                temper.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                temper.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    temper.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(temper);
            }

            // The state record is always exported; Val1 is "1" only when the controller is both
            // connected and running, otherwise "0".
            ICTData state = new ICTData();
            state.EQPCode = ICTData.EQPCODE.EC08;
            state.EQPName = controller.Name;
            state.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            state.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            state.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                state.StallTypeCode = (String)controller.additional_List["stall_type"];

            list.Add(state);
        }


        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string, so the export and GetAdditionalData find the
            // key from the start.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object save_data = null;

            // Only stall_type keeps the given data; any other key is still stored, but with null.
            switch (key)
            {
                case "stall_type":
                    save_data = data;
                    break;

                default:
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = save_data;
            else
                controller.additional_List.Add(key, save_data);
        }

        /// <summary>
        /// Missing keys and keys other than stall_type return an empty string; stall_type is
        /// returned through a string cast.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)data;
                }
            }

            return string.Empty;
        }
    }
}
