/*
 * Protocol handler for one controller model that measures a single current value (register 200,
 * raw units of 0.1) and reports alarm and run bits. Polled packets are decoded into alarm lists, a
 * run/warning state and a ControllerItem display string. TrendDataLogging adds each sample to
 * min/max/sum/count in controller.loggingDataForStatus[0], and SummaryTrendData turns that into
 * one trend item keyed 200, then clears the buffer, so logging must come before each summary.
 * Daily reports take the logged averages under the same key 200 and write them into one Excel
 * column per controller or draw them onto printed pages.
 */
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    class PT_FFULCU100V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        private static PT_FFULCU100V100 _instance = null;
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static PT_FFULCU100V100 Instance()
        {
            if (_instance == null)
                _instance = new PT_FFULCU100V100();

            return _instance;
        }

        public ushort[] GetMultiAddress(ushort address)
        {
            return null;
        }

        /// <summary>
        /// Builds the log text for a setting change at the given register; an address not listed
        /// here yields an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str_data = string.Empty;

            switch (address)
            {
                case 214: //전류센서기준값
                case 215: //전류센서기준값편차-
                case 217: //전류센서기준값편차+
                case 219: //과전류
                    // For these limit settings, zero means the function is switched off. Example:
                    // value 1.5 with unit "A" gives "{itemName} 변경 : 1.5A", while value 0 gives
                    // "{itemName} 변경 : 사용안함".
                    if (value == 0)
                    {
                        str_data = $"{itemName} 변경 : 사용안함";
                    }
                    else
                    {
                        str_data = $"{itemName} 변경 : {value}{itemUnit}";
                    }
                    break;
                case 216: //팬 감도 설정
                    // Fan sensitivity maps 0 to 3 onto OFF, LOW, MID and HIGH; any other value
                    // leaves str_data empty.
                    if (value == 0)
                    {
                        str_data = $"{itemName} 변경 : OFF";
                    }
                    else if (value == 1)
                    {
                        str_data = $"{itemName} 변경 : LOW";
                    }
                    else if (value == 2)
                    {
                        str_data = $"{itemName} 변경 : MID";
                    }
                    else if (value == 3)
                    {
                        str_data = $"{itemName} 변경 : HIGH";
                    }
                    break;
            }
            return str_data;
        }

        /// <summary>
        /// Returns -1 for a null dictionary, otherwise the number of active alarms. The dictionary
        /// is cleared first, so it holds only this packet's alarms.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The alarm flags are in the byte at offset stAddress + 1 of register 212's position,
            // and bits 0 to 4 each add one entry keyed 0 to 4. Example: byte 0x05 adds keys 0
            // (current sensor) and 2 (overheat) and returns 2.
            int stAddress = CalAddress.mGetConverterAddressPos(212);

            //0x02	0102	기기경보 1
            if ((data[stAddress + 1] & 1) > 0)
                items.Add(0, "전류센서경보");
            if ((data[stAddress + 1] & 2) > 0)
                items.Add(1, "전류센서기준값경보");
            if ((data[stAddress + 1] & 4) > 0)
                items.Add(2, "과열경보");
            if ((data[stAddress + 1] & 8) > 0)
                items.Add(3, "과전류경보");
            if ((data[stAddress + 1] & 16) > 0)
                items.Add(4, "저전류경보");

            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of register 211's byte at offset + 1 decides the run state; the other bits
        /// are not checked.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int stAddress = CalAddress.mGetConverterAddressPos(211);

            if ((data[stAddress + 1] & 1) > 0)
                return true;// RUN

            return false; // STOP
        }

        /// <summary>
        /// Reads the same alarm byte as CheckWarningData but tests the whole byte, so any nonzero
        /// value counts as a warning, including bits 5 to 7, which CheckWarningData does not list.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int stAddress = CalAddress.mGetConverterAddressPos(212);

            if (data[stAddress + 1] > 0)
                return true;// Warning

            return false; // no Warning
        }

        /// <summary>
        /// Adds one sample to slot 0 of the controller's logging buffer. The raw reading is scaled
        /// by 0.1, so 123 becomes 12.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double d_value = 0;

            d_value = controller.recent_data[0] * 0.1;

            // The first sample after a clear seeds max, min and sum directly, so the zeros left by
            // the clear never count as a minimum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = d_value;
                controller.loggingDataForStatus[0].min = d_value;
                controller.loggingDataForStatus[0].sum = d_value;
            }
            else
            {
                if (d_value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = d_value;
                if (d_value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = d_value;

                controller.loggingDataForStatus[0].sum += d_value;
            }

            // The count rises on every call, and SummaryTrendData divides by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the buffered samples into one trend item keyed 200, with max, avg and min rounded
        /// to one decimal place.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            Common.TrendLogItems logItems = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: samples 12.1, 12.3 and 12.5 give sum 36.9 and count 3, so avg is 12.3.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)200, max, avg, min, 0, false);
            }


            // The buffer is cleared and the window start reset even when no sample was logged, in
            // which case the returned logItems has no entry.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// datum is the worksheet column for this controller. It is advanced by one only when both
        /// the layout and the data steps finish, so the next controller takes the next column; on
        /// an exception the method returns false and datum stays unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum++;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Declares one trend series under key 200, the same key used by SummaryTrendData and by
        /// both report writers.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendgroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                                               new Common.ExcelDraw.ExcelTrenditems[] { new Common.ExcelDraw.ExcelTrenditems("전류", (ushort)200) });
            return trendgroup;
        }

        /// <summary>
        /// GetAddress takes (row, column) or (fromRow, fromCol, toRow, toCol), so everything here
        /// stays in column datum: row 4 holds the controller name, rows 5 and 6 hold the label, and
        /// data rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName) // 엑셀 Template 그림
        {
            if (ws == null)
                return;

            int i_row = 0;
            string Address = string.Empty;

            i_row = datum;

            #region 테이블 타이틀 부분
            //콘버터 이름
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(4,
                                                                datum,
                                                                4,
                                                                i_row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //데이터 이름
            i_row = datum;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5,
                                                                datum,
                                                                6,
                                                                i_row);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");



            //테두리
            i_row = datum;
            // The outline runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
            // last data row, so the record rows 7 onward fall inside it.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, i_row),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i_row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            i_row = datum;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, i_row);
            ws.Cells[Address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            i_row = datum;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, i_row);
            ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            i_row = datum;
            // The dotted separators stop one row short, since the outline already draws the bottom
            // edge of the last record row.
            for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)  //마지막 열의 셀 경계선은 표현X
            {
                Address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + k, datum, 7 + k, i_row);
                ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            #endregion 테이블 타이틀 부분
        }

        /// <summary>
        /// Writes each logged average into row 7 + t of column datum. Slots whose bSet is false
        /// stay blank, and the loop expects the array to hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;


            int i_row = 0;
            string Address = string.Empty;

            i_row = datum;
            if (logValues.ContainsKey((ushort)200))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((ushort)200, out values))
                {
                    if (values != null)
                    {
                        for (int t = 0; t < DAILY_REPORT_TOTAL_RECORD_COUNT; t++)
                        {
                            if (values[t].bSet)
                            {
                                Address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + t, i_row);
                                SetExcelText(ws, Address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[t].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns -1 for a null list; otherwise it fills the list with the one series name and
        /// returns 1.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("전류");

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to register 200 and any other index gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort u_OID = (ushort)0xFFFF;

            switch (index) //0x03	0122	전류
            {
                case 0:
                    u_OID = 200;
                    break;
            }
            return u_OID;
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
        /// Also used by PrintLogData as the width of the controller-name box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 50;
        }

        /// <summary>
        /// Draws one 50-pixel-wide column for this controller on a printed page. Boxes are stacked
        /// from y = 70: name 30 high, label and "측정" 20 each, then one 20-high box per record
        /// starting at y = 140.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int i_offset = 70;
            int i_width = GetPrintPageWidth();
            int i_recordcount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo is compared before it is decremented, so the final-page record count applies
            // when the one-based page number equals DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                i_recordcount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts the page to a zero-based index; page 0 and page 1 both start at record 0.
            if (PageNo != 0)
                PageNo--;


            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, i_offset, i_width, 30, mSFAlignmentCenter);
            i_offset += 30;

            DrawTextWithRect("전류", g, mNormalFont, leftOffset, i_offset, 50, 20, mSFAlignmentCenter);
            i_offset += 20;

            DrawTextWithRect("측정", g, mTimeFont, leftOffset, i_offset, 50, 20, mSFAlignmentCenter);
            i_offset += 20;


            int temptime = i_offset;

            if (logValues.ContainsKey((ushort)200))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((ushort)200, out values))
                {
                    if (values != null)
                    {
                        for (int t = 0; t < i_recordcount; t++)
                        {
                            // Record t of page p is taken from index t + p *
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, so zero-based page 1 starts at
                            // index DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (values[t + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[t + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, i_offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset slot still gets an empty box so the column keeps its
                                // grid.
                                g.DrawRectangle(Pens.Black, leftOffset, i_offset, 50, 20);
                            }
                            i_offset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no series for key 200, the page shows only empty boxes; if the key is
                // present but holds a null array, no record boxes are drawn.
                for (int t = 0; t < i_recordcount; t++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, i_offset, 50, 20);
                    i_offset += 20;

                }
            }
        }

        /// <summary>
        /// The view is initialized before it is returned, so callers get it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            DV_FFULCU100V100 view = new DV_FFULCU100V100(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The item starts with the label "전류", a "-" value and one value slot.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "전류", "-", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // Called when no reply arrives; the item resets its own display data.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes register 200 as a signed 16-bit value and scales it by 0.1 for display with one
        /// decimal place and an "A" suffix. Example: raw 123 gives "12.3A" and raw -5 gives
        /// "-0.5A".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            short data = 0;

            data = CalAddress.mGetConverterAddrToInt16(packet,
                                                200); //0x03	0122	전류
            item.Value1Current = string.Format("{0:F1}A", data * 0.1);
            // Run and warning flags are copied from the controller's current fields rather than
            // decoded from this packet, and IsConnected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance with the packet
            // unchanged.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {

        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
