using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// UCDW-DDC201 (Frozen/Refrigerated) 프로토콜을 처리하기 위한 프로토콜 클래스입니다.
    /// 이 클래스는 싱글톤 객체로 구현됩니다.
    /// </summary>
    public class PT_UCDWDDC201_Frozen_Refrigeadted_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region [singleTon Instance]
        /// <summary>
        /// <see cref="PT_UCDWDDC201_Frozen_Refrigeadted_V100"/> 객체를 위한 정적 변수
        /// </summary>
        private static volatile PT_UCDWDDC201_Frozen_Refrigeadted_V100 _instance = null;

        /// <summary>
        /// 객체 생성시 동기화를 위한 변수
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// <see cref="PT_UCDWDDC201_Frozen_Refrigeadted_V100"/> 클래스의 단일 인스턴스를 생성하거나 참조합니다.
        /// </summary>
        /// <returns><see cref="PT_UCDWDDC201_Frozen_Refrigeadted_V100"/>의 단일 인스턴스</returns>
        public static PT_UCDWDDC201_Frozen_Refrigeadted_V100 Instance()
        {
            // This is a double-checked lock. The volatile field keeps a partly built instance from
            // being seen outside the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201_Frozen_Refrigeadted_V100();
                }
            }
            return _instance;
        }
        #endregion

        #region [IproceessProtocol 멤버]
        /// <summary>
        /// 인자로 피제어기, 항목이름, 항목단위, 주소(10진수), 값 을 받아 이 객체만의 로직으로 제어메시지인지, 값인지 판단하여
        /// 제어메시지인 경우 적합한 형태로 변환된 문자열을 반환합니다.<br />
        /// 문자열은 XLanguage.MultilingualManager.GetResourceString을 통해 다국어 처리가 되어 있어야 하며,
        /// 이를 XControls.ControllerItem의 SoftOnOffValueString, AlarmString 속성에 할당되기 적합한 내용이어야 합니다.<br />
        /// <example>
        /// GetResourceString("RUN") + " : " + value.ToString()+itemUnit를 반환합니다.
        /// </example>
        /// </summary>
        /// <param name="controller">피제어기</param>
        /// <param name="itemName">항목이름</param>
        /// <param name="itemUnit">항목단위</param>
        /// <param name="address">주소(10진수)</param>
        /// <param name="value">값</param>
        /// <returns>적합한 형태로 변환된 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string rtnString = String.Empty;
            switch (address)
            {
                case 236:   //설정온도[°C]
                case 237:   //냉장고 설정온도[°C]
                case 246:   //냉동고 제상주기(간격)[주]: 0(미사용), 1~4: 설정된 값
                case 247:   //냉동고 제상시간[분]: 0~90
                case 248:   //냉동고 제상형태: 0 시간제상, 1: 온도제상, 2: LED제상
                case 249:   //냉동고 제상재개 온도[°C]
                case 253:   //냉동고 목표과열도(Sh)
                case 254:   //냉동고 팽창밸브 개도상한
                case 255:   //냉동고 강제팽창밸브 개도[%]
                case 256:   //냉동고 기동제어
                case 257:   //냉동고 불안정 해제시간
                case 258:   //냉동고 불안정 LPT 설정[Kg/cm²]
                case 259:   //냉동고 불안정 HPT 설정[Kg/cm²]
                case 260:   //LPT 연동해제[Kg/cm²]
                case 261:   //HPT 연동해제[Kg/cm²]
                case 264:   //냉장고 압축기 최소 ON시간[초]
                case 265:   //냉장고 압축기 최소 OFF시간[초]
                case 293:   //냉동고 설정온도[°C]
                case 294:   //냉동고 측정온도[°C
                    rtnString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 239:   //냉동고 고온알람 회복비율[%]
                case 240:   //냉동고 안정창 온도편차[°C]
                case 241:   //냉동고 설비보호 동작시간[분]
                case 250:   //냉동고 고온알람 회복비율[%]
                case 251:   //냉동고 안정창 온도편차[°C]
                case 252:   //냉동고 설비보호 동작시간[분]
                case 270:   //냉동고 입력기능0 온도[°C]
                case 271:   //냉동고 입력기능1 온도[°C]
                case 272:   //냉동고 입력기능2 온도[°C]
                case 273:   //냉동고 출력기능0 온도[°C]
                case 274:   //냉동고 출력기능1 온도[°C]
                case 275:   //냉동고 출력기능2 온도[°C]
                case 276:   //냉동고 출력기능3 온도[°C]
                case 277:   //냉동고 출력기능4 온도[°C]
                case 280:   //냉동고 팬 정지온도[°C]
                    // For these items, 0 means the function is switched off rather than a value of
                    // zero.
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 262:   //EEV IC
                case 263:   //냉동고 저온 과냉각 제어
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 244:   //냉장고 제상방식
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case 245:   //냉동고 제상방식
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case 266:   //냉장고 출력기능0
                case 267:   //냉장고 팬 정지방식
                case 268:   //냉장고 출력기능3
                    // Codes 0 to 5 map to fixed labels, and any other value, including
                    // out-of-range ones, is shown as LOCK.
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    break;
                case 278: //냉동고 현재 증발기 온도[°C]
                case 279: //냉동고 현재 응축기 온도[°C]
                    // A raw value of -451, which is -45.1 after scaling, marks the sensor as
                    // unused; UpdateUIForControllerItem tests the same raw value. Comparing
                    // doubles for exact equality depends on the caller passing the scaled value
                    // with exactly that representation.
                    if (value == -45.1) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 291: //온도제어 방식
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;
                case 292: //실행모드
                    if (value == 0) rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("refrigeration_mode"));
                    else rtnString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("forzen_mode"));
                    break;
                
            }
            return rtnString;
        }

        /// <summary>
        /// 인자로 피제어기, 데이터(폴링 데이터), 항목 집합을 받아 해당 항목 집합에 설정된 데이터 리코드가 몇개인지를 계산해서 그 갯수를 반환합니다.<br />
        /// 기술된 결과를 항록 집합에 채워 넣습니다.<br />
        /// 주소와 데이터는 XPRotocol.BaseProcessProtocolData의 Res2Str를 통해 다국어 처리가 되어 있어야 합니다.
        /// <example>
        /// 제상온도센서 이상   //비트 설정시로서 해당 비트의 경고 문자열을 항목 집합에 추가합니다.
        /// 공급온도센서 이상   //비트 설성시로서 해당 비트의 경고 문자열을 항목 집합에 추가합니다.
        /// </example>
        /// </summary>
        /// <param name="controller">피제어기</param>
        /// <param name="data">데이터(폴링 데이터)</param>
        /// <param name="items">항목 집합</param>
        /// <returns>항목 집합에 설정된 데이터 리코드의 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 is returned only for a null collection. Otherwise the collection is cleared
            // first, so the count covers this poll alone and Add cannot throw on a duplicate key.
            if (items == null) return -1;
            items.Clear();
            int address = CalAddress.mGetConverterAddressPos(234);
            // The second byte of word 234 carries alarm bits 0, 1 and 4 to 7; bits 0x04 and 0x08
            // are not reported. The keys 0 to 5 must stay distinct from the keys used for the
            // first byte.
            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[address + 1] & 0x10) > 0) items.Add(2, Res2Str("fan_alarm"));
            if ((data[address + 1] & 0x20) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((data[address + 1] & 0x40) > 0) items.Add(4, Res2Str("lp_alarm"));
            if ((data[address + 1] & 0x80) > 0) items.Add(5, Res2Str("hp_alarm"));

            // The first byte of word 234 maps all eight bits, to keys 6 to 13.
            if ((data[address] & 0x01) > 0) items.Add(6, Res2Str("pump_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(7, Res2Str("alarm_rp"));
            if ((data[address] & 0x04) > 0) items.Add(8, Res2Str("int_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(9, Res2Str("supercooling_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(10, Res2Str("op_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x40) > 0) items.Add(12, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x80) > 0) items.Add(13, Res2Str("lp_unstable"));

            // Only bit 0x02 of the second byte of word 235 is reported, under key 15. Key 14 is
            // never used, so the keys do not run without gaps.
            address = CalAddress.mGetConverterAddressPos(235);
            if ((data[address + 1] & 0x02) > 0) items.Add(15, Res2Str("be_confined"));

            return items.Count();
        }
        /// <summary>
        /// 인자로 피제어기, 폴링 데이터를 받아서 장치의 동작 유무를 판단하여 동작 중이면 참, 정지 상태이면 거짓을 반환합니다.<br />
        /// 이 객체 내에서 이 판단을 하기 위해 참조하는 주소는 objectmap.xml 파일을 참조하십시요.<br />
        /// 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(233);
            // Bits 0x01 and 0x02 of word 233 both count as running. RunControl writes bit 1 of the
            // same word.
            if ((data[address + 1] & 0x01) > 0 || (data[address + 1] & 0x02) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 인자로 피제어기, 폴링 데이터를 받아서 경고메시지 유무를 판단하여 경고 상태이면 참, 정상 상태이면 거짓을 반환합니다.<br />
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(234);
            // Any set bit in the four bytes from address 234 counts as a warning, including bits
            // that CheckWarningData turns into no message, so IsWarning can be true while the
            // warning list is empty.
            if (!(data[address + 0] == 0x00 && data[address + 1] == 0x00 && data[address + 2] == 0x00 && data[address + 3] == 0x00))
                return true;
            return false;
        }
        /// <summary>
        /// 인자로 피제어기를 받아서 트렌드 자료를 수집하여 controller의 loggingDataForStatus[]에 누적합니다.<br />
        /// 각각의 주소 수집 인덱스는 XProtocol.BaseProcessProtocolData에 TRENDLOG_STATUS_X로 정의되어있는 as-Like 상수 인덱스를 참조해서 Data 또는 recent_data[] 로 부터 수집합니다.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are tenths of a degree, so a raw value of -185 is logged as -18.5.
            double value = (double)(controller.recent_data[18] * 0.1);  //실내 온도

            // The first sample after a clear seeds max, min and sum. This avoids comparing against
            // the zeros the buffer holds after a clear.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

            // Defrost channel 1 is accumulated only while recent_data[62] is nonzero.
            if (controller.recent_data[62] > 0)
            {
                value = (double)(controller.recent_data[9] * 0.1);  //제상밸브1 온도

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // When the channel is inactive its count is reset, so the next active sample
                // reseeds max, min and sum. The summary then leaves this channel out if it is
                // still inactive when the summary runs.
                controller.loggingDataForStatus[1].count = 0;
            }

            // This is the same rule as channel 1, gated by recent_data[63].
            if (controller.recent_data[63] > 0)
            {
                value = (double)(controller.recent_data[10] * 0.1);  //제상밸브2 온도

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// 인자로 피제어기를 받아서 트렌드자료의 요약정보를 생성해서 반환합니다.<br />
        /// Min/Avg/Max값만으로도 표현할 수 없는 별도의 인덱스를 사용하지 않는 것은 NaN으로 채웁니다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems tli = new TrendLogItems(controller);
            Double dSetTemp = 0;

            // recent_data[92] selects the mode. When it is 0, set temperature index 36 is used;
            // otherwise index 93 is used. UpdateUIForControllerItem tests the same flag to choose
            // between addresses 236 and 293.
            if (controller.recent_data[92] == 0)
                dSetTemp = (double)(controller.recent_data[36] * 0.1);
            else
                dSetTemp = (double)(controller.recent_data[93] * 0.1);

            // Each channel is added only when it has at least one sample, which also keeps the
            // average from dividing by zero. For example, a sum of -37.0 over 2 samples gives an
            // average of -18.5.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                // Only address 218 carries the set temperature and the flag true. The defrost
                // channels pass 0 and false, which matches ExcelExportTemplate, where only 218 has
                // a "setting" series.
                tli.AddTrendItem(218, max, avg, min, dSetTemp, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(209, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(210, max, avg, min, 0, false);
            }
            // The buffer is cleared and the logging start time is reset after every summary, so
            // each summary covers only the samples taken since the previous one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// 인자로 엑셀의 워크쉬트, 피제어기를 받아서 이 객체 내에서 정의된 형식에 맞게 데이터를 출력합니다.<br />
        /// 반환값은 출력된 결과가 정상일 경우 참, 오류발생 시 거짓을 반환합니다.
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout and data for one controller fill four worksheet rows starting at
                // datum, so the caller's datum moves ahead by 4 for the next controller. If an
                // exception occurs, datum stays where it was and false is returned.
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);
                datum = datum + 4;

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 인자로 피제어기를 받아서 트렌드 그래프를 엑셀에 출력하기 위한 틀을 정의된 형식에 맞게 구성하여 반환합니다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[]{
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), 218, true),
                        new ExcelTrenditem(Res2Str("measure"), 218, false)
                    }),
                    new ExcelTrenditems(Res2Str("indoor_temp"), 209),
                    new ExcelTrenditems(Res2Str("defrost_temper"), 210)
            });
            return etg;
        }
        #endregion

        #region [private method]
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int nx, ny;
            string address = string.Empty;

            // GetAddress takes (row, column) pairs, so this merges row 4 from column datum to
            // datum+2 for the controller name.
            nx = datum + 2;
            address = ExcelCellBase.GetAddress(4, datum, 4, nx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            
            ny = datum;
            ny = ny + 1;
            // Within rows 5 and 6, the span of datum and datum+1 holds the temperature heading,
            // datum+2 holds the indoor temperature heading, and datum+3 holds the defrost heading.
            // These match the four data columns written in ExcelPrintDataForUCDW201_20Daily.
            address = ExcelCellBase.GetAddress(5, datum, 5, ny);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            {
                int nx1 = 5;
                int ny1 = ny + 1;
                ny = ny1;
                address = ExcelCellBase.GetAddress(nx1, ny1, 5, ny);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("indoor_temp"));
            }
            {
                int nx1 = 5;
                int ny1 = ny + 1;
                ny = ny1;
                address = ExcelCellBase.GetAddress(nx1, ny1, 5, ny);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));
            }
            
            ny = datum;
            // Row 6 holds the subheadings: "setting" at column datum, then "measure" at datum+1
            // through datum+3. Each of these columns is also given its width here.
            address = ExcelCellBase.GetAddress(6, ny);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(ny).Width = 6.63;
            ny = ny + 1;
            address = ExcelCellBase.GetAddress(6, ny);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(ny).Width = 6.63;
            ny = ny + 1;
            address = ExcelCellBase.GetAddress(6, ny);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(ny).Width = 8;
            ny = ny + 1;
            address = ExcelCellBase.GetAddress(6, ny);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(ny).Width = 8;
            ny = datum + 3;

            // SetBorderAround takes four corner cells spanning rows 4 to
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, ny), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ny), ExcelBorderStyle.Thin);

            ny = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, ny);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ny = datum;
            ny = ny + 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, ny);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ny = datum;
            ny = ny + 1;
            address = ExcelCellBase.GetAddress(5, ny, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ny);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            ny = ny + 1;
            address = ExcelCellBase.GetAddress(5, ny, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ny);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Only rows datum to datum+3 are bordered here; the conversion to char and back to int
            // leaves the value unchanged, so ny is datum + 3.
            ny = Convert.ToChar(datum + 3);
            // Each of the DAILY_REPORT_TOTAL_RECORD_COUNT record columns starts at column 7. The
            // loop stops one short, so the last record column gets no dotted bottom border; the
            // closing border comes from SetBorderAround instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, ny);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }
        /// <summary>
        /// 일일보고서 차트에서 UCDW-D201의 데이터를 출력하기 위하여 사용합니다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int nx, ny;
            string address = string.Empty;

            ny = datum;

            // Here ny is the measured-value column for address 218, and datum is its set-value
            // column.
            ny = ny + 1;

            if (logValues.ContainsKey(218))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(218, out lvs))
                {
                    if (lvs != null)
                    {
                        // The loop reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each log
                        // array must be at least that long. Each record i goes to row i+7.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                // The guide field fills the "setting" column and the average fills
                                // the "measure" column next to it.
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, ny);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy here. Advancing it by 2 points at the indoor temperature
            // column, datum+2, and the caller's value is not changed.
            datum = datum + 2;
            ny = datum + 1;
            if (logValues.ContainsKey(209))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(209, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            // This moves on to the defrost temperature column, which is the original datum+3.
            datum = datum + 1;
            ny = datum + 1;
            if (logValues.ContainsKey(210))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(210, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

        }
        #endregion
        #region [트렌드 항목]
        /// <summary>
        /// 인자로 피제어기, 문자열 항목 컬렉션을 받아서 트렌드 자료의 항목 이름들을 리스트항목에 채워 넣습니다.<br />
        /// 반환값은 항목이름의 갯수를 반환합니다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("indoor_temp"));
            items.Add(Res2Str("defrost_temper"));
            return items.Count();
        }

        /// <summary>
        /// 인자로 항목 인덱스를 받아서 해당 항목의 주소(10진수)를 반환합니다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // ushort.MaxValue is the result for any index other than 0, 1 or 2.
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 218;
            else if (index == 1)
                address = 209;
            else if (index == 2)
                address = 210;

            return address;
        }
        #endregion

        #region [가변 폴링]
        /// <summary>
        /// 가변 폴링을 수행할 경우 가변 길잇을 반환합니다.<br />
        /// -1을 반환할 경우 가변 폴링을 수행하지 않습니다.<br />
        /// 0을 반환할 경우 polling을 하지 않습니다.<br />
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // -1 disables variable polling. GetPollingData and CheckRecvData are therefore not
            // relied on for this protocol.
            return -1;
        }
        /// <summary>
        /// 가변 폴링을 수행할 경우 index에 할당된 배열을 반환합니다.<br />
        /// 구성 바이트 배열에는 ID 값이 포함되어 있어야 합니다.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        /// <summary>
        /// 이 메서드를 통해 인자로 받은 데이터가 객체 자신의 폴링 데이터임을 확인하고
        /// 폴링 데이터일 경우 참, 아니면 거짓을 반환하고
        /// 데이터를 분석해야 할 경우 assingDataAndAnalysis를 하십시요.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region [로그데이터 출력 요령]
        /// <summary>
        /// 프린터를 통해 로그데이터를 출력할 때 자료 길이를 반환합니다
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // The total width matches the printed columns: 100 for the temperature pair plus 50
            // each for indoor and defrost.
            return 200;
        }
        /// <summary>
        /// 이 프로토콜 처리 객체의 로그 파일을 그대로 또는 또는 이 객체에서 정의한 형식 순서대로 자료 또는 분석된 자료를 인자로 받은 g 개체의 function를 사용하여 출력합니다.<br />
        /// 출력 후 pageNo를 증가 시킵니다.<br />
        /// <example>
        /// 이 프로토콜 처리 객체의 로그 파일을 분석하여 바이트 컬렉션들로 출력하는 예
        /// <code>
        /// g.DrawString(Res2Str("인버터 압축기"), mControllerNameFont, leftOffset, topOffset, mSFAlignmentLeft);
        /// topOffset += 20;
        /// g.DrawString(controller.Name, mNormalFont, leftOffset, topOffset, mSFAlignmentLeft);
        /// topOffset += 20;
        /// g.DrawString(String.Format("{0}{1:d2}", Res2Str("페이지 "), (pageNo)), mSummaryFont, leftOffset, bottomOffset, mSFAlignmentLeft);
        /// pageNo++;
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            //표업
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_temp"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);//제상온도

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            //항목
            int prevTop = topOffset;

            // Address 218 prints two 50-wide columns, set and measured, so the next item is
            // shifted right by 100. Single-value items take 50.
            bool isSameTemp = true;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, isSameTemp, PageNo);
            leftOffset += isSameTemp ? 100 : 50;
            isSameTemp = false;
            PrintLogDataItem(g, 209, logValues, leftOffset, topOffset, isSameTemp, PageNo);
            leftOffset += 50;
            isSameTemp = false;
            PrintLogDataItem(g, 210, logValues, leftOffset, topOffset, isSameTemp, PageNo);
        }
        #endregion

        #region [상세 뷰]
        /// <summary>
        /// UCDW-DDC201 (Frozen/Refrigerated) 제어 상세 정보를 표시하기 위한 UI 프로토콜에 대한 UI 객체를 생성하고 그 객체를 반환해야 합니다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCDWDDC201_Frozen_Refrigeadted_V100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion

        #region [아이템 패널]
        /// <summary>
        /// 이 프로토콜에 대한 제어 아이템 패널 객체를 생성하여 반환하는데
        /// 프로프레스 바가 2개 표시되는 객체를 생성하여 반환하십시요.<br />
        /// 제어아이템의 bool 인자 3개는 순서대로 다음의 의미를 가집니다. 
        /// 마지막 인자는 경보기 유무입니다.
        /// <example>
        /// DC-INVERTER-COOLING (Inverter compressor Cooling)
        /// this.DCIC_UCDW_V0_ControllerItem = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.DEName,
        ///    string.Format("{0} / {1}", GetResourceString("CURRENT_TEMP_LABEL"),
        ///    GetResourceString("SET_TEMP_LABEL")),
        ///    "-0℃ / -0℃",
        ///    GetResourceString("EXPAN_VALVE"),
        ///    "-0%",
        ///    GetResourceString("LPT"),"-0Kg/㎠",
        ///    GetResourceString("HPT"),"-0Kg/㎠",
        ///    4, false, false, false);
        /// </example>
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    string.Format("{0} / {1}", Res2Str("current_temp"), Res2Str("set_temp")),
                    "-0℃/-0℃",
                    Res2Str("cooling_dev"),
                    "-0℃",
                    Res2Str("alarm_high_temper"),
                    "-0℃",
                    Res2Str("alarm_low_temper"),
                    "-0℃",
                    4, false, false, false);//운전, 경보
            
        }
        /// <summary>
        /// 통신 되지 않고 있음을 표시할 때 필요한 데이터를 인자로 받은 ControllerItem에 채워 달라.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// 인자로 제어기 아이템, 제어기, 폴링 데이터를 받아서 상태와 제어 항목 값을 갱신합니다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] dataArray = new byte[2];
            short value = 0;
            short SetTemp = 0;
            string DevTitle = string.Empty;
            //실내 온도 표시
            value = CalAddress.mGetConverterAddrToInt16(packet, 218);
            if (controller.recent_data[92] == 0)
                SetTemp = CalAddress.mGetConverterAddrToInt16(packet, 236);
            else
                SetTemp = CalAddress.mGetConverterAddrToInt16(packet, 293);
            // Both the current and set temperatures are in tenths; for example, raw values -185
            // and -200 are shown as "-18.5 / -20.0℃".
            item.Value1Current = string.Format("{0:F1} / {1:F1}{2}", value * 0.1, SetTemp * 0.1,"℃");

            // The same mode flag as in SummaryTrendData chooses between refrigeration address 237
            // and freezer address 294, and also sets the matching label.
            if (controller.recent_data[92] == 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 237);
                DevTitle = Res2Str("refrigeration_dev");
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 294);
                DevTitle = Res2Str("frozen_dev");
            }
            item.Value2Current = string.Format("{0:F1}{1}", value * 0.1, "℃");
            item.Value2Name = DevTitle;

            value = CalAddress.mGetConverterAddrToInt16(packet, 279);
            // -451 is the raw value that marks an unused sensor, the same one GetControllingString
            // uses in scaled form.
            if (value == -451) item.Value3Current = Res2Str("unused");
            else item.Value3Current = string.Format("{0:F1}{1}", value * 0.1, "℃");

            value = CalAddress.mGetConverterAddrToInt16(packet, 278);
            if (value == -451) item.Value4Current = Res2Str("unused");
            else item.Value4Current = string.Format("{0:F1}{1}", value * 0.1, "℃");

            item.ShowDefrosting = true; //만일 표시하지 않으려면 false;
            // Bit 0x08 of word 233 indicates that defrost is active.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 233) & 0x08) > 0 ? true : false;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 평면도에서 이 객체 피제어기에 대한 처리내용
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region [제어]
        /// <summary>
        /// 제어기에 run/stop 명령을 설정하기 위한 메시지를 생성하여 송신합니다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // This sets or clears bit 1 of word 233, which CheckControllerIsRunning also reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 233, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Common.Controller controller)
        {
            DateTime dt = DateTime.Now;
            // The payload starts at address 200 in this order: hour, minute, second, day, month,
            // two-digit year, weekday. For example, the year 2024 is sent as 24, and the year must
            // be 2000 or later to stay non-negative.
            byte[] cmd = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });
            // If no packet was built, nothing is sent.
            if (cmd == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, cmd, cmd.Length);
        }
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            // Sunday is 0 and Saturday is 6, the same numbers the DayOfWeek values already have.
            // The default branch only satisfies the compiler.
            switch (dow)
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
                default:
                    return 0;
            }
        }
        #endregion

        #region [평면도 패널]
        /// <summary>
        /// 이 객체가 다루는 평면도 패널의 종류에 대한 객체를 반환합니다.
        /// FloorPlanPanel이라는 추상 클래스의 상속 클래스 중 미리 정의된 객체인
        /// DefaultFloorPlanPanel2 형식의 객체를 생성하여 반환하십시요.
        /// </summary>
        /// <returns></returns>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new DefaultFloorPlanPanel2();
        }
        #endregion
    }
}
