/*
 * Handles one controller model by reading fixed register addresses out of a received byte packet
 * and turning them into UI text, alarm lists, trend summaries and daily reports. Register
 * positions come from CalAddress, and the code scales raw integers by 0.1 to get temperatures.
 * Trend statistics build up in the Controller's loggingDataForStatus buffer through repeated
 * TrendDataLogging calls; SummaryTrendData reads that buffer and then clears it, so the two must
 * run in that order. Address 217 is the one temperature series that the trend list, Excel export,
 * Excel report and printed report all share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using DynamicDataDisplay.Charts;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.ProcessProtocol;
using Util;
using Common.ExcelDraw;
using HVACControlLibrary;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Per-controller state such as recent_data, the logging buffers and the running and warning
    /// flags is read from and written to the Controller argument rather than kept on this object.
    /// </summary>
    public class PT_GARTEVEX3301V322 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that the double-checked lock in Instance() reads a fully
        /// published reference on every thread.
        /// </summary>
        private static volatile PT_GARTEVEX3301V322 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// The constructor is public, so other instances can still be created; Instance() is the
        /// shared path.
        /// </summary>
        public PT_GARTEVEX3301V322()
        {
        }

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check stops two
        /// threads that both saw null from each creating one.
        /// </summary>
        public static PT_GARTEVEX3301V322 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null) _instance = new PT_GARTEVEX3301V322();

            return _instance;
        }


        #region inherit IProcessProtocolData

        #region 추가 정보

        /// <summary>
        /// Builds the change-log text for a written setting, chosen by register address. Any
        /// address not listed returns an empty string. For example, address 205 with value 2.5
        /// gives "itemName changed : 2.5unit", while 1.9 or lower gives the localized "unused" word
        /// instead of a number.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string tString = string.Empty;

            switch (address)
            {
                // These four settings are always shown as a number followed by the unit, with no
                // special value.
                case 200:
                case 201:
                case 203:
                case 204:
                    tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                //툴팁 - buffer值
                case 202:
                // For 202 and 210, zero means the setting is switched off, so the text shows
                // "unused" instead of "0".
                case 210:
                    if (value == 0)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                //除霜下限温度
                case 205:
                    // Only values above 1.9 count as set, so exactly 1.9 still prints "unused".
                    // UpdateUIForControllerItem applies the same cut-off to raw address 205 (raw
                    // greater than 19).
                    if (value > 1.9)
                        tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                //除霜上限温度
                case 206:
                    // The cut-off here is 0.9, which matches the raw greater-than-9 test that
                    // UpdateUIForControllerItem uses for address 206.
                    if (value > 0.9)
                        tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                //差动恒温
                case 207:
                    if (value > 1.9)
                        tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                //热能模式
                case 208:
                    // Only 0 and 1 are valid modes. Any other value returns the bare word
                    // "unknown" without the item name.
                    if (value == 0)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        tString = "unknown";
                    break;
                //电热
                case 209:
                    // ON and OFF are literal strings and are not run through Res2Str, so they
                    // appear the same in every language.
                    if (value == 0)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else if (value == 1)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ON");
                    else
                        tString = "unknown";
                    break;
                //蒸发压力偏差补偿模式
                case 211:
                    if (value == 0)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == 1)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else
                        tString = "unknown";
                    break;
                //蒸发压力偏差补偿使用的校正值
                case 212:
                    // Zero picks the LP source and prints its label; any other value is printed as
                    // a number with its unit.
                    if (value == 0)
                        tString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        tString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return tString;
        }

        #endregion

        #region 경보상태

        /// <summary>
        /// Returns -1 when items is null; otherwise it clears items and fills it from the two bytes
        /// at the position of address 216. Keys 0 to 5 follow a fixed bit order, so the same alarm
        /// always has the same key. For example, data[tPos + 1] = 0x21 adds keys 0 and 2 and
        /// returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int tPos = CalAddress.mGetConverterAddressPos(216);

            // Bits 0x02, 0x04 and 0x08 of this byte have no entry, so they never add an item here.
            if ((data[tPos + 1] & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            if ((data[tPos + 1] & 0x10) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[tPos + 1] & 0x20) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[tPos + 1] & 0x40) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((data[tPos + 1] & 0x80) > 0) items.Add(4, Res2Str("fan_alarm"));
            // The only bit checked in the other byte of the word is 0x10.
            if ((data[tPos + 0] & 0x10) > 0) items.Add(5, Res2Str("lp_alarm"));

            return items.Count();
        }

        #endregion

        #region 가동상태 및 경보여부

        /// <summary>
        /// Running means bit 0x01 of byte tPos + 1 in the address 215 word is set; other bits in
        /// that word, such as the defrost bit, do not affect it.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int tPos = CalAddress.mGetConverterAddressPos(215);

            var tRet = (data[tPos + 1] & 0x01) > 0;

            return tRet;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int tPos = CalAddress.mGetConverterAddressPos(216);

            // Warning means any bit in either byte of the address 216 word is set. A bit that
            // CheckWarningData gives no name to still makes this return true, even when the item
            // list comes back empty.
            var tRet = (data[tPos] != 0 || data[tPos + 1] > 0);

            return tRet;
        }

        #endregion

        #region Insight 프린트용

        public void TrendDataLogging(Controller controller)
        {
            // Reads the raw value in recent_data[17] and scales it by 0.1. A raw 253 becomes 25.3.
            double tValue = controller.recent_data[17] * 0.1; // 온도

            // The first sample after a clear sets max, min and sum directly, because the buffer's
            // old values must not take part in the comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tValue;
                controller.loggingDataForStatus[0].min = tValue;
                controller.loggingDataForStatus[0].sum = tValue;
            }
            else
            {
                if (tValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tValue;
                if (tValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tValue;
                controller.loggingDataForStatus[0].sum += tValue;
            }
            // Count goes up in both branches, so it always equals the number of samples added to
            // sum.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the buffered samples into one trend item for address 217 and then resets the
        /// buffer. With no samples, it returns an item list with no entries added, but it still
        /// clears the buffer and resets the start time. Calling it twice in a row therefore gives
        /// an empty second result.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double tMax = 0;
            double tMin = 0;
            double tSum = 0;

            TrendLogItems tLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                tMax = controller.loggingDataForStatus[0].max;
                tMax = Math.Round(tMax, 1);

                tMin = controller.loggingDataForStatus[0].min;
                tMin = Math.Round(tMin, 1);

                // The average is sum divided by count, rounded to one decimal place. Samples 25.0,
                // 25.1 and 25.2 give 75.3 / 3 = 25.1.
                tSum = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                tSum = Math.Round(tSum, 1);

                // The item gets the rounded max, average and min, plus recent_data[0] scaled by
                // 0.1.
                tLogItems.AddTrendItem(217, tMax, tSum, tMin, controller.recent_data[0] * 0.1, true);
            }

            // Clearing the buffer and stamping the time come after the summary is read, so the
            // next TrendDataLogging call starts a new period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tLogItems;
        }

        #endregion

        #region Excel for Report Logging

        /// <summary>
        /// Writes one controller's block, header first and then data, starting at column datum. Any
        /// exception returns false. In that case datum is not advanced, but cells written before
        /// the failure stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The step of 2 matches the two columns this block uses: setting at datum and
                // measure at datum + 1.
                datum += 2; //한 제어기 관련 Report Logging이 완료되었으므로 해당 큰 묶음에 대한 마지막 여백만큼 현재 값 상의
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Defines one tab with a single temperature group. Both columns read address 217, and only
        /// the flag differs: true for setting, false for measure.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] //Tab Title
                {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] //Frozen Title
                {
                        new ExcelTrenditem(Res2Str("setting"), 217, true),
                        new ExcelTrenditem(Res2Str("measure"), 217, false)
                        
                })
            });

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws the fixed frame for one controller, using datum as a column index. Row 4 is the
        /// merged controller name, row 5 the merged title and row 6 the setting and measure labels.
        /// Data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet returns without writing, and ExcelPrintData still reports success.
            if (ws == null) return;

            int tCol;
            string tAddress = string.Empty;

            // Controller Name
            tCol = datum + 1;
            tAddress = ExcelCellBase.GetAddress(4, datum, 4, tCol);
            ws.Cells[tAddress].Merge = true;
            SetExcelText(ws, tAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Header Title
            tCol = datum + 1;
            tAddress = ExcelCellBase.GetAddress(5, datum, 5, tCol);
            ws.Cells[tAddress].Merge = true;
            SetExcelText(ws, tAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            tCol = datum;
            tAddress = ExcelCellBase.GetAddress(6, tCol);
            SetExcelText(ws, tAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tCol + 1).Width = 6.63;

            tCol = tCol + 1;
            tAddress = ExcelCellBase.GetAddress(6, tCol);
            SetExcelText(ws, tAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tCol + 1).Width = 6.63;

            // Border
            tCol = datum + 1;
            // The outer thin border encloses the whole block, from row 4 to the last data row,
            // across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, tCol), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tCol), ExcelBorderStyle.Thin);

            tAddress = ExcelCellBase.GetAddress(5, datum, 5, tCol);
            ws.Cells[tAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[tAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            tAddress = ExcelCellBase.GetAddress(6, datum, 6, tCol);
            ws.Cells[tAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the setting column separates the two columns from the label
            // row down to the last data row.
            tAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[tAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The loop runs one row short, covering rows 7 to 5 + N, so the last data row keeps
            // the thin outer border instead of a dotted one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                tAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, tCol);
                ws.Cells[tAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data row i + 7 for each slot whose bSet flag is true: guide goes in column datum
        /// and avg in column datum + 1. Slots without bSet stay blank. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int tCol = datum + 1;
            string tAddress = string.Empty;

            if (logValues.ContainsKey(217))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(217, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                tAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, tAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                tAddress = ExcelCellBase.GetAddress(i + 7, tCol);
                                SetExcelText(ws, tAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Logging Data

        /// <summary>
        /// Returns -1 when items is null; otherwise it lists one trend name, whose index 0 matches
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));  //0

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for every index except 0, which maps to address 217.
            ushort tAddress = 0xffff;

            if (index == 0) tAddress = 217;


            return tAddress;
        }

        #endregion

        #region Original Polling기능 구현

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

        #endregion

        #endregion

        #region Logging View, Print

        /// <summary>
        /// The width of 100 is the two 50-unit columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        #region FMS70 Medium

        /// <summary>
        /// PageNo is compared with DAILY_REPORT_PAGE_COUNT before it is decremented, so the
        /// final-page row count is picked by the 1-based page number. Slot indexing then uses the
        /// 0-based value.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int tTopOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int tRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                tRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Pages 0 and 1 both become 0, so both print the first block of slots. Page 2 starts
            // at slot DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;

            // Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, tTopOffset, pageWidth, 30, mSFAlignmentCenter);
            // The layout stacks 30 units for the name, 20 for the title and 20 for the labels,
            // then 20 for each record row.
            tTopOffset += 30;

            // Header Title
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, tTopOffset, 100, 20, mSFAlignmentCenter);
            tTopOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, tTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, tTopOffset, 50, 20, mSFAlignmentCenter);
            tTopOffset += 20;

            //Main Tempature Data
            if (logValues.ContainsKey(217))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(217, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < tRecordPerPage; i++)
                        {
                            // The slot index is the row within this page plus the full pages
                            // before it. It always uses the regular per-page count, even on the
                            // final page.
                            if (logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, tTopOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, tTopOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else //Empty Data 출력
                            {
                                // Empty boxes are drawn for unset slots so the grid keeps its
                                // shape and the next rows stay aligned.
                                g.DrawRectangle(Pens.Black, leftOffset, tTopOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, tTopOffset, 50, 20);
                            }
                            tTopOffset = tTopOffset + 20;
                        }
                    }
                }
            }
            else
            {
                // When address 217 is missing, a blank grid of the same height is drawn. If the
                // key exists but its array is null, no rows are drawn at all.
                for (int i = 0; i < tRecordPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, tTopOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, tTopOffset, 50, 20);
                    tTopOffset = tTopOffset + 20;
                }
            }
        }
        #endregion
        #endregion

        #region Controller Selected View & Floorplan View

        #region GUI

        /// <summary>
        /// InitializeUI is called before the view is returned, so the caller gets a view that is
        /// already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView tRet = new DV_GARTEVEX3301V322(controller);

            tRet.InitializeUI();

            return tRet;
        }

        #endregion

        #region ControllerList View

        #region GUI

        /// <summary>
        /// The four value labels and units here match the order of Value1Current to Value4Current
        /// set in UpdateUIForControllerItem.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), // Value1은 2개의 데이터를 보여준다.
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

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            #region Value 1 : 현재온도 / 설정온도
            Byte[] tempBytes = new Byte[2];

            // Both values are raw Int16 tenths. Raw 253 at address 217 and raw 250 at address 200
            // show as "25.3℃ / 25.0℃".
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1);
            #endregion

            #region Value 2 : 차동온도
            Int16 tValue16 = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", tValue16 * 0.1);
            #endregion

            #region Value 3 : 시작제상온도
            string tTemp = string.Empty;
            // A raw value of 9 or lower (0.9 degrees or less) shows "unused", which matches the
            // 0.9 cut-off that GetControllingString uses for address 206.
            tValue16 = CalAddress.mGetConverterAddrToInt16(packet, 206);

            if (tValue16 > 9)
                tTemp = string.Format("{0:F1}℃", tValue16 * 0.1);
            else
                tTemp = Res2Str("unused");

            item.Value3Current = tTemp;
            #endregion

            #region Value 4 : 종료제상온도
            tTemp = string.Empty;
            // A raw value of 19 or lower (1.9 degrees or less) shows "unused", which matches the
            // 1.9 cut-off for address 205.
            tValue16 = CalAddress.mGetConverterAddrToInt16(packet, 205);

            if (tValue16 > 19)
                tTemp = string.Format("{0:F1}℃", tValue16 * 0.1);
            else
                tTemp = Res2Str("unused");

            item.Value4Current = tTemp;
            #endregion

            #region 제상상태 (암모니아만 동작(210407)), 가동 및 경보상태

            int tPos = CalAddress.mGetConverterAddressPos(215);
            // Defrost is bit 0x02 of the same byte whose bit 0x01 CheckControllerIsRunning reads
            // as running.
            item.IsDefrosting = (packet[tPos + 1] & 0x02) > 0;

            // Running and warning come from the controller's properties, not from this packet.
            // Connected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            #endregion
        }
        #endregion

        #region Floor Plan View

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are passed to the shared BaseFPPProcess singleton with no
            // model-specific handling here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #endregion
        #endregion

        #region 가동, Excel, Clock 설정
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 215, bit argument 1 and the requested state to XProtocolManager,
            // along with a localized label and the literal Run and Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }


        public void SetClock(Controller controller)
        {
            // no use
        }
        #endregion

    }
}
