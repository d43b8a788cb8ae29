using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Style;
using System.Drawing.Printing;
using XProtocol.FPContainer;


namespace XProtocol.ProcessProtocol
{
    public class PT_AirCon_C4H1H4HP3_V30 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that the unlocked null check in Instance never sees a partly
        /// built object.
        /// </summary>
        private static volatile PT_AirCon_C4H1H4HP3_V30 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check avoids the lock once the instance exists, and
        /// the inner check stops two threads that both passed the outer check from building two
        /// instances.
        /// </summary>
        public static PT_AirCon_C4H1H4HP3_V30 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirCon_C4H1H4HP3_V30();
                }
            }

            return _instance;
        }

        /// <summary>
        /// address별 각 기능에 대한 변경시 메시지 String을 Return 해줌.
        /// </summary>
        /// <param name="itemName">설정값 이름</param>
        /// <param name="itemUnit">설정값 단위</param>
        /// <param name="address">Controller에서 변경한 영역의 address 값</param>
        /// <param name="value">설정값</param>
        /// <returns>address별 각 기능에 대한 변경시 메시지 String</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // An address not listed in the switch leaves this empty, so the caller gets an empty
            // string rather than a message.
            string caption = string.Empty;

            // Only these register addresses produce a change message. All cases share the "{name}
            // changed : {value}" shape and differ only in how the value is rendered.
            switch (address)
            {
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
                case 212:
                case 213:
                case 214:
                case 220:
                case 221:
                case 222:
                case 223:
                case 234:
                    // Plain numeric settings: the raw value is printed with the unit appended
                    // directly, e.g. value 24 with unit "℃" gives "24℃".
                    caption = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209://전원선택 0:220V, 1:380V, 3:440V
                    // Any value other than 0 or 1 is shown as 440V, including values outside the
                    // documented codes.
                    caption = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : value == 1 ? "380V" : "440V");
                    break;
                case 215://히팅 타입 0:전극식, 1:도모
                    // Only 0 maps to the electrode text; every non-zero value shows the other
                    // heating type.
                    caption = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("electrode") : Res2Str("heat_type"));
                    break;
                case 216://가습 밸브 도모식 타입 1:A타입, 2:B타임
                case 217://가습 밸브 전극식 타입 0:사용안함, 1:A타입, 2:B타입
                case 219://가습기 기적일 설정 0:사용안함 , 1~7일
                    // Zero is shown as OFF and any other value is printed as the raw number, e.g.
                    // 3 for three days.
                    caption = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "OFF" : value.ToString());
                    break;
                case 218://제습 밸브 비례제어 0:사용안함, 1이상
                    // Zero is OFF and every value of 1 or more shows the same proportional text,
                    // so the magnitude is not displayed.
                    caption = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "OFF" : Res2Str("proportion"));
                    break;
                case 235://콘덴서 찌거 설정 0:a접, 1:b접
                    // Only 0 is the a-contact; any non-zero value is shown as the b-contact.
                    caption = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
                    break;
            }


            return caption;
        }


        /// <summary>
        /// 경보 발생 데이타의 1바이트에서 1이 있는 비트의 개수만큼 HVAC_Control.ModelGroup의 
        /// AirBlowerFaultsData의 인덱스별로 Dictionary에 Add해 준다.
        /// </summary>
        /// <param name="data">현재 장비 상태 데이타</param>
        /// <param name="items">container</param>
        /// <returns>Dictionary의 Count를 Return 해준다.</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null container is reported as -1 so callers can tell it apart from a valid count.
            if (items == null)
                return -1;

            // Cleared first so alarms from the previous poll do not linger and keys cannot be
            // added twice.
            items.Clear();
            // Alarm code 1 lives in byte 80, code 2 in byte 79 and code 3 in byte 78, so the byte
            // index falls as the code number rises. Keys 0 to 7 follow the bit order of code 1.
            if ((data[80] & 0x01) > 0)//경보코드 1의 bit0 (0x01)
                items.Add(0, Res2Str("air_blower_alarm"));//송풍기 과부하 경보
            if ((data[80] & 0x02) > 0)//경보코드 1의 bit1 (0x02)
                items.Add(1, Res2Str("comp1_alarm"));//압축기1 고압, 과전류 경보
            if ((data[80] & 0x04) > 0)//경보코드 1의 bit2 (0x04)
                items.Add(2, Res2Str("comp2_alarm"));//압축기2 고압, 과전류 경보
            if ((data[80] & 0x08) > 0)//경보코드 1의 bit3 (0x08)
                items.Add(3, Res2Str("temper_sensor_alarm"));//온도 센서 이상
            if ((data[80] & 0x10) > 0)//경보코드 1의 bit4 (0x10)
                items.Add(4, Res2Str("humi_sensor_alarm"));//습도 센서 이상
            if ((data[80] & 0x20) > 0)//경보코드 1의 bit5 (0x20)
                items.Add(5, Res2Str("comp3_alarm"));//압축기3 고압, 과전류 경보
            if ((data[80] & 0x40) > 0)//경보코드 1의 bit6 (0x40)
                items.Add(6, Res2Str("comp4_alarm"));//압축기4 고압, 과전류 경보
            if ((data[80] & 0x80) > 0)//경보코드 1의 bit7 (0x80)
                items.Add(7, Res2Str("cold_water_check"));//냉각수 미확인 설비 정점검 요필


            // Keys 8 to 12 continue the numbering from alarm code 2, bits 0 to 4; bits 5 to 7 of
            // this byte produce no entry.
            if ((data[79] & 0x01) > 0)//경보코드 2의 bit0   (0x01)
                items.Add(8, Res2Str("alarm_rp"));//누수 경보
            if((data[79] & 0x02) > 0)//경보코드 2의 bit1   (0x02)
                items.Add(9, Res2Str("alarm_high_temper"));//고온 경보
            if ((data[79] & 0x04) > 0)//경보코드 2의 bit2 (0x04)
                items.Add(10, Res2Str("humidifier_alarm"));//가습기 이상
            if ((data[79] & 0x08) > 0)//경보코드 2의 bit3 (0x08)
                items.Add(11, Res2Str("wl"));//급수 경보
            if ((data[79] & 0x10) > 0)//경보코드 2의 bit4 (0x10)
                items.Add(12, Res2Str("water_level_meter_check"));//수위계 접점 경보

            // Only bit 0 of alarm code 3 is decoded, as key 13.
            if ((data[78] & 0x01) > 0)//경보코드 3의 bit0 (0x01)
                items.Add(13, Res2Str("heater_alarm"));//히터 이상
            
            // Keys of 100 and above are status notices rather than alarms. Test mode comes from
            // byte 76, which CheckControllerIsWarning does not read.
            if ((data[76] & 0x40) > 0)//경보코드 4(0x40)
                items.Add(100, Res2Str("test_mode"));//시험모드

            ushort halon = BitConverter.ToUInt16(new byte[2] { data[74], data[73] }, 0);
            // Exactly one of keys 101 or 102 is always added, so the returned count is never below
            // 1, even with no alarm bits set.
            if ((data[118] & 0x02) > 0)
                items.Add(101, Res2Str("halon_stop"));
            else
                items.Add(102, Res2Str("halon_stop_clear"));
            return items.Count();
        }

        /// <summary>
        /// 장비의 가동여부를 확인
        /// </summary>
        /// <param name="data">장비 상태 데이타</param>
        /// <returns>가동중(true), 가동중 이외(false)</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of byte 76 is the running flag; the other bits of that byte, such as the
            // test-mode bit 0x40, do not affect the result.
            if ((data[76] & 0x01) > 0)//운전 상태(0x01)
                return true;
            return false;
        }

        /// <summary>
        /// 장비의 경보여부를 확인
        /// </summary>
        /// <param name="data">장비 상태 데이타</param>
        /// <returns>경보발생(true), 경보발생 이외(false)</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in the three alarm-code bytes counts as a warning, including bits
            // that CheckWarningData does not turn into a message.
            if (data[78] > 0 || data[79] > 0 || data[80] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 데이터 로깅 처리
        /// </summary>
        /// <param name="controller">컨트롤러 정보</param>
        public void TrendDataLogging(Controller controller)
        {
            // Raw registers are in tenths, so a raw value of 235 logs as 23.5.
            double value = (double)controller.recent_data[58] * 0.1;//대기실 온도
            // The first sample after a buffer clear seeds max, min and sum. Without this, a stale
            // max or min from the previous period would survive.
            if (controller.loggingDataForStatus[0].count == 0)//로깅 버퍼 카운트가 0일때
            {
                controller.loggingDataForStatus[0].max = value;//로깅버퍼의 Max값을 현재값으로 대입
                controller.loggingDataForStatus[0].min = value;//로깅버퍼의 Min값을 현재값으로 대입
                controller.loggingDataForStatus[0].sum = value;//로깅버퍼의 Sum값에 현재값으로 대입
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)//로깅버퍼의 Max값보다 현재 값이 크면
                    controller.loggingDataForStatus[0].max = value;//로깅버퍼의 Max값을 현재값으로 대입
                if (value < controller.loggingDataForStatus[0].min)//로깅버퍼의 Min값보다 현재 값이 작으면
                    controller.loggingDataForStatus[0].min = value;//로깅버퍼의 Min값을 현재값으로 대입
                controller.loggingDataForStatus[0].sum += value;//로깅버퍼의 Sum값에 현재값을 추가
            }
            controller.loggingDataForStatus[0].count++;//로깅버퍼의 Count값을 증가
            
            // The humidity buffer is slot 1 and follows the same seeding rule as temperature in
            // slot 0.
            value = (double)controller.recent_data[59] * 0.1;//대기실 습도

            if (controller.loggingDataForStatus[1].count == 0)//로깅 버퍼 카운트가 0일때
            {
                controller.loggingDataForStatus[1].max = value;//로깅버퍼의 Max값을 현재값으로 대입
                controller.loggingDataForStatus[1].min = value;//로깅버퍼의 Min값을 현재값으로 대입
                controller.loggingDataForStatus[1].sum = value;//로깅버퍼의 Sum값에 현재값으로 대입
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)//로깅버퍼의 Max값보다 현재 값이 크면
                    controller.loggingDataForStatus[1].max = value;//로깅버퍼의 Max값을 현재값으로 대입
                if (value < controller.loggingDataForStatus[1].min)//로깅버퍼의 Min값보다 현재 값이 작으면
                    controller.loggingDataForStatus[1].min = value;//로깅버퍼의 Min값을 현재값으로 대입
                controller.loggingDataForStatus[1].sum += value;//로깅버퍼의 Sum값에 현재값을 추가
            }
            controller.loggingDataForStatus[1].count++;//로깅버퍼의 Count값을 증가
        }

        /// <summary>
        /// 몇번 로깅 되었나 갯수를 구한 후 Max, Min, Avg을 구한다.
        /// </summary>
        /// <param name="controller">controller 정보</param>
        /// <returns>TrendLog 정보를 Return 해줌</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These are reused for both channels, so each block must assign all three before
            // calling AddTrendItem.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // A channel with no samples since the last summary adds no trend item at all, rather
            // than adding zeros.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;//max구한다. (Round 하여 구해준다.)
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                // Average of all samples since the last clear, e.g. sum 70.5 over count 3 gives
                // 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);

                // Address 258 is temperature and 259 humidity. The current-value argument is read
                // from recent_data[0] and [1], scaled by 0.1 like the logged samples.
                items.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);
                items.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            
            // Clearing here makes each summary cover only the samples taken since the previous
            // call. A second call with no new samples returns no items.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Excel로 데이터 로깅된 데이터 Export할 때 헤더 데이터를 셋팅 한다. 
        /// </summary>
        /// <param name="worksheet">Excel WorkSheet 정보</param>
        /// <param name="datum">기준 Column</param>
        /// <param name="controller">Controller 정보</param>
        /// <returns>정상 처리 true, 비정상 처리 false</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)//일보표
        {
            // Any exception while writing the sheet is turned into false, so the caller cannot
            // tell which step failed.
            try
            {
                ExcelBaseLayoutForAirConV278Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(worksheet, datum, log);
                // Each controller occupies four columns (temperature setting and measure, humidity
                // setting and measure), so the next controller starts four columns to the right.
                // This only advances on success.
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 장비의 Excel Export 를 위한 Address 값들을 Dictionary에 Add 해 준다.
        /// </summary>
        /// <param name="controller">Controller 정보</param>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            // Both temperature entries use address 0x0102 and both humidity entries use 0x0103.
            // The true flag marks the setting entry and the entry without it is the measured
            // value, matching the guide and avg fields read from the same log.
            var items = new ExcelDraw.ExcelTrendGroup(name, new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x0102, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x0102)),
                                                             new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x0103, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x0103)));
            return items;
        }

        #region Excel Function
        /// <summary>
        /// Excel로 출력하기 위해 기본적으로 Excel의 디자인 컬럼, 컬러 등을 셋팅한다.
        /// </summary>
        /// <param name="ws">각각장비의 웍시트 정보</param>
        /// <param name="datum">기준 Column</param>
        /// <param name="controllerName">Controller의 이름</param>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // In EPPlus, GetAddress takes the row first and then the column, so datum is a column
            // index and the header rows are fixed at 4, 5 and 6.
            if (ws == null)
                return;

            int currentRow = 0;
            string address = string.Empty;


            #region Header Left Top
            // Row 4 holds the controller name merged across the block's four columns, datum to
            // datum+3.
            currentRow = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            currentRow = datum;

            currentRow++;
            // Row 5 holds temperature merged over columns datum and datum+1.
            address = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = 5;
            int row = currentRow + 1;
            currentRow = row;
            // Humidity is merged over columns datum+2 and datum+3 on row 5. The pre-increment
            // makes the end column datum+3.
            address = ExcelCellBase.GetAddress(col, row, col, ++currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            currentRow = datum;

            // Row 6 labels the four columns in order setting, measure, setting, measure.
            // currentRow is used as a column index here, so each width call sizes the column just
            // labelled.
            address = ExcelCellBase.GetAddress(6, currentRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;

            //LeftTop작은 사각형 BorderAround 
            currentRow = datum + 3;
            // The outline rows run from 4 down to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, covering
            // the header rows and all data rows of the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, currentRow),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow),
                                ExcelBorderStyle.Thin);
            currentRow = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum;

            currentRow += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, currentRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum;

            col = 6;
            row = currentRow + 1;
            currentRow = row + 2;
            address = ExcelCellBase.GetAddress(col, row, col + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            currentRow = datum;
            address = ExcelCellBase.GetAddress(5, ++currentRow, col + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow = datum + 3;
            // Dotted lines are drawn below data rows 7 onward, on one row fewer than the record
            // count, so the last row keeps the outer border.
            for (int iCol = 0; iCol < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; iCol++)
            {
                address = ExcelCellBase.GetAddress(iCol + 7, datum, iCol + 7, currentRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Excel로 출력하기 위해 기본 데이터를 넣어준다.
        /// </summary>
        /// <param name="ws">각각장비의 웍시트 정보</param>
        /// <param name="datum">기준 Column</param>
        /// <param name="logValues">각각의 로그 정보</param>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // With no log data the header layout is still written and the data cells are left
            // empty.
            if (logValues == null)
                return;



            int currentRow = 0;
            string address = string.Empty;

            currentRow = datum;

            // currentRow is the measure column (datum+1); datum itself is the setting column.
            currentRow++;
            //대기실 설정 온도
            LogValue[] values = null;
            if (logValues.ContainsKey(0x0102))
            {
                if (logValues.TryGetValue(0x0102, out values))
                {
                    if (values != null)
                    {
                        // values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because the index is not checked against the array length.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records without data are skipped, leaving the cell blank while
                            // keeping the row position i+7 aligned with its time slot.
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                //대기실 측정 온도
                                address = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            // Shifts to the humidity columns: setting in datum+2 and measure in datum+3. The
            // change only affects this local copy, because the caller advances its own datum.
            datum += 2;
            currentRow = datum + 1;

            //대기실 설정 습도
            values = null;
            if (logValues.ContainsKey(0x0103))
            {
                if (logValues.TryGetValue(0x0103, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                //대기실 측정 습도
                                address = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// 장비의 설정 Trend 항목의 갯수를 Return 한다.
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="items">List<string></param>
        /// <returns>Trend의 항목의 갯수 </returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }


        /// <summary>
        /// 순서에 따른 TrendAddress값을 Return 해 준다.
        /// </summary>
        /// <param name="index">주소값 Index</param>
        /// <returns>Return 해주는 주소값 Index</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0 or 1. The order must match
            // GetTrendDataItems: index 0 is temperature and index 1 is humidity.
            ushort address = 65535;

            if (index == 0)
                address = 0x0102;//대기실 설정 온도
            else if (index == 1)
                address = 0x0103;

            return address;
        }

        /// <summary>
        /// Polling 패킷의 갯수를 확인
        /// 연결된 Unit이 없는 경우 : -1
        /// </summary>
        /// <returns>-1 : 연결된 Unit이 없음</returns>
        public int GetPollingDataCount()
        {
            // -1 means no polled unit is connected, so GetPollingData and CheckRecvData are not
            // expected to supply packets.
            return -1;
        }
        /// <summary>
        /// Packet을 구한다.
        /// </summary>
        /// <param name="id">Controller ID</param>
        /// <param name="index"></param>
        /// <returns>Packet을 Return 해준다.</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Recv한 Data를 처리하는 함수
        /// </summary>
        /// <param name="controller">Controller 정보</param>
        /// <param name="packet">recv한 Packet</param>
        /// <param name="length">Packet의 길이</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Print 페이지의 넓이을 Printer의 화면 Size에 맞게 조절한다.
        /// </summary>
        /// <returns>Printer의 Page Width를 Return 해준다.</returns>
        public int GetPrintPageWidth()
        {
            // Matches the four 50-pixel columns drawn by PrintLogData (4 × 50 = 200).
            return 200;
        }
        
        /// <summary>
        /// 로그 데이터 Print
        /// </summary>
        /// <param name="g">Printing을 위한 Graphics</param>
        /// <param name="controller">Controller 정보</param>
        /// <param name="logValues">Databasd에서 가져온 DailyReport 정보</param>
        /// <param name="leftOffset">Page의 넓이</param>
        /// <param name="PageNo">Page Number</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printPageWidth = GetPrintPageWidth();

            // Every page shows the fixed per-page count except the final page, which shows the
            // final-page count.
            int currentRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;    //현재 페이지에서 보여줘야 하는 레코드 갯수 
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                currentRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo arrives 1-based and becomes a 0-based page index here. PageNo 0 is left as 0,
            // so it prints the same records as page 1.
            if (PageNo != 0)
                PageNo--;

            //Left, Top
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printPageWidth, 30, mSFAlignmentCenter);
            // Row heights are stacked in order: a 30-pixel title, a 20-pixel group row, a 20-pixel
            // label row, then one 20-pixel row per record.
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Saved so the humidity columns start on the same row as the temperature columns.
            int localTopOffset = topOffset;
            //Left, Bottom
            LogValue[] items;
            if (logValues.ContainsKey(0x0102))
            {
                items = null;
                if (logValues.TryGetValue(0x0102, out items))
                {
                    if (items != null)
                    {
                        for (int iCol = 0; iCol < currentRecordCount; iCol++)
                        {
                            // The record index is iCol + PageNo × per-page count. For example,
                            // with 24 per page, the second page starts at record 24. The array
                            // must reach that index on the last page.
                            if (items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty boxes keep the grid intact for records without data.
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
                // If the address is missing entirely, an empty grid with the same number of rows
                // is drawn.
                for (int iCol = 0; iCol < currentRecordCount; iCol++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            //Right, Bottom 1
            topOffset = localTopOffset;
            if (logValues.ContainsKey(0x0103))
            {
                items = null;
                if (logValues.TryGetValue(0x0103, out items))
                {
                    if (items != null)
                    {
                        for (int iCol = 0; iCol < currentRecordCount; iCol++)
                        {
                            if (items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[iCol + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int iCol = 0; iCol < currentRecordCount; iCol++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// 각각의 UI detail View 정보를 DetailView에 보여줌.
        /// </summary>
        /// <param name="controller">Controller Info.</param>
        /// <returns>BaseDetailview</returns>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_AirCon_C4H1H4HP3_V30(controller, controller.Name);
            // The view is initialised before it is returned, so callers receive it ready to show.
            detailView.InitializeUI();
            return detailView;
        }

        #region Modern UI
        /// Control Panel에서 보여주는 UI 정보를 셋팅 해준다.
        /// <summary>
        /// Controller Panel UI 정보를 셋팅 해 준다.
        /// </summary>
        /// <param name="controller">Controller 정보</param>
        /// <returns>ControllerItem Return</returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Shows "0℃" and "0%" until the first UpdateUIForControllerItem call supplies real
            // values.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", Res2Str("humi"), "0%", "", "", "", "", 2);
            return item;
        }

        /// <summary>
        /// 통신이상시 UI 정보 셋팅
        /// </summary>
        /// <param name="item">ControllerItem 정보</param>
        /// <param name="controller">Controller 정보</param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Controller useState 값에 따라 UI 디자인을 변경해준다.
        /// 통신에러, TestMode, Run, Stop, Warning 일 때의 
        /// UI 디자인을 변경해줌
        /// </summary>
        /// <param name="item">ControllerItem 정보</param>
        /// <param name="controller">Controller 정보</param>
        /// <param name="packet">Packet 정보</param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // The two bytes are swapped because the packet stores the word high byte first while
            // BitConverter reads low byte first. For example, bytes 0x00,0xFA read as 250, which
            // displays as 25.0℃.
            byte[] temp = new byte[2];
            temp[0] = packet[120];
            temp[1] = packet[119];
            // Read as signed, so values below zero display correctly, e.g. 0xFF,0xCE gives -50,
            // shown as -5.0℃.
            Int16 value = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);//온도
            temp[0] = packet[122];
            temp[1] = packet[121];
            value = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);//습도

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method is taken as proof of communication; NoReplyForControllerItem
            // handles the opposite case.
            item.IsConnected = true;
        }
        /// <summary>
        /// FloorPlanPanel UI 정보를 셋팅 해 준다.
        /// </summary>
        /// <param name="panel">FloorPlanPanel 정보</param>
        /// <param name="controller">Controller 정보</param>
        /// <param name="packet">사용안함. null.</param>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        /// <summary>
        /// 장비의 Run/Stop 시에 Packet 을 셋팅해준다.
        /// </summary>
        /// <param name="controller">controller 정보</param>
        /// <param name="bRun">Run/Stop 상태값 정보</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop toggle bit 1 of register 0x00ec; "Run" and "Stop" are the texts used
            // for the set and cleared states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00ec, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion

    }
}
