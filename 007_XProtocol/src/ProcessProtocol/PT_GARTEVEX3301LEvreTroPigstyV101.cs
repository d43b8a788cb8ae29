/*
 * Protocol handler for one controller model. It decodes that model's Modbus register block
 * (status, warning, temperatures), turns control writes into log text, and keeps running
 * min/max/sum statistics that are summarised into trend items. It also lays out daily reports in
 * Excel and GDI+, builds the list and floor-plan display items, and exports ICT records. The one
 * shared instance holds no per-controller state. All per-device data lives on the Controller
 * passed in, which is why TrendDataLogging has to fill loggingDataForStatus before
 * SummaryTrendData reads and clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XProtocol.DetailView;
using Common;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using static XProtocol.FPContainer.FloorPlanPanel;
using Util;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using static XProtocol.ProcessProtocol.ICTData;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton, so one instance serves every controller of this model;
    /// all readings and buffers come from the Controller argument.
    /// </summary>
    public class PT_GARTEVEX3301LEvreTroPigstyV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in Instance sees a fully built object once
        /// another thread has published it.
        /// </summary>
        private static volatile PT_GARTEVEX3301LEvreTroPigstyV101 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise the first creation.
        /// </summary>
        private static object syncRoot = new System.Object();

        ///<summary>
        ///무인양돈사
        ///</summary>
        public static PT_GARTEVEX3301LEvreTroPigstyV101 Instance()
        {
            // Double-checked locking: the outer check skips the lock on every call after the
            // first, and the inner check under the lock stops two threads that both saw null from
            // each creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_GARTEVEX3301LEvreTroPigstyV101();
                }
            }
            return _instance;
        }

        #region IProcessProtocolData Member
        /// <summary>
        /// Builds the log line for a write to a control register, picking the format by address.
        /// For example, writing 25 with unit "℃" to address 239 gives "itemName &lt;changed&gt; :
        /// 25℃", where &lt;changed&gt; is the localised resource text. An address not listed below,
        /// or a value the case does not handle, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string sRtn = string.Empty;
            switch (address)
            {
                // Plain numeric set points: the raw value is printed with the unit appended.
                case 239:
                case 241:
                case 244:
                case 248:
                case 249:
                    sRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode register: 0, 1 and 2 map to the cooling, air-blow and heating resource
                // texts. Any other value leaves the result empty.
                case 240:
                    if (value == 0) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    else if (value == 2) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // On/off registers: only 0 and 1 give text, so other values produce an empty
                // string.
                case 242:
                case 243:
                case 247:
                case 250:
                case 251:
                    if (value == 0) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else if (value == 1) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ON");
                    break;
                // Zero means the function is off and prints the "unused" text; any other value
                // prints as a number with its unit.
                case 246:
                    if (value == 0) sRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else sRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return sRtn;
        }

        /// <summary>
        /// Decodes the warning register (235) into the caller's dictionary and returns how many
        /// warnings are set, or -1 when no dictionary is given. Keys 0 to 6 match bits 0x01 to 0x40
        /// of the register's second byte. For example, a byte of 0x0A (bits 0x02 and 0x08) yields
        /// keys 1 and 3 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first so the same dictionary can be reused across polls without Add throwing
            // on keys left from the previous call.
            items.Clear();
            int addressPos = CalAddress.mGetConverterAddressPos(235);

            if ((data[addressPos + 1] & 0x01) > 0) items.Add(0, Res2Str("heater"));
            if ((data[addressPos + 1] & 0x02) > 0) items.Add(1, "온도센서이상");
            if ((data[addressPos + 1] & 0x04) > 0) items.Add(2, "배관센서이상");
            if ((data[addressPos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));
            // Bit 0x80 and the register's first byte are not decoded here, though
            // CheckControllerIsWarning still counts them.
            if ((data[addressPos + 1] & 0x10) > 0) items.Add(4, "LP, HP");
            if ((data[addressPos + 1] & 0x20) > 0) items.Add(5, Res2Str("high_temper"));
            if ((data[addressPos + 1] & 0x40) > 0) items.Add(6, "실내팬");
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x02 of the second byte of register 234, the same register
        /// RunControl passes to ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(234);

            if ((data[addressPos + 1] & 0x02) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit in either byte of register 235 is set. This is broader
        /// than CheckWarningData: a first byte of 0x01 with a zero second byte returns true here
        /// while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(235);

            if (data[addressPos] > 0 || data[addressPos + 1] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per series to the controller's statistics buffer. Slot 0 takes
        /// recent_data[12] and slot 1 takes recent_data[14], both scaled by 0.1. SummaryTrendData
        /// later turns these into max, average and min.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double data = 0.0;
            // 실내온도
            data = (double)controller.recent_data[12] * 0.1;
            // On the first sample since the buffer was cleared, max, min and sum are seeded with
            // the value instead of being compared with leftover numbers. For example, raw 235 then
            // 241 gives max 24.1, min 23.5, sum 47.6 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = data;
                controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = data;
                if (data < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum += data;
            }
            // The count goes up on both branches. It is the divisor for the average and also the
            // "buffer is empty" test on the next call.
            controller.loggingDataForStatus[0].count += 1;

            // 배관온도
            data = (double)controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = data;
                controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = data;
                if (data < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum += data;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// Turns the buffered statistics into trend items and resets the buffer. Max, min and the
        /// average (sum / count) are each rounded to one decimal; with sum 47.6 and count 2 the
        /// average is 23.8. A series with no samples is left out of the result.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems logData = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The temperature series goes under address 212 and carries recent_data[39] * 0.1
                // as its extra value, the same reading ExportICTData sends as Val2. The pipe
                // series below passes 0.0 and false instead.
                logData.AddTrendItem(212, max, avg, min, (double)controller.recent_data[39] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                logData.AddTrendItem(214, max, avg, min, 0.0, false);
            }

            // Clearing here and restarting the window time means each summary covers only the
            // samples logged since the previous summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logData;
        }

        /// <summary>
        /// Writes one controller's block to the daily sheet starting at column datum, then moves
        /// datum on by the three columns the block occupies so the next controller is placed beside
        /// it. If anything throws, false is returned and datum is left where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 3;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Describes the Excel trend export. The temperature group holds two entries on address 212
        /// that differ only in the boolean flag (setting vs measured), and the pipe temperature is
        /// a single entry on address 214.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup data = new ExcelTrendGroup(controller.Name, new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem(Res2Str("setting"), 212, true),
                    new ExcelTrenditem(Res2Str("measure"), 212, false)),
                    new ExcelTrenditems("배관온도", 214));
            return data;
        }
        #endregion

        /// <summary>
        /// Daily Report Excel Export 할 때 필요한 Layout 데이터를 작성한다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Block layout: row 4 holds the controller name across columns datum to datum+2. Rows
            // 5 and 6 hold the headings, and record rows start at row 7.
            if (ws == null) return;

            int i;
            string sCells = string.Empty;

            i = datum + 2;
            sCells = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[sCells].Merge = true;
            // The name cell spans all three columns of the block, datum through datum + 2.
            SetExcelText(ws, sCells, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            i = datum;
            i++;
            // i is datum + 1 here, so the temperature heading is merged over the two columns used
            // for setting and measured values.
            sCells = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[sCells].Merge = true;
            SetExcelText(ws, sCells, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            i = datum;
            sCells = ExcelCellBase.GetAddress(6, i);
            SetExcelText(ws, sCells, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(i + 1).Width = 6.63;
            sCells = ExcelCellBase.GetAddress(6, ++i);
            SetExcelText(ws, sCells, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(i + 1).Width = 6.63;
            i++;
            // The pipe temperature heading fills column datum + 2 and is merged over rows 5 and 6,
            // since it has no sub-headings.
            sCells = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[sCells].Merge = true;
            SetExcelText(ws, sCells, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "배관온도");

            //***************************************
            // 테두리를 그리기 위해서는... 
            // 제목, 항목, 항목별 데이터, 장비별 데이터 부분으로 나누는 것이 가장 손쉬운 방법임.
            //***************************************
            // 제목
            i = datum + 2;
            // Outer thin border round the whole block, from the name row to the last record row (6
            // + DAILY_REPORT_TOTAL_RECORD_COUNT).
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, i),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i),
                ExcelBorderStyle.Thin);

            // 항목
            i = datum + 2;
            sCells = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[sCells].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Reset to datum + 2 so the bottom border under row 6 spans all three columns.
            i = datum; i += 2;
            sCells = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 항목 데이터
            sCells = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // Dotted divider on the right of the setting column, separating it from the measured
            // column down through every record row.
            ws.Cells[sCells].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 장비 데이터
            i++;
            // i is datum + 2 before this increment, so the thin right border is drawn on column
            // datum + 3 from row 5 to the last record row.
            sCells = ExcelCellBase.GetAddress(5, i, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[sCells].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // colh holds the numeric value datum + 2 and converts back to an int column index in
            // the GetAddress call below.
            char colh = Convert.ToChar(datum + 2);
            // Dotted lines under each record row except the last, whose lower edge is already
            // drawn by the outer border.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                sCells = ExcelCellBase.GetAddress(j + 7, datum, j + 7, colh);
                ws.Cells[sCells].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Daily Report Excel Export를 위해서 Daily Log Value에서 Print할 데이터를 가져와서 Excel Worksheet에 작성한다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Record i of each series goes to row i + 7, just under the two heading rows. Records
            // whose bSet flag is false leave their cells empty.
            if (ws == null) return;
            if (logValues == null) return;

            int colPos;
            string sCells = string.Empty;

            // 실내온도
            colPos = datum;
            // Column datum holds the set value (guide) of series 212 and colPos, which is datum +
            // 1, holds its average.
            colPos++;

            if (logValues.ContainsKey(212))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(212, out values))
                {
                    if (values != null)
                    {
                        // Expects every array to have at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries; a shorter one would throw out of range, and ExcelPrintData
                        // would then return false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                sCells = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sCells, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                sCells = ExcelCellBase.GetAddress(i + 7, colPos);
                                SetExcelText(ws, sCells, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // 배관온도
            colPos++;
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                sCells = ExcelCellBase.GetAddress(i + 7, colPos);
                                SetExcelText(ws, sCells, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Trend Graph를 그릴 데이터 항목을 정의한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list, otherwise the item count. The order of the names must
            // match the indexes GetTrendDataItemAddress maps to addresses.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("배관온도");
            return items.Count();
        }

        /// <summary>
        /// Trend Graph에 그릴 데이터 항목에 대한 Modbus Address를 정의한다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0 and 1, so callers get no address for
            // items this model does not provide.
            UInt16 addr = 65535;

            if (index == 0) addr = 212;
            else if (index == 1) addr = 214;

            return addr;
        }

        /// <summary>
        /// 컨버터가 폴링통신을 하는 경우에 요구하는 폴링코드의 개수를 정의한다.
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // This model defines no polling codes: the count is -1, GetPollingData gives null and
            // CheckRecvData rejects every packet.
            return -1;
        }

        /// <summary>
        /// 컨버터가 폴링통신을 하는 경우에 폴링코드를 정의한다.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 컨버터가 폴링통신 결과로 들어오는 데이터를 처리한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Daily Report를 인쇄하는 경우에 사용할 PAGE 넓이를 반환한다.
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // This width is used only for the controller-name header. The data columns below take
            // 150 pixels (three columns of 50).
            return 200;
        }

        /// <summary>
        /// Daily Report 인쇄하는 부분
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one page of the daily report starting at y = 70: a 30-pixel name row, two
            // 20-pixel heading rows, then one 20-pixel row per record from y = 110. Columns sit at
            // leftOffset, +50 and +100.
            int currpos = 70;

            int pageWidth = GetPrintPageWidth();
            int RecCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last page can hold a different number of rows, so its record count comes from a
            // separate constant.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RecCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts a 1-based page number to a 0-based one for the offset below. Page 0 is
            // treated the same as page 1.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, currpos, pageWidth, 30, mSFAlignmentCenter);
            currpos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, currpos, 100, 20, mSFAlignmentCenter);
            currpos += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, currpos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, currpos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("배관온도", g, mNormalFont, leftOffset + 100, currpos, 50, 20, mSFAlignmentCenter);

            currpos += 20;
            // Stored so the pipe temperature column can start again at the first data row after
            // the temperature columns have been drawn.
            int rowStart = currpos;

            if (logValues.ContainsKey(212))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(212, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < RecCount; i++)
                        {
                            // Record index is i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE. For
                            // example, on page 2 (PageNo 1 after the decrement) the first row
                            // shows record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, currpos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, currpos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes so the grid keeps its shape.
                                g.DrawRectangle(Pens.Black, leftOffset, currpos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, currpos, 50, 20);
                            }

                            currpos += 20;
                        }
                    }
                }
            }
            else
            {
                // With no data for address 212, the page still shows an empty grid of RecCount
                // rows.
                for (int i = 0; i < RecCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, currpos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, currpos, 50, 20);
                    currpos += 20;
                }
            }

            // Back to the first data row so the pipe column lines up with the temperature rows
            // drawn above.
            currpos = rowStart;
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < RecCount; i++)
                        {
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 100, currpos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, currpos, 50, 20);
                            }

                            currpos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < RecCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, currpos, 50, 20);
                    currpos += 20;
                }
            }
        }

        /// <summary>
        /// Make DetailWindow
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialised before it is returned, so callers get a ready-to-show
            // window.
            BaseDetailView dView = new DV_GARTEVEX3301LEVRETROPIGSTYV101(controller, controller.Name);
            dView.InitializeUI();
            return dView;
        }

        /// <summary>
        /// UI에서 제어기를 표시하기 위한 ControllerItem을 구성한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three display slots are indoor temperature, set temperature and pipe
            // temperature. They start with the "-0℃" placeholder until UpdateUIForControllerItem
            // fills them, and the fourth slot stays empty.
            return new ControllerItem(controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"), "-0℃",
                Res2Str("set_temp"), "-0℃",
                "배관온도", "-0℃",
                "", "",
                3, false, false, false);
        }

        /// <summary>
        /// UI에서 리스트뷰, FPP 등에서 제어기를 표시하기 위한 ControllerItem에 대한 설정을 구성한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// UI에서 리스트뷰, FPP 등에서 제어기를 표시하기 위한 ControllerItem에 대한 UI를 갱신한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] buf = new byte[2];
            short age;
            string txt = string.Empty;

            // 실내온도
            age = CalAddress.mGetConverterAddrToInt16(packet, 212);
            // Each register is read as a signed 16-bit value in tenths of a degree. Raw 235 shows
            // as "23.5℃", and a negative raw value keeps its sign.
            item.Value1Current = string.Format("{0:F1}℃", age * 0.1);

            // 설정온도
            age = CalAddress.mGetConverterAddrToInt16(packet, 240);
            // Mode 1 is the air-blow mode in GetControllingString, so no set temperature is shown
            // for it. In any other mode the set point is read from register 239.
            if (age == 1) item.IsShowValue2 = false;
            else
            {
                age = CalAddress.mGetConverterAddrToInt16(packet, 239);
                item.Value2Current = string.Format("{0:F1}℃", age * 0.1);
                item.IsShowValue2 = true;
            }

            //배관온도
            age = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value3Current = string.Format("{0:F1}℃", age * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving a packet is taken as proof of connection. NoReplyForControllerItem covers
            // the case where no reply comes.
            item.IsConnected = true;
        }

        /// <summary>
        /// UI에서 FPP를 표시하며는 경우에 ControllerItem 및 FPPItem에 대한 UI를 갱신한다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// UI에서 제어기의 기동상태를 컨버터에 요청하기 위한 데이터를 구성한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 234, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 컨버터에 제어용 시간을 인가한다.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {

        }

        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // The measurement record (ES01) is only added while the controller is connected: Val1
            // is recent_data[12], Val2 is recent_data[39] and Val3 is recent_data[14], each scaled
            // by 0.1 and formatted to one decimal.
            if (controller.IsConnected == true)
            {
                ICTData data = new ICTData();
                data.EQPCode = EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = $"{controller.ConverterID}-{controller.ID}";
                data.Val1 = $"{(double)controller.recent_data[12] * 0.1:F1}";
                data.Val2 = $"{(double)controller.recent_data[39] * 0.1:F1}";
                data.Val3 = $"{(double)controller.recent_data[14] * 0.1:F1}";
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(data);
            }

            // The status record (EC08) is added on every call. Val1 is "1" only when the
            // controller is both connected and running, so a disconnected controller reports "0".
            ICTData data1 = new ICTData();
            data1.EQPCode = EQPCODE.EC08;
            data1.EQPName = controller.Name;
            data1.EQPNo = $"{controller.ConverterID}-{controller.ID}";
            data1.Val1 = controller.IsConnected == true && controller.IsRunning == true ? "1" : "0";
            data1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) data1.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(data1);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Makes sure the stall_type key exists with an empty value, so later lookups such as
            // those in ExportICTData find it.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only stall_type keeps the given data. Any other key is still stored or overwritten,
            // but with a null value.
            object v = null;
            switch (key)
            { 
                case "stall_type":
                    v = data;
                    break;
                default:
                    break;
            }

            // Adds the key when it is new, otherwise overwrites it, so repeated calls never throw
            // on a duplicate key.
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = v;
            else controller.additional_List.Add(key, v);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Returns the stored value only for stall_type. Unknown or absent keys give an empty
            // string, while a stored null comes back as null from the cast.
            if (controller.additional_List.ContainsKey(key))
            {
                object v = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)v;
                }
            }
            return string.Empty;
        }
    }
}
