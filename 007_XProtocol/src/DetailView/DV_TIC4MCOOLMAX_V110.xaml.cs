/*
 * Shows the live state and settings of one controller in a WPF detail view and sends setting
 * changes back to it. UpdateUI decodes each received byte array: it works out two remote-stop
 * flags, lights output, input and warning indicators, drives named animations and turns each
 * setting register into display text. A one-second DispatcherTimer reads those flags and blinks
 * the remote-stop labels. Click handlers read the controller's recent_data and pass a register
 * address, scale and range to base-class setup dialogs. Every address they write is one UpdateUI
 * reads, and in each handler the recent_data index is that address minus 200. InitializeUI blanks
 * the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Common;
using Facilities;
using Util;
using XLanguage;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_TIC4MCOOLMAX_V110 : BaseDetailView
    {
        /// <summary>
        /// Remote-stop state for the first and second input. UpdateUI writes these flags on every
        /// update, and stopFlickerTimer_Tick reads them to decide whether txtRemoteStop or
        /// txtRemoteStop2 blinks or stays hidden.
        /// </summary>
        bool bRemoteStop = false;
        bool bRemoteStop2 = false;

       // 원격정지 점멸을 위한 타이머 선언
        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Set only when the controller's ProtocolKey equals "TIC4MV130001". It selects the
        /// temperature alarm sentinel (-401 or -501) and the allowed range (-40.0 to 150.0 or -50.0
        /// to 50.0) in both UpdateUI and the click handlers, so those places must stay in step.
        /// </summary>
        bool isV13 = false;

        #region 제어기 아이디 및 값 읽어오기

        /// <summary>
        /// Styles are looked up once in Init from this view's resources and reused by
        /// SetHVACStateCall. If a key were missing, the "as" cast would leave null and the border
        /// would get no style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Builds the view without taking a controller; Init still runs and reads the controller
        /// field.
        /// </summary>
        public DV_TIC4MCOOLMAX_V110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the name first, then stores the controller before Init. Init reads
        /// controller.ProtocolKey, so this order is required.
        /// </summary>
        public DV_TIC4MCOOLMAX_V110(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Sets the version flag, caches the two HVAC styles and starts the blink timer. It also
        /// ties the timer to the view's lifetime: the timer stops on Unloaded and starts again on
        /// Loaded.
        /// </summary>
        private void Init()
        {
            if (controller.ProtocolKey.Equals("TIC4MV130001"))
                isV13 = true;

            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // Each tick toggles visibility once, so an active remote-stop label shows for one
            // second and hides for one second.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer starts here and again on each Loaded event. Starting a DispatcherTimer
            // that is already running keeps it running.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread at each tick. For each input, an active flag flips the
        /// label between Visible and Hidden. An inactive flag forces Hidden, so a label never stays
        /// lit after its stop clears.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop2)
            {
                if (txtRemoteStop2.Visibility == Visibility.Visible)
                    txtRemoteStop2.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop2.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop2.Visibility = Visibility.Hidden;
            }
        }

        #region 콜백 처리

        /// <summary>
        /// Delegate type used by SetHVACState to queue SetHVACStateCall on the border's dispatcher.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Hands the style change to the border's Dispatcher with BeginInvoke, so a caller on any
        /// thread can use it without touching the element directly. The call is queued and returns
        /// before the style is applied.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Applies the ON style when the state is true and the OFF style otherwise. It must run on
        /// the border's dispatcher thread, which SetHVACState ensures.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #endregion

        #endregion

        /// <summary>
        /// Decodes one controller data block into the whole view. A null or empty array is ignored
        /// and the screen keeps its last values. Any other array must reach every address read
        /// below, up to 270, because indexes are not checked here. Values come through CalAddress,
        /// either as 16-bit values by address or as a byte position. Temperatures are tenths of a
        /// degree, and most timing values of 0 are shown as the "unused" text.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;

            if (data.Length == 0) return;

            int op1 = 0;
            int op2 = 0;

            Int16 val16;
            UInt16 uval16;

            string sValue;

            int addrpos = 0;

            // RemoteStop 집중-원격설정 시작번지,  HVAC 외부입력 시작번지        
            op1 = CalAddress.mGetConverterAddrToInt16(data, 248);
            if (op1 == 4)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 250);
                if (val16 == 0)
                {
                    addrpos = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addrpos + 1] & 0x2) > 0)
                        bRemoteStop = false;
                    else
                        bRemoteStop = true;
                }
                else
                {
                    addrpos = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addrpos + 1] & 0x2) > 0)
                        bRemoteStop = true;
                    else
                        bRemoteStop = false;
                }
            }
            else
            {
                bRemoteStop = false;
            }

            // Same rule for the second input. The mode comes from 249 and the polarity from 251,
            // and the bit tested is 0x4 of the same byte at position(208)+1.
            op2 = CalAddress.mGetConverterAddrToInt16(data, 249);
            if (op2 == 4)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 251);
                if (val16 == 0)
                {
                    addrpos = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addrpos + 1] & 0x4) > 0)
                        bRemoteStop2 = false;
                    else
                        bRemoteStop2 = true;
                }
                else
                {
                    addrpos = CalAddress.mGetConverterAddressPos(208);
                    if ((data[addrpos + 1] & 0x4) > 0)
                        bRemoteStop2 = true;
                    else
                        bRemoteStop2 = false;
                }
            }
            else
            {
                bRemoteStop2 = false;
            }

            #region 출력 LED

            // The byte at position(207)+1 holds the output bits. The four LEDs and all animations
            // below are driven by the same byte.
            addrpos = CalAddress.mGetConverterAddressPos(207);

            // 출력 LED
            SetLEDForSystem(data[addrpos + 1], (int)BIT_VALUE.BIT_1, imgOutputFan);
            SetLEDForSystem(data[addrpos + 1], (int)BIT_VALUE.BIT_2, imgOutputComp);
            SetLEDForSystem(data[addrpos + 1], (int)BIT_VALUE.BIT_3, imgOutputHeating);
            SetLEDForSystem(data[addrpos + 1], (int)BIT_VALUE.BIT_4, imgOutputDefrosting);

            // 제상 애니메이션
            if ((data[addrpos + 1] & 0x4) > 0 || (data[addrpos + 1] & 0x8) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // 압축기 애니메이션
            if ((data[addrpos + 1] & 0x2) > 0)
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

            // 증발기 애니메이션
            if ((data[addrpos + 1] & 0x1) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            #endregion

            // Here addrpos holds the value read at 209, not a byte position. It is shown in tenths
            // of a degree, so 235 becomes "23.5℃" and -52 becomes "-5.2℃".
            addrpos = CalAddress.mGetConverterAddrToInt16(data, 209);

            sValue = string.Format("{0:F1}℃", addrpos * 0.1);
            UpdateTextBlock(txtKeyValue1, sValue);


            #region 입력 LED

            // Input flags use both bytes at position(224). The second byte carries power, forced
            // defrost and cooling (bit 0x40). The first byte carries heating in bit 0x2. Address
            // 224 is also the address the power and defrost images write (0x00E0).
            addrpos = CalAddress.mGetConverterAddressPos(224);

            // 전원 이미지
            SetImagePowerButton(imgPower, data[addrpos + 1], (int)BIT_VALUE.BIT_1);

            // 강제 제상 이미지
            SetImageDefrostButton(imgForcedDefrost, data[addrpos + 1], (int)BIT_VALUE.BIT_2);

            // HVAC STATE
            if ((data[addrpos + 1] & 0x40) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[addrpos] & 0x2) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            #endregion


            #region 경보 LED

            // Nine warning LEDs use two bytes. Eight come from the flags in the byte at
            // position(225)+1, and the low-temperature sensor uses the BIT_1 flag of the byte at
            // position(225).
            addrpos = CalAddress.mGetConverterAddressPos(225);

            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_1, imgWarnFan);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_2, imgWarnComp);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_3, imgWarnHeater);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_4, imgWarnDefrosting);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_5, imgWarnIndoorTemperSensor);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_6, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_7, imgWarnTemporaryTemperSensor);
            SetLEDForWarning(data[addrpos + 1], (int)BIT_VALUE.BIT_8, imgWarnHighTemperSensor);
            SetLEDForWarning(data[addrpos], (int)BIT_VALUE.BIT_1, imgWarnLowTemperSensor);

            #endregion


            #region 설정 정보

            // 설정온도
            val16 = CalAddress.mGetConverterAddrToInt16(data, 228);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupTemper, sValue);

            // 냉방편차 0.1~9.9
            val16 = CalAddress.mGetConverterAddrToInt16(data, 229);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, sValue);

            // 난방편차 0.1~9.9
            val16 = CalAddress.mGetConverterAddrToInt16(data, 230);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, sValue);

            // 정전복귀
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupOutageRecovery, sValue);

            // 정지지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupStopDelay, sValue);

            // 냉방지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 233);
            sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupCoolingDelay, sValue);

            // 난방지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupHeatingDelay, sValue);

            // 콤프지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupCompDelay, sValue);

            // 콤프알람지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupCompAlarmDelay, sValue);

            // 히터알람지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupHeaterAlarmDelay, sValue);

            // 저온알람
            val16 = CalAddress.mGetConverterAddrToInt16(data, 238);
            if (isV13)
            {
                if (val16 <= -401)
                    sValue = Res2Str("unused");
                else
                    sValue = string.Format("{0:F1}℃", val16 * 0.1);
            }
            else
            {
                if (val16 <= -501)
                    sValue = Res2Str("unused");
                else
                    sValue = string.Format("{0:F1}℃", val16 * 0.1);
            }
            UpdateTextBlock(txtSetupLowTemperAlarm, sValue);

            // 고온알람
            val16 = CalAddress.mGetConverterAddrToInt16(data, 239);
            if (isV13)
            {
                if (val16 <= -401)
                    sValue = Res2Str("unused");
                else
                    sValue = string.Format("{0:F1}℃", val16 * 0.1);
            }
            else
            {
                if (val16 <= -501)
                    sValue = Res2Str("unused");
                else
                    sValue = string.Format("{0:F1}℃", val16 * 0.1);
            }
            UpdateTextBlock(txtSetupHighTemperAlarm, sValue);

            // 제상방식
            val16 = CalAddress.mGetConverterAddrToInt16(data, 240);
            if (val16 == 0)
                sValue = "OFF";
            else if (val16 == 1)
                sValue = Res2Str("heater");
            else if (val16 == 2)
                sValue = Res2Str("natural");
            else if (val16 == 3)
                sValue = "핫가스";
            else
                sValue = "Unknown";
            UpdateTextBlock(txtSetupDefrostType, sValue);

            // 제상주기
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            if (uval16 == 0)
                sValue = "사용안함";
            else
                sValue = string.Format("{0}시간", uval16);
            UpdateTextBlock(txtSetupDefrostCycle, sValue);

            // 제상시간
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 242);
            sValue = string.Format("{0}분", uval16);
            UpdateTextBlock(txtSetupDefrostTime, sValue);

            // 제상후 송풍지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, sValue);

            // 제상후 냉방지연
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}초", uval16);
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, sValue);

            // 제상후 고온경보
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (uval16 == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}분", uval16);
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, sValue);

            // The values at 246 and 247 do not set a text block of their own. They relabel the
            // heating and defrosting output LEDs: 0 keeps the first label and any other value
            // selects the alternative.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtOutputHeating, uval16 == 0 ? "난방" : Res2Str("defrost"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtOutputDefrosting, uval16 == 0 ? "제상" : "알람");

            // 센서보정
            val16 = CalAddress.mGetConverterAddrToInt16(data, 255);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupSensorCal1, sValue);

            // 설정온도 최대
            val16 = CalAddress.mGetConverterAddrToInt16(data, 258);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupTemperMax, sValue);

            // 설정온도 최소
            val16 = CalAddress.mGetConverterAddrToInt16(data, 259);
            sValue = string.Format("{0:F1}℃", val16 * 0.1);
            UpdateTextBlock(txtSetupTemperMin, sValue);

            // 팬방식
            val16 = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (val16 == 0)
                sValue = "항시";
            else if (val16 == 1)
                sValue = Res2Str("auto");
            else
                sValue = "Unknown";
            UpdateTextBlock(txtSetupFanType, sValue);

            // 팬 누적시간
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 261);
            sValue = string.Format("{0}시간", uval16);
            UpdateTextBlock(txtFanAccumTime, sValue);

            // 압축기 누적시간
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 262);
            sValue = string.Format("{0}시간", uval16);
            UpdateTextBlock(txtCompAccumTime, sValue);

            // 히터 누적시간
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 263);
            sValue = string.Format("{0}시간", uval16);
            UpdateTextBlock(txtHeaterAccumTime, sValue);

            // Value at 270, in minutes. btnSetupDefrostRestart_Click writes it at 0x010E.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 270);
            sValue = string.Format("{0}분", uval16);
            UpdateTextBlock(txtSetupDefrostRestart, sValue);
            #endregion
        }

        #region 제어버튼 이밴트

        // 설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The allowed range comes from the controller's current limits, not from constants.
            // With recent_data[59] = -200 and recent_data[58] = 300, the text reads -20.0 to
            // 30.0℃, and the same bounds are passed to the dialog. The scale of 10 matches the
            // tenths used for display.
            string rangeLanguage = string.Format("범위:{0:F1}~{1:F1}℃", controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1);
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0x00E4, 10, rangeLanguage, controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1);
        }

        // 냉방편차
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Deviation is written at 0x00E5 (229) with scale 10. The 0.1 to 9.9 bounds match the
            // note beside its display code.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 0x00E5, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        // 난방편차
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 0x00E6, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        // 정전복귀
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The dialog takes the range 1 to 250 seconds plus one extra matched value. It passes
            // 0 with the unused label, and whether the last value read (recent_data[31], address
            // 231) equals 0, so the dialog can show the current unused state. The same pattern
            // repeats in the delay handlers below, each with its own address and recent_data
            // index.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 
                0x00E7, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        // 정지지연
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                0x00E8, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        // 냉방지연
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay uses the plain range dialog with no unused option, matching its
            // display, which never shows "unused".
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 0x00E9, 1, "범위:1~250초", 1.0, 250);
        }

        // 난방지연
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                0x00EA, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        // 콤프지연
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"),
                0x00EB, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        // 콤프알람지연
        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "콤프알람지연", txtSetupCompAlarmDelay.Text, Res2Str("sec"),
                0x00EC, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        // 히터알람지연
        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "히터알람지연", txtSetupHeaterAlarmDelay.Text, Res2Str("sec"),
                0x00ED, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        // 저온알람
        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The version flag picks both the range and the sentinel. The current-state test
            // compares recent_data[38] with that same sentinel, so the range, the sentinel and the
            // display rule in UpdateUI stay consistent.
            if (isV13)
                SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"), txtSetupLowTemperAlarm.Text, "℃",
                0x00EE, 10, "범위:-40.0~150.0℃", -40.0, 150, true, -401, Res2Str("unused"), controller.recent_data[38] == -401);
            else
                SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"), txtSetupLowTemperAlarm.Text, "℃",
                0x00EE, 10, "범위:-50.0~50.0℃", -50.0, 50, true, -501, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        // 고온알람
        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (isV13)
                SetupControllerValue_SingleMatchedValue(
                     Res2Str("alarm_high_temper"), txtSetupHighTemperAlarm.Text, "℃",
                     0x00EF, 10, "범위:-40.0~150.0℃", -40.0, 150, true, -401, Res2Str("unused"), controller.recent_data[39] == -401);
            else
                SetupControllerValue_SingleMatchedValue(
                     Res2Str("alarm_high_temper"), txtSetupHighTemperAlarm.Text, "℃",
                     0x00EF, 10, "범위:-50.0~50.0℃", -50.0, 50, true, -501, Res2Str("unused"), controller.recent_data[39] == -501);
        }

        // 제상방식
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The list codes 0 to 3 are the same codes UpdateUI decodes for address 240. The
            // current value comes from recent_data[40], and the choice is written to 0x00F0.
            ListValueItems li = new ListValueItems();
            li.Add(0, "OFF");
            li.Add(1, Res2Str("heater"));
            li.Add(2, Res2Str("natural"));
            li.Add(3, "핫가스");

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[40], 0x00F0, true, li);
        }

        // 제상주기
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Cycle range is 1 to 24 hours. Value 0 stands for unused, matching the zero rule for
            // address 241 in UpdateUI.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                 0x00F1, 1, "범위:1~24시간", 1.0, 24, true, 0, Res2Str("unused"), controller.recent_data[41] == 0);
        }

        // 제상시간
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time has no unused option, so only 1 to 60 minutes can be sent to 0x00F2.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 0x00F2, 1, "범위:1~60분", 1.0, 60);
        }

        // 제상후 송풍지연
        private void btnSetupDefrostAndAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAndAirBlowDelay.Text, Res2Str("sec"),
                0x00F3, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        // 제상후 냉방지연
        private void btnSetupDefrostAndCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAndCoolingDelay.Text, Res2Str("sec"),
                0x00F4, 1, "범위:1~250초", 1.0, 250, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        // 제상후 고온경보
        private void btnSetupDefrostAndHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // This handler uses minutes as the unit, matching the minute display for address 245.
            SetupControllerValue_SingleMatchedValue(
                     "제상 후 고온경보", txtSetupDefrostAndHighTemperAlarm.Text, Res2Str("minute"),
                     0x00F5, 1, "범위:1~60분", 1.0, 60, true, 0, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        // 팬방식
        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            // The fan mode list has two codes, written to 0x0104 (260). The current value comes
            // from recent_data[60].
            ListValueItems li = new ListValueItems();
            li.Add(0, "항시");
            li.Add(1, Res2Str("auto"));
            SetupControllerListValue("팬 방식", controller.recent_data[60], 0x0104, true, li);
        }

        /// <summary>
        /// Power toggles through address 0x00E0 (224), the same input register UpdateUI reads for
        /// the power image. It passes the last value read (recent_data[24]) with mask 0x0001. A
        /// null controller stops the action with an error message box before any write.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(0x00E0, (ushort)controller.recent_data[24], (ushort)0x0001);
        }

        /// <summary>
        /// Forced defrost writes the same register as power, with mask 0x0002. It also needs a
        /// controller and shows the same error when there is none.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(0x00E0, (ushort)controller.recent_data[24], 0x0002);
        }

        #endregion

        #region UI 삭제처리

        /// <summary>
        /// Resets the indicators and setting texts by passing zero data, so no bit test can report
        /// on. The warning LEDs are reset through SetLEDForSystem with bit 0.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, (int)BIT_VALUE.BIT_1, imgOutputFan);
            SetLEDForSystem(0, (int)BIT_VALUE.BIT_2, imgOutputComp);
            SetLEDForSystem(0, (int)BIT_VALUE.BIT_3, imgOutputHeating);
            SetLEDForSystem(0, (int)BIT_VALUE.BIT_4, imgOutputDefrosting);

            UpdateTextBlock(txtKeyValue1, "");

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
            UpdateTextBlock(txtSetupDefrostRestart, "");
        }

        #endregion

        // 센서보정1
        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            // This overload receives the clicked button itself rather than a title and current
            // text. The offset is written at 0x00FF (255) with scale 10, within -9.9 to 9.9.
            ParameterSetupControllerValue(sender, "℃", 0x00FF, 10, Res2Str("range") + ":-9.9~9.9℃", -9.9, 9.9);
        }

        // 설정온도 최대
        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            // The maximum is written at 0x0102 (258). It uses the same version-dependent range as
            // the temperature alarms, so the set-temperature range built from recent_data[58]
            // stays within these bounds.
            if (isV13)
                ParameterSetupControllerValue(sender, "℃", 0x0102, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150);
            else
                ParameterSetupControllerValue(sender, "℃", 0x0102, 10, Res2Str("range") + ":-50.0~50.0℃", -50, 50);
        }

        // 설정온도 최소
        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            // The minimum is written at 0x0103 (259), the value later read as recent_data[59] for
            // the set-temperature range.
            if (isV13)
                ParameterSetupControllerValue(sender, "℃", 0x0103, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150);
            else
                ParameterSetupControllerValue(sender, "℃", 0x0103, 10, Res2Str("range") + ":-50.0~50.0℃", -50, 50);
        }

        /// <summary>
        /// Writes address 0x010E (270) in whole minutes from 1 to 60, the same value UpdateUI shows
        /// in txtSetupDefrostRestart.
        /// </summary>
        private void btnSetupDefrostRestart_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "분", 0x010E, 1, Res2Str("range") + ":1~60분", 1, 60);
        }
    }
}
