/*
 * Supplies the protocol-specific behaviour for one chiller controller type. It reads run and
 * warning bits from received register packets, formats log text for control commands, and
 * accumulates temperature samples into the controller's logging buffer, which it later summarises.
 * It also renders the daily report both into an EPPlus worksheet and onto a GDI+ Graphics page. A
 * single shared instance comes from Instance(), and everything it reads or writes lives on the
 * Controller passed in; TrendDataLogging must run for each sample before SummaryTrendData, which
 * rounds the results and then empties the buffer. Register 212 is the only trended value, shared
 * by the trend lists, Excel template, report printers and controller item display, while bit 0x01
 * of register 210 is both the running flag and the Run/Stop control bit.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller3301LV33 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread reading _instance outside the lock sees either null or a fully
        /// constructed object, which the unlocked first test in Instance() relies on.
        /// </summary>
        private static volatile PT_Chiller3301LV33 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialise creation of the singleton.
        /// </summary>
        private static object syncRoot = new object();

        // Singleton
        /// <summary>
        /// Singleton pattern
        /// </summary>
        /// <returns>instance</returns>
        public static PT_Chiller3301LV33 Instance()
        {
            // The unlocked check avoids taking the lock on every call once the instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock so that two threads that both saw null do not
                    // each create an instance.
                    if (_instance == null)
                        _instance = new PT_Chiller3301LV33();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 제어 명령 로깅을 위한 Controlling String 함수
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="itemName">항목명</param>
        /// <param name="itemUnit">항목단위</param>
        /// <param name="address">항목Address(근거리통신망기준)</param>
        /// <param name="value">설정값</param>
        /// <returns>로깅 스트링</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in the switch fall through to the default branch and return
            // this empty string.
            string sControll = string.Empty;

            // Address groups: 200, 201, 204 and 208 always log the new value; 202, 203, 205, 206
            // and 207 treat 0 as switched off; 209 is a two-state mode. For example, address 205
            // with value 0 logs the localized unused text, while value 3.5 with unit h logs the
            // item name, the localized changed word and 3.5h.
            switch (address)
            {
                case 200:
                case 201:
                case 204:
                case 208:
                    sControll = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                    if (value == 0)
                        sControll = Res2Str("unused");
                    else
                        sControll = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Only exactly 0 selects freeze protection; any other value selects warming
                    // up.
                    if (value == 0)
                        sControll = Res2Str("freeze_protection");
                    else
                        sControll = Res2Str("warmingup");
                    break;
                default:
                    break;
            }

            return sControll;
        }

        /// <summary>
        /// Warning데이터를 확인하여 Item List를 넘겨준다.
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">packet data</param>
        /// <param name="items">[out] warningData item</param>
        /// <returns>item count, 실패시 -1</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 when no output dictionary is given; otherwise the dictionary is cleared
            // first so entries from a previous call never remain.
            if (items == null)
                return -1;

            items.Clear();

            // Each of the four low bits of the byte at pos + 1 of register 211 maps to one warning
            // keyed 0 to 3. For example, 0x05 sets bits 0 and 2, adding pump and water
            // circulation, and the method returns 2. Bits above 0x08 add nothing here.
            int pos = CalAddress.mGetConverterAddressPos(211);
            if ((int)(data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("pump"));
            if ((int)(data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("comp"));
            if ((int)(data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("water_circulation"));
            if ((int)(data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("sensor"));

            return items.Count();
        }

        /// <summary>
        /// 컨트롤러 운전 상태 확인한다(운전중 = true)
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">packet data</param>
        /// <returns>check result</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0x01 of the byte at pos + 1 of register 210, the same bit
            // RunControl writes.
            int pos = CalAddress.mGetConverterAddressPos(210);
            if ((int)(data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 컨트롤러 경고 상태 확인한다(경고발생 = true
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">packet data</param>
        /// <returns>check result</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(211);
            // Any nonzero value in that byte counts as a warning, including bits 0x10 to 0x80 that
            // CheckWarningData does not name, so this can return true while CheckWarningData
            // returns 0.
            if (data[pos + 1] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Trend 데이터를 Logging한다.
        /// </summary>
        /// <param name="controller">Controller</param>
        public void TrendDataLogging(Controller controller)
        {
            // Scales the raw value at recent_data[12] by 0.1, so a raw 235 becomes 23.5.
            double temper = controller.recent_data[12] * 0.1; // 온도

            // The first sample after the buffer is cleared seeds max, min and sum, so no starting
            // sentinel values are needed; later samples widen the range and add to the sum. count
            // is incremented in both cases so SummaryTrendData can divide by it.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += temper;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Trend 데이터를 Summary한다.
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <returns>summarize된 TrendLogItems class 인스턴스</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These stay 0 and no trend item is added when no sample was logged since the last
            // summary.
            double maxV = 0;
            double minV = 0;
            double avgV = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxV = controller.loggingDataForStatus[0].max;
                maxV = Math.Round(maxV, 1);
                minV = controller.loggingDataForStatus[0].min;
                minV = Math.Round(minV, 1);
                // Average is sum divided by count, rounded to one decimal like max and min. For
                // samples 23.5, 24.0 and 23.0 this gives max 24.0, min 23.0 and average 23.5.
                avgV = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avgV = Math.Round(avgV, 1);
                // The value passed after the minimum is recent_data[0] scaled by 0.1, a different
                // index from the recent_data[12] that TrendDataLogging samples.
                logItems.AddTrendItem(212, maxV, avgV, minV, controller.recent_data[0] * 0.1, true);
            }
            // Clearing the buffer and resetting the timestamp happen even when count was 0, so
            // each call starts a fresh logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Excel 일보 Export시 Data 처리하는 함수
        /// </summary>
        /// <param name="ws">Excel Worksheet</param>
        /// <param name="datum">기준 Row</param>
        /// <param name="controller">Controller</param>
        /// <param name="log">log data</param>
        /// <returns>처리 성공/실패</returns>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first, then the record values fill the rows beneath it.
                // datum advances by 2 because each controller occupies two worksheet columns, so
                // the next controller starts beside this one. Any exception returns false and
                // leaves datum unchanged.
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum += 2;
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 일보양식 Graph 출력하기
        /// <summary>
        /// 일보 Template을 구성하는 함수
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <returns>Exported Daily Report Template</returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both items point at register 212; only the boolean differs, true for the setting
            // series and false for the measured series.
            ExcelDraw.ExcelTrendGroup eTrendGroup = new ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new ExcelDraw.ExcelTrenditem[] {
                            new ExcelDraw.ExcelTrenditem(
                                Res2Str("setting"),
                                212,
                                true),
                            new ExcelDraw.ExcelTrenditem(
                                Res2Str("measure"),
                                212,
                                false)
                    })
            });
            return eTrendGroup;
        }

        /// <summary>
        /// Excel 일보 기본 Cell을 그린다
        /// </summary>
        /// <param name="ws">Excel Worksheet</param>
        /// <param name="datum">기준 Row</param>
        /// <param name="controllerName">Controller Name</param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // EPPlus GetAddress takes row before column, so datum serves as a column index here.
            // The controller name goes in row 4, the temperature label in row 5 and the setting
            // and measure headers in row 6, with the block spanning columns datum and datum + 1.
            int rNum = 0;
            string col = string.Empty;

            rNum = datum + 1;
            // Row 4, columns datum to datum + 1, merged for the controller name.
            col = ExcelCellBase.GetAddress(4, datum, 4, rNum);
            ws.Cells[col].Merge = true;
            SetExcelText(ws,
                cellRange: col,
                fontSize: 10,
                fontName: "",
                bBold: true,
                fontColor: ref BaseProcessProtocolData.excelFontColor,
                cellColor: ref BaseProcessProtocolData.excelCellColor,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: controllerName);

            rNum = datum;
            rNum++;
            // rNum is datum + 1 again, so row 5 across both columns is merged for the temperature
            // label.
            col = ExcelCellBase.GetAddress(5, datum, 5, rNum);
            ws.Cells[col].Merge = true;
            SetExcelText(ws,
                cellRange: col,
                fontSize: 10,
                fontName: "",
                bBold: false,
                fontColor: ref BaseProcessProtocolData.excelFontColor,
                cellColor: ref BaseProcessProtocolData.excelCellColor3,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("temper"));

            // From here rNum is a column: the setting header sits at row 6, column datum, and the
            // measure header at row 6, column datum + 1, each column set to width 6.63.
            rNum = datum;
            col = ExcelCellBase.GetAddress(6, rNum);
            SetExcelText(ws,
                cellRange: col,
                fontSize: 10,
                fontName: "",
                bBold: false,
                fontColor: ref BaseProcessProtocolData.excelFontColor,
                cellColor: ref BaseProcessProtocolData.excelCellColor5,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("setting"));
            ws.Column(rNum).Width = 6.63;

            col = ExcelCellBase.GetAddress(6, ++rNum);
            SetExcelText(ws,
                cellRange: col,
                fontSize: 10,
                fontName: "",
                bBold: false,
                fontColor: ref BaseProcessProtocolData.excelFontColor,
                cellColor: ref BaseProcessProtocolData.excelCellColor6,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("measure"));
            ws.Column(rNum).Width = 6.63;

            // Set border lines for base cells
            rNum = datum + 1;
            // The four corners given span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the last
            // record row, over columns datum and datum + 1, framing the whole block with a thin
            // line.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, rNum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rNum),
                                ExcelBorderStyle.Thin);

            rNum = datum + 1;
            col = ExcelCellBase.GetAddress(5, datum, 5, rNum);
            ws.Cells[col].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[col].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rNum = datum;
            rNum++;
            col = ExcelCellBase.GetAddress(6, datum, 6, rNum);
            ws.Cells[col].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum from row 6 through the last record row gets a dotted right edge,
            // separating setting values from measured values.
            col = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[col].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char converts back to the int datum + 1 when passed as the end column, so each
            // loop range spans both columns.
            char letter = Convert.ToChar(datum + 1);
            // Dotted bottom lines go under record rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the last record row is left out, its bottom edge
            // lying on the thin frame drawn earlier.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                col = ExcelCellBase.GetAddress(i + 7, datum, i + 7, letter);
                ws.Cells[col].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Excel 일보 cell에 데이터를 출력하는 함수
        /// </summary>
        /// <param name="ws">Excel Worksheet</param>
        /// <param name="datum">기준 Row</param>
        /// <param name="logValues">제어기 로그 데이터</param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // A null worksheet or log returns without writing, leaving the layout cells empty.
            if (logValues == null)
                return;

            int rNum;
            string col = string.Empty;

            rNum = datum;
            rNum++;

            // Only register 212 is printed, and every index below DAILY_REPORT_TOTAL_RECORD_COUNT
            // is read, so the array must hold at least that many entries.
            if (logValues.ContainsKey(212))
            {
                LogValue[] logV = null;
                if (logValues.TryGetValue(212, out logV))
                {
                    if (logV != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Record i goes to row i + 7, with the guide value in column datum and
                            // the average in column datum + 1 (rNum). Records whose bSet is false
                            // leave both cells blank.
                            if (logV[i].bSet)
                            {
                                // 설정
                                col = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws,
                                    cellRange: col,
                                    fontSize: 8,
                                    fontName: "",
                                    bBold: false,
                                    fontColor: ref BaseProcessProtocolData.excelFontColor,
                                    cellColor: ref BaseProcessProtocolData.excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: logV[i].guide);

                                // 평균
                                col = ExcelCellBase.GetAddress(i + 7, rNum);
                                SetExcelText(ws,
                                    cellRange: col,
                                    fontSize: 8,
                                    fontName: "",
                                    bBold: false,
                                    fontColor: ref BaseProcessProtocolData.excelFontColor,
                                    cellColor: ref BaseProcessProtocolData.excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: logV[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Trend graph를 사용하는 Data Item 갯수를 구한다
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="items">[out] data item List</param>
        /// <returns>count, 실패 시 -1 반환</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list; otherwise exactly one item, the temperature, whose
            // position 0 must match the index that GetTrendDataItemAddress maps to register 212.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Trend graph를 사용하는 Data Item Address를 구한다
        /// </summary>
        /// <param name="index">data item index(from 0)</param>
        /// <returns>address(통신프로토콜), 실패 시 65535(0xFFFF)</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Only index 0 is defined and maps to register 212; every other index keeps 65535.
            ushort address = 65535;

            switch (index)
            {
                case 0:
                    address = 212;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Polling Data Packet 수 반환
        /// </summary>
        /// <returns>Packet 수</returns>
        public int GetPollingDataCount()
        {
            // Reports -1 as the packet count; GetPollingData returns null for any index, and
            // CheckRecvData reports every packet as not handled.
            return -1;
        }

        /// <summary>
        /// Polling Data 반환
        /// </summary>
        /// <param name="id">1 byte data</param>
        /// <param name="index">polling data index(from 0)</param>
        /// <returns>polling data packet</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Recv Data Packet을 체크하여 처리 여부 반환
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="packet">recv data packet</param>
        /// <param name="length">packet length</param>
        /// <returns>처리/미처리</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Print Page Width 반환
        /// </summary>
        /// <returns>width</returns>
        public new int GetPrintPageWidth()
        {
            // Declared with new, so it hides rather than overrides the base method: a call through
            // a BaseProcessProtocolData reference gets the base width, while PrintLogData here
            // gets 100, the sum of its two 50-wide columns.
            return 100;
        }

        /// <summary>
        /// 일보 출력 data
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int logWidth = GetPrintPageWidth();
            int repeatValue = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // Page DAILY_REPORT_PAGE_COUNT uses the shorter final-page record count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                repeatValue = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // The page number is turned into a 0-based page index, but 0 is left as is, so pages 0
            // and 1 both start at record 0. Page 2 becomes index 1 and shows records from
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            if (PageNo != 0)
            {
                PageNo--;
            }

            #region Main Title
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, logWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            #endregion

            #region Temper
            DrawTextWithRect(Res2Str("temper"),                 g, mNormalFont,     leftOffset,                 topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"),                g, mTimeFont,       leftOffset,                 topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),                g, mTimeFont,       leftOffset + 50,            topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey(212))
            {
                LogValue[] lgV = null;
                if (logValues.TryGetValue(212, out lgV))
                {
                    // When key 212 exists but holds null, no record rows are drawn at all.
                    if (lgV != null)
                    {
                        for (int i = 0; i < repeatValue; i++)
                        {
                            // The record index is i plus the page index times the per-page count;
                            // unset records draw two empty boxes so the grid keeps its full
                            // height.
                            if (lgV[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lgV[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lgV[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),    g, mTimeFont,       leftOffset + 50,            topOffset, 50, 20, mSFAlignmentCenter);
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
                // Without register 212 in the log, the full set of empty boxes is drawn instead.
                for (int i = 0; i < repeatValue; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
            #endregion
        }

        /// <summary>
        /// DetailView 생성
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <returns>Content of Detail View</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so the caller receives it ready to
            // display.
            BaseDetailView dv = new DV_Chiller3301LV33(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// Control Item 생성
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <returns>Control Item</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the temperature label and '-0℃' as its initial text;
            // UpdateUIForControllerItem later writes the formatted reading into Value1Current.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        /// <summary>
        /// 응답이 없는 컨트롤에 대한 ControlItem Update 처리
        /// </summary>
        /// <param name="item">Control item</param>
        /// <param name="controller">Controller</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the displayed values is left entirely to the item's own no-reply handling.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// ControlItem Update 처리
        /// </summary>
        /// <param name="item">Control item</param>
        /// <param name="controller">Controller</param>
        /// <param name="packet">recv data packet</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] recvData = new byte[2];

            // Register 212 is read as a signed 16-bit value so readings below zero stay negative;
            // it is scaled by 0.1 and shown with one decimal, so a raw -35 displays as -3.5℃.
            Int16 Temper = (Int16)CalAddress.mGetConverterAddrToInt16(packet, 212);
            
            item.Value1Current = string.Format("{0:F1}℃", Temper * 0.1);
            // Run and warning states are copied from the controller rather than parsed from this
            // packet, and the item is marked connected since a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor PlanPanel을 Update 처리한다
        /// </summary>
        /// <param name="panel">FloorPlanPanel</param>
        /// <param name="controller">Controller</param>
        /// <param name="packet">recv data packet</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is delegated to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run 제어
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="bRun">Run/Stop, true(Run), false(Stop)</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 0x01 of register 210, the bit CheckControllerIsRunning tests; the
            // Run and Stop strings label the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 210, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Set Time
        /// </summary>
        /// <param name="controller">Controller</param>
        public void SetClock(Controller controller)
        {
        }
    }
}
