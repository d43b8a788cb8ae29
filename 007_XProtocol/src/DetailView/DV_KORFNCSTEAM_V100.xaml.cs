/*
 * Backs a WPF detail view for one controller: it mirrors the latest raw readings into a model
 * declared in XAML and turns image and button clicks into writes of single setting words. The host
 * passes each received byte block to UpdateUI and calls InitializeUI to reset the model; both act
 * on the model that Init fetches from the "model" resource after InitializeComponent has built it.
 * Click handlers read the current raw value from controller.recent_data, whose index is the write
 * address minus 200 in every handler here that reads it, and hand address, scale, range and an
 * optional "unused" value to base-class or XProtocolManager helpers. Only the defrost handler
 * builds the word itself, flipping one bit of the status word at address 240 and keeping the other
 * bits.
 */
using System;
using System.Windows;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_KORFNCSTEAM_V100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources rather than created here, so UpdateUI, InitializeUI and
        /// the handlers all work on the same instance the view binds to.
        /// </summary>
        private Models.DV_KORFNCSTEAM_V100Model model;

        /// <summary>
        /// Leaves controller unassigned, so ControllerName is not set, and any click handler that
        /// checks for a null controller shows the invalid-controller error instead of writing.
        /// </summary>
        public DV_KORFNCSTEAM_V100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The controller is assigned before Init runs so that Init can copy its name into the
        /// model; swapping these two lines would leave ControllerName unset.
        /// </summary>
        public DV_KORFNCSTEAM_V100(Common.Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because the "model" resource only exists once the
        /// XAML has been loaded; before that the lookup returns null and every later model call
        /// would throw.
        /// </summary>
        private void Init()
        {
            model = Resources["model"] as Models.DV_KORFNCSTEAM_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Becomes true the first time an update arrives while the owner has NORMAL authority, and
        /// nothing here sets it back to false.
        /// </summary>
        bool bCheckUserAuth = false;
        public override void UpdateUI(byte[] data)
        {
            // The raw block is parsed by the model, which feeds the bound display fields; the
            // handlers below read raw values from controller.recent_data instead of this model.
            model.Update(data);

            if (bCheckUserAuth == false && OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                bCheckUserAuth = true;
            }
        }

        public override void InitializeUI()
        {
            // Resets the model's displayed values.
            model.Init();
        }

        #region Default 설정

        /// <summary>
        /// 강제 제상
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Every later step reads controller.recent_data, so a missing controller is reported
            // and the handler stops before any dialog or write.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Address 240 is written back with the whole status word, so bits other than the
            // defrost bit must be carried over from the current reading.
            ushort index = (ushort)240;



            // recent_data[40] is the current reading of the word at address 240, following the
            // address-minus-200 pattern used throughout this view.
            ushort state = (ushort)controller.recent_data[40];
            // 제상 상태 진입
            ushort curmask = 8192;
            // 8192 is bit 13 alone, so this test looks at that one bit and ignores the rest of the
            // word.
            bool curstate = (state & curmask) > 0;

            MessageBoxResult confirm;

            // 제상 상태 진입
            if (curstate == true)
                confirm = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                confirm = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the controller untouched; nothing has been written yet at this
            // point.
            if (confirm == MessageBoxResult.No)
                return;

            // From here on curstate holds the requested state, not the current one, and it drives
            // both the new word and the displayed message.
            curstate = !curstate;

            // Clears bit 13 and sets it again only for a start request. Example: state 1 with the
            // bit clear and the user confirms start gives (1 & ~8192) | 8192 = 8193; state 8193
            // with a confirmed stop gives 1, so bit 0 survives in both directions.
            ushort newstate = (ushort)(state & ~curmask);
            if (curstate == true)
                newstate |= curmask;

            Console.WriteLine((int)state);

            // Builds the text that goes to SetValueForController with the write, pairing the
            // defrost label with the run or stop label for the requested state.
            string displayMessage = string.Format("{0} : {1}", Res2Str("defrost"), curstate ? Res2Str("run") : Res2Str("stop"));

            // The last argument is 1 for a start request and 0 for a stop; together with 2 and the
            // message it goes to the base-class write, whose boolean result picks the dialog
            // shown.
            if (SetValueForController(index, newstate, displayMessage, 2, curstate ? (double)1 : (double)0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // On failure the message comes from the shared XProtocolManager instance rather
                // than from this view.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 운전/정지
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same status word and address 240 as the defrost handler, passing the
            // current raw reading so the helper can work from the existing word.
            SetupChangePowerValue(240, (ushort)controller.recent_data[40], 1);
        }

        /// <summary>
        /// 에어 압력 설정
        /// </summary>
        private void btnSetupAirPressure_Click(object sender, RoutedEventArgs e)
        {
            // These four pressure settings call XProtocolManager directly with the model's display
            // string and a scale of 10, while the rest of the view goes through base-class
            // helpers; unlike the other handlers they do not check controller for null first.
            string _Range = Range2Str("-1.0~50.0", "bar");
            XProtocolManager.Instance().ChangeControllerSetup(controller, "에어압력설정", model.Setting_AirPressure, "bar",
                (ushort)243, (double)10, _Range, -1, 50);
        }

        /// <summary>
        /// 에어 압력 편차
        /// </summary>
        private void btnSetupAirPressureDev_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("0.1~10.0", "bar");
            // Deviation settings accept 0.1 to 10 and use the same scale 10 as the pressure
            // settings above.
            XProtocolManager.Instance().ChangeControllerSetup(controller, "에어압력편차", model.Setting_AirPressureDev, "bar",
                (ushort)244, (double)10, _Range, (double)0.1, 10);
        }

        /// <summary>
        /// 탱크 압력 설정
        /// </summary>
        private void btnSetupTankPressure_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-1.0~50.0", "bar");
            XProtocolManager.Instance().ChangeControllerSetup(controller, "탱크압력설정", model.Setting_Tankpressure, "bar",
                (ushort)245, (double)10, _Range, -1, 50);
        }

        /// <summary>
        /// 탱크 압력 편차
        /// </summary>
        private void btnSetupTankPressureDev_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("0.1~10.0", "bar");
            XProtocolManager.Instance().ChangeControllerSetup(controller, "탱크압력편차", model.Setting_HeaterPressureDev, "bar",
                (ushort)246, (double)10, _Range, (double)0.1, 10);
        }

        /// <summary>
        /// 정전 후 복귀 시간
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // In the SingleMatchedValue handlers the arguments after the range are min and max,
            // true, a matched raw value (0 here), the "unused" label and whether the current raw
            // word equals that value.
            string _Range = Range2Str("1~250", Res2Str("sec"));
            // When controller is null, controller?.recent_data[48] == 0 compares null with 0 and
            // yields false, so the "unused" flag is false and no exception is raised.
            SetupControllerValue_SingleMatchedValue("정전복귀", model.Param_OutageRecovery, Res2Str("sec"),
                (ushort)248, 1, _Range, 1, 250, true, 0, Res2Str("unused"), controller?.recent_data[48] == 0);
        }

        /// <summary>
        /// 정지 지연 시간
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("정지지연", model.Param_StopDelay, Res2Str("sec"),
                (ushort)249, 1, _Range, 1, 250, true, 0, Res2Str("unused"), controller?.recent_data[49] == 0);
        }

        /// <summary>
        /// 새벽 제상 간격
        /// </summary>
        private void btnSetupDefrost_DefTime_Click(object sender, RoutedEventArgs e)
        {
            // This helper receives the clicked sender instead of a current-value string, unlike
            // the SingleMatchedValue handlers.
            string _Range = Range2Str("1~60", "분");
            ParameterSetupControllerValue(sender, "분", 250, 1, _Range, 1, 60);
        }

        /// <summary>
        /// 제상 후 에어 SOL 지연 시간
        /// </summary>
        private void btnSetupDefrost_AirSOLOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("제상 후 에어 SOL 지연시간", model.Defrost_AirSOLDelay, Res2Str("sec"),
                (ushort)251, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[51] == 0);
        }

        /// <summary>
        /// 에어 SOL 출력 시간
        /// </summary>
        private void btnSetupDefrost_Airsole_OutputTime_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어SOL 출력시간", model.Defrost_AirSOLOutput, Res2Str("sec"),
                (ushort)252, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[52] == 0);
        }

        /// <summary>
        /// 제상 후 재감시 지연 시간
        /// </summary>
        private void btnSetupDefrost_ReMonitoring_DelayTime_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~250", "분");
            SetupControllerValue_SingleMatchedValue("제상후재감시지연", model.Defrost_ReMonitoring_DelayTime, Res2Str("sec"),
                (ushort)253, 1, _Range, 1, 250, true, 0, Res2Str("unused"), controller?.recent_data[53] == 0);
        }

        /// <summary>
        /// Purge Sol. 운전 지연 시간
        /// </summary>
        private void btnSetupDefrost_PurgeSol_MonitoringTime_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~72", "시간");
            // Unit and range are hours, 1 to 72, with scale 1, so the entered number is written to
            // address 254 unchanged.
            SetupControllerValue_SingleMatchedValue("Purge 운전지연", model.Defrost_PurgeSol_MonitoringTime, "시간",
                (ushort)254, 1, _Range, 1, 72, true, 0, Res2Str("unused"), controller?.recent_data[54] == 0);
        }

        /// <summary>
        /// Purge Sol. 운전 시간
        /// </summary>
        private void btnSetupDefrost_PurgeSol_RunTime_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", "초");
            ParameterSetupControllerValue(sender, "초", 255, 1, _Range, 1, 600);
        }

        /// <summary>
        /// 스팀 히터 스텝 수
        /// </summary>
        private void btnSetupHeater_Step_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 1 to 3 with scale 1, the same range the output-mode list below offers for
            // its step choice.
            string _Range = Range2Str("1~3", "스텝");
            ParameterSetupControllerValue(sender, "스텝", 256, 1, _Range, 1, 3);
        }

        /// <summary>
        /// 스팀 히터 출력 모드
        /// </summary>
        private void btnSetupHeater_Output_Click(object sender, RoutedEventArgs e)
        {
            // The list maps raw 0 and raw 1 to the two output modes; the key is what gets written
            // to address 257.
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, "동시");
            listItem.Add(1, "스텝");
            // Without a controller the current value falls back to 0, so the list opens on the
            // first item instead of failing on a null read.
            SetupControllerListValue(sender, controller?.recent_data[57] ?? 0, 257, true, listItem);
        }

        /// <summary>
        /// 스팀 히터 지연시간
        /// </summary>
        private void btnSetupHeater_Delay_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            // The current-value text is built here instead of from the model: raw 30 gives "30"
            // followed by the seconds label, and with a null controller the null operand
            // concatenates as empty, leaving only the label.
            SetupControllerValue_SingleMatchedValue("히터지연", controller?.recent_data[58] + Res2Str("sec"), Res2Str("sec"),
                (ushort)258, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[58] == 0);
        }

        /// <summary>
        /// 스텝 간 지연시간
        /// </summary>
        private void btnSetupHeater_StepByStep_Delay_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            // Same raw-value-plus-unit text as the heater delay above, read from recent_data[59]
            // for address 259.
            SetupControllerValue_SingleMatchedValue("스텝간지연", controller?.recent_data[59] + Res2Str("sec"), Res2Str("sec"),
                (ushort)259, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[59] == 0);
        }

        /// <summary>
        /// 스팀 탱크 경보 온도 상한
        /// </summary>
        private void btnSetupSensor_SteamTank_HighTemp_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("0~170.0", Res2Str("℃"));
            // Scale 10 means tenths of a degree: 170.0 ℃ is sent as 1700. The matched value here
            // is -1 instead of 0, so the "unused" label is tied to that value.
            SetupControllerValue_SingleMatchedValue("스팀탱크 고온경보", model.Sensor_SteamTank_HighTemp_Warn, Res2Str("℃"),
                (ushort)280, 10, _Range, 1, 170, true, -1, Res2Str("unused"), controller?.recent_data[80] == -1);
        }

        /// <summary>
        /// 스팀 탱크 경보 온도 하한
        /// </summary>
        private void btnSetupSensor_SteamTank_LowTemp_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("0~170.0", Res2Str("℃"));
            // The model is bypassed and the raw word is scaled here: raw 250 formats as "25.0℃".
            // With no controller the product is null, and string.Format prints it as empty,
            // leaving only "℃".
            SetupControllerValue_SingleMatchedValue("스팀탱크 저온경보", string.Format("{0:F1}℃", controller?.recent_data[81] * 0.1), Res2Str("℃"),
                (ushort)281, 10, _Range, 1, 170, true, -1, Res2Str("unused"), controller?.recent_data[81] == -1);
        }

        /// <summary>
        /// 에어 경보 압력 상한
        /// </summary>
        private void btnSetupSensor_Air_HighPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-1.0~50.0", Res2Str("bar"));
            // The matched raw value is -11 rather than the -1 used for temperature, and the
            // "unused" check compares recent_data[84] with that same -11.
            SetupControllerValue_SingleMatchedValue("에어 고압경보", model.Sensor_Air_HighPressure_Warn, Res2Str("bar"),
                (ushort)284, 10, _Range, -1, 50, true, -11, Res2Str("unused"), controller?.recent_data[84] == -11);
        }

        /// <summary>
        /// 에어 경보 압력 하한
        /// </summary>
        private void btnSetupSensor_Air_LowPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-1.0~50.0", Res2Str("bar"));
            SetupControllerValue_SingleMatchedValue("에어 저압경보", model.Sensor_Air_LowPressure_Warn, Res2Str("bar"),
                (ushort)285, 10, _Range, -1, 50, true, -11, Res2Str("unused"), controller?.recent_data[85] == -11);
        }

        /// <summary>
        /// 탱크 경보 압력 상한
        /// </summary>
        private void btnSetupSensor_Tank_HighPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-1.0~50.0", Res2Str("bar"));
            // The tank high and low pressure alarms sit at 282 and 283, before the air alarms at
            // 284 and 285, although the tank handlers come after them in this file.
            SetupControllerValue_SingleMatchedValue("탱크 고압경보", model.Sensor_Tank_HighPressure_Warn, Res2Str("bar"),
                (ushort)282, 10, _Range, -1, 50, true, -11, Res2Str("unused"), controller?.recent_data[82] == -11);
        }

        /// <summary>
        /// 탱크 경보 압력 하한
        /// </summary>
        private void btnSetupSensor_Tank_LowPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-1.0~50.0", Res2Str("bar"));
            // Formats the raw word the same way as the low-temperature alarm: raw 35 shows as
            // "3.5bar".
            SetupControllerValue_SingleMatchedValue("탱크 저압경보", string.Format("{0:F1}bar", controller?.recent_data[83] * 0.1), Res2Str("bar"),
                (ushort)283, 10, _Range, -1, 50, true, -11, Res2Str("unused"), controller?.recent_data[83] == -11);

        }

        /// <summary>
        /// 스팀탱크 온도 편차
        /// </summary>
        private void btnSetupSensor_SteamTank_TempDev_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-10.0~10.0", "℃");
            // The three deviation settings at 268, 272 and 273 allow negative values from -10 to
            // 10, with scale 10.
            ParameterSetupControllerValue(sender, "℃", 268, 10, _Range, -10, 10);
        }

        /// <summary>
        /// 에어 압력 편차
        /// </summary>
        private void btnSetupSensor_Air_PressureDev_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-10.0~10.0", "bar");
            ParameterSetupControllerValue(sender, "bar", 272, 10, _Range, -10, 10);
        }

        /// <summary>
        /// 탱크 압력 편차
        /// </summary>
        private void btnSetupSensor_Tank_PressureDev_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("-10.0~10.0", "bar");
            ParameterSetupControllerValue(sender, "bar", 273, 10, _Range, -10, 10);
        }

        /// <summary>
        /// 스팀탱크 경보 상태 설정
        /// </summary>
        private void btnSetupSensor_SteamTank_TempWarn_Click(object sender, RoutedEventArgs e)
        {
            // The three alarm-state handlers share word 286 and differ only in mask: 1, 2 and 4
            // select bits 0, 1 and 2, so each handler owns its own bit. The mask is passed twice,
            // once to select the bit and once as the value for the set state.
            ushort index = 286;
            ushort mask = 1;
            SettingBitValue3(sender, index, mask, mask, "부져, 알람", "부져");
        }

        /// <summary>
        /// 에어 경보 상태 설정
        /// </summary>
        private void btnSetupSensor_Air_PressureWarn_Click(object sender, RoutedEventArgs e)
        {
            // Bit 1 of word 286; the helper is given the same two labels as the other two
            // alarm-state handlers.
            ushort index = 286;
            ushort mask = 2;
            SettingBitValue3(sender, index, mask, mask, "부져, 알람", "부져");
        }

        /// <summary>
        /// 탱크 경보 상태 설정
        /// </summary>
        private void btnSetupSensor_Tank_PressureWarn_Click(object sender, RoutedEventArgs e)
        {
            // Bit 2 of word 286, the last of the three bits used here.
            ushort index = 286;
            ushort mask = 4;
            SettingBitValue3(sender, index, mask, mask, "부져, 알람", "부져");
        }

        #endregion

        #region DI Input 설정

        /// <summary>
        /// 제상 입력
        /// </summary>
        private void btnSetupDI1Time_DefrostInput_Click(object sender, RoutedEventArgs e)
        {
            // The DI input delays occupy addresses 288 to 298, read back from recent_data[88] to
            // [98]; each accepts 1 to 600 seconds, and a raw value of 0 marks the input as unused.
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("제상입력", model.DI1Time_DefrostInput, Res2Str("sec"),
                (ushort)288, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[88] == 0);
        }

        /// <summary>
        /// 에어콤프 입력
        /// </summary>
        private void btnSetupDI2Time_AirComp_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어콤프", model.DI2Time_AirComp, Res2Str("sec"),
                (ushort)289, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[89] == 0);
        }

        /// <summary>
        /// 공급펌프 입력
        /// </summary>
        private void btnSetupDI3Time_SupplyPump_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("공급펌프", model.DI3Time_SupplyPump, Res2Str("sec"),
                (ushort)290, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[90] == 0);
        }

        /// <summary>
        /// 히터1 입력
        /// </summary>
        private void btnSetupDI4Time_HEAT1_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터1", model.DI4Time_HEAT1, Res2Str("sec"),
                (ushort)291, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[91] == 0);
        }

        /// <summary>
        /// 히터2 입력
        /// </summary>
        private void btnSetupDI5Time_HEAT2_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터2", model.DI5Time_HEAT2, Res2Str("sec"),
                (ushort)292, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[92] == 0);
        }

        /// <summary>
        /// 히터3 입력
        /// </summary>
        private void btnSetupDI6Time_HEAT3_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터3", model.DI6Time_HEAT3, Res2Str("sec"),
                (ushort)293, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[93] == 0);
        }

        /// <summary>
        /// 최저수위 입력
        /// </summary>
        private void btnSetupDI7Time_Lowest_WaterLevel_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("최저수위", model.DI7Time_Lowest_WaterLevel, Res2Str("sec"),
                (ushort)294, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[94] == 0);
        }

        /// <summary>
        /// 저수위 입력
        /// </summary>
        private void btnSetupDI8Time_Low_WaterLevel_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("저수위", model.DI8Time_Low_WaterLevel, Res2Str("sec"),
                (ushort)295, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[95] == 0);
        }

        /// <summary>
        /// 히터 비상 입력
        /// </summary>
        private void btnSetupDI9Time_HeaterEmergencyInput_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터비상", model.DI9Time_HeaterEmergencyInput, Res2Str("sec"),
                (ushort)296, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[96] == 0);
        }

        /// <summary>
        /// 히트 입력
        /// </summary>
        private void btnSetupDI10Time_HEATInput_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("난방입력", model.DI10Time_HEATInput, Res2Str("sec"),
                (ushort)297, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[97] == 0);
        }

        /// <summary>
        /// 리모트 정지 입력
        /// </summary>
        private void btnSetupDI11Time_RemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("리모트정지", model.DI11Time_RemoteStop, Res2Str("sec"),
                (ushort)298, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[98] == 0);
        }

        /// <summary>
        /// 에어 고압 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_AirHighPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delay settings continue at addresses 307 to 312 with the same 1 to 600
            // second range and the same 0-means-unused rule as the DI inputs; addresses 299 to 306
            // are not set from this view.
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어고압경보지연", model.DITime_AirHighPressureAlarm, Res2Str("sec"),
                (ushort)307, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[107] == 0);
        }

        /// <summary>
        /// 에어 저압 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_AirLowPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어저압경보지연", model.DITime_AirLowPressureAlarm, Res2Str("sec"),
                (ushort)308, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[108] == 0);
        }

        /// <summary>
        /// 탱크 고압 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_TankHighPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("탱크고압경보지연", model.DITime_TankHighPressureAlarm, Res2Str("sec"),
                (ushort)309, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[109] == 0);
        }

        /// <summary>
        /// 탱크 저압 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_TankLowPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("탱크저압경보지연", model.DITime_TankLowPressureAlarm, Res2Str("sec"),
                (ushort)310, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[110] == 0);
        }

        /// <summary>
        /// 스팀탱크 고온 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_SteamTankHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            // Address 311 is read back from recent_data[111], keeping the minus-200 pairing used
            // for every address here.
            SetupControllerValue_SingleMatchedValue("스팀고온경보지연", model.DITime_SteamTankHighTempAlarm, Res2Str("sec"),
                (ushort)311, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[111] == 0);
        }

        /// <summary>
        /// 스팀 탱크 저온 경보 지연 시간
        /// </summary>
        private void btnSetupDITime_SteamTankLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string _Range = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("스팀저온경보지연", model.DITime_SteamTankLowTempAlarm, Res2Str("sec"),
                (ushort)312, 1, _Range, 1, 600, true, 0, Res2Str("unused"), controller?.recent_data[112] == 0);
        }


        #endregion

    }
}
