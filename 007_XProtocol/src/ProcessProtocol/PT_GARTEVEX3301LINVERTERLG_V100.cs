/*
 * Turns one controller's raw status packets into alarms, run and warning flags, panel texts and
 * change-log messages, and builds its trend statistics and daily reports. A shared instance comes
 * from Instance(). Status bytes 34 to 38 and the big-endian register words feed CheckWarningData,
 * the two Check…Is… flags and UpdateUIForControllerItem. The single trend item, address 217, links
 * TrendDataLogging, SummaryTrendData, GetTrendDataItems, GetTrendDataItemAddress and both report
 * writers (Excel and printed). Those must agree on that address. Extra settings live in
 * controller.additional_List under the key "stall_type".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301LINVERTERLG_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread outside the lock sees the instance only once it is fully
        /// built.
        /// </summary>
        private static volatile PT_GARTEVEX3301LINVERTERLG_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static PT_GARTEVEX3301LINVERTERLG_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LINVERTERLG_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to the given register address; addresses not
        /// listed in the switch give an empty string. The zero tests on the double value are exact
        /// comparisons, so only a value of exactly 0 picks the zero branch.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strTemp = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                    strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 234:
                case 235:
                    strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                case 213:
                    strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // A value of exactly 0 prints the localized "unused" text instead of the number.
                case 222:
                    if (value == 0)
                    {
                        strTemp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // The value is rounded to two decimals before the test, so 0.41 prints as "0.41"
                // plus the unit, while 0.404 rounds to 0.4, fails the > 0.4 test and gives the
                // fixed Korean text.
                case 205:
                case 206:
                case 207:
                    value = Math.Round(value, 2);
                    if (value > 0.4)
                    {
                        strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        strTemp = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                    }
                    break;
                // Here and in the cases below, the value acts as a selector between two labels,
                // not as a quantity, so itemUnit is not used.
                case 208:
                    strTemp = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("natural") : Res2Str("heater")));
                    break;
                case 209:
                    if (value == 0)
                        strTemp = string.Format("{0} 변경 : OFF", itemName);
                    else
                        strTemp = string.Format("{0} 변경 : ON", itemName);
                    break;
                case 211:
                    strTemp = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "계속" : Res2Str("interlock2")));
                    break;
                // Zero gives the literal "LP"; any other value is printed with its unit.
                case 212:
                    if (value == 0)
                        strTemp = string.Format("{0} 변경 : LP", itemName);
                    else
                    {
                        strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 223:
                    strTemp = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "주기" : "시간"));
                    break;
                case 221:
                    strTemp = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("normal") : Res2Str("continuity")));
                    break;
            }

            return strTemp;
        }

        //10.1.4.2 알람 발생
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            ushort index = 36;

            if ((data[index] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));

            if ((data[index] & 0x10) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));

            if ((data[index] & 0x20) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));

            if ((data[index] & 0x40) > 0)
                items.Add(3, Res2Str("alarm_comp"));

            if ((data[index] & 0x80) > 0)
                items.Add(4, Res2Str("fan_alarm"));

            index = 35;

            if ((data[index] & 0x10) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            if ((data[index] & 0x80) > 0)
                items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of status byte 34; bit 1 of the same byte is read as the defrost flag
        /// in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // 냉각기 R
            if ((data[34] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in byte 35 or 36 counts, including bits CheckWarningData does not map,
        /// so this can return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0)
            {
                return true;
            }

            return false;
        }

        //* 10.2.3.3.2 Trend Data Logging
        public void TrendDataLogging(Common.Controller controller)
        {
            double currentValue = 0;

            //Check Trend Item 1
            currentValue = controller.recent_data[17] * 0.1;

            // The first sample after a clear seeds max, min and sum, so the zeros left in the slot
            // are never compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = currentValue;
                controller.loggingDataForStatus[0].min = currentValue;
                controller.loggingDataForStatus[0].sum = currentValue;
            }
            else
            {
                if (currentValue > controller.loggingDataForStatus[0].max)
                {
                    controller.loggingDataForStatus[0].max = currentValue;
                }

                if (currentValue < controller.loggingDataForStatus[0].min)
                {
                    controller.loggingDataForStatus[0].min = currentValue;
                }

                controller.loggingDataForStatus[0].sum += currentValue;
            }

            controller.loggingDataForStatus[0].count++;
        }
        //* 10.2.3.3.3 Trend data 산출
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double dMax = 0.0;
            double dMin = 0.0;
            double dAvg = 0.0;

            Common.TrendLogItems result = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                dMax = controller.loggingDataForStatus[0].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[0].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                dAvg = Math.Round(dAvg, 1);

                // The fifth value is recent_data[0] scaled by 0.1, the same word ExportICTData
                // sends as Val2.
                result.AddTrendItem((ushort)217, dMax, dAvg, dMin, controller.recent_data[0] * 0.1, true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        //* 10.2.3.4 Daily Report
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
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
        /// Describes the Excel trend chart layout: one "temper" group whose "setting" and "measure"
        /// entries both read address 217 and differ only in their flag.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var trendGroup = new Common.ExcelDraw.ExcelTrendGroup(
                                                controller.Name,
                                                new Common.ExcelDraw.ExcelTrenditems[]{                                                
                                                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                                                                                        new Common.ExcelDraw.ExcelTrenditem[]{  new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)217, true),
                                                                                                                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)217, false)})
                                                }
                                            );

            return trendGroup;
        }

        /// <summary>
        /// Draws the fixed header for columns datum and datum+1. Row 4+mTotalIndex holds the merged
        /// controller name, row 5 the merged "temper" title, and row 6 "setting" and "measure".
        /// Borders run down through row 6+mTotalIndex+DAILY_REPORT_TOTAL_RECORD_COUNT. The variable
        /// named col sometimes holds a row number; EPPlus GetAddress takes the row first and the
        /// column second.
        /// </summary>
        void ExcelBaseLayoutForGARTEVEX3301L_24Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int col = 0;
            string adress = string.Empty;

            // Row offset for the title row; every row here is shifted by mTotalIndex in the same
            // way.
            col = 4 + mTotalIndex;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(col, datum, col, datum + 1);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col++;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5 + mTotalIndex, datum, 5 + mTotalIndex, col);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            col = datum;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex, col);
            SetExcelText(ws, adress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column is 1-based in EPPlus, so with col equal to datum this sets the width of
            // column datum+1.
            ws.Column(col + 1).Width = 6.63;

            col++;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex, col);
            SetExcelText(ws, adress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col + 1).Width = 6.63;

            //Total Area
            col = datum;
            col++;
            SetBorderAround(ws,
                            OfficeOpenXml.ExcelCellBase.GetAddress(4 + mTotalIndex, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(4 + mTotalIndex, col),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                            OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //target name
            col = datum;
            col++;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5 + mTotalIndex, datum, 5 + mTotalIndex, col);
            ws.Cells[adress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[adress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //item name
            col = datum;
            col++;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex, datum, 6 + mTotalIndex, col);
            ws.Cells[adress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //unit of data value
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6 + mTotalIndex, datum, 6 + mTotalIndex + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[adress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // The char converts back to an int when passed to GetAddress, so each dotted row line
            // ends at column datum+1.
            char sheetMaxCharacter = Convert.ToChar(datum + 1);

            // Runs one fewer than the record count, so the last data row gets no dotted bottom
            // line and the thin outer border closes the block.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                adress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7 + mTotalIndex, datum, i + 7 + mTotalIndex, sheetMaxCharacter);
                ws.Cells[adress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each stored record j of address 217 in row j+7+mTotalIndex, just under the header
        /// drawn by the layout method. The guide value goes in column datum and the avg value in
        /// column datum+1. Records whose bSet is false leave both cells empty, and the array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        void ExcelPrintDataForGARTEVEX3301L_24Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int col = 0;
            string adress = string.Empty;

            col = datum;
            col++;

            if (logValues.ContainsKey(217))
            {
                Common.LogValue[] tempValue = null;

                if (logValues.TryGetValue(217, out tempValue))
                {
                    if (tempValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempValue[j].bSet)
                            {
                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7 + mTotalIndex, datum);
                                SetExcelText(ws, adress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, tempValue[j].guide);

                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7 + mTotalIndex, col);
                                SetExcelText(ws, adress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, tempValue[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the one trend name; its list position 0 must match the index
        /// GetTrendDataItemAddress maps to 217.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 is the only trend item; any other index returns ushort.MaxValue as a no-address
        /// result.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 217;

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
        /// Matches the two 50-unit columns that PrintLogData draws side by side (50 + 50 = 100).
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Row offset added to every Excel row in the report methods; this class never assigns it,
        /// so it stays 0 here.
        /// </summary>
        private int mTotalIndex = 0;

        /// <summary>
        /// Prints one page of the daily report: controller name, the "temper" title, the column
        /// heads, then one 20-unit row per record. Pages look 1-based: page 0 and page 1 both start
        /// at record 0, and page n (for n of 1 or more) starts at record (n-1) ×
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. Only page DAILY_REPORT_PAGE_COUNT uses the shorter
        /// final-page row count.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int dailyLimit = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                dailyLimit = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts the page number into a zero-based page index for the record offset below;
            // page 0 is left as it is.
            if (PageNo != 0)
                PageNo--;

            int y = 70;
            int printWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, printWidth, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            if (logValues.ContainsKey(217))
            {
                Common.LogValue[] tempValue = null;

                // For each row, a record with bSet shows guide and avg as text; a record without
                // it, or a log with no address 217, gets empty boxed cells so the grid stays the
                // same size.
                if (logValues.TryGetValue(217, out tempValue))
                {
                    if (tempValue != null)
                    {
                        for (int j = 0; j < dailyLimit; j++)
                        {
                            if (tempValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(tempValue[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }

                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < dailyLimit; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);

                    y += 20;
                }
            }
        }

        /// <summary>
        /// Builds the detail view for this controller type and runs InitializeUI on it before
        /// handing it back, so the caller gets a ready view.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new DetailView.DV_GARTEVEX3301LINVERTERLG_V100(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /* 9.1.2 Start UI */
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                Res2Str("deviation"), "℃",
                Res2Str("high_temper"), "℃",
                Res2Str("low_temper"), "℃",
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the tile from a status packet. Words are stored high byte first, so the two bytes
        /// are swapped before BitConverter reads them on a little-endian host. For example,
        /// packet[37]=0x00 and packet[38]=0xFB give 0xFB,0x00, which is 251, shown as "25.1℃". Run
        /// and warning come from the controller's stored flags, not from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bValue = new byte[2];
            Int16 iValue = 0;
            string str = string.Empty;

            // 냉수 입구
            bValue[0] = packet[38];
            bValue[1] = packet[37];

            iValue = BitConverter.ToInt16(bValue, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", iValue * 0.1);

            // 설정온도
            bValue[0] = packet[4];
            bValue[1] = packet[3];

            iValue = BitConverter.ToInt16(bValue, 0);
            item.Value1Current += string.Format("{0:F1}℃", iValue * 0.1);

            // 냉수 출구
            bValue[0] = packet[6];
            bValue[1] = packet[5];

            iValue = BitConverter.ToInt16(bValue, 0);
            item.Value2Current = string.Format("{0:F1}℃", iValue * 0.1);

            // 고온 알람
            iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 206);

            if (iValue > 4)
            {
                str = string.Format("{0:F1}℃", iValue * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                str = string.Format(Res2Str("unused"));
                item.IsShowValue3 = false;
            }

            item.Value3Current = str;

            // 저온 알람
            iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);

            if (iValue > 4)
            {
                str = string.Format("{0:F1}℃", iValue * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                str = string.Format(Res2Str("unused"));
                item.IsShowValue4 = false;
            }

            item.Value4Current = str;

            // Bit 1 of status byte 34; bit 0 of the same byte is the running flag.
            item.IsDefrosting = (packet[34] & 0x02) > 0;
            item.IsRunning = (controller.IsRunning);
            item.IsWarning = (controller.IsWarning);
            item.IsConnected = true;
        }

        /// <summary>
        /// Delegates to the shared floor-plan updater, which is not specific to this protocol.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public override FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new FPContainer.DefaultFloorPlanPanel3();
        }

        /// <summary>
        /// Switches running on or off by writing a bit at register 215; the two strings are the
        /// texts for the on and off states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }

        /// <summary>
        /// Appends the measurement record (ES01) only while connected. The availability record
        /// (EC08) is appended every time, with Val1 "1" only when the controller is both connected
        /// and running, and "0" otherwise. Both records copy stall_type when the key exists.
        /// </summary>
        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            ICTData item;

            if (controller.IsConnected)
            {
                // ICT 수율 판부른 저장
                item = new ICTData();

                item.EQPCode = ICTData.EQPCODE.ES01;
                item.EQPName = controller.Name;
                item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);

                // Val1 and Val2 use the same scaled recent_data words as TrendDataLogging and
                // SummaryTrendData, formatted to one decimal.
                item.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);

                item.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    item.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item);
            }

            // ICT 가용 상태 저장
            item = new ICTData();

            item.EQPCode = ICTData.EQPCODE.EC08;
            item.EQPName = controller.Name;
            item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);

            if (controller.IsConnected && controller.IsRunning)
                item.Val1 = "1";
            else
                item.Val1 = "0";

            item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                item.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(item);
        }
        /// <summary>
        /// Seeds stall_type with an empty string so ExportICTData and GetAdditionalData find the
        /// key.
        /// </summary>
        public override void InitAdditionalData(Common.Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data. Any other key is still written, but with null,
        /// because objValue is not set for it. Keys that exist are overwritten and new ones are
        /// added.
        /// </summary>
        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object objValue = null;

            switch (key)
            {
                case "stall_type":
                    objValue = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = objValue;
            else
                controller.additional_List.Add(key, objValue);
        }

        /// <summary>
        /// Returns the stored stall_type as a string, or an empty string when the key is missing or
        /// any other key is asked for. A stored null comes back as null.
        /// </summary>
        public override string GetAdditionalData(Common.Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                }
            }

            return string.Empty;
        }
    }
}
