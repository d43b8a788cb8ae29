/*
 * Handles one controller type that reports temperature and humidity, behind one lazily created
 * shared instance. It decodes status bytes from a received data block to tell whether the unit is
 * running or warning, and turns setting-register changes into log text. TrendDataLogging is called
 * once per sample and accumulates max, min, sum and count per channel into the controller's
 * loggingDataForStatus slots. SummaryTrendData then turns those slots into trend items at
 * addresses 261 (temperature) and 262 (humidity) and clears the buffer. The same two addresses key
 * the daily-report values that are written to an EPPlus worksheet or drawn on GDI+ print pages,
 * and the list view is refreshed from raw packet bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.ProcessProtocol
{
    using DetailView;
    using FPContainer;
    using FPPProcess;

    using global::XControls;
    using global::Common;

    using OfficeOpenXml;
    using OfficeOpenXml.Style;


    /// <summary>
    /// 온습도기
    /// Version 4.2.2
    /// </summary>
    public class PT_HPDDC400RSylenixV422 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region SingleTon Object
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance never sees a
        /// reference to an object that is not fully constructed.
        /// </summary>
        private static volatile PT_HPDDC400RSylenixV422 _instance = null;
        private static object syncRoot = new System.Object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the lock makes sure only one thread constructs it.
        /// </summary>
        public static PT_HPDDC400RSylenixV422 Instance()
        {
            if (_instance == null)
            {
                // only one thread run in to this protected field.
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance while this one was waiting for syncRoot.
                    if (_instance == null)
                        _instance = new PT_HPDDC400RSylenixV422();
                }
            }

            return _instance;
        }
        #endregion //SingleTon Object

        #region IProcessProtocolData Implement

        /// <summary>
        /// Controller 로부터 얻을 수 있는 상태 정보(LOG 에 기록되는 문자열)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sReturn = string.Empty;
            // Every path either builds text or leaves it empty, so addresses with no case, and
            // cases that match none of their values, return string.Empty rather than null.
            switch (address)
            {
                case 200: // 가습 적용 온도차
                case 201: // 제습 적용 온도차
                case 202: // 냉각 적용 엔탈피차
                case 203: // 냉각 적용 온도차
                case 206: // 냉각 적용 습도차
                case 207: // 제습 적용 온도차-2
                case 220: // 난방 적용 온도차
                case 221: // 가습 적용 엔탈피차
                case 222: // 가습 적용 온도차-2
                case 223: // 제습 적용 온도차-3
                case 224: // 가습 적용 온도차-3
                case 234:
                    // Plain numeric settings print the value followed by its unit, for example
                    // itemName "A", value 2.5 and unit "℃" give "A <changed text> : 2.5℃".
                    sReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 204: // 냉각 증발기 팬 냉각 사용
                case 208: // 제습 증발기 팬 냉각 사용
                case 212: // 제습팬 제습 전용 운전
                case 213: // 가습팬 가습만 운전
                case 214: // 냉각팬 냉각만 운전
                case 236: // DI 팬 사용
                case 263: // 가습팬 과가습 자동정지 사용
                    // A value of exactly 0 is shown as the "unused" text, and any other value is
                    // printed as a number with its unit.
                    if (value == 0d)
                        sReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        sReturn = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 215: // econo 가습 제어
                case 216: // econo 제습 제어
                case 217: // econo 냉각 제어
                case 218: // 유전냉각(브라인팬) 제어 (asv 운전)
                case 219: // 재열제습(압축기)
                    // Only 0, 1 and 2 produce text here; another value such as 3 matches no branch
                    // and leaves the result empty.
                    if (value == 0d)
                        sReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1d)
                        sReturn = $"{itemName} 변경 : 1스텝";
                    else if (value == 2d)
                        sReturn = $"{itemName} 변경 : 2스텝";
                    break;
                case 235: // 가습 급수 (순환팬) 제어
                    // 0 and 1 choose between the two fixed contact labels, and any other value
                    // returns an empty string.
                    if (value == 0d)
                        sReturn = $"{itemName} 변경 : A접점";
                    else if (value == 1d)
                        sReturn = $"{itemName} 변경 : B접점";
                    break;
                case 237: // Chamber 온도센서 오차 보정 사용
                    if (value == 0d)
                        sReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1d)
                        sReturn = $"{itemName} 변경 : 사용";
                    break;
                case 209: // PID개별제어/통합제어
                    // 0 selects the "seq_shift" text and every non-zero value selects
                    // "integral_shift", so there is no empty result for this address.
                    if (value == 0d)
                        sReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("seq_shift")}";
                    else
                        sReturn = $"{itemName} {Res2Str("changed")} : {Res2Str("integral_shift")}";
                    break;
                // These addresses, and the ones that follow, fall out of the switch with the empty
                // string, so the caller receives "" for them.
                case 205: // 가습 증발기 팬 사용
                    break;
                case 210:
                    break;
                case 211:
                    break;
                case 225:
                    break;
                case 226:
                    break;
                case 227:
                    break;
                case 228:
                    break;
                case 229:
                    break;
                case 230:
                    break;
                case 231:
                    break;
                case 232:
                    break;
                case 233:
                    break;
            }
            return sReturn;
        }

        /// <summary>
        /// Warning  정보 체크, Warning Message 에 들어갈 사항만 정리
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1, which callers can tell apart from 0, meaning no
            // active warnings.
            if (items == null)
                return -1;

            // Cleared first because Dictionary.Add throws when a key already exists, and the keys
            // 0 to 8 are fixed per warning.
            items.Clear();

            // Each set bit adds one entry. For example data[86] = 0x05 sets bits 0x01 and 0x04,
            // which adds keys 0 and 2, and bits of this byte that are not listed add nothing.
            ushort i = 86;
            {
                if ((data[i] & 0x01) > 0) items.Add(0, "송풍기 점검");
                if ((data[i] & 0x02) > 0) items.Add(1, "콤프1 점검");
                if ((data[i] & 0x04) > 0) items.Add(2, "콤프2 점검");
                if ((data[i] & 0x08) > 0) items.Add(3, "온도센서 점검");
                if ((data[i] & 0x10) > 0) items.Add(4, "습도센서 이상");
                if ((data[i] & 0x40) > 0) items.Add(5, "누수점검 이상");
            }

            i = 85;
            {
                if ((data[i] & 0x02) > 0) items.Add(6, "고온 점검");
            }

            i = 84;
            {
                if ((data[i] & 0x10) > 0) items.Add(7, "급수 점검");
                if ((data[i] & 0x20) > 0) items.Add(8, "수위봉결선 확인");
            }
            // The count covers only the mapped bits. CheckControllerIsWarning tests whole bytes 83
            // to 86, so it can report a warning while this method returns 0.
            return items.Count();
        }

        /// <summary>
        /// 현재 장치가 운전중인지 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            // Running state is bit 0 of byte 82, and the rest of that byte is ignored.
            return (data[82] & 0x01) > 0 ? true : false;
        }

        /// <summary>
        /// 현재 장치가 warning 상태 여부를 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            // 송풍기 점검, 콤프1 점검, 콤프2 점검, 온도센서 점검, 습도센서 이상, 누수점검 이상
            // 고온 점검
            // 급수 점검, 수위봉결선 확인
            if (data[86] > 0 || data[85] > 0 || data[84] > 0 || data[83] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 트랜드 로그 데이터 기록 (초 단위)
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            double data;

            // 온도
            int index = 0;
            // The raw reading is in tenths, so a stored 235 becomes 23.5 once scaled by 0.1.
            data = controller.recent_data[61] * 0.1;
            // The first sample after a clear seeds max, min and sum, because comparing against
            // leftover values would distort the new window.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = data;
                controller.loggingDataForStatus[index].min = data;
                controller.loggingDataForStatus[index].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = data;
                if (data < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = data;
                controller.loggingDataForStatus[index].sum += data;
            }
            // Incremented after the update in both branches, so count always equals the number of
            // samples folded into sum.
            controller.loggingDataForStatus[index].count += 1;

            // 습도
            index = 1;
            // Humidity follows the same steps in slot 1, reading recent_data[62] in tenths.
            data = controller.recent_data[62] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = data;
                controller.loggingDataForStatus[index].min = data;
                controller.loggingDataForStatus[index].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = data;
                if (data < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = data;
                controller.loggingDataForStatus[index].sum += data;
            }
            controller.loggingDataForStatus[index].count += 1;
        }

        /// <summary>
        /// 트랜드 로그 데이터 (1분단위)정렬하여 DB에 저장
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0d;
            double min = 0d;
            double avg = 0d;

            //---> Trend Log 기록
            TrendLogItems items = new TrendLogItems(controller);


            // 온도
            int index = 0;
            // The count check keeps the average from dividing by zero. A channel with no samples
            // adds no trend item for this window.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                // Math.Round with one digit uses the default MidpointRounding.ToEven.
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                // Example: three samples 23.4, 23.5 and 23.6 give a sum of 70.5, and 70.5 / 3 =
                // 23.5.
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Address 261 ties this item to the temperature entries used by
                // ExcelExportTemplate, GetTrendDataItemAddress and the report printers. The fifth
                // value is recent_data[0] in tenths, scaled the same way as the samples.
                items.AddTrendItem(261,
                                    max, 
                                    avg, 
                                    min, 
                                    (controller.recent_data[0] * 0.1d), 
                                    true);
            }

            // 습도
            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Humidity is stored under address 262, and its fifth value comes from
                // recent_data[1] rather than recent_data[0].
                items.AddTrendItem(262, 
                                    max, 
                                    avg, 
                                    min,
                                    (controller.recent_data[1] * 0.1d),
                                    true);
            }

            //--->
            controller.ClearLoggingBuffer();
            // The buffer is cleared and the timestamp reset only after both slots have been read,
            // so the next TrendDataLogging call starts a new window.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// 엑셀에 Daily Report 출력
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout and the values are written in that order, so the value cells overwrite
            // the empty layout cells inside the same block.
            try
            {
                // datum 기본 틀 그림
                ExcelBaseLayout(worksheet, datum, controller.Name);

                // datum 오늘 로그 설정값/측정값 뿌리기
                ExcelPrintData(worksheet, datum, log);

                // datum 다음줄로
                datum += 4;
            }
            catch (Exception)
            {
                // Any exception ends here before the advance, so datum keeps its old value and a
                // failed block does not move later blocks.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a group for each controller with two sections, temperature and humidity. Each
        /// section pairs a setting item (true) and a measure item (false) at the same trend
        /// address, 261 or 262.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(groupName, new ExcelDraw.ExcelTrenditems[]{
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 261, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 261, false),
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]{
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 262, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 262, false),
                }),
            });
            return group;
        }

        /// <summary>
        /// DailyReport 엑셀 출력을 위한 틀 그리기
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // EPPlus GetAddress takes (row, column) and (fromRow, fromCol, toRow, toCol), so datum
            // is the first column of this controller's block, and the variables named row hold
            // column numbers. Each controller therefore fills four columns, datum to datum+3, and
            // the caller's datum += 4 moves to the next block to the right.
            int col1 = datum;
            int row1;
            int col2;
            int row2;
            string cell = string.Empty;

            // Group Name
            row1 = datum + 3;
            // Row 4, columns datum to datum+3, is merged into one title cell that holds the
            // controller name.
            cell = ExcelCellBase.GetAddress(4, datum, 4, row1);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temper/Humi
            row1 = col1 + 1;
            // Row 5, columns datum and datum+1, is merged into the temperature header above the
            // first pair of columns.
            cell = ExcelCellBase.GetAddress(5, datum, 5, row1);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col1 = 5;
            row1 = row1 + 1;
            col2 = col1;
            row2 = row1 + 1;
            // This addresses row 5, columns datum+2 and datum+3, where the humidity header sits
            // above the second pair.
            cell = ExcelCellBase.GetAddress(col1, row1, col2, row2);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "습도");

            // 설정1/측정1/설정2/측정2
            row1 = datum;
            // Row 6 holds the four labels setting, measure, setting and measure. Each Column()
            // call sets one of the block's four columns to width 6.63.
            cell = ExcelCellBase.GetAddress(6, row1);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
            ws.Column(row1).Width = 6.63;

            row1 = row1 + 1;
            cell = ExcelCellBase.GetAddress(6, row1);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
            ws.Column(row1).Width = 6.63;

            row1 = row1 + 1;
            cell = ExcelCellBase.GetAddress(6, row1);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
            ws.Column(row1).Width = 6.63;

            row1 = row1 + 1;
            cell = ExcelCellBase.GetAddress(6, row1);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
            ws.Column(row1).Width = 6.63;


            // top, left, bottom, right, 
            row1 = datum + 3;
            // The outer border runs from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row1),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row1),
                                ExcelBorderStyle.Thin);

            row1 = datum + 3;
            cell = ExcelCellBase.GetAddress(5, datum, 5, row1);
            // Thin lines above and below the header row 5 across the whole block.
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row1 = datum;
            row1 += 3;
            // A thin line under the label row 6 separates the labels from the data rows.
            cell = ExcelCellBase.GetAddress(6, datum, 6, row1);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row1 = datum + 1;
            // A dotted line down the left edge of column datum+1, from row 6 to the last row,
            // divides temperature setting from temperature measure.
            cell = ExcelCellBase.GetAddress(6, row1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row1);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            col1 = 6;
            row1++;
            // row1 is now datum+2, so this draws a dotted line down the right edge of the humidity
            // setting column.
            cell = ExcelCellBase.GetAddress(col1, row1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row1);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 설정/측정구분
            row1 = datum + 1;
            // A thin line down the right edge of column datum+1 from row 5 separates the
            // temperature pair from the humidity pair.
            cell = ExcelCellBase.GetAddress(5, row1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row1);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 각각 데이터 세로 구분선
            row1 = datum + 3;
            // Dotted lines go under every data row except the last, because the outer border
            // already closes the bottom of the block.
            for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++idx)
            {
                cell = ExcelCellBase.GetAddress(idx + 7, datum, idx + 7, row1);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Daily Report Excel 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // logValues. Key = log address
            // LogValue[] : logValue[0] : 00시~04시 데이터 모은값, logValue[1] : 05시~09시 데이터 모은값 ...
            // 지정된 data beginColumn 에 Excel 로 출력
            // 설정<->측정 구분 없이 출력
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row1;
            string cell = string.Empty;

            // 온도 설정/측정
            row1 = datum + 1;
            {
                LogValue[] items = null;
                // Temperature values are written only when address 261 is present and its array is
                // not null. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries
                // because the loop indexes it directly.
                if (logValues.ContainsKey(261)) // 온도
                {
                    if (logValues.TryGetValue(261, out items))
                    {
                        if (items != null)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                            {
                                // Slots without bSet are skipped, and their cells keep whatever
                                // the layout wrote.
                                if (items[i].bSet)
                                {
                                    // Record i goes to sheet row i+7, the first row under the
                                    // labels, with guide in column datum and avg in column
                                    // datum+1.
                                    cell = ExcelCellBase.GetAddress(i + 7, datum);
                                    SetExcelText(ws, cell, 8f, "", false
                                        , ref excelFontColor, ref excelCellColor2
                                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                                    cell = ExcelCellBase.GetAddress(i + 7, row1);
                                    SetExcelText(ws, cell, 8f, "", false
                                        , ref excelFontColor, ref excelCellColor2
                                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                                }
                            }
                        }
                    }
                }
            }

            // 습도 설정/측정
            row1 = row1 + 1;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(262)) // 습도
                {
                    if (logValues.TryGetValue(262, out items))
                    {
                        if (items != null)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                            {
                                if (items[i].bSet)
                                {
                                    // row1 is now datum+2, so the humidity guide goes to column
                                    // datum+2 and its avg to column datum+3 on the same sheet row.
                                    cell = ExcelCellBase.GetAddress(i + 7, row1);
                                    SetExcelText(ws, cell, 8f, "", false
                                        , ref excelFontColor, ref excelCellColor2
                                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                                    cell = ExcelCellBase.GetAddress(i + 7, row1 + 1);
                                    SetExcelText(ws, cell, 8f, "", false
                                        , ref excelFontColor, ref excelCellColor2
                                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion //IProcessProtocolData Implement

        #region [A03 Printer 출력] : A03 로그 데이터 출력
        public int GetTrendDataItems(
            Controller controller,
            List<string> items )
        {
            // A null list returns -1. Otherwise the list is refilled, so the names never pile up
            // across calls.
            if (items == null)
                return -1;

            items.Clear();

            // The order matters: position 0 is temperature and position 1 is humidity, matching
            // the indexes that GetTrendDataItemAddress maps to 261 and 262.
            items.Add( Res2Str( "temper" ) );
            items.Add( Res2Str( "humi" ) );


            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;

            if (index == 0) address = 261;
            else if (index == 1) address = 262;

            return address;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            return false;
        }
        #endregion //[A03 Printer 출력] : A03 로그 데이터 출력

        #region [A04 Daily Report Format] : A03 Daily Report Format
        /// <summary>
        /// 하루 24시간을 6시간씩 4페이지로 인쇄, 인쇄영역 전체 너비
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 200 is the four 50-wide columns drawn by PrintLogData, two for temperature and two
            // for humidity.
            return 200;
        }

        /// <summary>        
        /// Daily Report Format
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // 시작점 (daily report 에 넣을 곳)
            int startY = 70;
            // Rows are 20 high below a 30-high title, starting at y = 70, and the block starts at
            // the x offset the caller passes in.
            int startX = leftOffset;

            int width = GetPrintPageWidth();
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // PageNo is compared while still 1-based, so only the last page, number
            // DAILY_REPORT_PAGE_COUNT, uses the shorter final-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // This converts PageNo to a 0-based page index for the array offset, and 0 stays 0.
            // For example page 3 reads items from 2 * DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            if (PageNo != 0)
                PageNo--;

            // 장비명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, startX, startY, width, 30, mSFAlignmentCenter);

            // 온도  습도
            startY += 30;
            // Temperature takes x offsets 0 to 100 and humidity takes 100 to 200, and each is
            // split into 50-wide setting and measure cells.
            DrawTextWithRect("온도", g, mNormalFont, startX, startY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("습도", g, mNormalFont, startX + 100, startY, 100, 20, mSFAlignmentCenter);

            // '설정' '측정' '설정' '측정'
            startY += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, startX, startY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, startX + 50, startY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, startX + 100, startY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, startX + 150, startY, 50, 20, mSFAlignmentCenter);

            startY += 20;
            // Data 뿌리는 부분
            int t_startY = startY;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(261)) // 온도
                {
                    if (logValues.TryGetValue(261, out items))
                    {
                        if (items != null)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                // The array is read at i plus the page offset. It must be long
                                // enough for the last page's final index, or the access throws.
                                if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont
                                        , startX, startY, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont
                                        , startX + 50, startY, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    // An unset slot still draws two empty boxes so the grid stays
                                    // complete.
                                    g.DrawRectangle(Pens.Black, startX, startY, 50, 20);
                                    g.DrawRectangle(Pens.Black, startX + 50, startY, 50, 20);
                                }

                                startY += 20;
                            }
                        }
                    }
                }
                else
                {
                    // With no temperature key at all, the column is drawn as empty boxes. A key
                    // that is present but holds a null array draws nothing.
                    for (int i = 0; i < count; ++i)
                    {
                        g.DrawRectangle(Pens.Black, startX, startY, 50, 20);
                        g.DrawRectangle(Pens.Black, startX + 50, startY, 50, 20);
                        startY += 20;
                    }
                }
            }

            // Humidity starts again from the first data row (t_startY) so its values line up
            // beside the temperature rows of the same slot, independent of how far startY
            // advanced.
            int h_startY = t_startY;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(262)) // 습도
                {
                    if (logValues.TryGetValue(262, out items))
                    {
                        if (items != null)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont
                                        , startX + 100, h_startY, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont
                                        , startX + 150, h_startY, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, startX + 100, h_startY, 50, 20);
                                    g.DrawRectangle(Pens.Black, startX + 150, h_startY, 50, 20);
                                }

                                h_startY += 20;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < count; ++i)
                    {
                        g.DrawRectangle(Pens.Black, startX + 100, h_startY, 50, 20);
                        g.DrawRectangle(Pens.Black, startX + 150, h_startY, 50, 20);
                        h_startY += 20;
                    }
                }
            }
        }
        #endregion //[A04 Daily Report Format] : A03 Daily Report Format

        #region [A05 상세정보 화면] : A03 상세정보 화면
        /// <summary>
        /// 제어기 '상세정보' 창 가져오기
        /// </summary>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is handed back, so callers receive a view
            // that is already built.
            BaseDetailView view = new DV_HeatPumpSylenixV422(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
        #endregion //[A05 상세정보 화면] : A03 상세정보 화면

        #region [A06 제어기 1개 목록 표시] : A03 제어기 1개 목록 표시
        /// <summary>
        /// A06 제어기 1개 목록 표시
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The item starts with "-0℃" and "-0%" as its displayed values.
            // UpdateUIForControllerItem replaces them once a packet arrives.
            return new ControllerItem(controller.ConverterID
                                        , controller.ID
                                        , controller.Name
                                        , "온도"
                                        , "-0℃"
                                        , "습도"
                                        , "-0%"
                                        , ""
                                        , ""
                                        , ""
                                        , ""
                                        , 2
                                        , false
                                        , false
                                        , false
                                        );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// A06 제어기 1개 목록 표시 UpdateUI
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <returns></returns>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            // The value is big-endian in the packet (high byte at 125), so the bytes are swapped
            // for BitConverter on a little-endian host. Example: 0x00 at 125 and 0xEB at 126 give
            // 235, which is shown as "23.5℃".
            Byte[] b = new Byte[2];
            b[0] = packet[126];
            b[1] = packet[125];
            // Read as a signed short, so bytes 0xFF, 0x9C decode to -100 and display as "-10.0℃".
            short num = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F1}℃", (num * 0.1));

            // Humidity is decoded the same way from bytes 127 (high) and 128 (low), in tenths of a
            // percent.
            b[0] = packet[128];
            b[1] = packet[127];
            num = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}%", (num * 0.1));

            {
                // The running and warning flags come from the controller's stored state, not from
                // this packet.
                item.IsRunning = controller.IsRunning;
            }

            {
                item.IsWarning = controller.IsWarning;
            }

            // Receiving a packet marks the item as connected. NoReplyForControllerItem resets it
            // through InitDataForNoReply.
            item.IsConnected = true;
        }

        /// <summary>
        /// A08 평면도 패널 Update UI
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // The floor-plan panel is updated by the shared BaseFPPProcess instance, with no logic
            // specific to this controller type.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion //[A06 제어기 1개 목록 표시] : A03 제어기 1개 목록 표시

        #region [A07 RunControl] : A03 RunControl
        /// <summary>
        /// A07 RunControl
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through ChangeBit on address 239 with 1 and bRun. The "Run" and
            // "Stop" labels are passed along with the "run_handling" text.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }
        #endregion //[A07 RunControl] : A03 RunControl

        #region [A09 시계설정] : A03 시계설정
        public void SetClock(Controller controller)
        {
        }
        #endregion //[A09 시계설정] : A03 시계설정
    }
}
