/*
 * Implements the protocol handling for one air-conditioner controller type as a lazily created
 * singleton. It decodes received byte buffers into running, warning and alarm states, accumulates
 * two trend values, and renders them to Excel sheets and printed pages. Alarm checks index into
 * the raw packet through CalAddress byte positions, while trend logging reads
 * controller.recent_data and the per-controller loggingDataForStatus accumulators.
 * TrendDataLogging adds one sample per call; SummaryTrendData later turns slots 0 and 1 into trend
 * items under addresses 258 and 259 and clears the buffer. The Excel and print routines consume
 * LogValue arrays keyed by those same two addresses, and the polling methods return fixed values
 * that mark polling as unused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 项目PT名 : PT_AirCon
    /// 氧化铝氩气柜控制(V3.2代码20170306).txt
    /// </summary>
    public class PT_AirConV320 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region - Class Vars -

        /// <summary>
        /// Marked volatile so a thread that skips the lock in Instance still sees a fully assigned
        /// object.
        /// </summary>
        private static volatile PT_AirConV320 _instance = null;
        /// <summary>
        /// Lock object that guards only the creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();//锁定线程

        #endregion

        #region - Singleton -

        /// <summary>
        /// 初始化本类的一个新实例
        /// </summary>
        public static PT_AirConV320 Instance()
        {
            // Double-checked locking: once the instance exists, this outer test skips the lock.
            // The inner test stops a thread that waited on the lock from creating a second
            // instance.
            if (_instance == null)
            {
                Monitor.Enter(syncRoot);//设置线程锁状态
                try
                {
                    if (_instance == null)
                    {
                        _instance = new PT_AirConV320();
                    }
                }
                finally
                {
                    // Released in finally, so the lock is freed even if the constructor throws.
                    Monitor.Exit(syncRoot);//退出线程
                }
            }
            return _instance;
        }

        #endregion

        #region - BaseProcessProtocolData 멤버 -

        /// <summary>
        /// 경고,알람 발생시 알람 문자열 Contents 출력출력.
        /// </summary>
        /// <param name="data">읽은 알람 데이터</param>
        /// <param name="items">읽은 알람 데이터</param>
        /// <returns>경고 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 when no container is given. The data array itself is not checked, so a
            // null or too-short buffer throws instead.
            if (items == null)
                return -1;

            // Cleared first so each call reports only the current bits. This also keeps the fixed
            // keys below from colliding with old entries, since Dictionary.Add throws on a
            // duplicate key.
            items.Clear();
            // Bits 0x01 through 0x40 of the byte after the position returned for 237 map to keys
            // 0–6; bit 0x80 is not read. For example, a byte of 0x05 adds keys 0 and 2.
            int index = CalAddress.mGetConverterAddressPos(237) + 1;

            //237
            if ((data[index] & 0x01) > 0)
                items.Add(0, Res2Str("heater_alarm")); //할로겐 알람

            if ((data[index] & 0x02) > 0)
                items.Add(1, Res2Str("current_sensor_alarm")); //전류센서 알람

            if ((data[index] & 0x04) > 0)
                items.Add(2, Res2Str("drain_check")); //드레인 체크

            if ((data[index] & 0x08) > 0)
                items.Add(3, Res2Str("humidifier_overcurrent")); //가습기 과전류

            if ((data[index] & 0x10) > 0)
                items.Add(4, Res2Str("water_supply_alarm")); //급수 알람

            if ((data[index] & 0x20) > 0)
                items.Add(5, Res2Str("water_level_meter_check")); //수위계 이상

            if ((data[index] & 0x40) > 0)
                items.Add(6, Res2Str("water_shortage")); //저수량부족


            // For 238 the same bit pattern is read from the byte at index + 1 and mapped to keys
            // 7–13.
            index = CalAddress.mGetConverterAddressPos(238);

            //238
            if ((data[index + 1] & 0x01) > 0)
                items.Add(7, Res2Str("air_blow_alarm")); //송풍 에러

            if ((data[index + 1] & 0x02) > 0)
                items.Add(8, Res2Str("comp1_alarm")); //COMP1 에러

            if ((data[index + 1] & 0x04) > 0)
                items.Add(9, Res2Str("comp2_alarm")); //COMP2 에러

            if ((data[index + 1] & 0x08) > 0)
                items.Add(10, Res2Str("temper_sensor_alarm")); //온도 센서 이상

            if ((data[index + 1] & 0x10) > 0)
                items.Add(11, Res2Str("humi_sensor_alarm")); //습도 센서 이상

            if ((data[index + 1] & 0x20) > 0)
                items.Add(12, Res2Str("humidifier_alarm")); //가습 이상

            if ((data[index + 1] & 0x40) > 0)
                items.Add(13, Res2Str("wl2_alarm")); //WL2 에러

            // Key 14 tests bit 0x02 of the byte at index itself, not index + 1, so it reads a
            // different byte than keys 7–13.
            if ((data[index] & 0x02) > 0)
                items.Add(14, Res2Str("alarm_high_temper")); //고온경보


            // Key 101 comes from bit 0x08 of the byte at the position for 236, which keeps it
            // outside the 0–14 range used above.
            index = CalAddress.mGetConverterAddressPos(236);

            //236
            if ((data[index] & 0x08) > 0)
                items.Add(101, Res2Str("halon_stop"));

            // The result is the number of active alarm items, which is 0 when no checked bit is
            // set.
            return items.Count();
        }
        
        /// <summary>
        /// 데이터가 수신되면 해당 데이터중 가동상태를 체크함.
        /// </summary>
        /// <param name="data">읽은 상태 데이터</param>
        /// <returns>가동상태 유무</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0x01 of the byte after the position for 236; the other bits of
            // that byte are ignored.
            int index = CalAddress.mGetConverterAddressPos(236) + 1;

            if ((data[index] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 데이터가 수신되면 해당 데이터중 경보유무를 체크함.
        /// </summary>
        /// <param name="data">읽은 상태 데이터</param>
        /// <returns>경보유무</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = CalAddress.mGetConverterAddressPos(237);
            
            // Any nonzero bit in the four bytes starting at the position for 237 counts as a
            // warning. This includes bit 0x80 of the byte after it, which CheckWarningData never
            // turns into an item.
            if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 추이데이터 로깅을 수행함.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are in tenths, so recent_data[58] = 253 gives 25.3. Slot 0 of
            // loggingDataForStatus accumulates this value, and slot 1 accumulates recent_data[59].
            double temp = (double)(controller.recent_data[58] * 0.1);

            // The first sample of a period seeds max, min and sum; later samples widen max and min
            // and add to sum. For samples 25.0 then 25.4 this gives max 25.4, min 25.0, sum 50.4
            // and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
                {
                    controller.loggingDataForStatus[0].max = temp;
                }
                if (temp < controller.loggingDataForStatus[0].min)
                {
                    controller.loggingDataForStatus[0].min = temp;
                }
                controller.loggingDataForStatus[0].sum += temp;
            }
            // count is incremented on both branches, so SummaryTrendData can divide sum by it and
            // the next sample takes the else branch.
            controller.loggingDataForStatus[0].count++;

            // Same accumulation for slot 1, from the next raw value, also scaled by 0.1.
            temp = (double)(controller.recent_data[59] * 0.1);

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                {
                    controller.loggingDataForStatus[1].max = temp;
                }
                if (temp < controller.loggingDataForStatus[1].min)
                {
                    controller.loggingDataForStatus[1].min = temp;
                }
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// 추이데이터 로깅된 추이데이터에 대해서 평균처리 등을 수행함.
        /// </summary>
        /// <param name="controller">설비 객체</param>
        /// <returns>추이데이터 및 관련 옵션항목</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            max = min = avg = 0f;

            // The item container is built even when both slots are empty, so the caller always
            // gets an object back.
            TrendLogItems trendItems = new TrendLogItems(controller);

            // A slot is reported only when it holds at least one sample, which also keeps the
            // division below from dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count, rounded to one decimal: a sum of 50.4 over
                // 2 samples gives 25.2.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Filed under address 258 with max, avg, min and recent_data[0] scaled by 0.1,
                // passed in that argument order.
                trendItems.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Slot 1 is filed the same way under address 259, with recent_data[1] scaled by
                // 0.1 as the fifth argument.
                trendItems.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // The accumulators are read above before the buffer is cleared here; clearing first
            // would lose this period's values. The logging start time is then reset to now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        }

        /// <summary>
        /// 추이데이터 로깅된 정보를 엑셀 Sheet상에 출력.
        /// </summary>
        /// <param name="ws">출력하고자 하는 Excel Worksheet</param>
        /// <param name="datum">출력 위치를 특정하기 위해 데이터 갯수만큼 Offset이동할 Cell번호</param>
        /// <param name="log">추이데이터 정보</param>
        /// <returns>출력 결과(true:성공 false:실패)</returns>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The base layout draws the block's static headers and borders, then the data call
                // fills in the record cells; both work from the same datum.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // Each controller block takes four columns, so datum moves on by 4 for the next
                // controller. It only moves when both steps succeed, because any exception returns
                // false first.
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// 추이데이터 로깅 엑셀파일 출력 템플릿 생성 후 반환.
        /// </summary>
        /// <param name="controller">설비 객체</param>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            // Two groups, temperature and humidity, each with a setting column and a measured
            // column bound to address 258 or 259. The bool is true for the setting column and
            // false for the measured column.
            ExcelTrendGroup eTrendGroup = new ExcelTrendGroup(controllerName,
                    new ExcelTrenditems[]{
                        new ExcelTrenditems(Res2Str("temper"),
                            new ExcelTrenditem[]{ 
                                new ExcelTrenditem(Res2Str("setting"), 258, true),
                                new ExcelTrenditem(Res2Str("measure"), 258, false),}),

                        new ExcelTrenditems(Res2Str("humi"),
                            new ExcelTrenditem[]{
                                new ExcelTrenditem(Res2Str("setting"), 259, true),
                                new ExcelTrenditem(Res2Str("measure"), 259, false),})
            });
            
            return eTrendGroup;
        }

        /// <summary>
        /// 추이데이터 로깅 엑셀파일 기본 레이아웃 설정.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Nothing is drawn without a sheet.
            if (ws == null)
                return;

            int row = 0;
            string pos = string.Empty;

            // EPPlus GetAddress takes the row first, so datum is a column here and the variable
            // row holds a column index. The block spans columns datum through datum + 3.
            row = datum + 3;

            // Row 4 gets the controller name merged across the block; with datum = 2 the range is
            // B4:E4.
            pos = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[pos].Merge = true;
            SetExcelText(ws, pos, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;

            // Row 5 splits the block: temperature over columns datum and datum + 1, humidity over
            // datum + 2 and datum + 3. With datum = 2 these are B5:C5 and D5:E5.
            pos = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[pos].Merge = true;
            SetExcelText(ws, pos, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Both ++row operands are evaluated left to right, giving columns datum + 2 and datum
            // + 3.
            pos = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[pos].Merge = true;
            SetExcelText(ws, pos, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            ///집계 기준 Cell 패턴 생성
            
            row = datum;
            // Row 6 labels the four columns setting, measure, setting, measure, and each of those
            // columns is given width 6.63.
            pos = ExcelCellBase.GetAddress(6, row);

            SetExcelText(ws, pos, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, pos, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, pos, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, pos, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 3;
            // Draws a thin outline from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's four columns. The outline is
            // given by its four corner cells.
            SetBorderAround(
                ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);
            
            row = datum + 3;
            pos = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Thin lines above and below the row 5 group labels.
            ws.Cells[pos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[pos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;

            // A thin line under the row 6 column labels separates the headers from the records.
            pos = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[pos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            

            row = datum;

            // Dotted left and right edges on the two middle columns, datum + 1 and datum + 2, from
            // row 6 to the last record row. These draw the vertical lines inside the block.
            pos = ExcelCellBase.GetAddress(6, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[pos].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[pos].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row++;
            // The right edge of column datum + 1 from row 5 down is set to thin after the dotted
            // style above, so this cell edge ends up thin.
            pos = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[pos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted lines go under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last record row is left to the thin outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                pos = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[pos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 추이데이터 로깅 정보 엑셀파일 시트 출력.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Without a sheet or a log, nothing is written and no error is raised.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string pos = string.Empty;

            //set1
            row = datum;
            // row now holds column datum + 1, where temperature averages go; guide values go in
            // column datum.
            row++;

            if (logValues.ContainsKey(258))
            {
                LogValue[] lv = null;

                // A missing key, a failed lookup or a null array all leave the cells empty.
                if (logValues.TryGetValue(258, out lv))
                {
                    if (lv != null)
                    {
                        // Record j goes to sheet row j + 7, below the three header rows. Only
                        // records with bSet are written, so unset slots stay blank. The array must
                        // hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the indexing
                        // throws.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                pos = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].guide);
                                pos = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }

            //set2
            datum = datum + 2;
            // datum was moved by 2 just above, so humidity guide values land in column datum + 2
            // of the block and averages in datum + 3. The caller's datum is unaffected because it
            // is passed by value.
            row = datum + 1;

            if (logValues.ContainsKey(259))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(259, out lv))
                {
                    if (lv != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lv[j].bSet)
                            {
                                pos = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].guide);
                                pos = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 추이데이터 아이템에 추가되어야 할 항목명에 대해서 items컨테이너에 추가한 후 그 갯수를 반환.
        /// </summary>
        /// <param name="controller">설비 객체</param>
        /// <param name="items">항목을 추가할 목록</param>
        /// <returns>성공시 목록에 추가된 항목갯수, 실패시 -1</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when no container is given.
            if (items == null)
                return -1;

            // The order here matches GetTrendDataItemAddress: index 0 is temperature (258) and
            // index 1 is humidity (259).
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// 추이데이터 아이템에 해당하는 설정기록 영역주소를 반환.
        /// </summary>
        /// <param name="index">추이데이터 아이템 항목 Index</param>
        /// <returns>성공시 영역주소, 실패시 65535</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0 or 1.
            ushort address = 65535;

            switch (index)
            {
                case 0:
                    address = 258;
                    break;
                case 1:
                    address = 259;
                    break;
            }

            return address;
        }
        
        /// <summary>
        /// 제어가 완료된 후 결과문자열 생성함.
        /// </summary>
        /// <param name="itemName">제어항목명</param>
        /// <param name="itemUnit">제어항목단위</param>
        /// <param name="address">제어항목 메모리영역주소</param>
        /// <param name="value">제어된 값</param>
        /// <returns>생성된 문자열, 모르는 문자열인 경우 string.empty</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Any address not listed below leaves this empty, and the empty string is returned as
            // the unknown case.
            string controllText = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the item name, the changed text, then the value with its
                // unit. For example, value 25 with unit ℃ gives "<name>  <changed> : 25℃", with
                // two spaces after the name.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 210:
                case 211:
                case 220:
                case 221:
                case 222:
                case 223:
                case 234:
                case 263:
                    controllText = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 212:
                case 213:
                case 214:
                    // 0 means not used; any other value is printed as a number with its unit.
                    if (value == 0)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllText = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Values 0–4 select a voltage label, so value 1 gives "<name> <changed> :
                    // 380V". Any other value prints "unknown".
                    if (value == 0)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else if (value == 3)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                    else if (value == 4)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    else
                        controllText = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 215:
                    // Codes 0–3 map to resource labels (unused, electrode, heat type, proportion);
                    // other values print "unknown".
                    if (value == 0)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if (value == 3)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        controllText = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 216:
                case 217:
                case 219:
                    // 0 prints Off and 3 the proportion label. Any other value is shown as a step
                    // count, such as "2" followed by the step text.
                    if (value == 0)
                        controllText = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        controllText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 218:
                    // Same as the case above, except that for this address the proportion code is
                    // 6.
                    if (value == 0)
                        controllText = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        controllText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 235:
                    // 0 prints N.O; every other value prints N.C.
                    controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "N.O" : "N.C"));
                    break;
                case 232:
                    // 0 prints unused and 1 prints used; anything else prints "unknown".
                    if (value == 0)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        controllText = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }

            return controllText;
        }

        /// <summary>
        /// Polling대상이 되는 명령의 갯수를 반환.
        /// </summary>
        /// <returns>Polling대상이 되는 명령의 갯수, Unused상태인 경우 -1</returns>
        public int GetPollingDataCount()
        {
            // -1 marks polling as unused for this type, per the method's own doc comment.
            return -1;
        }

        /// <summary>
        /// 설비와 통신을 위한 Buffer를 생성.
        /// </summary>
        /// <returns>통신용 버퍼</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // No polling buffer is built, whatever the id or index.
            return null;
        }
        
        /// <summary>
        /// 최종 변조된 데이터인지 확인.
        /// </summary>
        /// <param name="packet">데이터 상세 버퍼</param>
        /// <param name="length">packet의 길이</param>
        /// <returns>최종 변조된 데이터유무(true : 변조된 데이터 false : 변조되지 않은 데이터)</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Every received packet is reported as not altered.
            return false;
        }

        /// <summary>
        /// 추이데이터의 폭을 반환함.
        /// </summary>
        /// <returns>폭</returns>
        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-wide columns that PrintLogData draws side by side.
            return 200;
        }
        
        /// <summary>
        /// Log데이터 보고서 출력.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="controller">설비 객체</param>
        /// <param name="logValues">추이데이터 객체</param>
        /// <param name="leftOffset">Document의 Page시작Offset</param>
        /// <param name="PageNo">현재 추이데이터가 표시중인 Page No</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from the top, starting at y = 70: controller name (30 high), group labels
            // (20), column labels (20), then one 20-high row per record starting at y = 140.
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int itemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // This is compared before the decrement below, so the final-page record count applies
            // when the incoming PageNo equals DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) //마지막 페이지의 경우 레코드 수를 변경.
                itemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // After the decrement, the record index is i + PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Pages 0 and 1 both start at record 0, and page 2
            // starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--; //0페이지는 제목/설비명/작성일자/PageNumber들을 표시하므로 1페이지부터 DataRecord를 출력하기 위하여 -1함.

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Saves the y position of the first record row, so the humidity columns can be drawn
            // beside the temperature columns.
            int rowTemp = topOffset;

            // With no temperature key, empty boxes keep the grid complete. If the key exists but
            // the array is null, nothing is drawn for this column pair. A null logValues throws
            // here, unlike the Excel path.
            if (logValues.ContainsKey(258))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(258, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < itemCount; i++)
                        {
                            // Set records show guide and avg as text; unset ones get empty boxes
                            // so the table keeps every cell.
                            if (lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < itemCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Resets to the first record row, so the humidity columns at x + 100 and x + 150 line
            // up with the temperature rows.
            topOffset = rowTemp;

            if (logValues.ContainsKey(259))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(259, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < itemCount; i++)
                        {
                            // Uses the same paging index as the temperature column, so both
                            // columns show the same record range.
                            if (lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lv[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < itemCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// 설비 DetailView 객체반환.
        /// </summary>
        /// <returns>설비 DetailView 객체</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned.
            BaseDetailView detailView = new DV_AirConV320(controller);
            detailView.InitializeUI();

            return detailView;
        }
        
        /// <summary>
        /// 설비 항목 객체반환.
        /// </summary>
        /// <returns>설비 항목 객체</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The temperature and humidity labels are paired with "-℃" and "-%" texts; the
            // remaining empty strings, the 2 and the flags are passed as fixed values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// On a missed reply, only the item's own no-reply reset runs; the controller argument is
        /// not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 설비 항목 UI 갱신이 필요한 경우 호출.
        /// </summary>
        /// <param name="item">교체할 ControllerItem UI 객체</param>
        /// <param name="controller">설비 객체</param>
        /// <param name="packet">갱신 대상 데이터</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The signed 16-bit raw values at 258 and 259 are in tenths: 253 shows as "25.3℃" and
            // -15 as "-1.5℃". They come from the packet argument, not from recent_data.
            Int16 i16 = CalAddress.mGetConverterAddrToInt16(packet, 258);
            
            item.Value1Current = string.Format("{0:F1}℃", i16 * 0.1);
            
            i16 = CalAddress.mGetConverterAddrToInt16(packet, 259);

            item.Value2Current = string.Format("{0:F1}%", i16 * 0.1);

            // The running and warning flags are copied from the controller, and the item is marked
            // connected because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
         
        /// <summary>
        /// 평면도 개체에 상태를 표시하기 위해 FloorPlanPanel을 업데이트함.
        /// </summary>
        /// <param name="panel">평면도 상태 표시용 개체</param>
        /// <param name="controller">설비 객체</param>
        /// <param name="packet">최근 데이터</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed entirely to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 설비 가동제어(Start/Stop)
        /// </summary>
        /// <param name="controller">설비 객체</param>
        /// <param name="bRun">true:가동 false:정지</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop both go through the shared ChangeBit on address 236, with 1 as the bit
            // argument and bRun as the state. "Run" and "Stop" are passed as its two labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 설비 Clock 동기화
        /// </summary>
        /// <param name="controller">설비 객체</param>
        public void SetClock(Controller controller)
        {
            //no support clock
        }

        #endregion
    }
}
