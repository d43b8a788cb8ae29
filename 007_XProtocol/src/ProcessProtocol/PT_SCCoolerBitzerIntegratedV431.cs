using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using Common;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol {
    public class PT_SCCoolerBitzerIntegratedV431 : BaseProcessProtocolData, IProcessProtocolData {
        /// <summary>
        /// 본 Protocol Module에 대한 Singleton 객체의 Reference 하나를 돌려준다.
        /// 반드시 Process Protocol Module에 대한 각 객체의 Reference는
        /// 본 method의 반환으로 사용해야 한다.
        /// </summary>
        /// <returns>Process Protocol Module에 대한 Singleton 객체</returns>
        public static PT_SCCoolerBitzerIntegratedV431 Instance() {
            // The outer null test skips the lock once the instance exists. The second test inside
            // the lock stops two threads that both passed the outer test from each building an
            // instance. `_instance` is volatile, so a thread does not see the reference before the
            // constructor has finished.
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null) _instance = new PT_SCCoolerBitzerIntegratedV431();
                }
            }
            // Every caller gets this one shared object. Any state kept in fields is shared by all
            // controllers that use this protocol.
            return _instance;
        }

        #region IProcessProtocol Interface 구현부분  

        /// <summary>
        /// 제어 명령 Logging을 위한 문자열 생성.
        /// 입력 파라미터로 제어 대상을 지칭할 수 있는 Controller와 항목명, 수치와 함께 변경할 값을
        /// 전송하면 사람이 읽을 수 있는 문자열로 반환한다.
        /// 이 method는 Database에 제어 명령을 Logging할 때 쓰인다.
        /// </summary>
        /// <param name="Controller">제어 대상이 되는 Controller 객체</param>
        /// <param name="itemName">변경하고자 하는 항목</param>
        /// <param name="value">변경값</param>
        /// <returns>Logging용 문자열</returns>
        public string GetControllingString(Common.Controller controller, string itemName
            , string itemUnit, ushort address, double value) {
            // 문자열을 돌려줌
            string strDesc = string.Empty;

            // An address not listed below leaves strDesc empty, so the log string for that command
            // is an empty string.
            switch (address) {
                // 온도 설정 온도, 온도 제어 폭, 슈퍼히팅 목표온도, 응축온도, 증발 온도, 토출온도 제어 Limit, 토출온도 고온설정온도, 
                // 토출온도 복귀온도, LPS 유지시간, LPS 재시도 횟수, 유량스위치 시작구간, 유량스위치 에러판단 응답시간, 오일온도유지시간, 
                // 오일유지온도마진, 비상순환수 출구 유지온도, TBV 1단 시작압력, TBV 2단 시작압력, TBV 최대개방압력, TBV 설치 압력(2항목),
                // 수위 스위치 설치위치, 주파수별 Fan 회전수, 최소 단수 Fan 회전수, 저장고내 설정온도, 토출온도 제어 Limit, 토출온도 고온설정온도,
                // 토출온도 복귀온도, TBV 제어 대수확장 압력, TBV 제어 대수확장 유지시간, 토출온도 제어 단계폭
                case 200:
                case 202:
                case 203:
                case 204:
                case 205:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 217:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 236:
                case 237:
                case 239:
                case 240:
                case 241:
                    // Numeric settings are logged as the raw value with the unit after it. No
                    // scaling is applied here, so value must already be in display units.
                    strDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 제상 시간, 3WV A 역전대기 시간
                case 208:
                case 228:
                    // Zero means the function is off, so "unused" is logged instead of a value
                    // with a unit.
                    if (value == 0)
                        strDesc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 216: // 능력제어 방식
                case 243: // 제상모드 선택
                    // Only 0 means auto. Any other value is logged as manual.
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("auto") : Res2Str("manual")));
                    break;
                case 218: // 환기 옵션
                    // This is a three-way choice: 0 is OFF, 1 is heater, and any other value is
                    // logged as natural.
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : (value == 1 ? Res2Str("heater") : Res2Str("natural"))));
                    break;
                case 225: // 제상 종료 기준
                case 226: // 저온 과부하 방지
                case 227: // 제상 종료 후 냉각수 순환펌프 구동
                case 229: // 운전중 설정온도 변경 시 강제 제상
                case 238: // LPS 점검 사용유무
                    // Only 0 means not used. Any nonzero value counts as used.
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;
                case 224: // 송풍기 B 구동
                    // This is a three-way choice: 0 is OFF, 1 is pump, and any other value is fan.
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : (value == 1 ? "펌프" : "휀")));
                    break;
                case 234: // 실외기 Interlock 방식
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "기본" : Res2Str("interlock2")));
                    break;
                case 235: // 실외기 Interlock 기준 시간
                    // The number is printed unchanged. Only the unit word changes: 59 prints as
                    // "59초", and 60 prints as "60분".
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value.ToString() + (value < 60 ? "초" : "분")));
                    break;
                case 249: // 운전단 제한값
                    // The mapping is inverted: 0 logs the 3-stage limit, and any nonzero value
                    // logs the 1-stage limit.
                    strDesc = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "3단" : "1단"));
                    break;
            }

            return strDesc;
        }

        /// <summary>
        /// Controller에서 읽은 Packet을 Parsing하여 경고항목이 있는지 Check하고
        /// 경고항목이 있는 경우 경고항목을 담은 Dictionary를 돌려준다.
        /// </summary>
        /// <param name="data">Controller로부터 읽어들인 Data Packet</param>
        /// <param name="Items">경고항목을 담은 Dictionary. Key값은 화면 출력할 Message Index값이며
        /// 경고항목 Message Index는 0 ~ 255까지 사용할 수 있고, 모듈별로 다르게 사용할 수 있다</param>
        /// <returns>경고항목이 담긴 Dictionary의 크기</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items) {
            // 경고항목을 담을 공간을 초기화
            if (items == null) return -1;

            // The dictionary is cleared first, so each call reports only the current packet. It
            // also means the fixed keys below cannot collide and make Add throw.
            items.Clear();

            // Byte Array 임시 변수
            byte[] chk = new byte[2];
            // Byte 110 holds the first eight alarms. Bit n (value 1 << n) maps to message key n, 0
            // to 7.
            UInt16 address = 110;

            chk[0] = data[address];
            // Trouble 및 Warning
            if ((chk[0] & 1) > 0) items.Add(0, Res2Str("hp_alarm"));
            if ((chk[0] & 2) > 0) items.Add(1, "토출고온경보");
            if ((chk[0] & 4) > 0) items.Add(2, "역상/INT경보");
            if ((chk[0] & 8) > 0) items.Add(3, "오일순환경보");
            if ((chk[0] & 16) > 0) items.Add(4, "오일레벨경보");
            if ((chk[0] & 32) > 0) items.Add(5, "LPS경보");
            if ((chk[0] & 64) > 0) items.Add(6, "과전류경보");
            if ((chk[0] & 128) > 0) items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

            // Byte 109 continues with keys 8 and up. Bit value 8 is not checked, so key 11 is
            // never produced. Bits 64 and 128 are not mapped either.
            address = 109;
            chk[0] = data[address];
            if ((chk[0] & 1) > 0) items.Add(8, "송풍기경보");
            if ((chk[0] & 2) > 0) items.Add(9, "과냉정보");
            if ((chk[0] & 4) > 0) items.Add(10, "오일온도센서경보");
            if ((chk[0] & 16) > 0) items.Add(12, "WFS경보");
            if ((chk[0] & 32) > 0) items.Add(13, "토출센서경보");

            // The return value is the number of active alarms: 0 means none, and -1 means items
            // was null.
            return items.Count;
        }

        /// <summary>
        /// Controller로부터 읽은 Data를 확인하여 현재 가동이 되고 있는지 상태를 돌려줌<br />
        /// * 데이터에서 이 정보를 읽지 않아야 할 경우 <br />
        /// &nbsp;&nbsp; SimpleView의 경우 Controller의 상태 정보를 받아옴<br />
        /// &nbsp;&nbsp; DetailView의 경우 true를 항상 돌려줌
        /// </summary>
        /// <param name="Controller">Controller 정보를 담은 Controller 개체의 Reference</param>
        /// <param name="data">Controller로부터 읽은 Data Packet</param>
        /// <returns>true - 가동, false - 정지</returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data) {
            // Controller의 가동 상태를 돌려줌
            if ((data[106] & 1) > 0)
                return true;
            else
                return false;
        }

        // Trouble 및 Warning의 상황을 알고자 하는 Controller에 대하여
        // 데이터를 분석하여 경고 사항 및 트러블 사항이 있는지를
        // 알려주는 method. SummaryView Window에서 쓰임.
        /// <summary>
        /// Controller로부터 읽은 Data를 확인하여 현재 Trouble이나 Warning이
        /// 있는지 상태를 돌려줌
        /// </summary>
        /// <param name="Controller">Controller 정보를 담은 Controller 개체의 Reference</param>
        /// <param name="data">Controller로부터 읽은 Data Packet</param>
        /// <returns>true - Trouble or Warning, false - Normal</returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data) {
            // Controller의 Warning 상태를 돌려줌
            if (data[109] > 0 || data[110] > 0)
                return true;
            else
                return false;
        }

        // Trend Data를 Logging하려는 Controller에 대하여
        // Trend Data를 Logging하려는 경우, 데이터를 분석하여
        // 최대, 최소, 합계, 누적 회수를 갱신하게 하는 method.
        // SummaryView Window에서 쓰임
        /// <summary>
        /// Controller로부터 읽은 Data를 확인하여 Trend Data로 읽어들려야 할 항목에 대하여
        /// 최대, 평균, 최소, 누적/수신 횟수를 Controller의 LoggingDataForStatus의 요소에
        /// 갱신한다
        /// </summary>
        /// <param name="Controller">Controller 정보를 담은 Controller 개체의 Reference</param>
        public void TrendDataLogging(Common.Controller controller) {
            // 온도를 Logging함
            double fValue = controller.recent_data[58] * 0.1;
            // On the first sample after a buffer clear, that sample seeds max, min and sum.
            // Comparing against values left from an earlier period would be wrong.
            if (controller.loggingDataForStatus[0].count == 0) {
                controller.loggingDataForStatus[0].max = fValue;
                controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum = fValue;
            } else {
                if (fValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fValue;
                if (fValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum += fValue;
            }
            // Raw values are tenths of a degree. For example, a raw value of 235 is logged as
            // 23.5.
            controller.loggingDataForStatus[0].count++;

            // 오일 온도
            fValue = controller.recent_data[59] * 0.1;
            // Oil temperature uses the same seed-then-accumulate rule, in slot 1.
            if (controller.loggingDataForStatus[1].count == 0) {
                controller.loggingDataForStatus[1].max = fValue;
                controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum = fValue;
            } else {
                if (fValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fValue;
                if (fValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum += fValue;
            }
            controller.loggingDataForStatus[1].count++;

            // 토출온도
            //Aux1 기능이 사용될 경우만 참조하도록 되어 있음. 장비에서 공급될 기능에 따라 항목 숫자가 다름.
            if (controller.recent_data[38] > 0) {
                fValue = controller.recent_data[60] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0) {
                    controller.loggingDataForStatus[2].max = fValue;
                    controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum = fValue;
                } else {
                    if (fValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fValue;
                    if (fValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum += fValue;
                }
                controller.loggingDataForStatus[2].count++;
            } else {
                // While that flag is zero, the count is forced to 0. SummaryTrendData then skips
                // item 260, and the next valid sample re-seeds max, min and sum.
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        // Logging한 데이터를 Summary해서 후에 DB에 쓸 수 있도록
        // ControllerTrendData Class를 작성하여 돌려줌.
        // SummaryView Window에서 쓰임
        // 작성 항목 : DB Address가 항상 모듈에 Define된 Address 여야 함.
        //
        // value(최대/평균/최소/Short Interval 마지막 값)
        /// <summary>
        /// Controller의 LoggingDataForStatus에 Logging된 정보를 TrendLogItems 객체에 작성하여 돌려줌
        /// </summary>
        /// <param name="Controller">Controller 정보를 담은 Controller 개체의 Reference</param>
        /// <returns>Trend Data를 요약하여 작성한 TrendLogItems의 Reference</returns>
        public TrendLogItems SummaryTrendData(Common.Controller controller) {
            // The DB trend addresses 258, 259 and 260 must stay the same in ExcelExportTemplate,
            // GetTrendDataItemAddress, the daily report and PrintLogData.
            double fMax;
            double fMin;
            double fAvr;

            fMax = 0.0;
            fMin = 0.0;
            fAvr = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            // Log가 1회 이상 되었으면, 최대, 평균, 최소와 현재값을
            // TrendLogItem을 만들어 Summary
            // 온도
            if (controller.loggingDataForStatus[0].count > 0) {
                fMax = controller.loggingDataForStatus[0].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[0].min;
                fMin = Math.Round(fMin, 1);
                // The average is sum / count, rounded to one decimal. For example, 23.4 + 23.5 +
                // 23.6 = 70.5 over 3 samples gives 23.5.
                fAvr = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                fAvr = Math.Round(fAvr, 1);
                // The last argument value is raw recent_data[0] scaled by 0.1, and the flag is
                // true. This is the setting value stored next to the measured summary.
                items.AddTrendItem(258, fMax, fAvr, fMin, controller.recent_data[0] * 0.1, true);
            }

            // 오일 온도
            if (controller.loggingDataForStatus[1].count > 0) {
                fMax = controller.loggingDataForStatus[1].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[1].min;
                fMin = Math.Round(fMin, 1);
                fAvr = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                fAvr = Math.Round(fAvr, 1);
                items.AddTrendItem(259, fMax, fAvr, fMin, controller.recent_data[17] * 0.1, true);
            }

            // 토출온도
            if (controller.loggingDataForStatus[2].count > 0) {
                fMax = controller.loggingDataForStatus[2].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[2].min;
                fMin = Math.Round(fMin, 1);
                fAvr = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                fAvr = Math.Round(fAvr, 1);
                // Discharge temperature has no setting value, so it passes 0.0 and false.
                items.AddTrendItem(260, fMax, fAvr, fMin, 0.0, false);
            }

            // Logging한 정보를 초기화하고 Log 시작 시간을 초기화
            controller.ClearLoggingBuffer();
            // This must run after the three summaries above, because clearing first would erase
            // the counts and sums they read. The reset starts the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Controller의 data를 일보에 출력
        /// </summary>
        /// <param name="worksheet">일보에 출력할 ExcelWorksheet 객체의 Reference</param>
        /// <param name="datum">일보에 출력할 기준 Row ordinal</param>
        /// <param name="controller">Controller 정보를 담은 Controller 개체의 Reference</param>
        /// <param name="logValues">Key가 DB Trend Address이고, Data가
        /// LogValues의 Array인 Dictionary의 reference</param>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum,
                                   Controller controller, Dictionary<UInt16, LogValue[]> log) {
            try {
                // `datum` is a column index here, not a row. EPPlus GetAddress takes row first,
                // then column. Each controller block is 5 columns wide and uses rows 4 to 6 +
                // DAILY_REPORT_TOTAL_RECORD_COUNT.
                ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, log);

                // 일보의 다음 Controller 출력을 위한 시작 Row 작성
                datum = datum + 5;
            } catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Export할 때 표 항목으로 사용하는 Sheet 항목과 Graph 항목을 돌려줌
        /// </summary>
        /// <param name="Controller">Controller Reference</param>
        /// <returns>Excel Export 항목</returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            // 여기에서 사용할 Sheet 표/Trend 이름은 ExcelTrendGroup
            // Constructor에서 정한 것을 사용하므로 여기서는 Protocol Library
            // Resource 사용
            string strName = controller.Name;
           
            ExcelTrenditems[] itemGroups = new ExcelTrenditems[3];

            // Trend별로 표 이름과 Column 조합을 설정
            itemGroups[0] = new ExcelTrenditems(Res2Str("temper"),
                                        new ExcelTrenditem[] {
                                            new ExcelTrenditem(Res2Str("setting"),
                                                                258, true),
                                            new ExcelTrenditem(Res2Str("measure"),
                                                                258, false)
                                        });
            itemGroups[1] = new ExcelTrenditems(Res2Str("oil_temper"),
                                        new ExcelTrenditem[] {
                                            new ExcelTrenditem(Res2Str("setting"),
                                                                259, true),
                                            new ExcelTrenditem(Res2Str("measure"),
                                                                259, false)
                                        });
            itemGroups[2] = new ExcelTrenditems(Res2Str("discharge_temper"),
                                        new ExcelTrenditem[] {
                                            new ExcelTrenditem(Res2Str("setting"),   // 토출온도
                                                                260, true),
                                            new ExcelTrenditem(Res2Str("measure"),
                                                                260, false)
                                        });
            
            ExcelTrendGroup group = new ExcelTrendGroup(strName, itemGroups);
            return group;
        }

        private void ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum, string controllerName) {
            if (ws == null) return;
            int nCurrDatum;
            string strAddress = string.Empty;

            #region Controller 이름 부분 
            // Controller 이름 부분
            nCurrDatum = datum + 4;
            // Row 4 holds the controller name, merged across all 5 columns of the block.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, nCurrDatum);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 표 그룹 이름(온도/오일 온도/토출온도)
            nCurrDatum = datum;
            nCurrDatum++;
            // In row 5, temperature covers columns datum and datum+1.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, nCurrDatum);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            nCurrDatum++;
            // The ++ in the last argument runs after the first column argument is read, so this
            // merges columns datum+2 and datum+3 for oil temperature.
            strAddress = ExcelCellBase.GetAddress(5, nCurrDatum, 5, ++nCurrDatum);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil_temper"));

            nCurrDatum++;
            // Discharge temperature has only a measured column, so its header is the single cell
            // datum+4 and is not merged.
            strAddress = ExcelCellBase.GetAddress(5, nCurrDatum, 5, nCurrDatum);
            SetExcelText(ws, strAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            #endregion //Controller 이름 부분

            #region Validate data 부분 
            // Validate data 부분
            nCurrDatum = datum;
            // Row 6 holds the sub-headers. The pattern is setting/measure for temperature,
            // setting/measure for oil, and measure for discharge.
            strAddress = ExcelCellBase.GetAddress(6, nCurrDatum);
            SetExcelText(ws, strAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nCurrDatum).Width = 6.63;

            strAddress = ExcelCellBase.GetAddress(6, ++nCurrDatum);
            SetExcelText(ws, strAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nCurrDatum).Width = 6.63;


            strAddress = ExcelCellBase.GetAddress(6, ++nCurrDatum);
            SetExcelText(ws, strAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nCurrDatum).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(6, ++nCurrDatum);
            SetExcelText(ws, strAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nCurrDatum).Width = 6.63;


            strAddress = ExcelCellBase.GetAddress(6, ++nCurrDatum);
            SetExcelText(ws, strAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            // The discharge column is wider, at 8.63 instead of 6.63.
            ws.Column(nCurrDatum).Width = 8.63;

            #endregion //Validate data 부분

            #region 표 Border 부분 
            // 표 Border 부분
            nCurrDatum = datum + 4;
            // This draws a thin outer border from row 4 down through the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, nCurrDatum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum)
                , ExcelBorderStyle.Thin);

            nCurrDatum = datum + 4;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nCurrDatum = datum;
            nCurrDatum += 4;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nCurrDatum = datum + 1;
            strAddress = ExcelCellBase.GetAddress(6, nCurrDatum,
                               6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            nCurrDatum += 2;
            strAddress = ExcelCellBase.GetAddress(6, nCurrDatum,
                               6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            nCurrDatum += 2;
            strAddress = ExcelCellBase.GetAddress(6, nCurrDatum,
                               6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders at datum+2 and datum+4 separate the three groups from the header
            // row down.
            nCurrDatum = datum + 2;
            strAddress = ExcelCellBase.GetAddress(5, nCurrDatum,
                               6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            nCurrDatum += 2;
            strAddress = ExcelCellBase.GetAddress(5, nCurrDatum,
                               6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nCurrDatum);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            nCurrDatum = datum + 4;
            // The loop runs to COUNT - 1, so dotted lines fall only between record rows. The last
            // row's bottom edge comes from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) {
                strAddress = ExcelCellBase.GetAddress(7 + i, datum,
                                   7 + i, nCurrDatum);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion //표 Border 부분
        }

        /// <summary>
        /// Record i is written to row 7 + i. Entries with bSet false leave their cells blank. Each
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum,
            Dictionary<UInt16, LogValue[]> logValues) {
            if (ws == null) return;
            if (logValues == null) return;

            // Log 데이터 출력
            int nCurrDatum; int i;
            string strAddress = string.Empty;
            LogValue[] aLogValue;

            // 온도
            nCurrDatum = datum;
            nCurrDatum++;
            if (logValues.ContainsKey(258)) {
                aLogValue = null;
                if (logValues.TryGetValue(258, out aLogValue)) {
                    if (aLogValue != null) {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++) {
                            if (aLogValue[i].bSet) {
                                strAddress = ExcelCellBase.GetAddress(7 + i, datum);
                                // The guide value goes into the setting column, and the average
                                // goes into the measure column beside it.
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, aLogValue[i].guide);
                                strAddress = ExcelCellBase.GetAddress(7 + i, nCurrDatum);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, aLogValue[i].avg);
                            }
                        }
                    }
                }
            }

            // 오일 온도
            datum += 2;
            nCurrDatum = datum + 1;
            if (logValues.ContainsKey(259)) {
                aLogValue = null;
                if (logValues.TryGetValue(259, out aLogValue)) {
                    if (aLogValue != null) {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++) {
                            if (aLogValue[i].bSet) {
                                strAddress = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, aLogValue[i].guide);
                                strAddress = ExcelCellBase.GetAddress(7 + i, nCurrDatum);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, aLogValue[i].avg);
                            }
                        }
                    }
                }
            }

            // 토출온도
            datum += 2;
            nCurrDatum = datum + 1;
            if (logValues.ContainsKey(260)) {
                aLogValue = null;
                if (logValues.TryGetValue(260, out aLogValue)) {
                    if (aLogValue != null) {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++) {
                            if (aLogValue[i].bSet) {
                                strAddress = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, aLogValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 장비 DetailView에서 Trend 데이터 그릴 때 표시할 항목을 List에 채움<br />
        /// 주의 : 리스트는 Initialize되지 않은 상태이므로 반드시 내용 채우기 전에
        /// Clear()한 후 채워야 한다.
        /// </summary>
        /// <param name="Controller">Controller Reference</param>
        /// <param name="List">항목을 채워 넣으려는 Controller</param>
        /// <returns>항목 수</returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items) {
            // The return value is -1 when the list is null; otherwise it is the item count.
            if (items == null) return -1;

            items.Clear();
            // Resource 처리
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("discharge_temper"));

            return items.Count;
        }

        /// <summary>
        /// Trend Data Item Index로 DBTrend Address를 돌려줌
        /// </summary>
        /// <param name="index">item Index</param>
        /// <returns>DB Trend Address</returns>
        public UInt16 GetTrendDataItemAddress(int index) {
            // Any index outside 0 to 2 returns 0xffff as "no address".
            UInt16 Address = 0xffff;

            if (index == 0)
                Address = 258;
            else if (index == 1)
                Address = 259;
            else if (index == 2)
                Address = 260;

            return Address;
        }

// UNIVERSAL PROTOCOL, Protocol 전송 방식이 Polling방식으로 사용할 때만 사용
        /// <summary>
        /// 현재 등록된 Protocol 전송 방식이 Polling인 경우
        /// 매 Polling 마다 전송할 Protocol의 수를 돌려준다. <br />
        /// 현재 등록된 Protocol 전송 방식이 Polling이 아닌경우 <br />
        /// -1을 돌려줌
        /// </summary>
        /// <returns>1Polling Cycle 마다 보낼 Data Packet의 수</returns>
        public int GetPollingDataCount() {
            // Returning -1 tells the caller this module is not polled.
            return -1;
        }
// UNIVERSAL PROTOCOL, Protocol 전송 방식이 Polling방식으로 사용할 때만 사용
        /// <summary>
        /// 현재 등록된 Protocol 전송 방식이 Polling인 경우<br />
        /// 매 Polling마다 전송할 Protocol을 돌려준다. <br />
        /// 현재 등록된 Protocol 전송 방식이 Polling이 아닌경우 <br />
        /// null을 돌려줌
        /// </summary>
        /// <param name="id">전송할 Controller의 ID</param>
        /// <param name="Index">Polling시 전송하려는 Protocol의 Index, 0 ~ N-1</param>
        /// <returns>Controll의 현재 Data를 읽어낼 수 있는 Data Packet</returns>
        public byte[] GetPollingData(byte id, int index) {
            // Returning null matches the non-polling mode above.
            return null;
        }

        // 각 Protocol Module 마다 Byte Packet을 분석하여
        // 통신 Timeout을 감지하는 Patch용 method
        /// <summary>
        /// Controller로부터 Data Packet을 수신한 후 다음과 같은 Data Packet의 Byte stream은<br />
        /// 무시하고 통신 Timeout Check를 한다.<br />
        /// - 통신이 정상 연결된 상태에서 Controller의 정보를 요청한 Data 증상 응답이 아닐 경우<br />
        /// - Controller의 정보를 요청한 경우 이상 응답이 아닐 경우<br />
        /// * 이 method가 false를 돌려줄 경우 Controller의 정보를 읽었을 때 정상으로 받아들이지 않음
        /// </summary>
        /// <param name="Controller">수신한 Controller의 Reference</param>
        /// <param name="packet">수신한 Data Packet</param>
        /// <param name="length">Data Packet의 길이</param>
        /// <returns>true - 통신 Timeout check 사용, false - 통신 Timeout check 사용 안함.</returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length) {
            // Returning false turns off the packet-based timeout check for this controller.
            return false;
        }

        /// <summary>
        /// Trend Data를 출력할 때 한 가로 줄을 구성하는 Byte를 돌려준다
        /// </summary>
        /// <returns>Trend Data를 Printout할 때 Page Width</returns>
        public int GetPrintPageWidth() {
            // 출력 항목 5개 * 50
            return 250;
        }
        /// <summary>
        /// Trend Data를 Log값을 Int Array에 넣어서 그림<br />
        /// * 각 모듈은 모듈의 LogValue와 GetDBTrandAddressString에 Define되어 있는 Protocol 분석
        /// Configuration을 사용하여 출력할 Data를 넣어서 돌려주어야 한다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo) {
            // Column widths are 50 pixels each. Temperature and oil take 100 each (setting and
            // measure), and discharge takes 50, for 250 in total.
            int lineMargin = 70;        // Trend 출력을 시작할 Y 좌표
            int linegap = 20;                                    // Font의 Y축 방향 Pixel 수
            int pageWidth = GetPrintPageWidth();         // 한 Row를 출력하는데 필요한 Pixel 수 모듈에 따라 다를 수 있다   
            // 항목 하나의 horizontal 길이는 50으로 Define
            // 첫 번째 항목 ~ 3번째 항목 까지는 온도, 오일 온도, 토출온도
            // 이름을 Print

            // Controller 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, lineMargin, pageWidth, linegap + 10, mSFAlignmentCenter);
            lineMargin += (linegap + 10);

            // 장비 명
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, lineMargin, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil_temper"), g, mNormalFont, leftOffset + 100, lineMargin, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, lineMargin, 50, 20, mSFAlignmentCenter);

            lineMargin += 20;
            // Register 명
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, lineMargin, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, lineMargin, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, lineMargin, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, lineMargin, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, lineMargin, 50, 20, mSFAlignmentCenter);

            lineMargin += 20;
            // 한 줄에 설정 온도와 실제 온도 표시
            int lineMarginData = lineMargin; ;

            // Printer 장치의 특성에 따라 Data를 출력할 때 Column 사이의 간격이 
            // 일정하지 않아 데이터가 어긋나는 경우를 방지하려면 한 Column의 
            // 시작 위치와 다음 Column의 시작 위치를 Printer 장치의 해상도에서 
            // 정확하게 나눈 값을 취해야 모든 항목의 Column이 정확하게 구분되게 출력할 수 있다.
            // 따라서 Font의 크기가 변하고, File에 저장을 하는 등 좌표의 사용 단위가 달라질
            // 경우 출력 Data가 정확하지 않을 수 있으므로 사용에 주의할 필요가 있다.
            // value(최대/최소/평균/변경 시 값)
            bool bTrend = true;
            PrintLogDataItem(g, 258, logValues, leftOffset, lineMargin, bTrend, PageNo);
            // A group with setting and measure columns advances by 100, and a single-column group
            // advances by 50. bTrend must match the group's column count or later columns shift.
            leftOffset += (bTrend) ? 100 : 50;
            bTrend = true;
            PrintLogDataItem(g, 259, logValues, leftOffset, lineMargin, bTrend, PageNo);
            leftOffset += (bTrend) ? 100 : 50;
            bTrend = false;
            // bTrend is false because discharge has only a measured column. It is the last group,
            // so leftOffset is not advanced.
            PrintLogDataItem(g, 260, logValues, leftOffset, lineMargin, bTrend, PageNo);
        }

        /// <summary>
        /// Controller의 DetailView Panel을 생성해서 돌려줌
        /// </summary>
        /// <param name="device">controller</param>
        /// <returns>BaseDetailView의 하위 Class Instance</returns>
        public BaseDetailView GetDetailView(Common.Controller controller) {
            // InitializeUI is called before returning, so callers receive a view that is ready to
            // use.
            BaseDetailView view = new DV_SCCoolerBitzerIntegratedV431(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Controller의 상태정보를 나타내 주는 ControllerItem Panel을 Width만큼의
        /// 폭과 Height만큼의 높이를 가지게 하여 돌려줌.
        /// DestviewPanel에서 사용
        /// </summary>
        /// <param name="Controller">현 Controller Object의 Reference</param>
        /// <returns>Controller 상태 항목이 출력된 ControllerItem Object</returns>
        public ControllerItem GetControllerItem(Common.Controller controller) {
            // Values start as the "-0℃" placeholder. The second and third values stay hidden until
            // UpdateUIForControllerItem has checked the Aux flags in a packet.
            return new ControllerItem(
                        controller.ConverterID,     // UInt16 converterID,
                        controller.ID,                              // byte controllerID,
                        controller.Name,                        // String controllerName,
                        Res2Str("temper"),                // String firstValueTitle
                        "-0℃",                                    // String firstValueCurrent,
                        Res2Str("oil_temper"),          // String SecondValueTitle,
                        "-0℃",                                    // String SecondValueCurrent,
                        Res2Str("discharge_temper"),    // String ThirdValueTitle,
                        "-0℃",                                    // String ThirdValueCurrent,
                        string.Empty,                         // String FourthValueTitle,
                        string.Empty,                         // String FourthValueCurrent,
                        3,                                             // byte totalCountOfColumn,
                        false,                                     // bool isShowSecondValue,
                        false,                                     // bool isShowThirdValue, 
                        false                                      // bool isShowFourthValue                                  
            );
        }
        /// <summary>
        /// 데이터를 수신하지 못하였을 때 ControllerItem이 나타내야 할 항목을 돌려줌
        /// </summary>
        /// <param name="item">ControllerItem Object의 Reference</param>
        /// <param name="controller">현 Controller Object의 Reference</param>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller) {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 수신한 Packet Data로 Panel에 UI정보를 갱신해 줌
        /// </summary>
        /// <param name="item">수신한 데이터로 UI 정보를 갱신할 ControllerItem Object의 Reference</param>
        /// <param name="Controller">정보를 요청한 Controller Object의 Reference</param>
        /// <param name="packet">수신한 응답 Data</param>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller,
                                 byte[] packet) {
            //2byte 프로토콜 데이터이므로 reverse 하여 사용
            byte[] chk = new byte[2];

            //온도를 Buffer에 기록
            chk[0] = packet[120];
            // The packet stores the high byte first. Swapping the bytes lets BitConverter read
            // them in the platform's low-byte-first order. For example, packet[119] = 0x00 and
            // packet[120] = 0xEB give 235, which is shown as "23.5℃".
            chk[1] = packet[119];
            // The value is signed, so readings below zero display correctly. A raw 0xFFF6 shows as
            // "-1.0℃".
            short value = BitConverter.ToInt16(chk, 0);

            // ControllerItem::FirstValueCurrent에 온도 표시
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            //Aux1 기능이 사용될 경우만 참조
            if (packet[54] > 0) {
                // 오일 온도 표시하도록 변경
                item.IsShowValue2 = true;

                //오일 온도를 Buffer에 기록  
                chk[0] = packet[122];
                // Oil temperature is read from bytes 121 and 122, only when packet[54] is nonzero.
                // Otherwise value 2 is hidden and its old text is left as it was.
                chk[1] = packet[121];
                value = BitConverter.ToInt16(chk, 0);

                // ControllerItem::SecondValueCurrent에 오일 온도 표시
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            } else {
                // 오일 온도 표시하지 않도록 변경
                item.IsShowValue2 = false;
            }

            //Aux2 기능이 사용될 경우만 참조
            if (packet[80] > 0) {
                // 토출 온도 표시하도록 변경
                item.IsShowValue3 = true;

                // 토출온도를 Buffer에 기록
                chk[0] = packet[124];
                // Discharge temperature is read as unsigned, so it cannot display below zero. It
                // is read only when packet[80] is nonzero.
                chk[1] = packet[123];
                UInt16 uValue = BitConverter.ToUInt16(chk, 0);
                // ControllerItem::ThirdValueCurrent에 토출온도 표시
                item.Value3Current = string.Format("{0:F1}℃", uValue * 0.1);
            } else {
                // 토출온도 표시하지 않도록 변경
                item.IsShowValue3 = false;
            }

            // Controller가 가동중인지 확인해서 ControllerItem에 알림
            item.IsRunning = controller.IsRunning;

            // Controller가 경보발생 여부를 확인해서 ControllerItem에 알림
            item.IsWarning = controller.IsWarning;

            // 통신 연결상태 알림
            item.IsConnected = true;
        }

        // FloorPlanPanel에 이를 제어하는 모듈을 연결하기 위한 method
        // DestView용도로 FloorPlanPanel을 Parsing후 데이터 적용
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel,
                            Common.Controller controller, byte[] packet) {
            // 기종에 맞는 FPPModule을 사용하여 UI 정보를 갱신해 줌
            FPP_SCDDC400RHSNCSHV431001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Controller의 운전, 정지를 제어
        /// </summary>
        /// <param name="controller">제어 대상 Controller 객체의 Reference</param>
        /// <param name="bRun">true - 운전, false - 정지</param>
        public void RunControl(Common.Controller controller, bool bRun) {
            // This sets or clears bit 1 of control address 251. "Run" or "Stop" becomes the logged
            // text for the new state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 
                251, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Controller의 Time Of Day Clock을 설정시킴
        /// </summary>
        /// <param name="controller">Clock을 설정할 Controller의 객체 Reference</param>
        public void SetClock(Common.Controller controller) {
        }
        #endregion //IProcessProtocol Interface 구현부분

        // 이 Module에만 있는 절대적으로 필요한 변수 선언
        private static volatile PT_SCCoolerBitzerIntegratedV431 _instance = null;
        private static Object syncRoot = new Object();
    }
}
