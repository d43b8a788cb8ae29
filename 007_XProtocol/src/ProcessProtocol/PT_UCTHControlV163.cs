/*
 * Translates a temperature-and-humidity controller's raw register bytes into several outputs
 * through one shared instance: UI values, alarm lists, log text for setting changes, periodic
 * trend statistics, printed pages and Excel daily sheets. Status checks read bytes 0x22 to 0x24 of
 * a received frame, and UpdateUIForControllerItem decodes 16-bit tenths stored high byte first.
 * TrendDataLogging has to be called on each sample to fill controller.loggingDataForStatus slots 0
 * to 2. SummaryTrendData then turns those slots into a TrendLogItems and clears them, so both
 * methods must use the same slot order. The three trend keys 0xD9, 0xDA and 0xDF tie together the
 * summary, the Excel template and writers, the print layout and GetTrendDataItemAddress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

using System.Drawing;


using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, which supplies the
    /// helpers used throughout (Res2Str, SetExcelText, DrawTextWithRect, the fonts and cell
    /// colors). Its own fields are only the singleton pair, so per-controller state lives on the
    /// Controller passed into each call.
    /// </summary>
    public class PT_UCTHControlV163 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Singleton
        /// <summary>
        /// volatile so that a thread skipping the lock at the first null check sees a fully
        /// constructed instance, not a reordered write.
        /// </summary>
        private static volatile PT_UCTHControlV163 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer check avoids taking the lock once the instance exists,
        /// and the inner check stops two threads that both saw null from building two instances.
        /// </summary>
        public static PT_UCTHControlV163 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_UCTHControlV163();
                    }
                }
            }

            return _instance;
        }
        #endregion

        #region IProcessProtocolData Member

        /// <summary>
        /// Builds the log text for a setting change at the given register address. Addresses not
        /// listed fall to default and return an empty string, so callers get nothing to log for
        /// them.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingStr = string.Empty;
            switch (address)
            {
                // Plain numeric settings: item name, the localized "changed" word, then the value
                // and unit, e.g. value 25 prints as ": 25" followed by itemUnit.
                case 0xC8:
                case 0xC9:
                case 0xCA:
                case 0xCB:
                case 0xCD:
                case 0xCF:
                case 0xD6:
                case 0xDD:
                case 0xDE:
                    controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These two treat anything up to 1.9 as switched off, so 0 or 1 print OFF, and 2
                // or more print the number with its unit.
                case 0xCE:
                case 0xE7:
                    if (value > 1.9)
                        controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        controllingStr = string.Format("{0} 변경 : OFF", itemName);
                    break;

                // Zero selects the "natural" resource text, and any other value selects the
                // "heater" text.
                case 0xd0:
                    controllingStr = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("natural") : Res2Str("heater")));
                    break;

                // Zero prints OFF; any other value prints the number followed by itemUnit, e.g. 3
                // gives "3" plus the unit.
                case 0xd2:
                    controllingStr = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : value.ToString() + itemUnit));
                    break;

                // Zero prints a fixed literal, and any other value prints the "interlock2"
                // resource text; no number is shown in either case.
                case 0xd3:
                    controllingStr = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "항상ON" : Res2Str("interlock2")));
                    break;

                // Zero prints the literal LP instead of a number.
                case 0xd4:
                    controllingStr = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "LP" : value.ToString() + itemUnit));
                    break;

                case 0xd5:
                    controllingStr = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : value.ToString() + itemUnit));
                    break;

                default:
                    break;
            }

            return controllingStr;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were added. Keys run 0
        /// to 7 in a fixed order, not by bit position. A null dictionary returns -1, and any
        /// previous contents are cleared first. data must hold at least 0x25 bytes. Example: byte
        /// 0x24 = 0x41 sets bits 0 and 6, giving keys 0 and 5 and a return of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            UInt16 warningAddr = 0x24;

            // 24번지 비트0 : 습도센서 단선경보
            if ((data[warningAddr] & 0x01) > 0)
                items.Add(0, "습도센서경보");

            // 비트1 : FAN 경보
            if ((data[warningAddr] & 0x02) > 0)
                items.Add(1, "FAN 경보");

            // 비트2 : COMP1 경보
            if ((data[warningAddr] & 0x04) > 0)
                items.Add(2, "COMP1 경보");

            // 비트4 : LP1 경보
            if ((data[warningAddr] & 0x10) > 0)
                items.Add(3, "LP1 경보");

            // 비트5 : 감습 경보
            if ((data[warningAddr] & 0x20) > 0)
                items.Add(4, "제습 경보");

            // 비트6 : 온도 상한 경보
            if ((data[warningAddr] & 0x40) > 0)
                items.Add(5, Res2Str("alarm_high_temper"));

            // 비트7 : 온도 하한 경보
            if ((data[warningAddr] & 0x80) > 0)
                items.Add(6, "하한경보");

            // 23번지 비트0 : 온도센서 단선경보
            warningAddr = 0x23;
            // Byte 0x23 is read only for its bit 0; its other bits are not reported by this
            // method.
            if ((data[warningAddr] & 0x01) > 0)
                items.Add(7, "온도센서경보");

            return items.Count();
        }

        /// <summary>
        /// 34 is decimal for 0x22. Only bit 0 decides the running state, and the other bits of that
        /// byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // 22번지 비트0 : 운전 상태
            if ((data[34] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of byte 0x23 (index 35) or 0x24 (index 36) is set. This
        /// is broader than the specific bits that CheckWarningData names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 23번지의 비트0 온도 센서 단선
            // 24번지의 비트0 습도 센서 단선
            // 24번지의 비트1 ~ 비트7 : 경보
            byte[] warnData = new byte[2];
            warnData[1] = data[35];
            warnData[0] = data[36];
            if (warnData[0] > 0x00 || warnData[1] > 0x00)
                return true;

            return false;
        }

        /// <summary>
        /// Call once per received sample. It folds the latest readings at recent_data 0x11, 0x12
        /// and 0x17, each times 0.1, into running max, min, sum and count in loggingDataForStatus
        /// slots 0, 1 and 2. SummaryTrendData later reads and clears these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            #region 메인온도 : 0번 인데스 데이터
            // item을 추가중일 때...
            double recv = controller.recent_data[0x11] * 0.1;
            // A zero count marks a fresh window, so the first reading seeds max, min and sum
            // instead of being compared with whatever the slot held before.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = recv;
                controller.loggingDataForStatus[0].min = recv;
                controller.loggingDataForStatus[0].sum = recv;
            }
            else
            {
                // 매번 
                if (recv > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = recv;

                if (recv < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = recv;

                controller.loggingDataForStatus[0].sum += recv;
            }
            // count is increased on both paths so the average later divides by the true number of
            // samples.
            controller.loggingDataForStatus[0].count++;
            #endregion


            #region 습도
            // item을 추가중일 때...
            recv = controller.recent_data[0x12] * 0.1;
            // Same accumulation as slot 0, for the reading at 0x12.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = recv;
                controller.loggingDataForStatus[1].min = recv;
                controller.loggingDataForStatus[1].sum = recv;
            }
            else
            {
                // 매번 
                if (recv > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = recv;

                if (recv < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = recv;

                controller.loggingDataForStatus[1].sum += recv;
            }
            controller.loggingDataForStatus[1].count++;
            #endregion

            #region 품온온도
            // item을 추가중일 때...
            recv = controller.recent_data[0x17] * 0.1;
            // Slot 2 takes the reading at 0x17; this index must match the slot that
            // SummaryTrendData maps to key 0xDF.
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = recv;
                controller.loggingDataForStatus[2].min = recv;
                controller.loggingDataForStatus[2].sum = recv;
            }
            else
            {
                // 매번 
                if (recv > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = recv;

                if (recv < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = recv;

                controller.loggingDataForStatus[2].sum += recv;
            }
            controller.loggingDataForStatus[2].count++;
            #endregion

        }

        /// <summary>
        /// Turns the accumulated window into a TrendLogItems with one entry per slot that saw
        /// samples. Max and min are rounded to one decimal, and the mean sum/count is rounded too.
        /// Example: readings 20.1, 20.5 and 19.9 give max 20.5, min 19.9, and mean 60.5/3 =
        /// 20.166..., which rounds to 20.2. A slot with zero count adds nothing.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxV = 0, minV = 0, avgV = 0;

            TrendLogItems newTrend = new TrendLogItems(controller);

            #region 메인온도 통계
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxV = controller.loggingDataForStatus[0].max;
                maxV = Math.Round(maxV, 1);

                minV = controller.loggingDataForStatus[0].min;
                minV = Math.Round(minV, 1);

                // Dividing by count is safe here because this branch runs only when count is above
                // zero.
                avgV = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgV = Math.Round(avgV, 1);

                // 아이템 추가
                newTrend.AddTrendItem(0xD9, maxV, avgV, minV, controller.recent_data[0] * 0.1);
            }
            #endregion

            #region 습도 통계
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxV = controller.loggingDataForStatus[1].max;
                maxV = Math.Round(maxV, 1);

                minV = controller.loggingDataForStatus[1].min;
                minV = Math.Round(minV, 1);

                avgV = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgV = Math.Round(avgV, 1);

                // 아이템 추가
                newTrend.AddTrendItem(0xDA, maxV, avgV, minV, controller.recent_data[7] * 0.1);
            }
            #endregion

            #region 품온온도 통계
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxV = controller.loggingDataForStatus[2].max;
                maxV = Math.Round(maxV, 1);

                minV = controller.loggingDataForStatus[2].min;
                minV = Math.Round(minV, 1);

                avgV = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgV = Math.Round(avgV, 1);

                // 아이템 추가
                newTrend.AddTrendItem(0xDF, maxV, avgV, minV, 0, false);
            }
            #endregion

            // Clearing must come after all three reads, or the statistics would be lost before
            // use. The window start time is reset right after, so the next window begins now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return newTrend;
        }

        /// <summary>
        /// Draws one controller's header grid, fills in its daily values, then moves datum on by 5.
        /// EPPlus ExcelCellBase.GetAddress takes the row first and the column second, so datum is a
        /// starting column and each controller occupies five adjacent columns. Any exception
        /// returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCTHControl163Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCTHControl163Daily(worksheet, datum, log);

                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export. The first two groups each have a setting entry and a measure
        /// entry on the same key (0xD9 and 0xDA), told apart by the boolean. The third group uses
        /// the single key 0xDF with horizontalWidth 10. These keys must match those produced by
        /// SummaryTrendData.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string deviceName = controller.Name;
            Common.ExcelDraw.ExcelTrenditems[] firstTrends = new Common.ExcelDraw.ExcelTrenditems[3]
            {
                new Common.ExcelDraw.ExcelTrenditems(
                Res2Str("temper"),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xd9, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xd9,false)),
				new Common.ExcelDraw.ExcelTrenditems(
                Res2Str("humi"),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xda,true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xda,false)),
			new Common.ExcelDraw.ExcelTrenditems("품온온도", 0xDF) { horizontalWidth = 10 }
            };

            Common.ExcelDraw.ExcelTrendGroup trends = new Common.ExcelDraw.ExcelTrendGroup(deviceName, firstTrends);

            return trends;
        }

        #endregion 

        #region UCTH-CONTROL 1.63 EXCEL DAILY RECORD TEMPLATE

        /// <summary>
        /// Lays out the fixed header and borders for one controller block. Row 4 holds the name
        /// across columns datum to datum+4, rows 5 and 6 hold the group and setting/measure labels,
        /// and data rows start at row 7. The variable named row holds a column index throughout,
        /// since it is passed as a column argument to GetAddress and to ws.Column.
        /// </summary>
        private void ExcelBaseLayoutForUCTHControl163Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string excelAddr = string.Empty;

            // 최상단 제어기 이름
            // base table 컬럼 인덱스 0 출력 가능 
            row = datum + 4;
            // Row 4, columns datum to datum+4, merged for the controller name.
            excelAddr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[excelAddr].Merge = true;
            SetExcelText(ws, excelAddr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // Row 5, columns datum and datum+1: the group label over the first setting/measure
            // pair.
            excelAddr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[excelAddr].Merge = true;
            SetExcelText(ws, excelAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // 나머지 header
            int col = 0;
            int yOffset = 0;

            // 1 : 메인온도 설정
            col = 5;
            yOffset = row + 1;
            row = yOffset;
            // Row 5, columns datum+2 and datum+3, for the second pair; the assignment inside the
            // call leaves row at datum+3.
            excelAddr = ExcelCellBase.GetAddress(col, yOffset, 5, row = row + 1);
            ws.Cells[excelAddr].Merge = true;
            SetExcelText(ws, excelAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            row++;
            // Rows 5 and 6 of column datum+4 are merged, because that group has one value column
            // and needs no second label row.
            excelAddr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[excelAddr].Merge = true;
            SetExcelText(ws, excelAddr, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");
            ws.Column(row).Width = 11;

            // elem name
            row = datum;
            // Row 6 labels, one per column from datum to datum+3, alternating setting and measure
            // colors; each step also fixes that column's width.
            excelAddr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, excelAddr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            excelAddr = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, excelAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            excelAddr = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, excelAddr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            excelAddr = ExcelCellBase.GetAddress(6, row = row + 1);
            SetExcelText(ws, excelAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;


            // BaseExecelTable Border  
            row = datum + 4;
            // (1) outer border
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            //  사이 보더 그리기 
            // 제어기 이름 rect
            row = datum + 4;
            // Top and bottom lines on row 5 across the whole block frame the group label row.
            excelAddr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[excelAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            // The bottom line under row 6 runs only up to datum+3, since datum+4 is the cell
            // merged down from row 5.
            excelAddr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[excelAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges at columns datum+1 and datum+3 split each setting column from its
            // measure column, from row 6 to the last data row.
            row = datum + 1;
            excelAddr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[excelAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row += 2;
            excelAddr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[excelAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Solid left edges at datum+2 and datum+4 separate the three groups.
            row = datum + 2;
            excelAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[excelAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row += 2;
            excelAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[excelAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            // Dotted bottom lines go on data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is left to the outer border drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                row = datum + 4;
                excelAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[excelAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the daily values into the block laid out above. Record index col goes to row
        /// col+7, and only entries with bSet are written, so unset slots stay blank. Each key is
        /// looked up on its own, and a missing key or null array skips just that group. Arrays are
        /// indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT-1, so they must be at least that long.
        /// </summary>
        private void ExcelPrintDataForUCTHControl163Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            // 첫라인 온도
            int row = 0;
            int col = 0;
            string excelAddr = string.Empty;

            // row now holds column datum+1, the measure column of the first group.
            row = datum;
            row++;


            // 설정 측정 측정
            if (logValues.ContainsKey(0xD9))
            {
                LogValue[] validData;
                validData = null;
                if (logValues.TryGetValue(0xD9, out validData))
                {
                    if (validData != null)
                    {
                        col = 0;
                        while (col < DAILY_REPORT_TOTAL_RECORD_COUNT)
                        {
                            if (validData[col].bSet)
                            {
                                // guide goes in the setting column and avg in the measure column,
                                // on the same record row.
                                excelAddr = ExcelCellBase.GetAddress(col + 7, datum);
                                SetExcelText(ws, excelAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, validData[col].guide);

                                excelAddr = ExcelCellBase.GetAddress(col + 7, row);
                                SetExcelText(ws, excelAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, validData[col].avg);
                            }
                            col++;
                        }
                    }
                }
            }

            // Moving datum by 2 shifts to the second group: setting in column datum+2 and measure
            // in datum+3 of the original block.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(0xDA))
            {
                LogValue[] validData;
                validData = null;
                if (logValues.TryGetValue(0xDA, out validData))
                {
                    if (validData != null)
                    {
                        col = 0;
                        while (col < DAILY_REPORT_TOTAL_RECORD_COUNT)
                        {
                            if (validData[col].bSet)
                            {
                                excelAddr = ExcelCellBase.GetAddress(col + 7, datum);
                                SetExcelText(ws, excelAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, validData[col].guide);

                                excelAddr = ExcelCellBase.GetAddress(col + 7, row);
                                SetExcelText(ws, excelAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, validData[col].avg);
                            }
                            col++;
                        }
                    }
                }
            }
            // row now points at datum+4 of the original block, the single column of the third
            // group, which gets only avg.
            row++;
            if (logValues.ContainsKey(0xDF))
            {
                LogValue[] validData;
                validData = null;
                if (logValues.TryGetValue(0xDF, out validData))
                {
                    if (validData != null)
                    {
                        col = 0;
                        while (col < DAILY_REPORT_TOTAL_RECORD_COUNT)
                        {
                            if (validData[col].bSet)
                            {
                                excelAddr = ExcelCellBase.GetAddress(col + 7, row);
                                SetExcelText(ws, excelAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, validData[col].avg);
                            }
                            col++;
                        }
                    }
                }
            }
        }

        #endregion

        #region UI
        /// <summary>
        /// Fills items with the three trend labels in the order that GetTrendDataItemAddress maps
        /// to indices 0, 1 and 2. Returns 3, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("품온온도");

            return items.Count();
        }

        /// <summary>
        /// Maps an index to its trend key; any index other than 0 to 2 yields 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 addr = 0xFFFF;
            if (index == 0)
                addr = 0xD9;
            else if (index == 1)
                addr = 0xDA;
            else if (index == 2)
                addr = 0xDF;

            return addr;
        }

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

        #region public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)

        /// <summary>
        /// 250 is the total width of the three print groups: 100 for each two-column group plus 50
        /// for the single one.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws the name bar and two header rows starting at y 70, then passes each key to
        /// PrintLogDataItem below them. After each call, leftOffset moves right by the width of the
        /// group just printed. The header widths here must stay in step with those offsets and with
        /// GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int pageWidth = GetPrintPageWidth();

            // 테이블
            // 1. 이름(년월일)
            int yOffset = 70;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, pageWidth, 30, mSFAlignmentCenter);
            yOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);

            yOffset += 20;
            // Five 50-wide label cells: setting and measure for each of the first two groups, and
            // measure alone for the third.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);

            yOffset += 20;
            int loggingTimeOffset = yOffset;

            bool isTwoElements = true;
            PrintLogDataItem(g, 0xD9, logValues, leftOffset, yOffset, isTwoElements, PageNo);

            // isTwoElements is read before it is set for the next key, so each shift uses the
            // width of the group just drawn: 100 after each of the first two.
            leftOffset += isTwoElements ? 100 : 50;
            isTwoElements = true;
            PrintLogDataItem(g, 0xDA, logValues, leftOffset, yOffset, isTwoElements, PageNo);

            leftOffset += isTwoElements ? 100 : 50;
            isTwoElements = false;
            PrintLogDataItem(g, 0xDF, logValues, leftOffset, yOffset, isTwoElements, PageNo);
        }
        #endregion

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a view ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCTHControlV163(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the tile with placeholder readings, which UpdateUIForControllerItem
            // overwrites on the first packet. The three label/value pairs follow the same order as
            // the trend items.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "품온온도", "-0℃", "", "", 3,  false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes three signed 16-bit readings in tenths, stored high byte first at 0x25/0x26,
        /// 0x27/0x28 and 0x31/0x32. The bytes are swapped into convertBuffer because BitConverter
        /// reads the low byte first on little-endian machines. Example: 0x00 then 0xEB gives 235,
        /// shown as 23.5℃; 0xFF then 0xF6 gives -10, shown as -1.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] convertBuffer = new byte[2];

            // 메인온도 현재값
            convertBuffer[0] = packet[0x26];
            convertBuffer[1] = packet[0x25];
            Int16 value = BitConverter.ToInt16(convertBuffer, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // 습도 현재값
            convertBuffer[0] = packet[0x28];
            convertBuffer[1] = packet[0x27];
            value = BitConverter.ToInt16(convertBuffer, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // 품온온도 현재값
            convertBuffer[0] = packet[0x32];
            convertBuffer[1] = packet[0x31];
            value = BitConverter.ToInt16(convertBuffer, 0);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);


            // The running and warning flags come from the controller, not from this packet.
            // Receiving a packet is what marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handled by the FPP_UCDDC201THC1SV163001 singleton.
            FPP_UCDDC201THC1SV163001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Goes through XProtocolManager.ChangeBit at address 0xD7 with 1 and bRun, passing
            // along the localized run_handling text and the Run/Stop labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xD7, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion
    }
}
