/*
 * Click handlers for the controller's output, record-limit, sensor-calibration, sensor-use,
 * discharge and warning settings, plus a clock-sync button. Each setting handler passes a label,
 * the text box's current text, a unit, a 16-bit address, a scale factor, a range hint and numeric
 * limits to one of three shared helpers: plain numeric entry, a choice from a ListValueItems list,
 * or numeric entry in which one sentinel value stands for "unused". The list and sentinel handlers
 * read the current value from controller.recent_data, and in every call here the index equals the
 * address minus 200. The clock handler builds its whole request frame itself and passes it to
 * SetCommandForController.
 */
using System;
using System.Windows;

namespace XProtocol.DetailView
{
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        /// <summary>
        /// Offers a two-entry list for DO18. The current selection comes from recent_data[137],
        /// which matches address 0x0151 (337) minus 200.
        /// </summary>
        private void btnSetupOSDO18_Click(object sender, RoutedEventArgs e)
        {
            // Each list handler builds its own ListValueItems, so editing one list leaves the
            // others unchanged. The integer keys are the values paired with each label.
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("wl"));
            tmp.Add(1, Res2Str("dehumi"));

            // Unlike most calls in this file, this address is passed without a (ushort) cast. The
            // literal is still 0x0151.
            SetupControllerListValue("DO18 출력", controller.recent_data[137], 0x0151, true, tmp);
        }

        /// <summary>
        /// The four record-limit handlers pair upper and lower limits on adjacent addresses:
        /// temperature upper 0x014E and lower 0x014D, humidity upper 0x0150 and lower 0x014F.
        /// </summary>
        private void btnSetupRecordInOutControlTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // A factor of 10 goes with the one-decimal range text. So -50.0 to 100.0 ℃ becomes
            // -500 to 1000 when multiplied by 10. Handlers that pass 1 show whole-number ranges.
            ParameterSetupControllerValue(controller, "제어온도 레코드 상한", txtSetupRecordInOutControlTemperUpperLimit.Text, "℃", (ushort)0x014E, 10, "범위:-50.0~100.0℃", -50, 100);
        }

        private void btnSetupRecordInOutControlTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "제어온도 레코드 하한", txtSetupRecordInOutControlTemperLowerLimit.Text, "℃", (ushort)0x014D, 10, "범위:-50.0~100.0℃", -50, 100);
        }

        private void btnSetupRecordInOutControlHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "제어습도 레코드 상한", txtSetupRecordInOutControlHumiUpperLimit.Text, "%", (ushort)0x0150, 10, "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupRecordInOutControlHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "제어습도 레코드 하한", txtSetupRecordInOutControlHumiLowerLimit.Text, "%", (ushort)0x014F, 10, "범위:0.0~100.0%", 0, 100);
        }

        /// <summary>
        /// The differential-pressure record limits use 0x016D to 0x0170, with the lower limit one
        /// address below its upper limit, as with the temperature and humidity pair above.
        /// </summary>
        private void btnSetupDP1UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압1 레코드 상한", txtSetupDP1UpperLimit.Text, "bar", (ushort)0x016E, 10, "범위:-1.0~35.0bar", -1, 35);
        }

        private void btnSetupDP1LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압1 레코드 하한", txtSetupDP1LowerLimit.Text, "bar", (ushort)0x016D, 10, "범위:-1.0~35.0bar", -1, 35);
        }

        private void btnSetupDP2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 레코드 상한", txtSetupDP2UpperLimit.Text, "bar", (ushort)0x0170, 10, "범위:-1.0~35.0bar", -1, 35);
        }

        private void btnSetupDP2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 레코드 하한", txtSetupDP2LowerLimit.Text, "bar", (ushort)0x016F, 10, "범위:-1.0~35.0bar", -1, 35);
        }

        /// <summary>
        /// All ten calibration offsets share the ±20.0 range and factor 10, but their addresses are
        /// not contiguous: 0x0138 and 0x0139 for the control sensors, 0x0164 to 0x0167 for the
        /// monitor sensors, and 0x0171, 0x0173 and 0x0174 for discharge and the two pressure
        /// sensors.
        /// </summary>
        private void btnSetupSensorCalControlTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "온도센서 보정", txtSetupSensorCalControlTemper.Text, "℃", (ushort)0x0138, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalControlHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "습도센서 보정", txtSetupSensorCalControlHumi.Text, "%", (ushort)0x0139, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalMonitor1Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시1온도 센서 보정", txtSetupSensorCalMonitor1Temper.Text, "℃", (ushort)0x0164, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalMonitor1Humi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시1습도 센서 보정", txtSetupSensorCalMonitor1Humi.Text, "%", (ushort)0x0165, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalMonitor2Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시2온도 센서 보정", txtSetupSensorCalMonitor2Temper.Text, "℃", (ushort)0x0166, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalMonitor2Humi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시2습도 센서 보정", txtSetupSensorCalMonitor2Humi.Text, "%", (ushort)0x0167, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "토출온도센서 보정", txtSetupSensorCalDischargeTemper.Text, "℃", (ushort)0x0171, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalDP1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압1 센서 보정", txtSetupSensorCalDP1.Text, "bar", (ushort)0x0173, 10, "범위:-20.0~20.0bar", -20, 20);
        }

        private void btnSetupSensorCalDP2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 센서 보정", txtSetupSensorCalDP2.Text, "bar", (ushort)0x0174, 10, "범위:-20.0~20.0bar", -20, 20);
        }

        /// <summary>
        /// Each sensor-use handler offers the same 0 = unused / 1 = used pair. Only the label, the
        /// recent_data index and the address differ.
        /// </summary>
        private void btnSetupSensorUseMonitor1_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            // Index 153 pairs with 0x0161 (353). The other sensor-use handlers keep the same
            // offset: 149 with 0x015D, 151 with 0x015F, 152 with 0x0160 and 154 with 0x0162.
            SetupControllerListValue("감시1센서 사용유무", controller.recent_data[153], (ushort)0x0161, true, tmp);
        }

        private void btnSetupSensorUseMonitor2_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("감시2센서 사용유무", controller.recent_data[154], (ushort)0x0162, true, tmp);
        }

        private void btnSetupSensorUseDischage_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("토출센서 사용유무", controller.recent_data[149], (ushort)0x015D, true, tmp);
        }

        private void btnSetupSensorUseDP1_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("차압1센서 사용유무", controller.recent_data[151], (ushort)0x015F, true, tmp);
        }

        private void btnSetupSensorUseDP2_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("차압2센서 사용유무", controller.recent_data[152], (ushort)0x0160, true, tmp);
        }

        private void btnSetupDischargeCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel form takes extra arguments: true, a sentinel value (0 here), the
            // "unused" label, and whether recent_data[187] currently equals that sentinel. The
            // limits are 0.1 to 150.0, and 0.1 × 10 = 1, so a sentinel of 0 falls below every
            // accepted setting.
            SetupControllerValue_SingleMatchedValue("콤프 정지온도", txtSetupDischargeCompStopTemper.Text, "℃", (ushort)0x0183, 10, "범위:0.1~150.0℃", 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[187] == 0);
        }

        private void btnSetupDischargeInjectionOutputTemper_Click(object sender, RoutedEventArgs e)
        {
            // The injection output temperature has the same 0.1 to 150.0 range as the compressor
            // stop temperature. It has no sentinel, so it cannot be set to "unused".
            ParameterSetupControllerValue(controller, "인젝션 출력온도", txtSetupDischargeInjectionOutputTemper.Text, "℃", (ushort)0x0184, 10, "범위:0.1~150.0℃", 0.1, 150);
        }

        private void btnSetupDischargeInjectionStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "인젝션 정지편차", txtSetupDischargeInjectionStopDeviation.Text, "℃", (ushort)0x0185, 10, "범위:0.1~10.0℃", 0.1, 10);
        }

        /// <summary>
        /// This list has three choices, 0 to 2. The middle label is a literal string, while the
        /// other two come from Res2Str.
        /// </summary>
        private void btnSetupDischargeInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, "시간");
            tmp.Add(2, Res2Str("temper"));

            SetupControllerListValue("인젝션 출력설정", controller.recent_data[190], 0x0186, true, tmp);
        }

        private void btnSetupDischargeDelayTime_Click(object sender, RoutedEventArgs e)
        {
            // The factor is 1 and the minimum is 1 second, so the sentinel 0 lies just below the
            // accepted range. recent_data[191] pairs with address 0x0187 (391).
            SetupControllerValue_SingleMatchedValue("인젝션 지연", txtSetupDischargeDelayTime.Text, Res2Str("sec"), (ushort)0x0187, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// The four AO handlers build the same ten-entry list, keys 0 to 9. Any change to the
        /// choices has to be made in all four.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, "냉방비례");
            tmp.Add(1, "난방비례");
            tmp.Add(2, "가습비례");
            tmp.Add(3, "온도비례");
            tmp.Add(4, "습도비례");
            tmp.Add(5, Res2Str("oa_damper"));
            tmp.Add(6, Res2Str("ea_damper"));
            tmp.Add(7, Res2Str("ra_damper"));
            tmp.Add(8, Res2Str("sa_damper"));
            tmp.Add(9, "팬");

            // AO1 to AO4 use consecutive addresses 0x0145 to 0x0148 and recent_data indices 125 to
            // 128. AO3 and AO4 pass their addresses without the cast.
            SetupControllerListValue("AO1 출력설정", controller.recent_data[125], (ushort)0x0145, true, tmp);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, "냉방비례");
            tmp.Add(1, "난방비례");
            tmp.Add(2, "가습비례");
            tmp.Add(3, "온도비례");
            tmp.Add(4, "습도비례");
            tmp.Add(5, Res2Str("oa_damper"));
            tmp.Add(6, Res2Str("ea_damper"));
            tmp.Add(7, Res2Str("ra_damper"));
            tmp.Add(8, Res2Str("sa_damper"));
            tmp.Add(9, "팬");

            SetupControllerListValue("AO2 출력설정", controller.recent_data[126], (ushort)0x0146, true, tmp);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, "냉방비례");
            tmp.Add(1, "난방비례");
            tmp.Add(2, "가습비례");
            tmp.Add(3, "온도비례");
            tmp.Add(4, "습도비례");
            tmp.Add(5, Res2Str("oa_damper"));
            tmp.Add(6, Res2Str("ea_damper"));
            tmp.Add(7, Res2Str("ra_damper"));
            tmp.Add(8, Res2Str("sa_damper"));
            tmp.Add(9, "팬");

            SetupControllerListValue("AO3 출력설정", controller.recent_data[127], 0x0147, true, tmp);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, "냉방비례");
            tmp.Add(1, "난방비례");
            tmp.Add(2, "가습비례");
            tmp.Add(3, "온도비례");
            tmp.Add(4, "습도비례");
            tmp.Add(5, Res2Str("oa_damper"));
            tmp.Add(6, Res2Str("ea_damper"));
            tmp.Add(7, Res2Str("ra_damper"));
            tmp.Add(8, Res2Str("sa_damper"));
            tmp.Add(9, "팬");

            SetupControllerListValue("AO4 출력설정", controller.recent_data[128], 0x0148, true, tmp);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Output calibration uses factor 1 with a whole-number range of -20 to 20%. Its
            // addresses, 0x0149 to 0x014C, follow the AO output addresses directly.
            ParameterSetupControllerValue(controller, "AO1 출력보정", txtSetupAO1Cal.Text, "%", (ushort)0x0149, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO2 출력보정", txtSetupAO2Cal.Text, "%", (ushort)0x014A, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO3 출력보정", txtSetupAO3Cal.Text, "%", (ushort)0x014B, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO4 출력보정", txtSetupAO4Cal.Text, "%", (ushort)0x014C, 1, "범위:-20~20%", -20, 20);
        }

        /// <summary>
        /// The eleven input-detection-time handlers share a 1 to 250 second range, factor 1 and
        /// sentinel 0. Addresses run from 0x0126 to 0x012F, then 0x0132 for the remote input, with
        /// recent_data indices 94 to 103 and 106.
        /// </summary>
        private void btnSetupWarnSF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("S/F 입력감지시간", txtSetupWarnSF.Text, Res2Str("sec"), (ushort)0x0126, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupWarnRF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("R/F 입력감지시간", txtSetupWarnRF.Text, Res2Str("sec"), (ushort)0x0127, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("Comp 입력감지시간", txtSetupWarnComp.Text, Res2Str("sec"), (ushort)0x0128, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP 입력감지시간", txtSetupWarnLP.Text, Res2Str("sec"), (ushort)0x0129, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP 입력감지시간", txtSetupWarnHP.Text, Res2Str("sec"), (ushort)0x012A, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT 입력감지시간", txtSetupWarnINT.Text, Res2Str("sec"), (ushort)0x012B, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 입력감지시간", txtSetupWarnRP.Text, Res2Str("sec"), (ushort)0x012C, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupWarnHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("난방 입력감지시간", txtSetupWarnHeating.Text, Res2Str("sec"), (ushort)0x012D, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("가습 입력감지시간", txtSetupWarnHumi.Text, Res2Str("sec"), (ushort)0x012E, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnHaron_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("하론 입력감지시간", txtSetupWarnHaron.Text, Res2Str("sec"), (ushort)0x012F, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트 입력감지시간", txtSetupWarnRemote.Text, Res2Str("sec"), (ushort)0x0132, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel -201 is one below the minimum after scaling, -20.0 × 10 = -200. The
            // "unused" flag is true only when recent_data[55], paired with 0x00FF (255), holds
            // exactly -201.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃", (ushort)0x00FF, 10, "범위:-20.0~90.0℃", -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The high alarm sits one address below the low alarm (0x00FE versus 0x00FF). Its
            // index 54 follows the same offset.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃", (ushort)0x00FE, 10, "범위:-20.0~90.0℃", -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            // For humidity the minimum after scaling is 0.0 × 10 = 0. The sentinel is therefore
            // -1, one step below the range.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumi.Text, "%", (ushort)0x0101, 10, "범위:0.0~100.0%", 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumi.Text, "%", (ushort)0x0100, 10, "범위:0.0~100.0%", 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The count range of 1 to 20 uses factor 1, so the sentinel 0 sits just below the
            // accepted values.
            SetupControllerValue_SingleMatchedValue("LP 불안정", txtSetupWarnLPUnstable.Text, "회", (ushort)0x0175, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnSetupWarnDP1_Click(object sender, RoutedEventArgs e)
        {
            // The minimum -1.0 bar scales to -10, so the sentinel is -11, one step lower.
            // recent_data[160] pairs with 0x0168 (360).
            SetupControllerValue_SingleMatchedValue("차압1경보 설정", txtSetupWarnDP1.Text, "bar", (ushort)0x0168, 10, "범위:-1.0~35.0bar", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[160] == -11);
        }

        private void btnSetupWarnDP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("차압2경보 설정", txtSetupWarnDP2.Text, "bar", (ushort)0x0169, 10, "범위:-1.0~35.0bar", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[161] == -11);
        }

        private void btnSetupDP1_Click(object sender, RoutedEventArgs e)
        {
            // The pressure setpoint allows up to 100.0 bar, which is wider than the 35.0 bar of
            // the pressure alarms. It uses the same -11 sentinel, and recent_data[200] pairs with
            // 0x0190 (400).
            SetupControllerValue_SingleMatchedValue("차압1 설정", txtSetupDP1.Text, "bar", (ushort)0x0190, 10, "범위:-1.0~100.0bar", -1, 100, true, -11, Res2Str("unused"), controller.recent_data[200] == -11);
        }

        private void btnSetupDP1Dev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation has no sentinel. Its lowest value is 0.1 bar, which is 1 after scaling
            // by 10.
            ParameterSetupControllerValue(controller, "차압1편차", txtSetupDP1Dev.Text, "bar", (ushort)0x0191, 10, "범위:0.1~20.0bar", 0.1, 20);
        }

        private void btnSetupDP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("차압2 설정", txtSetupDP2.Text, "bar", (ushort)0x0192, 10, "범위:-1.0~100.0bar", -1, 100, true, -11, Res2Str("unused"), controller.recent_data[202] == -11);
        }

        private void btnSetupDP2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2편차", txtSetupDP2Dev.Text, "bar", (ushort)0x0193, 10, "범위:0.1~20.0bar", 0.1, 20);
        }

        /// <summary>
        /// Writes the PC's local time to the controller as seven 16-bit values in one request. The
        /// order is hour, minute, second, day, month, year offset and weekday.
        /// </summary>
        private void btnControllerClock_Click(object sender, RoutedEventArgs e)
        {
            // Any answer other than Yes, including closing the dialog, returns before anything is
            // built or sent.
            if (MessageBox.Show("현재 PC 시간으로 설정하시겠습니까?", Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            // The clock is read once, so every field comes from the same instant. Reading it per
            // field could mix values across a minute or day rollover.
            DateTime now = DateTime.Now;
            // The frame is 23 bytes: a 7-byte header, 14 data bytes and a 2-byte check.
            byte[] data = new byte[23];

            // The first byte addresses the target device by its controller ID.
            data[0] = controller.ID;
            // Function code 0x10 is the Modbus write-multiple-registers request.
            data[1] = 0x10;
            // Bytes 2 and 3 hold the start address 0x00C8, which is 200. This is the same 200 as
            // the recent_data offset used by the handlers above.
            data[2] = 0x00;
            data[3] = 0xC8;
            data[4] = 0x00;
            // Bytes 4 and 5 give the register count, 7, one register for each time field below.
            data[5] = 0x07;
            // The byte count 0x0E, which is 14, must equal 7 registers × 2 bytes. Adding or
            // removing a field means updating this value, the count above, the array length and
            // the check length together.
            data[6] = 0x0E;

            // Data begins right after the 7-byte header. The index moves forward by two bytes per
            // field, then by two more for the check.
            int index = 7;

            // Each field is converted to a ushort and split with BitConverter. Writing bytes[1]
            // before bytes[0] puts the high byte first on a little-endian machine. For example,
            // hour 14 gives {0x0E, 0x00} and is written as 0x00, 0x0E.
            ushort tmp = (ushort)now.Hour;
            byte[] bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            tmp = (ushort)now.Minute;
            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            tmp = (ushort)now.Second;
            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            tmp = (ushort)now.Day;
            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            tmp = (ushort)now.Month;
            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            // Only the offset from 2000 is sent. A year before 2000 would give a negative number
            // that wraps when cast to ushort.
            tmp = (ushort)(now.Year - 2000);
            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            // Sunday maps to 1 and Saturday, the final else, to 7. For example, Wednesday is sent
            // as 4.
            tmp = (ushort)(now.DayOfWeek == DayOfWeek.Sunday ? 1 :
                now.DayOfWeek == DayOfWeek.Monday ? 2 :
                now.DayOfWeek == DayOfWeek.Tuesday ? 3 :
                now.DayOfWeek == DayOfWeek.Wednesday ? 4 :
                now.DayOfWeek == DayOfWeek.Thursday ? 5 :
                now.DayOfWeek == DayOfWeek.Friday ? 6 : 7);

            bytes = BitConverter.GetBytes(tmp);

            data[index++] = bytes[1];
            data[index++] = bytes[0];

            // The check covers bytes 0 to 20, which is the header plus data. It excludes the two
            // slots it is written into.
            tmp = Util.CRC.GetCRC16(data, 21);
            bytes = BitConverter.GetBytes(tmp);

            // The check value goes out in the same bytes[1], bytes[0] order as the fields. This
            // fills bytes 21 and 22 and leaves index at 23, the array length.
            data[index++] = bytes[1];
            data[index++] = bytes[0];

            // The whole frame is passed with its length. The 200 argument equals the start address
            // written at bytes 2 and 3.
            SetCommandForController(data, data.Length, 200, "컨트롤러 시계를 PC 현재 시간으로 설정");
        }
    }
}
