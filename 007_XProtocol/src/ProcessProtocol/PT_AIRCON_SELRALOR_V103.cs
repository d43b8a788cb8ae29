/*
 * Implements the protocol handlers for one air-conditioner controller model. It builds two Modbus
 * read requests (registers 200–299 and 300–350) and accepts the two matching responses into the
 * controller's buffer. It then turns the mapped register bytes into alarm lists, a running flag,
 * dashboard values and ICT records. Temperature and humidity arrive as raw tenths at addresses 211
 * and 212. TrendDataLogging folds each sample into per-channel max/min/sum/count, and
 * SummaryTrendData turns those into trend records and clears the buffer, so it must run after the
 * logging calls for a period. Writes set run bit 0 of register 244 and the clock block at 200, and
 * a per-controller "stall_type" string lives in the controller's additional data.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own: every method reads or writes the Controller
    /// passed in, so the one shared instance from Instance() serves every controller of this model.
    /// </summary>
    public class PT_AIRCON_SELRALOR_V103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Registers the trend, report and run code name: temperature 211 and humidity 212 (also the
        /// two report blocks A and B), and the run register 244 (bit 0), as the detail view writes it.
        /// </summary>
        private enum TrendValueAddress : ushort
        {
            TempResult = 211,
            HumResult = 212,
            /// <summary>
            /// ExcelA and ExcelB reuse the values of TempResult and HumResult, so the report code
            /// looks up the same log keys that SummaryTrendData stores its records under (211 and
            /// 212).
            /// </summary>
            ExcelA = 211,
            ExcelB = 212,
            OperationRun = 244,
        }

        #region Singleton Instance
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference outside the lock in
        /// Instance() sees a fully constructed object.
        /// </summary>
        private static volatile PT_AIRCON_SELRALOR_V103 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_AIRCON_SELRALOR_V103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AIRCON_SELRALOR_V103();
                }
            }
            return _instance;
        }
        #endregion

        #region Implements IProcessProtocolData
        /// <summary>
        /// Rebuilds the alarm list from one mapped data buffer. Each set bit adds one entry whose
        /// key is fixed for that bit: keys 0–23 come from registers 242 and 243, and key 101 from
        /// register 215. Returns the entry count, or -1 when items is null, in which case data is
        /// not touched.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first makes the dictionary hold only this buffer's alarms. Because each bit
            // has its own key, the Add calls below cannot collide within one call.
            items.Clear();

            // Controller Error Flag
            int nStartAddr = 242;
            // For each register the byte after the mapped position is tested first (keys 0–5
            // here), then the mapped byte itself (keys 6–11).
            int mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr) + 1;
            if ((data[mappingAddr] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[mappingAddr] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[mappingAddr] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[mappingAddr] & 0x08) > 0) items.Add(3, Res2Str("temp_sensor_check"));
            // Some entries use literal Korean labels instead of Res2Str resource lookups, so those
            // texts do not change with the resource language.
            if ((data[mappingAddr] & 0x10) > 0) items.Add(4, "습도 센서 점검");
            if ((data[mappingAddr] & 0x20) > 0) items.Add(5, Res2Str("wl2_alarm"));

            // In this byte only bits 0x01, 0x02, 0x08, 0x10, 0x40 and 0x80 have entries; bits 0x04
            // and 0x20 are ignored here, though CheckControllerIsWarning still counts them.
            mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr);
            if ((data[mappingAddr] & 0x01) > 0) items.Add(6, Res2Str("high_temper_check"));
            if ((data[mappingAddr] & 0x02) > 0) items.Add(7, Res2Str("low_temper_check"));
            if ((data[mappingAddr] & 0x08) > 0) items.Add(8, "저습 점검");
            if ((data[mappingAddr] & 0x10) > 0) items.Add(9, "고습 점검");
            if ((data[mappingAddr] & 0x40) > 0) items.Add(10, "LP1 불안정");
            if ((data[mappingAddr] & 0x80) > 0) items.Add(11, "LP2 불안정");

            // Register 243 continues the numbering: its byte after the mapped position gives keys
            // 12–19 and its mapped byte gives keys 20–23 (bits 0x01–0x08 only).
            nStartAddr = 243;
            mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr) + 1;
            if ((data[mappingAddr] & 0x01) > 0) items.Add(12, "LP1 점검");
            if ((data[mappingAddr] & 0x02) > 0) items.Add(13, "HP1 점검");
            if ((data[mappingAddr] & 0x04) > 0) items.Add(14, "LP2 점검");
            if ((data[mappingAddr] & 0x08) > 0) items.Add(15, "HP2 점검");
            if ((data[mappingAddr] & 0x10) > 0) items.Add(16, "난방기 점검");
            if ((data[mappingAddr] & 0x20) > 0) items.Add(17, "전류센서 점검(E)");
            if ((data[mappingAddr] & 0x40) > 0) items.Add(18, "배수점검 3회(E)");
            if ((data[mappingAddr] & 0x80) > 0) items.Add(19, "가습기 과전류(E)");

            mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr);
            if ((data[mappingAddr] & 0x01) > 0) items.Add(20, "급수점검(P)");
            if ((data[mappingAddr] & 0x02) > 0) items.Add(21, "수위봉결선확인(P)");
            if ((data[mappingAddr] & 0x04) > 0) items.Add(22, "급수 점검(E)");
            if ((data[mappingAddr] & 0x08) > 0) items.Add(23, "가습기 이상");

            // Test Buttons Mapping Address
            nStartAddr = 215;
            // Only bit 0x01 of register 215 is read, and it is given key 101 so it stays apart
            // from the 0–23 range of the error registers.
            mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr) + 1;
            if ((data[mappingAddr] & 0x01) > 0) items.Add(101, Res2Str("halon_stop"));

            // Example: if the byte after 242's mapped position is 0x05 and all others are zero,
            // keys 0 and 2 are added and 2 is returned.
            return items.Count();
        }

        /// <summary>
        /// 제품별 운전 상태 확인 프로세스
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns>true : 현재 운전 중이다. false : 현재 운전 중이지 않다.</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0x01 of the byte after the mapped position of register 244.
            // RunControl writes this same register with mask 1.
            int nStartAddr = 244;
            int mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr) + 1;
            if ((data[mappingAddr] & 0x01) > 0) return true;
            return false;
        }
        /// <summary>
        /// 제품별 운전 상태 확인 프로세스
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns>true : 현재 유효알람 발생중이다. false : 현재 정상이다.</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Controller Error Flag
            int nStartAddr = 242;
            // Four consecutive bytes are tested starting at the mapped position of register 242.
            int mappingAddr = CalAddress.mGetConverterAddressPos(nStartAddr);

            // Any nonzero byte counts, so a bit with no entry in CheckWarningData (such as 0x04 of
            // the mapped 242 byte) still reports a warning while giving no alarm text.
            if (data[mappingAddr] > 0 || data[mappingAddr + 1] > 0 || data[mappingAddr + 2] > 0 || data[mappingAddr + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 제품별 Logging을 위해서 Daily Trend 로그 데이터에 인제스천을 하는 프로세스
        /// </summary>
        /// <param name="controller"></param>
        /// <returns>N/A</returns>
        public void TrendDataLogging(Controller controller)
        {
            // Folds the current temperature and humidity into running statistics. The raw values
            // are tenths, so a raw 253 becomes 25.3. Slot 0 is temperature (recent_data[11]) and
            // slot 1 is humidity (recent_data[12]), the indices SummaryTrendData pairs with
            // addresses 211 and 212.
            double item = 0;

            // 온도
            item = controller.recent_data[11] * 0.1;
            // The first sample after a clear seeds max, min and sum directly. Without this branch,
            // min would be compared against whatever value the cleared buffer holds.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = item;
                controller.loggingDataForStatus[0].min = item;
                controller.loggingDataForStatus[0].sum = item;
            }
            else
            {
                if (item > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = item;
                if (item < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = item;
                controller.loggingDataForStatus[0].sum += item;
            }
            // The count grows on every call. SummaryTrendData divides by it and skips a channel
            // whose count is still zero.
            controller.loggingDataForStatus[0].count++;

            // 습도
            item = controller.recent_data[12] * 0.1;
            // Same fold for humidity into slot 1; it is independent of slot 0, so each slot keeps
            // its own count.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = item;
                controller.loggingDataForStatus[1].min = item;
                controller.loggingDataForStatus[1].sum = item;
            }
            else
            {
                if (item > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = item;
                if (item < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = item;
                controller.loggingDataForStatus[1].sum += item;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// 제품별 Daily Trend Log Data를 저장하는 파일 포맷 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns>TrendLogItems</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns the accumulated statistics into at most two trend records, one per channel
            // with samples. It then clears the buffer and restarts the period timer, so the next
            // TrendDataLogging call seeds fresh values.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // 최대치
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                // 최소치
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // 평균치
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                // Example: samples 24.0, 25.0 and 26.5 give sum 75.5 and count 3, so avg =
                // 25.1666…, rounded to 25.2. Max and min are rounded to one decimal the same way.
                avg = Math.Round(avg, 1);

                // Arguments go in the order max, avg, min, then the latest scaled reading. The
                // record is keyed by address 211, which ExcelA and the print code later look up.
                items.AddTrendItem(211, max, avg, min, controller.recent_data[11] * 0.1, true);
            }

            // 습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                // 최대치
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                // 최소치
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                // 평균치
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(212, max, avg, min, controller.recent_data[12] * 0.1, true);
            }

            // 제품 별로 trend 용 로그 버퍼 데이터를 CLEAR 시킨다.
            controller.ClearLoggingBuffer();
            // The clear and the time reset must come after both channels are read above; reversing
            // them would emit records built from an emptied buffer.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// 제품별 Daily Trend Log Data를 저장할 엑셀 양식을 그림
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller,
            Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Draws the fixed header and grid first, then fills the record cells; both use
                // datum as the block's first column.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // One controller block is four columns wide (temperature setting/measure, humidity
                // setting/measure), so datum moves past it for the next controller. It only
                // advances when both steps succeed.
                datum += 4;
            }
            catch
            {
                // Any exception from layout or filling is swallowed and reported as false, and
                // datum is left at its old value.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 엑셀 출력을 하기 전에 제품에 어떤 데이터를 간추려서 엑셀 파일로 출력할 데이터를 결정
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Describes the report shape: two groups (temperature at 211, humidity at 212), each
            // with a "setting" item flagged true and a "measure" item flagged false on the same
            // address. In the drawn report these become the guide and avg columns.
            ExcelTrendGroup items = null;

            string name;
            string itemName;
            ExcelTrenditem[] trendItems;
            ExcelTrenditems[] trendItemsSet;

            name = controller.Name;
            trendItemsSet = new ExcelTrenditems[2];

            // 온도
            itemName = Res2Str("temper");
            trendItems = new ExcelTrenditem[2];
            trendItems[0] = new ExcelTrenditem(Res2Str("setting"), 211, true);
            trendItems[1] = new ExcelTrenditem(Res2Str("measure"), 211, false);
            trendItemsSet[0] = new ExcelTrenditems(itemName, trendItems);

            // 습도
            itemName = Res2Str("humi");
            trendItems = new ExcelTrenditem[2];
            trendItems[0] = new ExcelTrenditem(Res2Str("setting"), 212, true);
            trendItems[1] = new ExcelTrenditem(Res2Str("measure"), 212, false);
            trendItemsSet[1] = new ExcelTrenditems(itemName, trendItems);

            items = new ExcelTrendGroup(name, trendItemsSet);

            return items;
        }
        #endregion

        #region ExcelDraw
        /// <summary>
        /// Draws the fixed frame of one controller block. EPPlus GetAddress takes (row, column) or
        /// (fromRow, fromCol, toRow, toCol), so here datum and the variable called rowIndex hold
        /// column numbers while the literals 4, 5 and 6 are rows. The block spans columns datum to
        /// datum+3 and rows 4 to DAILY_REPORT_TOTAL_RECORD_COUNT+6.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowIndex = 0;
            int colIndex = 0;
            string index = String.Empty;

            // Row 4, columns datum..datum+3 merged: the controller name centred over the whole
            // block.
            rowIndex = datum + 3;
            index = ExcelCellBase.GetAddress(4, datum, 4, rowIndex);

            ws.Cells[index].Merge = true;
            SetExcelText(ws, index, (float)10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Row 5 is split into two merged pairs: columns datum..datum+1 for the temperature
            // label and, below, datum+2..datum+3 for humidity.
            rowIndex = datum;
            rowIndex++;
            index = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            ws.Cells[index].Merge = true;
            SetExcelText(ws, index, (float)10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            colIndex = 5;
            rowIndex = rowIndex + 1;
            // The pre-increment is evaluated after the first use, so this is GetAddress(5,
            // datum+2, 5, datum+3).
            index = ExcelCellBase.GetAddress(colIndex, rowIndex, 5, ++rowIndex);
            ws.Cells[index].Merge = true;
            SetExcelText(ws, index, (float)10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            rowIndex = datum;
            // Row 6 gets the four sub-headers setting, measure, setting, measure in columns datum
            // to datum+3, and each of those columns is set to width 6.63.
            index = ExcelCellBase.GetAddress(6, rowIndex);
            SetExcelText(ws, index, (float)9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIndex).Width = 6.63; // 세로줄 폭 
            index = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, index, (float)9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63; // 세로줄 폭 
            index = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, index, (float)9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIndex).Width = 6.63; // 세로줄 폭 
            index = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, index, (float)9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63; // 세로줄 폭 

            rowIndex = datum + 3;
            // Thin outline around the whole block, from row 4 down to the last record row
            // DAILY_REPORT_TOTAL_RECORD_COUNT+6.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowIndex),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum), ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, rowIndex),
                ExcelBorderStyle.Thin);

            rowIndex = datum + 3;
            // Thin top and bottom borders on row 5 separate the channel labels from the name row
            // and the sub-header row.
            index = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            ws.Cells[index].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[index].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum + 3;
            // Thin bottom border under the sub-header row 6, above the first record row 7.
            index = ExcelCellBase.GetAddress(6, datum, 6, rowIndex);
            ws.Cells[index].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum;
            rowIndex++;
            // Dotted left and right borders on columns datum+1..datum+2, from row 6 to the last
            // record row, split setting from measure within each channel.
            index = ExcelCellBase.GetAddress(6, rowIndex, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, ++rowIndex);
            ws.Cells[index].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[index].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            rowIndex = datum;
            rowIndex++;
            // A thin right edge on column datum+1 from row 5 down marks the boundary between the
            // temperature and humidity pairs.
            index = ExcelCellBase.GetAddress(5, rowIndex, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, rowIndex);
            ws.Cells[index].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowIndex = datum + 3;
            // Dotted row separators under record rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT+5. The
            // loop stops one short because the last row's bottom edge is already drawn by the
            // outline.
            for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)
            {
                index = ExcelCellBase.GetAddress(k + 7, datum, k + 7, rowIndex);
                ws.Cells[index].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the record cells: record k goes to row k+7. Temperature guide/avg go in columns
        /// datum and datum+1, and humidity guide/avg in datum+2 and datum+3. A missing key or null
        /// array leaves that channel's cells blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowIndex = 0;
            string index = String.Empty;

            rowIndex = datum;
            rowIndex++;

            LogValue[] values;
            // ContainsKey followed by TryGetValue repeats the lookup; TryGetValue alone decides
            // whether values is filled.
            if (logValues.ContainsKey((UInt16)TrendValueAddress.ExcelA))
            {
                values = null;
                if (logValues.TryGetValue((UInt16)TrendValueAddress.ExcelA, out values))
                {
                    if (values != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // since each index up to that count is read.
                        for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            // Only records with bSet are written, so slots with no data for that
                            // time stay as the empty grid drawn by ExcelBaseLayout.
                            if (values[k].bSet)
                            {
                                index = ExcelCellBase.GetAddress(k + 7, datum);
                                SetExcelText(ws, index, (float)8, "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                        values[k].guide);
                                index = ExcelCellBase.GetAddress(k + 7, rowIndex);
                                SetExcelText(ws, index, (float)8, "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                        values[k].avg);
                            }
                        }
                    }
                }
            }

            // Moving datum by 2 shifts the second channel into columns datum+2 and datum+3. The
            // change is local, so the caller's datum is unaffected.
            datum += 2;
            rowIndex = datum;
            rowIndex++;

            if (logValues.ContainsKey((UInt16)TrendValueAddress.ExcelB))
            {
                values = null;
                if (logValues.TryGetValue((UInt16)TrendValueAddress.ExcelB, out values))
                {
                    if (values != null)
                    {
                        for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            if (values[k].bSet)
                            {
                                index = ExcelCellBase.GetAddress(k + 7, datum);
                                SetExcelText(ws, index, (float)8, "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                        values[k].guide);
                                index = ExcelCellBase.GetAddress(k + 7, rowIndex);
                                SetExcelText(ws, index, (float)8, "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                        values[k].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region TrendManager에서 필요한 함수들
        /// <summary>
        /// Trend 창에서 조회할 항목들 ( Item List를 수정하고 건수를 리턴한다.)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Fills the trend window's item list. The order here (temperature, then humidity) must
            // match the indices handled by GetTrendDataItemAddress. Returns 2, or -1 for a null
            // list.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        /// <summary>
        /// Trend 창에서 조회할 항목들에 해당하는 어드레스를 리턴한다.(0xFFFF를 리턴하면 Control 항목이 없는 것이다.)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Index 0 maps to 211 and index 1 to 212. Any other index returns 0xFFFF, which
            // callers treat as having no address.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = (ushort)TrendValueAddress.TempResult;
                    break;
                case 1:
                    address = (ushort)TrendValueAddress.HumResult;
                    break;
            }
            return address;
        }
        #endregion

        #region Controlt
        /// <summary>
        /// 제품에 따라서 Operate 윈도우에서 조작시에 사용자에게 보여질 메세지를 제품별로 리턴하면 된다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName">무엇을변경하는지,예시:운전모드</param>
        /// <param name="itemUnit">값 단위,예시:℃</param>
        /// <param name="address">FC6 할 어드레스</param>
        /// <param name="value">변경하고자 하는 값</param>
        /// <returns>값사용자에게보여줄메세지,변경한다는의미</returns>
        public string GetControllingString(Controller controller, string itemName,  string itemUnit, ushort address, double value)
        {
            // Builds the confirmation text shown before writing value to address. Addresses are
            // grouped by how the value reads: plain number with unit, 0 meaning unused, a fixed
            // list of named options, or no message. An address not listed, or a value outside a
            // case's options, yields an empty string.
            string returnString = string.Empty;
            switch(address)
            {
                // Plain numeric settings. Example: itemName "X", value 23.5 and unit "℃" give "X
                // " followed by the "changed" text, then " : 23.5℃". This format has two spaces
                // after the name.
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 257:
                case 261:
                case 277:
                case 278:
                case 308:
                case 310:
                case 346:
                case 347:
                case 348:
                    returnString = string.Format("{0}  {1} : {2}{3}", itemName,
                                                            Res2Str("changed"),
                                                            value, itemUnit);
                    break;
                // For these addresses 0 means the setting is off, so the "unused" text replaces
                // the number; any other value is shown with its unit.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 301:
                case 303:
                case 307:
                case 350:
                    if(value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                                            value, itemUnit);
                    }
                    break;
                case 276:
                    // Supply voltage code: 0 is 220V, 1 is 380V and 2 is 400V. Every other value,
                    // not only 3, is shown as 440V.
                    returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : value == 1 ? "380V" : value == 2 ? "400V" : "440V");
                    break;
                case 300:
                case 302:
                    // -20.1 is the value these two settings use for "unused". The comparison is an
                    // exact double match, so the caller must send exactly that value.
                    if (value == -20.1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                                            value, itemUnit);
                    }
                    break;
                
                // 0 selects the "electrode" label; every other value selects "heat_type".
                case 279:
                    returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                        value == 0 ? Res2Str("electrode") : Res2Str("heat_type"));
                    break;
                // 0 is unused, 1 and 2 are shown as that many steps, and 3 as proportional
                // control. Other values, including fractions such as 2.5 that pass the range test,
                // are shown as numbered steps only when within 0–3 exclusive; anything else
                // returns an empty string.
                case 280:
                case 284:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3)
                    {
                        returnString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"),
                                                                value, Res2Str("step"));
                    }
                    else if (value == 3)
                    {
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                                        Res2Str("proportion"));
                    }
                    break;
                // The valid range depends on recent_data[81]. When it is 1, options follow the
                // 280/284 pattern (steps 1–2, proportion 3). When it is 2, steps run 1–5 and 6 is
                // proportion. For any other value of recent_data[81] no message is built.
                case 282:
                    // 제품별 차이
                    if (controller.recent_data[81] == 1)
                    {
                        if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 3)
                        {
                            returnString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"),
                                                                    value, Res2Str("step"));
                        }
                        else if (value == 3)
                        {
                            returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                                            Res2Str("proportion"));
                        }
                    }
                    else if (controller.recent_data[81] == 2)
                    {
                        if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                        {
                            returnString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"),
                                                                    value, Res2Str("step"));
                        }
                        else if (value == 6)
                        {
                            returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                                        Res2Str("proportion"));
                        }
                    }
                    break;
                // Same as the recent_data[81] == 2 branch of 282, but unconditional: 0 unused, 1–5
                // steps, 6 proportion.
                case 283:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6)
                    {
                        returnString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"),
                                                                value, Res2Str("step"));
                    }
                    else if (value == 6)
                    {
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                                        Res2Str("proportion"));
                    }
                    break;
                // Two-way choice: 0 is sequential switching and 1 is integral shift; other values
                // give no message.
                case 285:
                case 286:
                case 306:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Output assignment choices: values 0–5 map to the cooling, heating, humidifying,
                // blower, temperature and humidity labels in that order.
                case 287:
                case 288:
                case 289:
                case 290:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;
                // Defrost mode: 0 unused, 1 cooling defrost, 2 heating defrost.
                case 281:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // 0 selects "remote" and 1 selects "humidify".
                case 349:
                    if (value == 0) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if (value == 1) returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;
                // These addresses are recognised but deliberately return the empty string, the
                // same result as an unlisted address.
                case 258:
                case 259:
                case 260:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 304:
                case 305:
                case 309:
                    break;
            }
            // An empty string is returned in every case not set above.
            return returnString;
        }
        #endregion

        #region Comm
        // 수신 버퍼로 들어오는 1개 디바이스의 Packet 길이
        public int GetPollingDataCount()
        {
            // Two request/response pairs make up one poll cycle. This count matches the two
            // indices GetPollingData answers and the two frames CheckRecvData expects.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU request with function code 0x03 (read holding registers):
        /// id, function, start address, quantity, CRC. Index 0 reads 100 registers from 200 and
        /// index 1 reads 51 registers from 300; any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort item;
            byte[] buff = null;

            if (index == 0)
            {
                byte[] data = new byte[8];

                // ID
                data[0] = id;

                // FUNCTION CODE
                data[1] = 0x03;

                // DATA ADDRESS
                item = 200;
                // On a little-endian host, GetBytes puts the low byte first, so buff[1] is the
                // high byte. Address and quantity are therefore written high byte first, as Modbus
                // requires.
                buff = BitConverter.GetBytes(item);
                data[2] = buff[1];
                data[3] = buff[0];

                // QUANTITY OF ITEM
                item = 100;
                buff = BitConverter.GetBytes(item);
                data[4] = buff[1];
                data[5] = buff[0];

                // CRC

                item = CRC.GetCRC16(data, 6);
                // The CRC covers the first six bytes, and its two bytes are written in the order
                // buff[1] then buff[0].
                buff = BitConverter.GetBytes(item);
                data[6] = buff[1];
                data[7] = buff[0];

                return data;
            }
            else if (index == 1)
            {
                // Second request: 51 registers from 300 cover addresses 300–350. The write
                // addresses up to 350 handled in GetControllingString fall in this range.
                byte[] data = new byte[8];

                // ID
                data[0] = id;

                // FUNCTION CODE
                data[1] = 0x03;

                // DATA ADDRESS
                item = 300;
                buff = BitConverter.GetBytes(item);
                data[2] = buff[1];
                data[3] = buff[0];

                // QUANTITY OF ITEM
                item = 51;
                buff = BitConverter.GetBytes(item);
                data[4] = buff[1];
                data[5] = buff[0];

                // CRC
                item = CRC.GetCRC16(data, 6);
                buff = BitConverter.GetBytes(item);
                data[6] = buff[1];
                data[7] = buff[0];

                return data;
            }
            return null;
        }

        /// <summary>
        /// Assembles the two responses of one poll cycle. A full cycle returns true only on the
        /// second frame. Expected sizes follow from the requests: 3 header bytes + 100×2 data + 2
        /// CRC = 205, and 3 + 51×2 + 2 = 107.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First frame: when nothing is buffered, a 205-byte reply is stored from offset 0
                // with 203 bytes, keeping the header and dropping the trailing CRC. It still
                // returns false, because the cycle is incomplete.
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A wrong length at either stage discards everything buffered, so a partial
                    // cycle never completes with mixed data.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 107)
                {
                    // Second frame: the 3 header bytes are skipped and 104 bytes from offset 3 are
                    // appended. Returning true tells the caller the buffer now holds a complete
                    // cycle.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }
        #endregion

        #region CSV Log(PrintToCSV, Print)
        /// <summary>
        /// 컨트롤러마다 해당 컨트롤러는 Print 출력시 몇 mm 폭으로 출력할지 정의해야한다.
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // Page width in the same units as leftOffset. PrintLogData draws two 100-wide channel
            // columns inside it.
            return 200;
        }

        /// <summary>
        /// Log CSV파일을 PDF 또는 종이 출력할때 상세 프로토콜에서 재정의해서 출력해준다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            #region 레이아웃을 그린다.
            // Draws one printed page of the daily log: controller name, two channel headers,
            // setting/measure sub-headers, then one 20-high row per record. PageNo counts from 1
            // here (0 is left as 0). The last page, DAILY_REPORT_PAGE_COUNT, uses
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the regular per-page count.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth(); // 페이지 한 장의 폭
            int maxRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                maxRecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // The page number is made zero-based only after the final-page test above, which must
            // see the one-based number.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // The first record row's top is saved so the humidity column can restart at the same
            // height and align row for row with temperature.
            int nTempTopOffset = topOffset;
            LogValue[] values;

            if (logValues.ContainsKey((UInt16)TrendValueAddress.ExcelA))
            {
                values = null;
                if (logValues.TryGetValue((UInt16)TrendValueAddress.ExcelA, out values))
                {
                    if (values != null)
                    {
                        for (int k = 0; k < maxRecordPerPage; k++)
                        {
                            // Record index = k + zero-based page ×
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Example: with 24 records per
                            // page, page 2 row 0 reads record 24.
                            if (values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records without bSet still get two empty boxes, so the grid has
                                // no gaps.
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
                // When the channel has no log entry at all, a full column of empty boxes is drawn
                // so the page layout is unchanged.
                for (int k = 0; k < maxRecordPerPage; k++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Resetting to the saved height makes the humidity rows line up with the temperature
            // rows drawn above.
            topOffset = nTempTopOffset; 

            if (logValues.ContainsKey((UInt16)TrendValueAddress.ExcelB))
            {
                values = null;
                if (logValues.TryGetValue((UInt16)TrendValueAddress.ExcelB, out values))
                {
                    if (values != null)
                    {
                        for (int k = 0; k < maxRecordPerPage; k++)
                        {
                            if (values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[k + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int k = 0; k < maxRecordPerPage; k++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            #endregion
        }
        #endregion

        #region 상세 프로토콜
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is created and initialised on every call; nothing is cached here.
            BaseDetailView item = new DV_AIRCON_SELRALOR_V103(controller, controller.Name);
            item.InitializeUI();
            return item;
        }
        #endregion

        #region Dashboard-Agent
        /// <summary>
        /// Dashboard의 컨트롤러 정보를 표시하는 ControllerItem 객체를 만들어서 return
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Builds the dashboard tile with placeholders "-℃" and "-%" until
            // UpdateUIForControllerItem fills real readings. The data count of 2 matches the two
            // poll frames, and the run/stop, status-report and run-time-track features are all off
            // for this model.
            return new ControllerItem(controller.ConverterID, // 변환기 ID
                                      controller.ID, // 컨트롤러 ID
                                      controller.Name, // 컨트롤러 Name
                                      Res2Str("temper"), // 온도 Display Name
                                      "-℃", // 현재 온도 (default Display -- 문제점이 없다는 의미)
                                      Res2Str("humi"), // 습도 Display Name
                                      "-%", // 현재 습도 (default Display -- 문제점이 없다는 의미)
                                      "", // 운전 상태 Name (중간에 운전멈춤 메세지 표시시 사용)
                                      "", // 운전 상태 Message (중간에 운전멈춤 메세지 표시시 사용)
                                      "", // Recent Message Display (ex. 2015-03-12 13:44:11 정지)
                                      "", // Run Time Display (ex. 21day 2hour 3 minute)
                                      2, // Data count (응답오는 데이터가 몇개인지 알려줌)
                                      false, // 운전/정지 버튼 표시 여부
                                      false, // 현상태 보고서 버튼 표시 여부
                                      false); // 가동시간 표시트랙 표시 여부
        }

        /// <summary>
        /// 해당 컨트롤러에 데이터 요청을 했는데 응답이 없을때 ControllerItem 표시
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missing reply, the tile's own reset replaces the displayed values; controller
            // state is not changed here.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 특정 컨트롤러의 데이터를 받아서 Dashboard에 출력하고자 하는 정보 업데이트.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buff = new byte[2];
            // RTC Converter Mapping Address Conv 값 사용하기

            // 현재 온도
            short tmp = CalAddress.mGetConverterAddrToInt16(packet, (ushort)TrendValueAddress.TempResult);
            // Reads the signed 16-bit register 211 from the packet and shows it in tenths with one
            // decimal. Example: raw -53 is shown as "-5.3℃"; humidity below uses 212 the same way
            // with "%".
            item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);

            // 현재 습도
            tmp = CalAddress.mGetConverterAddrToInt16(packet, (ushort)TrendValueAddress.HumResult);
            item.Value2Current = string.Format("{0:F1}%", tmp * 0.1);

            // Running and warning come from the controller's stored flags rather than from this
            // packet.
            item.IsRunning = controller.IsRunning;

            item.IsWarning = controller.IsWarning;

            // Receiving a packet is what marks the tile connected; NoReplyForControllerItem is the
            // path that resets it.
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlan
        /// <summary>
        /// 수신한 데이터를 평면도 Control Unit 컴포넌트에 표시하기
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan display is delegated entirely to the shared FPP process with the same
            // packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region "Emergence"
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit mask 1 of register 244, the bit CheckControllerIsRunning reads.
            // "Run" and "Stop" are the texts passed for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)TrendValueAddress.OperationRun,
                                                    1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            byte[] cmd = null;
            DateTime nowTime = DateTime.Now;
            // FC16 write of seven consecutive registers from 200: hour, minute, second, weekday
            // (Sunday = 0), day, month, and the year minus 2000, so the controller receives a
            // two-digit year.
            cmd = GetFC16Packet(controller.ID, (ushort)200, new int[] { nowTime.Hour, nowTime.Minute, nowTime.Second,
                DayOfWeekToInt(nowTime.DayOfWeek), nowTime.Day, nowTime.Month, nowTime.Year - 2000 });
            // If no packet could be built, nothing is queued for the controller.
            if (cmd == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, cmd, cmd.Length);
        }
        /// <summary>
        /// Maps Sunday–Saturday to 0–6 explicitly. The final return 0 is reached only by an
        /// undefined DayOfWeek value.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch(dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }
            return 0;
        }
        #endregion

        #region "ICT Data"
        /// <summary>
        /// ICT 연동
        /// </summary>      
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // Exports two ICT records only while the controller is connected: ES01 for temperature
            // and ES02 for humidity. Both use the latest raw tenths scaled to one decimal, and
            // both carry the same equipment number and time format.
            if (controller.IsConnected)
            {
                // 온도
                ICTData item_0 = new ICTData();
                item_0.EQPCode = ICTData.EQPCODE.ES01;
                item_0.EQPName = controller.Name;
                // The equipment number is the converter ID and controller ID joined by a hyphen,
                // for example "3-12".
                item_0.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                item_0.Val1 = string.Format("{0:F1}", controller.recent_data[11] * 0.1);
                item_0.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only when the key exists, and the stored object must be
                // a string or null for the cast to succeed.
                if (controller.additional_List.ContainsKey("stall_type"))
                    item_0.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(item_0);

                // 습도
                ICTData item_1 = new ICTData();
                item_1.EQPCode = ICTData.EQPCODE.ES02;
                item_1.EQPName = controller.Name;
                item_1.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                item_1.Val1 = string.Format("{0:F1}", controller.recent_data[12] * 0.1);
                item_1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    item_1.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(item_1);
            }
        }
        #endregion

        #region AdditionalData
        public override void InitAdditionalData(Controller controller)
        {
            string stall_type = "";
            // Seeds "stall_type" with an empty string so later lookups find the key from the
            // start.
            UpdateDictionaryValue(controller.additional_List, "stall_type", (stall_type));
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" passes data through; any other key is still written to the
            // dictionary, but with a null value.
            object val = null;
            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;
            }

            // Overwrites an existing key or adds a new one, so repeated calls never throw on a
            // duplicate key.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = (val);
            else
                controller.additional_List.Add(key, (val));

        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Returns the stored string for "stall_type"; a missing key, or any other key, gives
            // an empty string. A stored value that is not a string would fail the cast.
            if (controller.additional_List.ContainsKey(key))
            {
                object val = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)val;
                }
            }

            return string.Empty;
        }
        #endregion

    }
}
