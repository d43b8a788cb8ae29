/*
 * Button handlers that write single controller settings. Value handlers pass the text box
 * contents, a unit, the target register, a scale of 10 for one-decimal quantities or 1 for whole
 * ones, and the allowed range both as text and as numbers. The helper they call does the rest.
 * Handlers that offer an "unused" choice use SetupControllerValue_SingleMatchedValue instead. They
 * also pass the raw value that means unused and whether the register holds it now. List handlers
 * pass the current register value and a key-to-label list. The clock handler alone builds its
 * Modbus frame by hand and hands it to SetCommandForController.
 */
using System;
using System.Windows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// The setup handlers the XAML names after btnSetupOSHumiOnCooling_Click: output DO18,
    /// recording limits, DP limits, sensor calibration and use, discharge, AO, warning parameters,
    /// DP devices and the controller clock. They are written as the sibling DV_SCSteplessTHV100
    /// writes them, with the addresses this view's UpdateUI reads (recent_data index = address -
    /// 200). Differential pressure is shown in mmH₂O here; registers 400 to 407 are read as one
    /// signed byte, so their values go up to 12.7 and -5.1 (raw -51) stands for "unused".
    /// </summary>
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        #region Setup Events (output, recording, sensors)
        private void btnSetupOSDO18_Click(object sender, RoutedEventArgs e)
        {
            // The keys are the raw values the choice stands for in register 337, and the labels
            // come from resources.
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("wl"));
            tmp.Add(1, Res2Str("dehumi"));

            // recent_data[137] is the value the choice starts from, and 337 is the register it
            // belongs to. Every list handler here pairs them in the same way.
            SetupControllerListValue("DO18 출력", controller.recent_data[137], 337, true, tmp);
        }

        private void btnSetupRecordInOutControlTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 carries one decimal, going by the "-5.1 (raw -51)" rule. An entry of 25.5 ℃
            // lies within -50 to 100 and stands for raw 255.
            ParameterSetupControllerValue(controller, "제어온도 레코드 상한", txtSetupRecordInOutControlTemperUpperLimit.Text, "℃", 334, 10, "범위:-50.0~100.0℃", -50, 100);
        }

        private void btnSetupRecordInOutControlTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Each lower limit sits one register below its upper limit: 333 and 334 for
            // temperature, 335 and 336 for humidity.
            ParameterSetupControllerValue(controller, "제어온도 레코드 하한", txtSetupRecordInOutControlTemperLowerLimit.Text, "℃", 333, 10, "범위:-50.0~100.0℃", -50, 100);
        }

        private void btnSetupRecordInOutControlHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "제어습도 레코드 상한", txtSetupRecordInOutControlHumiUpperLimit.Text, "%", 336, 10, "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupRecordInOutControlHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "제어습도 레코드 하한", txtSetupRecordInOutControlHumiLowerLimit.Text, "%", 335, 10, "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupDP1UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // These DP record limits (365 to 368) reach 35.0. They are not among the one-byte
            // registers 400 to 407, whose ceiling is 12.7.
            ParameterSetupControllerValue(controller, "차압1 레코드 상한", txtSetupDP1UpperLimit.Text, "mmH₂O", 366, 10, "범위:-1.0~35.0mmH₂O", -1, 35);
        }

        private void btnSetupDP1LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압1 레코드 하한", txtSetupDP1LowerLimit.Text, "mmH₂O", 365, 10, "범위:-1.0~35.0mmH₂O", -1, 35);
        }

        private void btnSetupDP2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 레코드 상한", txtSetupDP2UpperLimit.Text, "mmH₂O", 368, 10, "범위:-1.0~35.0mmH₂O", -1, 35);
        }

        private void btnSetupDP2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 레코드 하한", txtSetupDP2LowerLimit.Text, "mmH₂O", 367, 10, "범위:-1.0~35.0mmH₂O", -1, 35);
        }

        private void btnSetupSensorCalControlTemper_Click(object sender, RoutedEventArgs e)
        {
            // Sensor offsets are scale 10 and accept -20.0 to 20.0 in the sensor's own unit. The
            // handlers below keep those bounds.
            ParameterSetupControllerValue(controller, "온도센서 보정", txtSetupSensorCalControlTemper.Text, "℃", 312, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalControlHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "습도센서 보정", txtSetupSensorCalControlHumi.Text, "%", 313, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalMonitor1Temper_Click(object sender, RoutedEventArgs e)
        {
            // The monitor offsets alternate temperature and humidity over 356 to 359.
            ParameterSetupControllerValue(controller, "감시1온도 센서 보정", txtSetupSensorCalMonitor1Temper.Text, "℃", 356, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalMonitor1Humi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시1습도 센서 보정", txtSetupSensorCalMonitor1Humi.Text, "%", 357, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalMonitor2Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시2온도 센서 보정", txtSetupSensorCalMonitor2Temper.Text, "℃", 358, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalMonitor2Humi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "감시2습도 센서 보정", txtSetupSensorCalMonitor2Humi.Text, "%", 359, 10, "범위:-20.0~20.0%", -20, 20);
        }

        private void btnSetupSensorCalDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "토출온도센서 보정", txtSetupSensorCalDischargeTemper.Text, "℃", 369, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalDP1_Click(object sender, RoutedEventArgs e)
        {
            // The DP offsets are 371 and 372, in mmH₂O with the same ±20.0 bounds.
            ParameterSetupControllerValue(controller, "차압1 센서 보정", txtSetupSensorCalDP1.Text, "mmH₂O", 371, 10, "범위:-20.0~20.0mmH₂O", -20, 20);
        }

        private void btnSetupSensorCalDP2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2 센서 보정", txtSetupSensorCalDP2.Text, "mmH₂O", 372, 10, "범위:-20.0~20.0mmH₂O", -20, 20);
        }

        private void btnSetupSensorUseMonitor1_Click(object sender, RoutedEventArgs e)
        {
            // Each sensor-use handler builds its own copy of this two-entry list, with 0 for
            // unused and 1 for used. The register value selects the entry.
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("감시1센서 사용유무", controller.recent_data[153], 353, true, tmp);
        }

        private void btnSetupSensorUseMonitor2_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("감시2센서 사용유무", controller.recent_data[154], 354, true, tmp);
        }

        private void btnSetupSensorUseDischage_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            // The use flags are spread over 349 (discharge), 351/352 (DP) and 353/354 (monitors),
            // each read back from recent_data at the address minus 200.
            SetupControllerListValue("토출센서 사용유무", controller.recent_data[149], 349, true, tmp);
        }

        private void btnSetupSensorUseDP1_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("차압1센서 사용유무", controller.recent_data[151], 351, true, tmp);
        }

        private void btnSetupSensorUseDP2_Click(object sender, RoutedEventArgs e)
        {
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, Res2Str("used"));

            SetupControllerListValue("차압2센서 사용유무", controller.recent_data[152], 352, true, tmp);
        }
        #endregion

        #region Setup Events (discharge, AO)
        private void btnSetupDischargeCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            // Raw 0 is the unused marker. At scale 10 it is one step below the 0.1 minimum (raw
            // 1), so it cannot clash with a real setting. The last argument is true when
            // recent_data[187] already reads 0.
            SetupControllerValue_SingleMatchedValue("콤프 정지온도", txtSetupDischargeCompStopTemper.Text, "℃", 387, 10, "범위:0.1~150.0℃", 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[187] == 0);
        }

        private void btnSetupDischargeInjectionOutputTemper_Click(object sender, RoutedEventArgs e)
        {
            // Injection output temperature offers no unused choice, so its minimum of 0.1 is the
            // lowest value it can take.
            ParameterSetupControllerValue(controller, "인젝션 출력온도", txtSetupDischargeInjectionOutputTemper.Text, "℃", 388, 10, "범위:0.1~150.0℃", 0.1, 150);
        }

        private void btnSetupDischargeInjectionStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "인젝션 정지편차", txtSetupDischargeInjectionStopDeviation.Text, "℃", 389, 10, "범위:0.1~10.0℃", 0.1, 10);
        }

        private void btnSetupDischargeInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0, 1 and 2 are the register values. Only 0 stands for unused.
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            tmp.Add(0, Res2Str("unused"));
            tmp.Add(1, "시간");
            tmp.Add(2, Res2Str("temper"));

            SetupControllerListValue("인젝션 출력설정", controller.recent_data[190], 390, true, tmp);
        }

        private void btnSetupDischargeDelayTime_Click(object sender, RoutedEventArgs e)
        {
            // The delay is in whole seconds (scale 1), and raw 0 for unused is one below the
            // 1-second minimum.
            SetupControllerValue_SingleMatchedValue("인젝션 지연", txtSetupDischargeDelayTime.Text, Res2Str("sec"), 391, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// The ten AO function codes, in the order GetAOType names them.
        /// </summary>
        private XProtocol.SetupWindows.ListValueItems GetAOTypeList()
        {
            // The keys run 0 to 9, the same numbers passed to GetAOType. A register value k
            // therefore shows GetAOType(k).
            var tmp = new XProtocol.SetupWindows.ListValueItems();
            for (int i = 0; i < 10; i++)
                tmp.Add(i, GetAOType(i));
            return tmp;
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            // Each AO handler asks for a fresh list. AO1 to AO4 are registers 325 to 328, read
            // back from recent_data[125] to [128].
            SetupControllerListValue("AO1 출력설정", controller.recent_data[125], 325, true, GetAOTypeList());
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerListValue("AO2 출력설정", controller.recent_data[126], 326, true, GetAOTypeList());
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerListValue("AO3 출력설정", controller.recent_data[127], 327, true, GetAOTypeList());
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerListValue("AO4 출력설정", controller.recent_data[128], 328, true, GetAOTypeList());
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections are whole percent (scale 1), -20 to 20. AO1 to AO4 are registers 329
            // to 332.
            ParameterSetupControllerValue(controller, "AO1 출력보정", txtSetupAO1Cal.Text, "%", 329, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO2 출력보정", txtSetupAO2Cal.Text, "%", 330, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO3 출력보정", txtSetupAO3Cal.Text, "%", 331, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "AO4 출력보정", txtSetupAO4Cal.Text, "%", 332, 1, "범위:-20~20%", -20, 20);
        }
        #endregion

        #region Setup Events (warning parameters)
        private void btnSetupWarnSF_Click(object sender, RoutedEventArgs e)
        {
            // Input detection times are whole seconds, 1 to 250. Raw 0 is unused, and the flag
            // compares recent_data at the address minus 200 (here [94]) with 0.
            SetupControllerValue_SingleMatchedValue("S/F 입력감지시간", txtSetupWarnSF.Text, Res2Str("sec"), 294, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupWarnRF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("R/F 입력감지시간", txtSetupWarnRF.Text, Res2Str("sec"), 295, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("Comp 입력감지시간", txtSetupWarnComp.Text, Res2Str("sec"), 296, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP 입력감지시간", txtSetupWarnLP.Text, Res2Str("sec"), 297, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP 입력감지시간", txtSetupWarnHP.Text, Res2Str("sec"), 298, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT 입력감지시간", txtSetupWarnINT.Text, Res2Str("sec"), 299, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 입력감지시간", txtSetupWarnRP.Text, Res2Str("sec"), 300, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupWarnHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("난방 입력감지시간", txtSetupWarnHeating.Text, Res2Str("sec"), 301, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("가습 입력감지시간", txtSetupWarnHumi.Text, Res2Str("sec"), 302, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnHaron_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("하론 입력감지시간", txtSetupWarnHaron.Text, Res2Str("sec"), 303, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote is register 306, so the recent_data index here is 106, not 104.
            SetupControllerValue_SingleMatchedValue("리모트 입력감지시간", txtSetupWarnRemote.Text, Res2Str("sec"), 306, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupWarnWaterLeakage_Click(object sender, RoutedEventArgs e)
        {
            // Read at 307 like the input detection times above: whole seconds, 0 = unused.
            SetupControllerValue_SingleMatchedValue("누수 입력감지시간", txtSetupWarnWaterLeakage.Text, Res2Str("sec"), 307, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Raw -201 is -20.1 ℃, one tenth below the -20.0 minimum, so it marks unused without
            // overlapping a real limit. Low is 255 and high is 254.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃", 255, 10, "범위:-20.0~90.0℃", -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃", 254, 10, "범위:-20.0~90.0℃", -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            // For humidity the unused marker is raw -1 (-0.1 %), just under the 0.0 minimum. Low
            // is 257 and high is 256.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumi.Text, "%", 257, 10, "범위:0.0~100.0%", 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumi.Text, "%", 256, 10, "범위:0.0~100.0%", 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // This is a count, scale 1, from 1 to 20 times, with 0 for unused.
            SetupControllerValue_SingleMatchedValue("LP 불안정", txtSetupWarnLPUnstable.Text, "회", 373, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnSetupWarnDP1UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The (sbyte) cast keeps only the low byte. The check therefore matches raw -51 (-5.1
            // mmH₂O, just below -5.0) whether the high byte reads 0x00 or 0xFF. A register read as
            // 0x00CD gives (sbyte)0xCD = -51.
            SetupControllerValue_SingleMatchedValue("차압1 상한경보", txtSetupWarnDP1UpperLimit.Text, "mmH₂O", 404, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[204] == -51);
        }

        private void btnSetupWarnDP1LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("차압1 하한경보", txtSetupWarnDP1LowerLimit.Text, "mmH₂O", 405, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[205] == -51);
        }

        private void btnSetupWarnDP1Deviation_Click(object sender, RoutedEventArgs e)
        {
            // 360 and 361 keep the sibling's 16-bit range and its "unused" value -11 (-1.1).
            SetupControllerValue_SingleMatchedValue("차압1 편차경보", txtSetupWarnDP1Deviation.Text, "mmH₂O", 360, 10, "범위:-1.0~35.0mmH₂O", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[160] == -11);
        }

        private void btnSetupWarnDP2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // DP2 uses 406 and 407, after DP1's 404 and 405, with the same byte cast and marker.
            SetupControllerValue_SingleMatchedValue("차압2 상한경보", txtSetupWarnDP2UpperLimit.Text, "mmH₂O", 406, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[206] == -51);
        }

        private void btnSetupWarnDP2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("차압2 하한경보", txtSetupWarnDP2LowerLimit.Text, "mmH₂O", 407, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[207] == -51);
        }

        private void btnSetupWarnDP2Deviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviation alarms are full 16-bit values, so no byte cast is needed. Their unused
            // marker -11 lies just below -1.0.
            SetupControllerValue_SingleMatchedValue("차압2 편차경보", txtSetupWarnDP2Deviation.Text, "mmH₂O", 361, 10, "범위:-1.0~35.0mmH₂O", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[161] == -11);
        }
        #endregion

        #region Setup Events (DP devices, clock)
        private void btnSetupDP1_Click(object sender, RoutedEventArgs e)
        {
            // The DP1 setpoint (400) uses the same one-byte reading and -51 marker as the alarms.
            SetupControllerValue_SingleMatchedValue("차압1 설정", txtSetupDP1.Text, "mmH₂O", 400, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[200] == -51);
        }

        private void btnSetupDP1Dev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation has no unused choice, and its minimum is 0.1 rather than -5.0.
            ParameterSetupControllerValue(controller, "차압1편차", txtSetupDP1Dev.Text, "mmH₂O", 401, 10, "범위:0.1~12.7mmH₂O", 0.1, 12.7);
        }

        private void btnSetupDP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("차압2 설정", txtSetupDP2.Text, "mmH₂O", 402, 10, "범위:-5.0~12.7mmH₂O", -5, 12.7, true, -51, Res2Str("unused"), (sbyte)controller.recent_data[202] == -51);
        }

        private void btnSetupDP2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, "차압2편차", txtSetupDP2Dev.Text, "mmH₂O", 403, 10, "범위:0.1~12.7mmH₂O", 0.1, 12.7);
        }

        private void btnControllerClock_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is built or sent unless the user answers Yes.
            if (MessageBox.Show("현재 PC 시간으로 설정하시겠습니까?", Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            // Hour, minute, second, day, month, year - 2000 (registers 200 to 205, as UpdateUI
            // reads them) and the weekday, Sunday = 1 (206): one write of 7 registers, 14 bytes.
            DateTime now = DateTime.Now;
            // DayOfWeek counts from Sunday = 0, so the +1 sends Saturday (6) as 7. For years 2000
            // to 2099, Year - 2000 leaves the last two digits.
            ushort[] values = new ushort[] { (ushort)now.Hour, (ushort)now.Minute, (ushort)now.Second,
                (ushort)now.Day, (ushort)now.Month, (ushort)(now.Year - 2000), (ushort)((int)now.DayOfWeek + 1) };

            // The frame is 7 header bytes, then two bytes per register, then two CRC bytes: 7 + 14
            // + 2 = 23.
            byte[] data = new byte[7 + values.Length * 2 + 2];
            data[0] = controller.ID;
            // 0x10 is the Modbus function Write Multiple Registers. data[0] addresses the frame to
            // this controller.
            data[1] = 0x10;
            data[2] = 0x00;
            // 0x00 0xC8 is start address 200, high byte first.
            data[3] = 0xC8;
            data[4] = 0x00;
            // Register count 7 is sent in two bytes, then byte count 14 in one. values.Length must
            // stay under 128 for these byte casts to hold.
            data[5] = (byte)values.Length;
            data[6] = (byte)(values.Length * 2);

            int index = 7;
            byte[] bytes;
            foreach (ushort value in values)
            {
                // High byte first, as Modbus registers expect.
                bytes = BitConverter.GetBytes(value);
                // BitConverter follows the machine's byte order. On little-endian Windows an hour
                // of 13 gives {0x0D, 0x00}, written here as 0x00, 0x0D.
                data[index++] = bytes[1];
                data[index++] = bytes[0];
            }

            // index is 21 at this point, so the CRC covers the header and data only, not the two
            // slots it then fills.
            ushort crc = Util.CRC.GetCRC16(data, index);
            bytes = BitConverter.GetBytes(crc);
            // After these two bytes, index is 23, equal to data.Length, the length passed on
            // below.
            data[index++] = bytes[1];
            data[index++] = bytes[0];

            // 200 matches the start address written into the frame header.
            SetCommandForController(data, data.Length, 200, "컨트롤러 시계를 PC 현재 시간으로 설정");
        }
        #endregion
    }
}
