/*
 * Adapts one controller type to the shared protocol interface: it decodes the controller's data
 * words, formats setting-change messages, gathers and summarizes trend values, and renders them to
 * the UI, Excel sheets and printed pages. Four measured values drive almost everything, always in
 * the same order: addresses 223, 224, 222 and 213. TrendDataLogging fills logging slots 0 to 3 in
 * that order, and SummaryTrendData, the Excel layout and print code, GetTrendDataItems and
 * GetTrendDataItemAddress all assume the same order. Status comes from the word at address 240,
 * and warnings come from the words at 241 and 242. Commands go out through XProtocolManager, and
 * polling is left to the caller because the polling methods return empty results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.DetailView;
using XControls;
using Microsoft.Win32;
using System.Windows;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing;
using Common.ExcelDraw;
using System.Collections.Concurrent;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    class PT_KORFNCSTEAMUI_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singlton
        /// <summary>
        /// Marked volatile so the double-checked lock in Instance never hands out a reference to an
        /// object that is not fully built.
        /// </summary>
        private static volatile PT_KORFNCSTEAMUI_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Lazily creates the single shared instance. The outer null check skips the lock once the
        /// object exists, and the inner check stops two threads that both passed the outer check
        /// from each creating one.
        /// </summary>
        public static PT_KORFNCSTEAMUI_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_KORFNCSTEAMUI_V100();
                }
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds a log message for a setting change at the given address. Any address not listed
        /// returns the empty string, and so does address 257 for values other than 0 and 1. For
        /// example, address 250 with value 120 and unit ℃ gives the item name, the localized
        /// "changed" text, then ": 120℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControl = string.Empty;

            switch (address)
            {
                case 257:
                    // Address 257 is an enumeration, so it shows one of two fixed labels and never
                    // the raw number or its unit.
                    if (value == 0) strControl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "동시");
                    else if (value == 1) strControl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "스텝");
                    break;

                case 243: // 에어설정
                case 244: // 모드설정
                case 245: // 스팀1설정
                case 246: // 스팀2설정
                case 250: // 스팀온도설정
                case 255: // 스팀시간설정
                case 256: // 스팀량설정
                case 268: // 스팀시간설정
                case 272: // 스팀압력설정
                case 273: // 스팀온도설정
                    strControl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 248: // 스팀1설정
                case 249: // 스팀2설정
                case 251: // 스팀압력설정
                case 252: // 스팀압력설정
                case 253: // 스팀온도설정
                case 254: // 스팀수분설정
                case 258: // 스팀진공설정
                case 259: // 스팀진공설정
                case 288: // v2 스팀압력설정
                case 289: // v2 스팀온도설정
                case 290: // v2 스팀수분설정
                case 291: // v2 스팀진공설정

                case 292: // v3 스팀압력설정
                case 293: // v3 스팀온도설정
                case 294: // v3 스팀수분설정
                case 295: // v3 스팀진공설정

                case 296: // v4 스팀압력설정
                case 297: // v4 스팀온도설정
                case 298: // v4 스팀수분설정

                    // In this group a value of 0 means the setting is switched off, so the
                    // localized "unused" text replaces "0" plus the unit.
                    if (value == 0)
                        strControl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 280: // 대기시간설정
                case 281: // 피드백제어설정
                    // For these two addresses the off marker is -1 rather than 0, so a value of 0
                    // is shown as a real setting.
                    if (value == -1)
                        strControl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 282: // v2 대기시간설정
                case 283: // v2 피드백제어설정
                case 284: // v3 대기시간설정
                case 285: // v3 피드백제어설정
                    // For the v2 and v3 addresses the off marker is -11. A value of -1 here is
                    // printed as a number with its unit.
                    if (value == -11)
                        strControl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strControl;
        }

        /// <summary>
        /// Fills items with the active warnings as fixed keys 0 to 19 mapped to labels, and returns
        /// how many were found. A null dictionary returns -1. The dictionary is cleared first, so
        /// the Add calls cannot hit duplicate keys left from an earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // The protocol address is converted to a byte position in the raw buffer. The two
            // bytes at that position and the one after it are tested separately below.
            int warnaddr = CalAddress.mGetConverterAddressPos(241);

            // Keys 0 to 4 come from bits 0x01, 0x02, 0x04, 0x40 and 0x80 of the second byte. Bits
            // 0x08, 0x10 and 0x20 of that byte produce no entry.
            if ((data[warnaddr + 1] & 0x01) > 0) items.Add(0, "PT1");
            if ((data[warnaddr + 1] & 0x02) > 0) items.Add(1, "PT2");
            if ((data[warnaddr + 1] & 0x04) > 0) items.Add(2, "NTC");
            if ((data[warnaddr + 1] & 0x40) > 0) items.Add(3, "압력센서통신");
            if ((data[warnaddr + 1] & 0x80) > 0) items.Add(4, "에어압력센서");

            // Keys 5 to 12 use all eight bits of the first byte in order. For example, a byte
            // value of 0x03 adds keys 5 and 6.
            if ((data[warnaddr] & 0x01) > 0) items.Add(5, "탱크압력센서");
            if ((data[warnaddr] & 0x02) > 0) items.Add(6, "에어고압");
            if ((data[warnaddr] & 0x04) > 0) items.Add(7, "에어저압");
            if ((data[warnaddr] & 0x08) > 0) items.Add(8, "탱크고압");
            if ((data[warnaddr] & 0x10) > 0) items.Add(9, "탱크저압");
            if ((data[warnaddr] & 0x20) > 0) items.Add(10, "스팀탱크고온");
            if ((data[warnaddr] & 0x40) > 0) items.Add(11, "스팀탱크저온");
            if ((data[warnaddr] & 0x80) > 0) items.Add(12, "에어콤프");

            // From the second warning word only the second byte is decoded, using bits 0x01 to
            // 0x40 for keys 13 to 19.
            warnaddr = CalAddress.mGetConverterAddressPos(242);
            if ((data[warnaddr + 1] & 0x01) > 0) items.Add(13, "공급펌프");

            if ((data[warnaddr + 1] & 0x02) > 0) items.Add(14, "히터1");
            if ((data[warnaddr + 1] & 0x04) > 0) items.Add(15, "히터2");
            if ((data[warnaddr + 1] & 0x08) > 0) items.Add(16, "히터3");
            if ((data[warnaddr + 1] & 0x10) > 0) items.Add(17, "최저수위");
            if ((data[warnaddr + 1] & 0x20) > 0) items.Add(18, "히터비상정지");
            if ((data[warnaddr + 1] & 0x40) > 0) items.Add(19, "수위봉결선");

            return items.Count();
        }

        /* 컨트롤러의 구동유무를 체크하여 결과를 반환한다.
    컨트롤러의 데이터영역에 구동유무를 체크하기 위한 바이트가 따로 있지 않을때는 false로 반환한다. */
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The run flag is bit 0x01 of the second byte of the word at address 240. The same
            // word also carries the bit that UpdateUIForControllerItem reads for defrosting.
            int runaddr = CalAddress.mGetConverterAddressPos(240);

            if ((data[runaddr + 1] & 0x01) > 0) return true;

            return false;
        }
        /// <summary>
        /// Reports a warning whenever any of the four bytes at addresses 241 and 242 is nonzero.
        /// This includes bits that CheckWarningData does not name, so this method can return true
        /// while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int warnaddr = CalAddress.mGetConverterAddressPos(241);
            int warnaddr2 = CalAddress.mGetConverterAddressPos(242);
            if (data[warnaddr] > 0 || data[warnaddr + 1] > 0 || data[warnaddr2] > 0 || data[warnaddr2 + 1] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of each trend value to logging slots 0 to 3. Each raw reading is scaled
        /// by 0.1 and rounded to one decimal, so a raw 125 becomes 12.5. The indices 23, 24, 22 and
        /// 13 line up with the addresses 223, 224, 222 and 213 that SummaryTrendData attaches to
        /// the same slots, so the two methods must change together.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int type = 0;

            value = Math.Round((double)controller.recent_data[23] * 0.1, 1);
            controller.loggingDataForStatus[type].AddValue(value, true);
            type++;

            value = Math.Round((double)controller.recent_data[24] * 0.1, 1);
            controller.loggingDataForStatus[type].AddValue(value, true);
            type++;

            value = Math.Round((double)controller.recent_data[22] * 0.1, 1);
            controller.loggingDataForStatus[type].AddValue(value, true);
            type++;

            value = Math.Round((double)controller.recent_data[13] * 0.1, 1);
            controller.loggingDataForStatus[type].AddValue(value, true);
        }

        /// <summary>
        /// Turns the collected samples into one summary record per trend value. Max and min are
        /// rounded to one decimal, and the average is sum divided by count. For example, a sum of
        /// 37.5 over 3 samples gives 12.5. A slot with no samples is skipped, so the result can
        /// hold fewer than four items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double dMax = 0.0;
            double dMin = 0.0;
            double dAvg = 0.0;

            Common.TrendLogItems trendLogItems = new Common.TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);
                dAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                trendLogItems.AddTrendItem(223, dMax, dAvg, dMin, 0.0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);
                dAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                trendLogItems.AddTrendItem(224, dMax, dAvg, dMin, 0.0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);
                dAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                trendLogItems.AddTrendItem(222, dMax, dAvg, dMin, 0.0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);
                dAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                trendLogItems.AddTrendItem(213, dMax, dAvg, dMin, 0.0, false);
            }

            // The buffer is cleared and the start time is reset after the summary is built. This
            // makes the next summary cover only the samples logged from this moment on.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's block of four columns starting at column datum, then moves datum
        /// past them so the next controller starts right after. If anything throws, it returns
        /// false and datum keeps its old value.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each item's label and address match the column order used by the daily layout and print
        /// code.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup exceldata =
                new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems("에어압력", 223) { horizontalWidth = 10.0 },
                new ExcelTrenditems("탱크압력", 224) { horizontalWidth = 10.0 },
                new ExcelTrenditems("탱크온도", 222) { horizontalWidth = 10.0 },
                new ExcelTrenditems("NTC", 213) { horizontalWidth = 10.0 });

            return exceldata;
        }

        /// <summary>
        /// Draws the header and borders for one controller's block. With valuecount 3 the block
        /// spans columns datum to datum+3, which is four columns, one per trend value. Row 4 holds
        /// the merged controller name and rows 5 and 6 the headers. Record rows follow from row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int valuecount = 3;

            // The title cell is merged across all four columns of this controller before the
            // centered name is written into it.
            int colidx = datum + valuecount;
            string strCell = ExcelCellBase.GetAddress(4, datum, 4, colidx);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            colidx = datum;
            // The header fill colors alternate between two colors so that neighboring columns
            // stand out from each other.
            ExcelDrawTrendItem(ws, colidx++, "에어압력", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, colidx++, "탱크압력", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, colidx++, "탱크온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, colidx++, "NTC", ref excelCellColor4, false);
            colidx = datum + valuecount;

            // Draws a thin frame around the whole block, from the title row down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, colidx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colidx), ExcelBorderStyle.Thin);

            colidx = datum + valuecount;

            strCell = ExcelCellBase.GetAddress(5, datum, 5, colidx);
            ws.Cells[strCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colidx = datum;
            colidx = colidx + valuecount;

            strCell = ExcelCellBase.GetAddress(6, datum, 6, colidx);
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colidx = datum;
            colidx++;
            // With valuecount 3 this loop runs only once, for column datum+1. For example, with
            // datum 2 it borders column 3 on both sides, which draws lines on both sides of that
            // column.
            for (int idx = datum + 1; idx < datum + valuecount; idx = idx + 2)
            {
                strCell = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[strCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            colidx = Convert.ToChar(datum + valuecount);

            // Dotted lines go under every record row except the last one, which keeps the thin
            // bottom edge of the outer frame.
            for (int idx3 = 0; idx3 < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; idx3++)
            {
                strCell = ExcelCellBase.GetAddress(7 + idx3, datum, 7 + idx3, colidx);
                ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the four value columns in the same order as the headers drawn by
        /// ExcelBaseLayoutForDaily. A null sheet or null log writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int colidx;
            string strCell = string.Empty;

            colidx = datum;

            ExcelPrintLogValues(ws, logValues, 223, colidx++, false);
            ExcelPrintLogValues(ws, logValues, 224, colidx++, false);
            ExcelPrintLogValues(ws, logValues, 222, colidx++, false);
            ExcelPrintLogValues(ws, logValues, 213, colidx++, false);
        }

        /// <summary>
        /// Returns the four labels in the order used by GetTrendDataItemAddress, or -1 if the list
        /// is null. The list is cleared first, so the count is always 4 otherwise.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add("에어압력");
            items.Add("탱크압력");
            items.Add("탱크온도");
            items.Add("NTC");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend position to its protocol address. Any index outside 0 to 3 returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 223;
            else if (index == 1) address = 224;
            else if (index == 2) address = 222;
            else if (index == 3) address = 213;

            return address;
        }

        /* 컨버터와 통신을 하며 송신 형식을 맞추고 수신된 결과를 UI에 반영함  
    컨트롤러 운전 상태 및 각 값을 가져오기 위한 Function Code를 생성해 필요할 경우 사용함 */
        public int GetPollingDataCount() { return -1; }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// This width is used as the width of the controller-name title in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Lays out one controller's printed page section. The name goes in a title band 30 high
        /// across the full page width, starting 70 down. Below it sit four 50-wide, 40-high
        /// headers, then each value's column drawn under its header.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nTop = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, pageWidth, 30, mSFAlignmentCenter);
            nTop += 30;

            DrawTextWithRect("에어압력", g, mNormalFont, leftOffset, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("탱크압력", g, mNormalFont, leftOffset + 50, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("탱크온도", g, mNormalFont, leftOffset + 100, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("NTC", g, mNormalFont, leftOffset + 150, nTop, 50, 40, mSFAlignmentCenter);

            nTop += 40;

            int rightLineTop = nTop;

            // leftOffset is moved 50 after each column so that every value column lines up under
            // the matching 50-wide header above it.
            PrintLogDataItem(g, 223, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;
        }

        /// <summary>
        /// InitializeUI is called here, so callers get a detail view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_KORFNCSTEAMUI_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the list entry with the four labels and placeholder readings. These placeholders
        /// stay on screen until the first packet reaches UpdateUIForControllerItem.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem controllerItem = new ControllerItem(controller.ConverterID,
                controller.ID, controller.Name,
                "에어압력", "-0bar", "탱크압력", "-0bar",
                "탱크온도", "-0℃", "NTC", "-0℃",
                0, false, false, false, false
            );

            return controllerItem;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. Each value is read as a signed 16-bit
        /// number and scaled by 0.1 with one decimal place, so a raw -15 shows as "-1.5bar".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] USHORT = new byte[2];

            item.Value1Name = "에어압력";
            short value = CalAddress.mGetConverterAddrToInt16(packet, 223);
            item.Value1Current = string.Format("{0:F1}bar", value * 0.1);

            item.Value2Name = "탱크압력";
            value = CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value2Current = string.Format("{0:F1}bar", value * 0.1);

            item.Value3Name = "탱크온도";
            value = CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

            item.Value4Name = "NTC";
            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = true;

            // Running and warning states are copied from the controller object rather than decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            
            // DefReady= (1<<13)
            ushort val = CalAddress.mGetConverterAddrToUInt16(packet, 240);
            // Reads the same status word at address 240 that holds the run flag.
            item.IsDefrosting = (val & 0x2000) > 0;

            item.IsConnected = controller.IsConnected;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            
        }

        /// <summary>
        /// Turns the run/stop setting in the status word at address 240 on or off through
        /// XProtocolManager, using the "Run" and "Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 240, 1, bRun, "Run", "Stop");            
        }

        /// <summary>
        /// Sends the PC's current local time as six values in one Modbus function 16 write starting
        /// at address 200. The values are hour, minute, second, day, month and the year minus 2000.
        /// If no packet is built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime cur = DateTime.Now;
            byte[] sendData = GetFC16Packet(controller.ID, 200, new int[] { cur.Hour, cur.Minute, cur.Second, cur.Day, cur.Month, cur.Year - 2000 });
            if (sendData == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, sendData, sendData.Length);
        }
    }
}
