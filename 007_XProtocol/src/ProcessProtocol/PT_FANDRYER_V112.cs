/*
 * Turns the raw register bytes of one fan-dryer controller type into several outputs: change-log
 * text, warning lists, running and warning flags, trend statistics, Excel columns, printed pages
 * and list-item display values. It also sends the run/stop command. Register values are found in
 * the byte array through Util.CalAddress, and addresses 246 and 247 carry the two trended values,
 * labelled with the "temper" and "humi" resources and scaled by 0.1. TrendDataLogging adds each
 * poll's readings into the controller's loggingDataForStatus slots 0 and 1. SummaryTrendData then
 * turns those slots into rounded max/avg/min entries and clears them, so each period needs logging
 * calls before its summary. Excel export gives each controller two adjacent columns:
 * ExcelPrintData draws the header block, fills the data cells and moves the caller's column cursor
 * past them.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    public class PT_FANDRYER_V112 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared instance, created lazily by Instance(); volatile so a thread that sees a non-null
        /// reference also sees a fully constructed object.
        /// </summary>
        private static volatile PT_FANDRYER_V112 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static PT_FANDRYER_V112 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_FANDRYER_V112();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log line for a written setting from its address and new value;
        /// addresses not listed in the switch, and those in the final group, return an empty
        /// string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address)
            {
                case 203: //TargetTemper1
                case 208: //TargetTemper5
                    // A value of exactly 0 on these two set points is shown with the "unused"
                    // resource text instead of a number and unit.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 200: //UpperLimitDewPoint
                case 201: //LowerLimitDewPoint
                case 209: //TargetTemper6
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210: //P값선택
                    // Only 0 and 1 have their own labels here; 2, or any other value, falls
                    // through to the third label.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "순차교번");
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "적산교번");
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "동시기동");
                    
                    break;
                case 220: //제어
                    // Any nonzero value, not just 1, gives the second label.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
                    
                    break;
                // These addresses fall through to a bare break, so strResult stays empty.
                case 202: //HP
                case 204: //IP
                case 205: //아날로그구분
                case 206: //팬수
                case 207: //정지기준압력
                    break;
               
            }

            return strResult;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit in the word at address 232 and returns
        /// how many were added, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps keys from a previous call from making the Add calls below throw
            // on duplicate keys.
            items.Clear();

            //아워카운터,팬경보
            int nPos = Util.CalAddress.mGetConverterAddressPos(232);

            // The byte at nPos + 1 supplies keys 0 to 7, one per bit from 0x01 to 0x80; for
            // example 0x05 adds keys 0 and 2.
            if ((data[nPos + 1] & 0x01) > 0)
                items.Add(0, "팬1 경보");

            if ((data[nPos + 1] & 0x02) > 0)
                items.Add(1, "팬2 경보");

            if ((data[nPos + 1] & 0x04) > 0)
                items.Add(2, "팬3 경보");

            if ((data[nPos + 1] & 0x08) > 0)
                items.Add(3, "팬4 경보");

            if ((data[nPos + 1] & 0x10) > 0)
                items.Add(4, "팬5 경보");

            if ((data[nPos + 1] & 0x20) > 0)
                items.Add(5, "팬6 경보");

            if ((data[nPos + 1] & 0x40) > 0)
                items.Add(6, "팬7 경보");

            if ((data[nPos + 1] & 0x80) > 0)
                items.Add(7, "팬8 경보");

            // Only the two lowest bits of the byte at nPos become items (keys 8 and 9). With
            // data[nPos] = 0x02 and data[nPos + 1] = 0x05, the result is keys 0, 2 and 9 and a
            // return value of 3.
            if ((data[nPos] & 0x01) > 0)
                items.Add(8, "온도센서 경보");

            if ((data[nPos] & 0x02) > 0)
                items.Add(9, "습도센서 경보");

            // The count includes only bits that matched above; higher bits of data[nPos] add
            // nothing here, though CheckControllerIsWarning still reports them.
            return items.Count(); 
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // The running flag is bit 0x01 of the second byte of the word at address 219; for
            // example a byte value of 0x03 reads as running.
            int nPos = Util.CalAddress.mGetConverterAddressPos(219) + 1;

            if ((data[nPos] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int nPos = Util.CalAddress.mGetConverterAddressPos(232);
            // Any nonzero bit in either byte of the 232 word counts as a warning; no single bit is
            // singled out.
            if (data[nPos] > 0 || data[nPos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one poll's readings to the running statistics. Slot 0 takes recent_data[46] and
        /// slot 1 takes recent_data[47], each multiplied by 0.1, so a raw 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            //온도
            double fTemper = controller.recent_data[46] * 0.1;
            // The first sample after a reset seeds max, min and sum directly. Otherwise the zero
            // left by a cleared buffer would be counted as an extreme, for example as the max when
            // every reading is negative.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fTemper;
                controller.loggingDataForStatus[0].min = fTemper;
                controller.loggingDataForStatus[0].sum = fTemper;
            }
            else
            {
                if (fTemper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = fTemper;

                if (fTemper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = fTemper;
                controller.loggingDataForStatus[0].sum += fTemper;
            }
            // count is what SummaryTrendData divides by, so it must be incremented once per sample
            // in both branches.
            controller.loggingDataForStatus[0].count++;

            //습도
            fTemper = controller.recent_data[47] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fTemper;
                controller.loggingDataForStatus[1].min = fTemper;
                controller.loggingDataForStatus[1].sum = fTemper;
            }
            else
            {
                if (fTemper > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = fTemper;

                if (fTemper < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = fTemper;
                controller.loggingDataForStatus[1].sum += fTemper;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Closes a logging period: it converts the accumulated slots into max, average and min
        /// entries for addresses 246 and 247, then clears the buffer and restarts the period clock.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double dMax = 0, dMin = 0, dAVG = 0;

            Common.TrendLogItems items = new TrendLogItems(controller);

            //온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                dMax = controller.loggingDataForStatus[0].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[0].min;
                dMin = Math.Round(dMin, 1);
                // Average is sum / count, rounded to one decimal; three samples summing to 75.6
                // give 25.2.
                dAVG = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                dAVG = Math.Round(dAVG, 1);

                // An entry is added only when the slot has samples, so an empty period leaves out
                // that address rather than reporting zeros.
                items.AddTrendItem(246, dMax, dAVG, dMin, 0, false);
            }

            //습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                dMax = controller.loggingDataForStatus[1].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[1].min;
                dMin = Math.Round(dMin, 1);
                dAVG = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                dAVG = Math.Round(dAVG, 1);

                items.AddTrendItem(247, dMax, dAVG, dMin, 0, false);
            }

            // The reset comes after both entries are built; moving it earlier would make every
            // summary see zero counts.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// datum is the first column for this controller. On success it advances by 2, one column
        /// each for temperature and humidity, so the next controller starts beside this one.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 2;
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Links the two resource labels to trend addresses 246 and 247 for the Excel trend sheet;
        /// the pairing matches GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup target = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                          new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 246),
                                                          new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 247));
            return target;
        }

        /// <summary>
        /// EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol), so here datum is a column. Row
        /// 4 holds the controller name merged over columns datum and datum + 1. Rows 5 to 6 hold
        /// the temperature label in column datum and the humidity label in column datum + 1.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nRow = 0;
            string Address = string.Empty;

            nRow = datum + 1;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            nRow = datum;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6, nRow);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            // nRow holds a column index at this point, so this sets the width of the temperature
            // column; the same holds for the humidity column below.
            ws.Column(nRow).Width = 10;
            
            nRow++;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6, nRow);
            ws.Cells[Address].Merge = true;
            SetExcelText(ws, Address, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));
            ws.Column(nRow).Width = 10;

            nRow = datum + 1;
            // Outlines the block from row 4 to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both of this controller's columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, nRow), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            
            nRow = datum + 1;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[Address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nRow = datum + 1;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[Address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[Address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nRow = datum;
            nRow++;
            Address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nRow = datum + 1;
            // Dotted lines separate data rows 7 onward. The loop runs one less than the record
            // count, so the last row keeps the thin outer border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                Address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, nRow);
                ws.Cells[Address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each period's average into row 7 + i, with temperature (246) in column datum and
        /// humidity (247) in column datum + 1.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int nRow;
            string Address = string.Empty;

            nRow = datum;

            LogValue[] itemValue;
            if (logValues.ContainsKey(246))
            {
                itemValue = null;
                if (logValues.TryGetValue(246, out itemValue))
                {
                    if (itemValue != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter one throws, and ExcelPrintData catches that.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Slots without bSet stay blank instead of showing a zero.
                            if (itemValue[i].bSet)
                            {
                                Address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, nRow);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, itemValue[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(247))
            {
                itemValue = null;
                if (logValues.TryGetValue(247, out itemValue))
                {
                    if (itemValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (itemValue[i].bSet)
                            {
                                Address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, nRow);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, itemValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the two trend labels in index order, and -1 when the list is null; indexes match
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps 0 to 246 and 1 to 247; any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort usAddress = 0xFFFF;

            if (index == 0)
                usAddress = 246;
            else if (index == 1)
                usAddress = 247;
            return usAddress;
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
        /// 100 is the two 50-unit columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws from the top down: the controller name in a 30-high band starting at 70, then a
        /// 20-high row of labels, a 20-high row of "measure" headers, and the values. Temperature
        /// is at leftOffset and humidity 50 units to its right.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int logTopOffset = topOffset;
            bool isDouble = false;
            PrintLogDataItem(g, 246, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += isDouble ? 100 : 50;
            isDouble = false;
            PrintLogDataItem(g, 247, logValues, leftOffset, topOffset, isDouble, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView baseDetailView = new XProtocol.DetailView.DV_FANDRYER_V112(controller, controller.Name);
            baseDetailView.InitializeUI();
            return baseDetailView;
        }

        /// <summary>
        /// Starts the list item with "-℃" and "-%" placeholders until UpdateUIForControllerItem
        /// writes real readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                            Res2Str("temper"), "-℃",
                                                            Res2Str("humi"), "-%",
                                                            "", "", "", "",
                                                            2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads 246 and 247 as signed 16-bit values scaled by 0.1, so negative readings survive; a
        /// raw -15 shows as "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            short nTemp;

            //현재온도
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 246);
            item.Value1Current = string.Format("{0:F1}℃", (double)(nTemp * 0.1));

            //현재습도
            nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 247);
            item.Value2Current = string.Format("{0:F1}%", (double)(nTemp * 0.1));

            //운전상태 & 경보 & 연결상태
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sends the run or stop request as a bit change at register 0x00E6 through the shared
            // XProtocolManager, with "Run" and "Stop" as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00E6, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Common.Controller controller)
        {
        }
    }
}
