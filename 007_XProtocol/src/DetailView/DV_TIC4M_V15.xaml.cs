/*
 * Shows a live detail view of one temperature controller and lets the user change its settings.
 * UpdateUI receives a raw register block and decodes the status, output, warning, setting and
 * run-time registers into LEDs, animations, HVAC border styles and text. It also computes two
 * remote-stop flags, and a one-second DispatcherTimer reads those flags to blink the matching
 * messages. The click and mouse-up handlers pass a register address, a scale, a range and the
 * current value from controller.recent_data to the base-class setup helpers. InitializeUI blanks
 * the LEDs and texts that UpdateUI fills.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using Util;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC4M_V15.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC4M_V15 : BaseDetailView
    {
        /// <summary>
        /// Written only by UpdateUI and read only by the timer tick, which blinks txtRemoteStop
        /// while this is true; the second flag drives txtRemoteStop2 the same way.
        /// </summary>
        private bool bRemoteStop = false;
        private bool bRemoteStop2 = false;
        private DispatcherTimer stopFlickerTimer = null; // 주기운전 모드 팬 깜박임 타이머
        private Style hvacOnStyle = null; // 난방/냉방 중일때 백색 외곽선
        private Style hvacOffStyle = null; // 난방/냉방 중아닐때 백색 외곽선 아님

        #region CONST
        #endregion

        #region Constructor Destructor
        /// <summary>
        /// Parameterless constructor: no controller is assigned, so the power and defrost handlers
        /// stop at their null check and show an error.
        /// </summary>
        public DV_TIC4M_V15()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the controller-name text before storing the controller. Init runs last, once the
        /// XAML elements exist.
        /// </summary>
        public DV_TIC4M_V15(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // 컨트롤러명 셋업
            UpdateTextBlock(txtDetailController, controllerName);
            // 컨트롤러 설정
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Both styles are looked up here and cached, because SetHVACStateCall only swaps in these
        /// references. If a resource key is missing, `as Style` yields null and that border gets a
        /// null Style.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // 팬 표시용 깜박임 타이머
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1); // 1초마다
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the UI thread once per second. While a flag is set, its message alternates
        /// between visible and hidden, giving one second on and one second off. When the flag
        /// clears, the message is forced hidden, whatever phase it was in.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                // 주기운전 모드 메시지를 켜고 끄고 계속 반복 한다.
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            } else
            {
                // 주기운전 모드 메시지 꺼진상태 유지
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop2)
            {
                // 주기운전 운전 모드 메시지를 켜고 끄고 계속 반복 한다.
                if (txtRemoteStop2.Visibility == Visibility.Visible)
                    txtRemoteStop2.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop2.Visibility = Visibility.Visible;
            }
            else
            {
                // 주기운전모드 메시지 꺼진상태 유지
                txtRemoteStop2.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region METHOD
        /// <summary>
        /// Delegate type that lets SetHVACStateCall be posted through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Queues the style change on the border's own dispatcher and returns without waiting, so
        /// the new style appears after UpdateUI has finished.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Returns early on a null or empty block. Registers are read by address through
        /// CalAddress: mGetConverterAddrToInt16/UInt16 give a whole register, and
        /// mGetConverterAddressPos gives a byte offset. At that offset, data[addr + 1] carries the
        /// bits the comments number 0–7, and data[addr] carries the higher bits.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            int addr16 = 0;
            int addr17 = 0;
            short value = 0;
            short value2 = 0;
            ushort uTemp = 0;
            String str = null;
            int addr = 0;

            //0x00F8 상태 감시(주기운전)
            addr16 = CalAddress.mGetConverterAddrToInt16(data, 248);
            // Remote stop is only evaluated when register 0xF8 equals 4; any other mode clears the
            // flag. Register 0xFA (250) then picks the polarity of bit 1 in register 0xD0.
            if (addr16 == 4)
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 250);
                // With polarity 0 the signal is active-low: bit 1 clear means stopped. Example: a
                // low byte of 0x00 sets bRemoteStop, and 0x02 clears it.
                if (value == 0)
                {
                    //0x00D0 1 FIELD 레지스터
                    //bit1(2) – 원격 신호 입력(정지)
                    addr = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addr + 1] & 2) > 0)
                        bRemoteStop = false;
                    else
                        bRemoteStop = true;
                }
                else
                {
                    //0x00D0 1 FIELD 레지스터
                    //bit1(2) – 원격 신호 입력(정지)
                    addr = CalAddress.mGetConverterAddressPos(208);
                    // Any nonzero polarity makes the signal active-high, so a set bit 1 means
                    // stopped.
                    if ((data[addr + 1] & 2) > 0)
                        bRemoteStop = true;
                    else
                        bRemoteStop = false;
                }
            }
            else
            {
                bRemoteStop = false;
            }

            //0x00F9 상태 감시(주기운전)
            addr17 = CalAddress.mGetConverterAddrToInt16(data, 249);
            // The second stop signal repeats the same logic using registers 0xF9 and 0xFB (251)
            // and bit 2 (mask 4) of 0xD0.
            if (addr17 == 4)
            {
                value2 = CalAddress.mGetConverterAddrToInt16(data, 251);
                if (value2 == 0)
                {
                    //0x00D0 1 FIELD 레지스터
                    //bit2(4) – 원격 신호 입력(정지2)
                    addr = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addr + 1] & 4) > 0)
                        bRemoteStop2 = false;
                    else
                        bRemoteStop2 = true;
                }
                else
                {
                    //0x00D0 1 FIELD 레지스터
                    //bit2(4) – 원격 신호 입력(정지2)
                    addr = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addr + 1] & 4) > 0)
                        bRemoteStop2 = true;
                    else
                        bRemoteStop2 = false;
                }
            }
            else
            {
                bRemoteStop2 = false;
            }

            /////////////////////////////////////////////////////////
            //0x00CF Output 레지스터 (접점)LED 구동 출력 상태
            addr = CalAddress.mGetConverterAddressPos(207);
            // Register 0xCF outputs: bit 0 fan, bit 1 compressor, bit 2 heating, bit 3 defrost.
            // Each LED tests its own mask against the same low byte.
            SetLEDForSystem(data[addr + 1], (byte)(0x01), imgOutputFan);              // 출력 팬
            SetLEDForSystem(data[addr + 1], (byte)(0x02), imgOutputComp);             // 출력 콤프
            SetLEDForSystem(data[addr + 1], (byte)(0x04), imgOutputHeating);          // 출력 난방
            SetLEDForSystem(data[addr + 1], (byte)(0x08), imgOutputDefrosting);       // 출력 제상
            // The Defrost animation runs when either the heating or the defrost output is on.
            // Example: a byte of 0x06 turns on Defrost and the compressor group, while Evaporator
            // stays off.
            if ((data[addr + 1] & 4) > 0 || (data[addr + 1] & 8) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // The compressor bit alone drives the four refrigeration-circuit animations, so they
            // always start and stop together.
            if ((data[addr + 1] & 2) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
                UpdateAnimation(ani, "SolenoidValve", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Pipe", false);
            }

            // The fan output bit drives the Evaporator animation.
            if ((data[addr + 1] & 1) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            //0x00D1 실내 온도
            value = CalAddress.mGetConverterAddrToInt16(data, 209);
            // Temperatures are signed tenths of a degree: 235 shows "23.5℃" and -12 shows "-1.2℃".
            // The same scaling is used for every ℃ register below.
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtKeyValue1, str);

            //////////////////////////////////////////////////////////
            //0x00E0 우측 LED 및 스위치 상태
            addr = CalAddress.mGetConverterAddressPos(224);
            // Register 0xE0: bit 0 is the power switch image and bit 1 is the forced-defrost
            // image, both taken from the low byte.
            SetImagePowerButton(imgPower, data[addr + 1], (byte)0x01);
            SetImageDefrostButton(imgForcedDefrost, data[addr + 1], (byte)0x02);
            // Cooling highlight follows bit 6 (64) of the low byte.
            if ((data[addr + 1] & 64) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            // Heating highlight reads bit 1 of the other byte, data[addr], not of the low byte.
            if ((data[addr] & 2) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            //0x00E1 Warning 레지스터(LED)
            addr = CalAddress.mGetConverterAddressPos(225);
            // Register 0xE1 warning bits 0–7 come from the low byte, one mask per LED.
            SetLEDForWarning(data[addr + 1], (byte)0x01, imgWarnFan);                 //bit0 – 팬 이상
            SetLEDForWarning(data[addr + 1], (byte)0x02, imgWarnComp);                //bit1 – 콤프 이상
            SetLEDForWarning(data[addr + 1], (byte)0x04, imgWarnHeater);              //bit2 – 히터 이상
            SetLEDForWarning(data[addr + 1], (byte)0x08, imgWarnDefrosting);          //bit3 – defrost 이상
            SetLEDForWarning(data[addr + 1], (byte)0x10, imgWarnIndoorTemperSensor);  //bit4 – 실내온도 이상
            SetLEDForWarning(data[addr + 1], (byte)0x20, imgWarnDefrostTemperSensor); //bit5 – defrost센서 이상
            SetLEDForWarning(data[addr + 1], (byte)0x40, imgWarnTemporaryTemperSensor);//bit6 – 임시센서 이상
            SetLEDForWarning(data[addr + 1], (byte)0x80, imgWarnHighTemperSensor);        //bit7 – 고온경보
            // The ninth warning, low-temperature alarm, is bit 0 of the higher byte data[addr].
            SetLEDForWarning(data[addr], (byte)0x01, imgWarnLowTemperSensor);          //bit8 – 저온경보
            ///////////////////////////////////////////////////////

            //0x00E4 설정온도
            value = CalAddress.mGetConverterAddrToInt16(data, 228);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemper, str);
            //0x00E5 냉방온도 편차
            value = CalAddress.mGetConverterAddrToInt16(data, 229);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, str);
            //0x00E6 난방온도 편차
            value = CalAddress.mGetConverterAddrToInt16(data, 230);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, str);
            //0x00E7 정전 후 재개제어시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // For most delay registers, 0 is shown as the localized "unused" text, and anything
            // else is shown as seconds. Example: 30 shows "30초".
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupOutageRecovery, str);
            //0x00E8 STOP 후 재개제어 시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupStopDelay, str);
            //0x00E9 냉방가동 지연
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 233);
            // The cooling-start delay has no unused case, so 0 is shown as "0초". Its setup handler
            // likewise offers no unused option.
            str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupCoolingDelay, str);
            //0x00EA 난방가동 지연
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupHeatingDelay, str);
            //0x00EB 콤프가동 지연
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupCompDelay, str);
            //0x00EC 콤프 알람 지연
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupCompAlarmDelay, str);
            //0x00ED 히터 알람 지연
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupHeaterAlarmDelay, str);
            //0x00EE 저온 경보 설정
            value = CalAddress.mGetConverterAddrToInt16(data, 238);
            // Alarm setpoints treat -501 and below as "unused". Since -500 is the lowest real
            // value, -500 shows as "-50.0℃".
            if (value <= -501)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupLowTemperAlarm, str);
            //0x00EF 고온 경보 설정
            value = CalAddress.mGetConverterAddrToInt16(data, 239);
            if (value <= -501)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupHighTemperAlarm, str);
            //0x00F0 제상방식
            value = CalAddress.mGetConverterAddrToInt16(data, 240);
            // Defrost type codes 0, 1 and 2 match the list built in btnSetupDefrostType_Click. Any
            // other code shows "Unknown".
            if (value == 0)
                str = "OFF";
            else if (value == 1)
                str = Res2Str("heater");
            else if (value == 2)
                str = Res2Str("natural");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupDefrostType, str);
            //0x00F1 제상주기
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 241);
            // Defrost cycle is shown in hours and defrost time in minutes, both as plain unsigned
            // values.
            str = string.Format("{0}시간", uTemp);
            UpdateTextBlock(txtSetupDefrostCycle, str);
            //0x00F2 제상시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 242);
            str = string.Format("{0}분", uTemp);
            UpdateTextBlock(txtSetupDefrostTime, str);
            //0x00F3 제상 후 바람장애 딜레이
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, str);
            //0x00F4 제상 후 냉방장애 딜레이
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}초", uTemp);
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, str);
            //0x00F5 제상 후 고온경보
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 245);
            // Unlike the neighbouring delays, this value is shown in minutes, with 0 again meaning
            // unused.
            if (uTemp == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}분", uTemp);
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, str);
            //0x00F6 주기 운전시 팬 운전
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 246);
            // Registers 0xF6 and 0xF7 do not fill a setup field. They relabel the heating and
            // defrost output captions: a value of 0 keeps the heating/defrost caption, and a
            // nonzero value switches to the defrost or alarm text.
            UpdateTextBlock(txtOutputHeating, (uTemp == 0 ? "난방" : Res2Str("defrost")));
            //0x00F7 주기 운전시 저전압 알람
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtOutputDefrosting, (uTemp == 0 ? "제상" : "알람"));

            //0x00FF 보정1
            value = CalAddress.mGetConverterAddrToInt16(data, 255);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupSensorCal1, str);
            //0x0102 온도 Max
            value = CalAddress.mGetConverterAddrToInt16(data, 258);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemperMax, str);
            //0x0103 온도 Min
            value = CalAddress.mGetConverterAddrToInt16(data, 259);
            str = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemperMin, str);
            //0x0104 팬 방식
            value = CalAddress.mGetConverterAddrToInt16(data, 260);
            // Fan mode codes 0 and 1 match the list in btnSetupFanType_Click. Any other code shows
            // "Unknown".
            if (value == 0)
                str = "항시";
            else if (value == 1)
                str = Res2Str("auto");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupFanType, str);

            //0x0105 팬 누적 운전 시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 261);
            str = string.Format("{0}시간", uTemp);
            UpdateTextBlock(txtFanAccumTime, str);
            //0x0106 팬 콤프 누적 운전 시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 262);
            str = string.Format("{0}시간", uTemp);
            UpdateTextBlock(txtCompAccumTime, str);
            //0x0107 히터 누적 운전 시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 263);
            str = string.Format("{0}시간", uTemp);
            UpdateTextBlock(txtHeaterAccumTime, str);
            //0x0108 예약 누적 운전 시간
            uTemp = CalAddress.mGetConverterAddrToUInt16(data, 264);
            str = string.Format("{0}시간", uTemp);
            UpdateTextBlock(txtReservedAccumTime, str);
        }

        /// <summary>
        /// In these handlers, the recent_data index equals the register address minus 200. So [59]
        /// is the Min register 0x103 and [58] is the Max register 0x102. Example: stored values of
        /// -300 and 300 give the range "-30.0~30.0℃". Scale 10 matches the tenths encoding.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String addStr = string.Format("범위:{0:F1}~{1:F1}℃", controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1);
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)0x0000E4, 10, addStr, controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Both deviations use a fixed 0.1–9.9 ℃ range with scale 10, written to 0xE5 and 0xE6
            // respectively.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (ushort)0x0000E5, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (ushort)0x0000E6, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Passes sentinel 0 with the "unused" label, and a flag saying whether the last-read
            // value for 0xE7 (recent_data[31]) is already that sentinel. This mirrors how UpdateUI
            // shows 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), (ushort)0x0000E7, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[31] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)0x0000E8, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Plain numeric setup with no unused option, consistent with UpdateUI showing 0 as
            // "0초" for this register.
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)0x0000E9, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (ushort)0x0000EA, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[34] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (ushort)0x0000EB, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[35] == 0));
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프알람지연", txtSetupCompAlarmDelay.Text, Res2Str("sec"), (ushort)0x0000EC, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[36] == 0));
        }

        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("히터알람지연", txtSetupHeaterAlarmDelay.Text, Res2Str("sec"), (ushort)0x0000ED, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[37] == 0));
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Here the sentinel is -501, matching UpdateUI's "<= -501 is unused" rule. The
            // selectable range is -50 to 50 ℃ at scale 10. The current-value check compares
            // recent_data[38] with -501 exactly.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperAlarm.Text, "℃", (ushort)0x0000EE, 10, "범위:-50.0~50.0℃", -50, 50, true, -501, Res2Str("unused"), (controller.recent_data[38] == -501));
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlarm.Text, "℃", (ushort)0x0000EF, 10, "범위:-50.0~50.0℃", -50, 50, true, -501, Res2Str("unused"), (controller.recent_data[39] == -501));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The item keys are the raw codes written to 0xF0. recent_data[40] supplies the
            // current selection.
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[40], (ushort)0x0000F0, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle and time are whole units at scale 1, limited to 1–24 hours and 1–60
            // minutes.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)0x0000F1, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)0x0000F2, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDefrostAndAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAndAirBlowDelay.Text, Res2Str("sec"), (ushort)0x0000F3, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[43] == 0));
        }

        private void btnSetupDefrostAndCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAndCoolingDelay.Text, Res2Str("sec"), (ushort)0x0000F4, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[44] == 0));
        }

        private void btnSetupDefrostAndHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Same unused-sentinel pattern as the other delays, but measured in minutes (1–60),
            // matching the display of 0xF5.
            SetupControllerValue_SingleMatchedValue("제상 후 고온경보", txtSetupDefrostAndHighTemperAlarm.Text, Res2Str("minute"), (ushort)0x0000F5, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[45] == 0));
        }


        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            // The two fan-mode codes are written to 0x104, with the current value taken from
            // recent_data[60].
            ListValueItems items = new ListValueItems();
            items.Add(0, "항시");
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue("팬 방식", controller.recent_data[60], (ushort)0x000104, true, items);
        }

        /// <summary>
        /// 전원제어
        /// </summary>                
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 컨트롤러 설정
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends register 0xE0 along with its last-read value (recent_data[24]) and mask 0x01,
            // so only the power bit's state is at issue. The forced-defrost handler below uses the
            // same register with mask 0x02.
            SetupChangePowerValue((ushort)0x000E0, (ushort)controller.recent_data[24], (ushort)0x01);
        }

        /// <summary>
        /// 강제제상
        /// </summary>                
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 컨트롤러 설정
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue((ushort)0x000E0, (ushort)controller.recent_data[24], 0x02);
        }

        public override void InitializeUI()
        {
            // Resets the LEDs and texts that UpdateUI fills. The output LEDs keep their masks but
            // get value 0, so no output bit is set.
            SetLEDForSystem(0, (byte)(0x01), imgOutputFan);              // 출력 팬
            SetLEDForSystem(0, (byte)(0x02), imgOutputComp);             // 출력 콤프
            SetLEDForSystem(0, (byte)(0x04), imgOutputHeating);          // 출력 난방
            SetLEDForSystem(0, (byte)(0x08), imgOutputDefrosting);       // 출력 제상

            UpdateTextBlock(txtKeyValue1, "");

            // The switch images and warning LEDs get both value 0 and mask 0. The warnings are
            // reset through SetLEDForSystem rather than SetLEDForWarning.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnDefrosting);
            SetLEDForSystem(0, 0, imgWarnIndoorTemperSensor);
            SetLEDForSystem(0, 0, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0, 0, imgWarnTemporaryTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemperSensor);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompAlarmDelay, "");
            UpdateTextBlock(txtSetupHeaterAlarmDelay, "");
            UpdateTextBlock(txtSetupLowTemperAlarm, "");
            UpdateTextBlock(txtSetupHighTemperAlarm, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, "");
            UpdateTextBlock(txtSetupFanType, "");
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeaterAccumTime, "");
            UpdateTextBlock(txtReservedAccumTime, "");
        }

        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            // These three handlers use the overload that takes the sender in place of a title and
            // current text. All three write signed tenths (scale 10): sensor correction to 0xFF
            // within ±9.9 ℃, and Max/Min to 0x102/0x103 within ±50 ℃.
            ParameterSetupControllerValue(sender, "℃", (ushort)0x0000FF, 10, Res2Str("range") + ":-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x000102, 10, Res2Str("range") + ":-50.0~50.0℃", -50, 50);
        }

        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x000103, 10, Res2Str("range") + ":-50.0~50.0℃", -50, 50);
        }
        #endregion
    }
}
