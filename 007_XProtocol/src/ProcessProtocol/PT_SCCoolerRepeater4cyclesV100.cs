/*
 * Acts as the protocol handler for one controller type with three measured values (low pressure,
 * high pressure, suction temperature) and up to four numbered units in its warning bits. Polling
 * starts with GetPollingData, whose two Modbus-style read requests cover one contiguous register
 * block. CheckRecvData puts the two replies back together in the controller's buffer. The buffered
 * bytes feed the warning, running, trend and UI decoders. For trends, TrendDataLogging accumulates
 * per-channel max/min/sum/count on the controller and SummaryTrendData turns them into averages
 * and resets the buffer. The same three DV_ART31REFRIGERATOR1 trend keys link the trend summary,
 * Excel export, printing and graph lookups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using Facilities;
using XProtocol.DetailView;
using XProtocol.DetailView.DVT7200;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements the IProcessProtocolData contract on top of BaseProcessProtocolData, which
    /// supplies the shared Excel, print and resource-string helpers used below.
    /// </summary>
    public class PT_SCCoolerRepeater4cyclesV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Backing field for the shared instance; volatile so a thread that sees a non-null
        /// reference also sees the fully constructed object.
        /// </summary>
        private static volatile PT_SCCoolerRepeater4cyclesV100 _instance = null;
        private static object syncRoot = new object();

        public PT_SCCoolerRepeater4cyclesV100()
        {
        }

        /// <summary>
        /// Returns one lazily created shared object using double-checked locking: the unlocked test
        /// avoids taking the lock once the instance exists. The public constructor can still create
        /// separate instances outside this path.
        /// </summary>
        public static PT_SCCoolerRepeater4cyclesV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Re-checked under the lock so two threads that both passed the first test do
                    // not each create an instance.
                    if (_instance == null)
                        _instance = new PT_SCCoolerRepeater4cyclesV100();
                }
            }

            return _instance;
        }

        #region 컨트롤러 변화 체크 처리

        /// <summary>
        /// Builds the log text for a setting change at a given register address, or returns an
        /// empty string when no message is defined for that address. The same text format is shared
        /// by whole groups of addresses, so adding an address to a group changes how its value is
        /// reported.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRetMsg = string.Empty;

            switch (address)
            {
                case 0xf8:	// 저압설정값
                case 0xf9:	// 저압경보
                case 0xfa:	// 저압같동
                case 0x10c: // 브라인입구온도설정상한
                case 0x10d: // 브라인입구온도설정하한
                case 0x10e: // 수동압축여부
                case 0x10f: // 1호기압축여부
                case 0x110: // 2호기압축여부
                case 0x111: // 3호기압축여부
                case 0x112: // 4호기압축여부
                case 0x113: // 1호기수동용량제어값
                case 0x114: // 2호기수동용량제어값
                case 0x115: // 3호기수동용량제어값
                case 0x116: // 4호기수동용량제어값
                case 0x117: // 브라인온도판정딜레이
                    // In this group a value of 0 is reported with the "unused" resource string
                    // instead of the number. For example, 0 gives "name changed : unused", while 5
                    // with unit "s" gives "name changed : 5s".
                    if (value == 0)
                        strRetMsg = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        strRetMsg = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 0xfb:	// 고압설정값
                case 0xfc:  // 고압경보
                case 0x102:	// 브라인온도설정
                case 0x103: // 브라인온도경보
                case 0x104: // 브라인입구온도경보
                case 0x105: // 브라인온도차경보
                case 0x106: // 브라인온도차상향설정
                case 0x107: // 브라인온도차하향설정
                case 0x108: // 냉각수온도차상향설정
                case 0x123:
                case 0x124:
                case 0x125:
                case 0x126:
                case 0x127:
                case 0x12b: // 2호기정지타임
                case 0x133: // 스탭상승타임
                    strRetMsg = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // This setting reports one of three fixed labels: one for 0, one for 1, and a
                // third for any other value, including values above 2.
                case 0x13a: // 브라인탱크출구온도설정전환
                    if (value == 0)
                        strRetMsg = $"{itemName} 변경 : 브라인출구";
                    else if (value == 1)
                        strRetMsg = $"{itemName} 변경 : 브라인입구";
                    else
                        strRetMsg = $"{itemName} 변경 : 브라인탱크";
                    break;
                case 0x100: // 적산방식
                    // Only 0 selects the first fixed label; any non-zero value uses the
                    // "integral_shift" resource string.
                    strRetMsg = $"{itemName} 변경 : {(value == 0 ? "순차교번" : Res2Str("integral_shift"))}";
                    break;
                // These addresses, and every address not listed, leave strRetMsg empty, so callers
                // get "" rather than null.
                case 0xfd:	// 고압감도
                    break;
                case 0xfe:
                    break;
                case 0xff: // 브라인온도설정점
                    break;
                case 0x101: // 브라인온도차
                    break;
                case 0x109: // 냉각수온도차하향설정
                    break;
                case 0x10a:
                    break;
                case 0x10b:
                    break;
                case 0x118: // 순환펌프빈도
                    break;
                case 0x119: // 냉각팬업설정
                    break;
                case 0x11a: // 냉각팬다운설정
                    break;
                case 0x11b: // 브라인온도설정2
                    break;
                case 0x11c:
                    break;
                case 0x11d:
                    break;
                case 0x11e:
                    break;
                case 0x11f:
                    break;
                case 0x120:
                    break;
                case 0x121:
                    break;
                case 0x122:
                    break;
                case 0x128: // 1호기펌프운전타임
                    break;
                case 0x129: // 1호기정지타임
                    break;
                case 0x12a: // 2호기펌프운전타임
                    break;
                case 0x12c: // 3호기펌프운전타임
                    break;
                case 0x12d: // 3호기정지타임
                    break;
                case 0x12e: // 4호기펌프운전타임
                    break;
                case 0x12f: // 4호기정지타임
                    break;
                case 0x130: // 브라인펌프 운전상태 프로그램용
                    break;
                case 0x131: // 운전타임
                    break;
                case 0x132: // 정지타임
                    break;
            }

            return strRetMsg;
        }

        #endregion

        #region 컨트롤러 상태 체크

        /// <summary>
        /// Fills items with the warnings whose bits are set in bytes 0x5e, 0x5d and 0x60 of data,
        /// keyed by DV_SCDDC470REPEATER warning codes. Returns the number added, or -1 when items
        /// is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is cleared first, so after a call it holds only the warnings in this
            // data.
            items.Clear();

            ushort address = 0x5e;
            if ((data[address] & 0x1) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.OLP, "저압센서경보");
            if ((data[address] & 0x2) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.OHP, "고압센서경보");
            if ((data[address] & 0x4) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SAP, "흡입온도센서경보");
            if ((data[address] & 0x8) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.I1, "스크류1전류센서경보");
            if ((data[address] & 0x10) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.I2, "스크류2전류센서경보");
            if ((data[address] & 0x20) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.I3, "스크류3전류센서경보");
            if ((data[address] & 0x40) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.I4, "스크류4전류센서경보");

            // In this byte, bit 0x8 is not mapped to any warning, while bits 0x10 to 0x80 are.
            address = 0x5d;
            if ((data[address] & 0x1) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.COP, "냉각수펌프경보");
            if ((data[address] & 0x2) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.BP, "브라인펌프경보");
            if ((data[address] & 0x4) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.FM, "물흐름경보");
            if ((data[address] & 0x10) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCM1, "스크류1호기 통신에러");
            if ((data[address] & 0x20) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCM2, "스크류2호기 통신에러");
            if ((data[address] & 0x40) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCM3, "스크류3호기 통신에러");
            if ((data[address] & 0x80) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCM4, "스크류4호기 통신에러");

            address = 0x60;
            if ((data[address] & 0x1) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCH1, "스크류1호기 경보");
            if ((data[address] & 0x2) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCH2, "스크류2호기 경보");
            if ((data[address] & 0x4) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCH3, "스크류3호기 경보");
            if ((data[address] & 0x8) > 0)
                items.Add((int)DV_SCDDC470REPEATER.ControllerWarnings.SCH4, "스크류4호기 경보");

            // Returns 0 when none of the mapped bits are set.
            return items.Count();
        }

        /// <summary>
        /// 컨트롤러가 운전유무 체크 - 경보 유뮤와 무관함(단지 구동되는 여부임으로 경보 발생시는 경보상태로 판단)
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 0x5c is checked; the warning bytes have no effect on the running
            // state.
            if ((data[0x5c] & 0x1) > 0)    // 운전
                return true;

            return false;
        }

        /// <summary>
        /// 알람 발생 유무 체크
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 알람 점등 플래그 체크
            if (data[0x5d] > 0 || data[0x5e] > 0 || data[0x60] > 0)
                return true;

            return false;
        }

        #endregion

        #region 트랜드 데이터 로깅 처리

        /// <summary>
        /// 버퍼링 데이터 분석하여 트랜드 로깅
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double dTemp;
            // Bits 0, 1 and 2 of byte 0x39 decide whether each of the three channels is sampled.
            // When a bit is clear, that channel's count is reset to 0. The next valid sample then
            // restarts max/min/sum, and anything gathered since the last summary is dropped.
            if ((controller.recent_data[0x39] & 0x1) > 0)   //  저압압력
            {
                // The register holds a signed value in units of 0.1. For example, a raw value of
                // 35 gives 3.5 and -35 gives -3.5.
                dTemp = (controller.recent_data[0x0d]) * 0.1;
                // A count of 0 marks an empty accumulator, so the first sample sets max, min and
                // sum directly instead of comparing against old values.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = dTemp;
                    controller.loggingDataForStatus[0].min = dTemp;
                    controller.loggingDataForStatus[0].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = dTemp;
                    controller.loggingDataForStatus[0].sum += dTemp;
                }
                // count is the divisor for the average in SummaryTrendData, so it must grow
                // exactly once per added sample.
                controller.loggingDataForStatus[0].count += 1;
            }
            else
                controller.loggingDataForStatus[0].count = 0;

            // Same accumulate-or-reset pattern for the second channel, read from byte 0x0e into
            // slot 1.
            if ((controller.recent_data[0x39] & 0x2) > 0)   //  고압압력
            {
                dTemp = (controller.recent_data[0x0e]) * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = dTemp;
                    controller.loggingDataForStatus[1].min = dTemp;
                    controller.loggingDataForStatus[1].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = dTemp;
                    controller.loggingDataForStatus[1].sum += dTemp;
                }
                controller.loggingDataForStatus[1].count += 1;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // Same pattern for the third channel, read from byte 0x0f into slot 2.
            if ((controller.recent_data[0x39] & 0x4) > 0)   //  흡입온도
            {
                dTemp = (controller.recent_data[0x0f]) * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = dTemp;
                    controller.loggingDataForStatus[2].min = dTemp;
                    controller.loggingDataForStatus[2].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = dTemp;
                    controller.loggingDataForStatus[2].sum += dTemp;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
            else
                controller.loggingDataForStatus[2].count = 0;
        }

        /// <summary>
        /// 트랜드 로깅 데이터를 로그 파일에 기록하기 위해 준비
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Converts each channel with a non-zero count into a TrendLogItems entry, clears the
            // controller's logging buffer and restarts its logging time. It should be called after
            // a run of TrendDataLogging calls. Channels with no samples are left out of the
            // result.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems item = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Worked example: samples 3.5 and 4.0 give sum 7.5 and count 2, so the average is
                // 3.75. Math.Round's default midpoint-to-even rule turns that into 3.8.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Arguments are passed as max, avg, min.
                item.AddTrendItem(DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                item.AddTrendItem(DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                item.AddTrendItem(DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP, max, avg, min, 0, false);
            }

            // Clearing here makes each summary cover only the samples gathered since the previous
            // summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// 엑셀 출력
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes this controller's block at datum and, on success, moves datum forward by 5
            // for the next block. Any exception, such as a log array shorter than
            // DAILY_REPORT_TOTAL_RECORD_COUNT, makes it return false and leaves datum unchanged.
            try
            {
                ExcelBaseLayoutForScrewRepeater4CyclesV100Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForScrewRepeater4CyclesV100Daily(worksheet, datum, log);
                // A block spans datum to datum + 4, so the next block starts right after it.
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {

            // The three names and keys follow the same order as GetTrendDataItems and
            // GetTrendDataItemAddress.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                new ExcelTrenditems("저압압력", DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE){horizontalWidth =15},
                new ExcelTrenditems("고압압력", DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE){horizontalWidth =15},
                new ExcelTrenditems("흡입온도", DetailView.DVT7200.DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP){horizontalWidth =15},
            });
            return group;

        }

        /// <summary>
        /// EPPlus ExcelCellBase.GetAddress takes (fromRow, fromColumn, toRow, toColumn), so datum
        /// and start_row are column indexes here. The block is laid out vertically: row 4 holds the
        /// name, rows 5 to 6 hold the labels, and rows 7 onward hold one record each.
        /// </summary>
        private void ExcelBaseLayoutForScrewRepeater4CyclesV100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int start_row = 0;
            string strAddress = string.Empty;

            start_row = datum + 4;
            // Merges row 4 across columns datum to datum + 4 for the controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, start_row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            start_row = datum;
            // Each label merges rows 5 to 6 in a single column: datum, then datum + 1, then datum
            // + 2. These match the columns where the data method writes the values.
            strAddress = ExcelCellBase.GetAddress(5, start_row, 6, start_row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "저압압력");
            // Column() receives start_row, which at this point is the label's column, so each of
            // the three data columns gets width 15.
            ws.Column(start_row).Width = 15;
            int nCol = 5;
            start_row += 1;
            strAddress = ExcelCellBase.GetAddress(nCol, start_row, 6, start_row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "고압압력");
            ws.Column(start_row).Width = 15;
            nCol = 5;
            start_row += 1;
            strAddress = ExcelCellBase.GetAddress(nCol, start_row, 6, start_row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "흡입온도");
            ws.Column(start_row).Width = 15;

            start_row = datum + 4;
            // Draws a thin frame from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // columns datum to datum + 4, given by its four corner cells.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, start_row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, start_row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            start_row = datum + 4;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, start_row);
            // Row 5 across the block gets top and bottom lines; the next step adds a bottom line
            // under row 6 to close the header.
            ws.Cells[strAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            start_row = datum;
            start_row += 4;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, start_row);
            ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // Left and right lines on columns datum + 1 and datum + 3, from row 5 to the last
            // record row, separate the middle columns.
            strAddress = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, datum + 3, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            start_row = datum + 4;
            // Dotted lines go under every record row except the last one, whose bottom edge is the
            // frame drawn above.
            for (int l = 0; l < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; l++)
            {
                strAddress = ExcelCellBase.GetAddress(7 + l, datum, 7 + l, start_row);
                ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the stored average of each set record into rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Low pressure goes in column datum, high pressure in
        /// datum + 1 and suction temperature in datum + 2. A missing key or a null array leaves
        /// that column blank.
        /// </summary>
        private void ExcelPrintDataForScrewRepeater4CyclesV100Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            int start_row = 0;
            string strAddress = string.Empty;

            start_row = datum;

            if (logValues.ContainsKey(DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE))
            {
                LogValue[] valueItem = null;
                if (logValues.TryGetValue(DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE, out valueItem))
                {
                    if (valueItem != null)
                    {
                        // Each array is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1 without
                        // a length check. Records with bSet false leave their cell empty.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (valueItem[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(7 + i, start_row);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueItem[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the next column for the next trend key.
            start_row += 1;
            if (logValues.ContainsKey(DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE))
            {
                LogValue[] valueItem = null;
                if (logValues.TryGetValue(DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE, out valueItem))
                {
                    if (valueItem != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (valueItem[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(7 + i, start_row);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueItem[i].avg);
                            }
                        }
                    }
                }
            }

            start_row += 1;
            if (logValues.ContainsKey(DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP))
            {
                LogValue[] valueItem = null;
                if (logValues.TryGetValue(DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP, out valueItem))
                {
                    if (valueItem != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (valueItem[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(7 + i, start_row);
                                SetExcelText(ws, strAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueItem[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 트랜드 그래프 데이터 제공 구간

        /// <summary>
        /// int 타입으로 필요한 항목 수를 리턴
        /// 필요 항목들은 items 에 추가해 주어야함
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns 3 after filling items with the three labels, in index order 0 to 2 as used
            // by GetTrendDataItemAddress. Returns -1 if items is null.
            if (items == null)
                return -1;

            items.Clear();
            items.Add("저압압력");
            items.Add("고압압력");
            items.Add("흡입온도");
            return items.Count();
        }

        /// <summary>
        /// 트랜드 그래프에서 사용할 항목의 주소를 리턴
        /// 항목 인덱스에 따라 필요한 항목의 주소를 리턴
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0, 1 or 2 returns 0xFFFF.
            ushort useAddress = 0xFFFF;
            if (index == 0)
                useAddress = DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE;
            else if (index == 1)
                useAddress = DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE;
            else if (index == 2)
                useAddress = DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP;
            return useAddress;
        }

        #endregion

        #region 컨버터 폴링 쿼리 제공 부분

        /// <summary>
        /// 완성된 폴링 쿼리 제공(컨버터가 폴링할 쿼리내역을 제공)
        /// </summary>
        public int GetPollingDataCount()
        {
            // Two requests are needed because the register block is split across GetPollingData
            // index 0 and index 1.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request with function code 0x03: id, start register, register
        /// count, then a CRC over the first 6 bytes. Index 0 reads 70 registers from 200; index 1
        /// reads 62 from 270, continuing right where the first ends. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address = 0;
            byte[] temp = null;

            if (index == 0)
            {
                byte[] polling = new byte[8];
                polling[0] = id;
                polling[1] = 0x03;
                address = 200;
                temp = BitConverter.GetBytes(address);
                // On a little-endian host, BitConverter.GetBytes puts the low byte first, so
                // temp[1] is written first to place the high byte first. The CRC bytes below are
                // written in the same order.
                polling[2] = temp[1];
                polling[3] = temp[0];
                address = 70;
                temp = BitConverter.GetBytes(address);
                polling[4] = temp[1];
                polling[5] = temp[0];
                address = Util.CRC.GetCRC16(polling, 6);
                temp = BitConverter.GetBytes(address);
                polling[6] = temp[1];
                polling[7] = temp[0];

                return polling;
            }
            else if (index == 1)
            {
                byte[] polling = new byte[8];
                polling[0] = id;
                polling[1] = 0x03;
                // 200 + 70 = 270, so the two requests together cover registers 200 to 331 with no
                // gap.
                address = 270;
                temp = BitConverter.GetBytes(address);
                polling[2] = temp[1];
                polling[3] = temp[0];
                address = 0x3e;
                temp = BitConverter.GetBytes(address);
                polling[4] = temp[1];
                polling[5] = temp[0];
                address = Util.CRC.GetCRC16(polling, 6);
                temp = BitConverter.GetBytes(address);
                polling[6] = temp[1];
                polling[7] = temp[0];

                return polling;
            }

            return null;

        }

        /// <summary>
        /// 응답 패킷 체크
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expects the two replies in polling order. With an empty buffer, only a 145-byte
            // reply is accepted: 3 header bytes, 70 registers × 2 = 140 data bytes, and 2 CRC
            // bytes. It is buffered with its header and without its last 2 bytes. Next, only a
            // 129-byte reply is accepted (3 + 62 × 2 + 2), copied from offset 3. Returns true only
            // when that second part is buffered. Any other length clears the buffer so collection
            // starts over.
            if (controller.DataBufferingCount == 0)
            {
                if(length == (126 + 16 + 3))// 데이터 버퍼
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Reaching this branch means the first part is already buffered. A wrong length
                // here discards that first part too.
                if (length == (126 + 3))
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        #region 프린트

        /// <summary>
        /// 프린트 용지 폭 정보 리턴
        /// </summary>
        public int GetPrintPageWidth()
        {
            // 250 is also the width of the controller-name header row in PrintLogData.
            return 250;
        }

        /// <summary>
        /// 로그 출력
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws a 30-high name row at top 70, then a label row and a "measure" row, each 20
            // high. Below them are three 50-wide columns, so the data uses 150 of the 250 page
            // width.
            int topOffset = 70;
            int nTableWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nTableWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect("저압압력", g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압압력", g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("흡입온도", g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // leftOffset moves 50 after each item so each trend key prints under its own header
            // column.
            PrintLogDataItem(g, DV_ART31REFRIGERATOR1.TrendItems.C_PRESSURE, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, DV_ART31REFRIGERATOR1.TrendItems.H_PRESSURE, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, DV_ART31REFRIGERATOR1.TrendItems.SUC_TEMP, logValues, leftOffset, topOffset, false, PageNo);
        }

        #endregion

        #region UI 관련 제공 부분

        /// <summary>
        /// DAU 요청 /주기 메시지의 구조체에 의한 결과
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so callers get a view that is ready to
            // show.
            BaseDetailView baseView = new DetailView.DV_SCCoolerRepeater4cyclesV100(controller, controller.Name);
            baseView.InitializeUI();
            return baseView;
        }

        /// <summary>
        /// 컨트롤러 상태 표시를 위한 데이터 아이템 객체 생성
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Three label/placeholder pairs go into the item's three value slots, and the number 3
            // matches that count.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "저압압력", "-0bar", "고압압력", "-0bar", "흡입온도", "-0℃", "", "", 3, false, false, false);
        }

        /// <summary>
        /// 응답을 받지 못하면 처리를 위한 부분
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the displayed data through the item itself; the controller is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 컨트롤러 상태 아이템의 상태 업데이트
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Bits 0 to 2 of packet[118] decide whether each value is shown. Each value is a
            // 2-byte big-endian signed integer scaled by 0.1 and printed with one decimal place.
            byte[] temp = new byte[2];
            Int16 iTemp;

            if ((packet[118] & 0x1) > 0)    // 저압압력
            {
                item.IsShowValue1 = true;
                // packet[29] is the high byte and packet[30] the low byte. For example, 0xFF, 0xDD
                // gives 0xFFDD = -35, shown as "-3.5bar".
                temp[0] = packet[29 + 1];
                temp[1] = packet[28 + 1];
                iTemp = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}bar", iTemp * 0.1);
            }
            else
                item.IsShowValue1 = false;

            if ((packet[118] & 0x2) > 0)    // 고압압력
            {
                item.IsShowValue2 = true;
                temp[0] = packet[31 + 1];
                temp[1] = packet[30 + 1];
                iTemp = BitConverter.ToInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}bar", iTemp * 0.1);
            }
            else
                item.IsShowValue2 = false;

            if ((packet[118] & 0x4) > 0)    // 흡입온도
            {
                item.IsShowValue3 = true;
                temp[0] = packet[33 + 1];
                temp[1] = packet[32 + 1];
                iTemp = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}℃", iTemp * 0.1);
            }
            else
                item.IsShowValue3 = false;

            // Running and warning flags come from the controller's stored state, not from this
            // packet. Reaching this method also marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 평면도 계측기에 표시를 위한 처리
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to a separate floor-plan handler singleton, which receives the same panel,
            // controller and packet.
            FPPProcess.FPP_SCDDC470REPEATER4CYCLEV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region 제어 관련

        /// <summary>
        /// 제어 기능에서 시작/중지 제어
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop both go through XProtocolManager.ChangeBit with address 0xF4 and 1,
            // with bRun choosing between the "Run" and "Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 1, bRun,
                "Run", "Stop");
        }

        /// <summary>
        /// 통신을 통해 RTU 장비에 시간 동기식 메시지 전송을 통해 작동 시간을 동기화 하는 처리
        /// 별다른 동기화 처리가 불필요함으로 빈 메서드로 구성(인터페이스 요구 사항 충족만을 위해)
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }

        #endregion

        public override FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            // Creates a new panel on every call.
            return new FPContainer.DefaultFloorPlanPanel2();
        }
    }
}
