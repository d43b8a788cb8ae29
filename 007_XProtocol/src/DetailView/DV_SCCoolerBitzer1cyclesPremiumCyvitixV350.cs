/*
 * Shows the live state and settings of one screw-compressor cooler controller and sends setting
 * changes back to it. UpdateUI takes a raw frame and reads words by address through
 * Util.CalAddress, scaling most of them by 0.1. It writes LED, animation and text states, and the
 * words 263 and 272 read first decide units, labels and button visibility for words decoded later.
 * Each click handler opens an entry dialog seeded from controller.recent_data and writes one
 * address, often with limits taken from neighbouring settings. The defrost schedule window gets
 * frames from UpdateUI only while its modal dialog is open, and its edits return through
 * ChangeDefrostTime.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Facilities;
using XProtocol.SetupWindows;



namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer1cyclesPremiumCyvitixV350 : BaseDetailView
    {
        /// <summary>
        /// Mirrors word 263 as UpdateUI decodes it: wire 0 is pressure, 1 temperature and 2
        /// combined. The enum value for combined is 3, not 2, so the code maps each wire code in
        /// its own branch instead of casting. NONE is only the starting value before the first
        /// frame with a known code.
        /// </summary>
        private enum CONTROL_TYPE : byte { NONE = 0, PRESSURE = 1, TEMPERATURE = 2, TEMP_PRESS = 3 }
        /// <summary>
        /// Enum values sit one above the wire codes of word 272: wire 0 becomes CSH (1) and wire 3
        /// becomes HANBELL (4). UpdateUI therefore maps by branch, and NONE marks any wire code
        /// above 3.
        /// </summary>
        private enum SCREW_MODEL : byte { NONE = 0, CSH = 1, HS64 = 2, HS74 = 3 , HANBELL = 4}

        /// <summary>
        /// Non-null only while btnSetupDefrostSchedule_Click is blocked in ShowDialog. During that
        /// time UpdateUI pushes the clock bytes and the ten stored defrost times into the chart on
        /// each frame.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Set by UpdateUI from word 263 and read later in the same call to pick the stop-type
        /// labels. A wire code above 2 leaves the value from an earlier frame in place.
        /// </summary>
        private CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;
        /// <summary>
        /// Reassigned on every UpdateUI call from word 272, including NONE for unknown codes. It
        /// then selects the output names, the capacity-threshold titles and the stage names.
        /// </summary>
        private SCREW_MODEL mScrewType = SCREW_MODEL.NONE;

        /// <summary>
        /// Localized alarm title chosen from word 271: the fan alarm text for code 0 (unit cooler)
        /// and the pump alarm text for code 1 (chiller). btnSetupWarnAirblow_Click uses it as its
        /// dialog title. Other codes keep whatever was stored before.
        /// </summary>
        private String di1AlarmName;

        /// <summary>
        /// Builds the view with no controller assigned; only the other constructor stores one.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumCyvitixV350()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the click handlers read and to which they send
        /// writes, then shows its name in the header. InitializeComponent runs first so that
        /// txtDetailController exists before it is written.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumCyvitixV350(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Sets visibility from any thread. On the element's own thread it applies at once;
        /// otherwise it queues the same call on that element's dispatcher with BeginInvoke and
        /// returns without waiting, so the change lands later. Hidden keeps the element's layout
        /// space, unlike a row collapsed by ShowGrid.
        /// </summary>
        public void ShowUI(UIElement el, Boolean b)
        {
            if (el.CheckAccess())
            {
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Hidden;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);

        }


        /// <summary>
        /// Signature used to requeue ShowUI on the dispatcher with the same two arguments.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, Boolean b);



        #region Screw Segment    
        /// <summary>
        /// Signature used to requeue ShowGrid on the dispatcher with the same row and flag.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, Boolean b);

        /// <summary>
        /// Shows or hides a whole grid row by setting its height to a fixed 45 units or to 0, so
        /// the rows below move up when a sensor is turned off. Off the UI thread it queues the same
        /// call with BeginInvoke, and the height changes only after this method has returned.
        /// </summary>
        private void ShowGrid(RowDefinition control, Boolean b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new System.Windows.GridLength(45);
                else
                    control.Height = new System.Windows.GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
                return;
            }
        }


        #endregion


        void Init()
        {

        }

        /// <summary>
        /// Decodes one frame from top to bottom. Null or empty frames are ignored; every other read
        /// assumes the frame reaches the highest address used here. Values scaled by 0.1 are
        /// tenths: raw 253 prints as 25.3 and raw -45 as -4.5. Many settings print the localized
        /// unused text for a sentinel raw value (mostly 0, sometimes -1, -11 or -451), and the
        /// matching click handlers pass the same sentinel back when a value is edited.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;


            short i16tmp;
            ushort ui16tmp;

            string strtmp = string.Empty;


            // The control method (0 pressure, 1 temperature, 2 both) is read first because it
            // decides the unit of words 258–262 and which setpoint buttons are shown further down.
            ushort tmpLPHP_Control = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 263);

            // The screw model code is read early because the ECO output text for word 254 and the
            // hot-gas stage text for word 393 depend on it before or apart from the model decoding
            // below.
            ushort tmpProduct = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);

            // mGetConverterAddressPos turns a word address into a byte position in data. For these
            // flag words the byte at tmp + 1 holds bits 0x01–0x80 of the first eight flags, and
            // where a second set of eight is used it comes from the byte at tmp.
            int tmp = Util.CalAddress.mGetConverterAddressPos(207);

            SetLEDForSystem(data[tmp + 1], 0x01, imgOutputFan);           // 출력 – Fan
            SetLEDForSystem(data[tmp + 1], 0x02, imgOutputSV);           // 출력 – SV_Gas
            SetLEDForSystem(data[tmp + 1], 0x04, imgOutputCMain);          // 출력 – C Main
            SetLEDForSystem(data[tmp + 1], 0x08, imgOutputCY);           // 출력 – C Y
            SetLEDForSystem(data[tmp + 1], 0x10, imgOutputCD);           // 출력 – C D
            SetLEDForSystem(data[tmp + 1], 0x20, imgOutput1);           // 출력 – 1
            SetLEDForSystem(data[tmp + 1], 0x40, imgOutput2);           // 출력 – 2
            SetLEDForSystem(data[tmp + 1], 0x80, imgOutput3);           // 출력 – 3

            tmp = Util.CalAddress.mGetConverterAddressPos(208);

            SetLEDForSystem(data[tmp + 1], 0x01, imgOutput4);           // 출력 – 4
            SetLEDForSystem(data[tmp + 1], 0x02, imgOutputEconomizer);           // 출력 – Economizer
            SetLEDForSystem(data[tmp + 1], 0x04, imgOutputInjection);           // 출력 – 인젝션
            SetLEDForSystem(data[tmp + 1], 0x08, imgOutputBypass);        // 출력 – Gas Bypass
            SetLEDForSystem(data[tmp + 1], 0x10, imgOutputOilFan);           // 출력 – Oil Fan
            SetLEDForSystem(data[tmp + 1], 0x20, imgOutputOBCT);           // 출력 – OBCT
            SetLEDForSystem(data[tmp + 1], 0x40, imgOutputDefrost);

            tmp = Util.CalAddress.mGetConverterAddressPos(209);

            SetLEDForSystem(data[tmp + 1], 0x01, imgOutputCF1);          // 출력 – CF1
            SetLEDForSystem(data[tmp + 1], 0x02, imgOutputCF2);          // 출력 – CF2
            SetLEDForSystem(data[tmp + 1], 0x04, imgOutputCF3);          // 출력 – CF3
            SetLEDForSystem(data[tmp + 1], 0x08, imgOutputCF4);          // 출력 – CF4

            // These animation flags are read from fixed byte indexes rather than by address. Their
            // masks match the output LEDs above: 0x40 of word 208 for defrost, bits 0x01–0x10 of
            // word 207 for fan, gas valve and the three compressor contactors, and bits 0x01–0x08
            // of word 209 for the four condenser fans.
            if ((data[20] & 0x40) > 0) //db
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);


            if ((data[18] & 0x01) > 0) //disply  
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[18] & 0x02) > 0) //disply
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Any one of the three compressor contactor bits (0x04, 0x08, 0x10) starts both the
            // compressor and pipe animations, so a frame with a single contactor on still animates
            // both.
            if ((data[18] & 0x04) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0) //disply
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Pipe", false);
            }

            // Any one of the four condenser fan bits animates the condenser; only all four clear
            // stops it.
            if ((data[22] & 0x01) > 0 || (data[22] & 0x02) > 0
                || (data[22] & 0x04) > 0 || (data[22] & 0x08) > 0) //disply
            {
                UpdateAnimation(ani, "Condensor", true);
            }
            else
                UpdateAnimation(ani, "Condensor", false);


            // Analog outputs are shown as whole percent with no scaling: raw 65 prints as 65%.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            strtmp = string.Format("{0}%", i16tmp);
            UpdateTextBlock(txtAO1, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            strtmp = string.Format("{0}%", i16tmp);
            UpdateTextBlock(txtAO2, strtmp);

            // Pressures are tenths of a bar: raw 32 at word 217 prints as 3.2bar, and negative raw
            // values print below zero.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(curLP, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(curHP, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(curOP, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(curTemp, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(curDischarge, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(curOil, strtmp);

            // Two words build one remaining-time text: word 230 gives minutes and word 231
            // seconds. For 5 and 30 the text is 5, the localized minute word, a space, 30 and the
            // localized second word.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute"));
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
            strtmp = string.Format("{0} {1}{2}", strtmp, ui16tmp, Res2Str("sec")); // 싸이클 잔여시간
            UpdateTextBlock(txtDefrostRemainTime, strtmp);

            // Same two-word pattern with word 232 as hours and word 233 as minutes.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
            strtmp = string.Format("{0} {1}{2}", strtmp, ui16tmp, Res2Str("minute")); // 고내제상 잔여시간
            UpdateTextBlock(txtDefrostCycleRemainTime, strtmp);

            // Countdowns at words 234–241 are whole seconds shown unscaled, with no unused case.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 시동 지연 잔여 시간
            UpdateTextBlock(txtStartRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 1단계 잔여 지연 시간
            UpdateTextBlock(txt1StepRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 2단계 잔여 지연 시간
            UpdateTextBlock(txt2StepRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 3단계 잔여 지연 시간
            UpdateTextBlock(txt3StepRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 4단계 잔여 지연 시간
            UpdateTextBlock(txt4StepRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 재시동 지연 잔여 시간
            UpdateTextBlock(txtRestartRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 정지 지연 잔여 시간
            UpdateTextBlock(txtStopDelayRemainTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 정전 복귀 잔여 시간
            UpdateTextBlock(txtPowerReturnRemainTime, strtmp);

            tmp = Util.CalAddress.mGetConverterAddressPos(242);

            SetLEDForWarning(data[tmp + 1], 0x01, imgSystemRemote);       // 원격
            
            // Word 244 is read here as a bit field for run state and cooling. The power and
            // defrost buttons write the same register.
            tmp = Util.CalAddress.mGetConverterAddressPos(244); 
            
            // Bit 0x01 here is the same bit imgPower_MouseUp sends to address 0xF4 (244); bit 0x02
            // of that word is the one the forced defrost button sends.
            SetImagePowerButton(imgPower, data[tmp + 1], 0x01);   // running state
            SetLEDForSystem(data[tmp + 1], 0x04, imgSystemCooling);       // 냉각수 Start

            tmp = Util.CalAddress.mGetConverterAddressPos(245);

            // Alarm word 245 fills sixteen LEDs from one word: these eight come from the byte at
            // tmp + 1.
            SetLEDForWarning(data[tmp + 1], 0x01, imgWarnAirblow);            // 송풍 경보
            SetLEDForWarning(data[tmp + 1], 0x02, imgWarnComp);            // Comp 경보
            SetLEDForWarning(data[tmp + 1], 0x04, imgWarnLPInput);            // LP_Input
            SetLEDForWarning(data[tmp + 1], 0x08, imgWarnHPInput);            // HP_Input
            SetLEDForWarning(data[tmp + 1], 0x10, imgWarnINT);            // INT 경보
            SetLEDForWarning(data[tmp + 1], 0x20, imgWarnOilFlow);            // Oil Flow
            SetLEDForWarning(data[tmp + 1], 0x40, imgWarnOilLevel);            // Oil Level
            SetLEDForWarning(data[tmp + 1], 0x80, imgWarnOilDP);            // Oil DP
            // From here the second eight alarms of word 245 come from the byte at tmp.
            SetLEDForWarning(data[tmp], 0x01, imgWarnReverse);            // Reverse
            SetLEDForWarning(data[tmp], 0x02, imgWarnCF1);            // CF1
            SetLEDForWarning(data[tmp], 0x04, imgWarnCF2);            // CF2
            SetLEDForWarning(data[tmp], 0x08, imgWarnCF3);            // CF3
            SetLEDForWarning(data[tmp], 0x10, imgWarnCF4);            // CF4
            SetLEDForWarning(data[tmp], 0x20, imgWarnLPUnstable);            // LP 불안정
            SetLEDForWarning(data[tmp], 0x40, imgWarnHP);            // HP 경보
            SetLEDForWarning(data[tmp], 0x80, imgWarnDP);            // DP 경보

            tmp = Util.CalAddress.mGetConverterAddressPos(246);

            SetLEDForWarning(data[tmp + 1], 0x01, imgWarnLPSensor);          // LP Sensor
            SetLEDForWarning(data[tmp + 1], 0x02, imgWarnHPSensor);          // HP Sensor
            SetLEDForWarning(data[tmp + 1], 0x04, imgWarnOPSensor);          // OP Sensor
            SetLEDForWarning(data[tmp + 1], 0x08, imgWarnControlSensor);           // Control Sensor
            SetLEDForWarning(data[tmp + 1], 0x10, imgWarnDischargeSensor);          // Discharge Sensor
            SetLEDForWarning(data[tmp + 1], 0x20, imgWarnOilSensor);          // Oil Sensor
            SetLEDForWarning(data[tmp + 1], 0x40, imgWarnLPorMPSensor);          // LP 또는 MP Sensor
            SetLEDForWarning(data[tmp + 1], 0x80, imgWarnHPOutdoor);          // HP 또는 HP_Out Sensor
            SetLEDForWarning(data[tmp], 0x01, imgWarnDischargeHighTemp);          // Discharge 고온 경보
            SetLEDForWarning(data[tmp], 0x02, imgWarnOilFan);          // Oil_Fan 경보
            SetLEDForWarning(data[tmp], 0x04, imgWarnLowTemp);           // 저온 경보
            SetLEDForWarning(data[tmp], 0x08, imgWarnHighTemp);          // 고온 경보
            SetLEDForWarning(data[tmp], 0x10, imgWarnLP);          // LP 경보
            SetLEDForWarning(data[tmp], 0x20, imgWarnWaterFlow);         // Water Flow 경보
            SetLEDForWarning(data[tmp], 0x40, imgWarnSuperCooling);          // 과냉도 경보
            SetLEDForWarning(data[tmp], 0x80, imgWarnMVP);           // MVP Error

            // Setup delays: raw 0 means the feature is off and prints the localized unused text;
            // any other value is whole seconds. The matching click handlers pass 0.0 as the same
            // sentinel.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");// 정전 복귀
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 정전 복귀

            UpdateTextBlock(txtSetupPowerReturn, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 정지 지연

            UpdateTextBlock(txtSetupStopDelay, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = ui16tmp + Res2Str("sec");

            UpdateTextBlock(txtSetupCompDelay, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = ui16tmp + Res2Str("sec"); // 조정 재시동
            UpdateTextBlock(txtSetupCompRestart, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = ui16tmp + Res2Str("sec");
            UpdateTextBlock(txtSetupCondensorFanDelay, strtmp);


            // ECO output uses negative codes: -2 is always 100%, -1 is 66% when the model code is
            // 3 and 75% otherwise, 0 is unused, and a positive value is minutes.
            // btnSetupECOOutput_Click offers the same codes and switches the 66%/75% caption by
            // the same model code.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (i16tmp == (short)-2)
                strtmp = string.Format("100%");
            else if (i16tmp == (short)-1)
            {
                if (tmpProduct == (ushort)0x03)
                    strtmp = string.Format("66%");
                else
                    strtmp = string.Format("75%");
            }
            else if (i16tmp == (short)0x00)
                strtmp = Res2Str("unused"); // ECO출력
            else
                strtmp = string.Format("{0}{1}", i16tmp, Res2Str("minute")); // ECO출력

            UpdateTextBlock(txtSetupECOOutput, strtmp);

            // The temperature setpoint fills both the settings list and the live panel next to the
            // current temperature reading.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupTemp, strtmp);
            UpdateTextBlock(curSetupTemp, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 온도 편차
            UpdateTextBlock(txtSetupTempDev, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupLP, strtmp);
            UpdateTextBlock(curSetupLP, strtmp);

            // Words 258–262 are the capacity thresholds. When the control method is 1 they are
            // temperatures, otherwise pressures, both in tenths: raw 35 prints as 3.5℃ or 3.5bar.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (tmpLPHP_Control == 0x01)
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 50% 운전
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetup50Run, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (tmpLPHP_Control == 0x01)
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 75% 정지
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetup75Stop, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (tmpLPHP_Control == 0x01)
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 75% 운전
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetup75Run, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (tmpLPHP_Control == 0x01)
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 100% 정지
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetup100Stop, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (tmpLPHP_Control == 0x01)
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 100% 운전
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetup100Run, strtmp);

            // 온도 압력 기준 정수 설정
            if (tmpLPHP_Control == 0x00) // 압력기준
            {
                // Pressure mode hides the temperature and temperature-deviation buttons and shows
                // only the LP setpoint button. Temperature mode shows only the temperature button,
                // and combined mode shows all three.
                strtmp = Res2Str("pressure");

                ShowControl(btnSetupTemp, false);
                ShowControl(btnSetupTempDev, false);

                ShowControl(btnSetupLP, true);

                mControlType = CONTROL_TYPE.PRESSURE;
            }
            else if (tmpLPHP_Control == 0x01) // 온도기준
            {
                strtmp = Res2Str("temper");
                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, false);

                ShowControl(btnSetupLP, false);

                mControlType = CONTROL_TYPE.TEMPERATURE;
            }
            else if (tmpLPHP_Control == 0x02) // 온도압력기준
            {
                strtmp = Res2Str("temper_pressure");
                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, true);

                ShowControl(btnSetupLP, true);

                mControlType = CONTROL_TYPE.TEMP_PRESS;
            }
            UpdateTextBlock(txtSetupControlType, strtmp); // H-P/LP 조정 방법

            // Coded settings print the literal unknown for any code their branches do not list.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 264);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("manual");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("auto");
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupAirblowType, strtmp); // 송풍 타입

            // Condenser fan step 0 means no staging; otherwise the number of steps followed by the
            // localized step word.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("step"));
            UpdateTextBlock(txtSetupCondensorFanStep, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("sequencial");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("runtime");
            else
                strtmp = "unknown";

            UpdateTextBlock(txtSetupCondensorFanSwitching, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHP, strtmp);
            UpdateTextBlock(curSetupHP, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHPDev, strtmp);

            // The current input limit is tenths of an ampere: raw 150 prints as 15.0A.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            strtmp = string.Format("{0:F1}A", i16tmp * 0.1);
            UpdateTextBlock(txtSetupCurrentInput, strtmp);

            // Run type renames labels: code 0 (unit cooler) titles the first input as fan and code
            // 1 (chiller) as pump, and each stores the matching alarm name for
            // btnSetupWarnAirblow_Click. Other codes leave all three labels as they were.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);

            if (ui16tmp == (ushort)0x00)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("unit_cooler"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("fan"));

                di1AlarmName = Res2Str("fan_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("chiller"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("pump"));

                di1AlarmName = Res2Str("pump_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }

            // Product code 3 is the Hanbell model. It changes the output names, threshold titles,
            // stage names and the ECO and hot-gas texts; those choices use either mScrewType or
            // tmpProduct == 3.
            if (tmpProduct == (ushort)0x00)
            {
                strtmp = "CSH";
                mScrewType = SCREW_MODEL.CSH;
            }
            else if (tmpProduct == (ushort)0x01)
            {
                strtmp = "HS64";
                mScrewType = SCREW_MODEL.HS64;
            }
            else if (tmpProduct == (ushort)0x02)
            {
                strtmp = "HS74";
                mScrewType = SCREW_MODEL.HS74;
            }
            else if (tmpProduct == (ushort)0x03)
            {
                strtmp = Res2Str("hanbell");
                mScrewType = SCREW_MODEL.HANBELL;
            }
            else
            {
                strtmp = "unknown";
                mScrewType = SCREW_MODEL.NONE;
            }

            // Hanbell uses a 33/66/100% ladder with four solenoid outputs, while the other models
            // use four capacity relays at 25/50/75/100%. The threshold captions follow the same
            // split.
            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                UpdateTextBlock(txtOutput1, "SV1-NC");
                UpdateTextBlock(txtOutput2, "SV2-33%");
                UpdateTextBlock(txtOutput3, "SV3-66%");
                UpdateTextBlock(txtOutput4, "SV4-100%");

                UpdateTextBlock(txtSetup50or10Run, string.Format("33% {0}", Res2Str("run")));
                UpdateTextBlock(txtSetup75or50Stop, string.Format("66% {0}", Res2Str("run")));
                UpdateTextBlock(txtSetup75or50Run, string.Format("66% {0}", Res2Str("run")));
                UpdateTextBlock(btnSetup50RunTimeName, string.Format("33% {0}", Res2Str("run")));
            }
            else
            {
                UpdateTextBlock(txtOutput1, "CR1-25%");
                UpdateTextBlock(txtOutput2, "CR2-50%");
                UpdateTextBlock(txtOutput3, "CR3-75%");
                UpdateTextBlock(txtOutput4, "CR4-100%");

                UpdateTextBlock(txtSetup50or10Run, Res2Str("fifty_percent_run"));
                UpdateTextBlock(txtSetup75or50Stop, Res2Str("seventy_five_percent_stop"));
                UpdateTextBlock(txtSetup75or50Run, Res2Str("seventy_five_percent_run"));
                UpdateTextBlock(btnSetup50RunTimeName, Res2Str("fifty_percent_run"));
            }


            UpdateTextBlock(txtSetupScrewType, strtmp);


            // Current stage, word 243. Codes 0 and 1 share their labels across models. After them
            // the Hanbell ladder has a separate stage before 33/66/100%, while other models go
            // 25/50/75/100%. The same text fills both the stage cell and the header stage.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 243);

            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                if (ui16tmp == (ushort)0x00)
                    strtmp = "정지단계";
                else if (ui16tmp == (ushort)0x01)
                    strtmp = "스타트단계";
                else if (ui16tmp == (ushort)0x02)
                    strtmp = "기동단계";
                else if (ui16tmp == (ushort)0x03)
                    strtmp = "33%단계";
                else if (ui16tmp == (ushort)0x04)
                    strtmp = "66%단계";
                else if (ui16tmp == (ushort)0x05)
                    strtmp = "100%단계";
            }
            else
            {
                if (ui16tmp == (ushort)0x00)
                    strtmp = "정지단계";
                else if (ui16tmp == (ushort)0x01)
                    strtmp = "스타트단계";
                else if (ui16tmp == (ushort)0x02)
                    strtmp = "25%단계";
                else if (ui16tmp == (ushort)0x03)
                    strtmp = "50%단계";
                else if (ui16tmp == (ushort)0x04)
                    strtmp = "75%단계";
                else if (ui16tmp == (ushort)0x05)
                    strtmp = "100%단계";
            }            

            UpdateTextBlock(txtCurStep, strtmp); // 현재 스텝
            UpdateTextBlock(txtStep, strtmp);     // 가온 상단 현재단계

            // Compressor drive type, code 0 or 1, shown with the localized type names.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("yd_type");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("pw_type");
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupCompType, strtmp); // 구동 방식

            // The YD switch time is tenths of a second: raw 25 prints as 2.5 followed by the
            // second word, and 0 is unused. btnSetupYDDelay_Click edits the same word with factor
            // 10.0.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}{1}", ui16tmp * 0.1, Res2Str("sec")); // YD 절환 시간
            UpdateTextBlock(txtSetupYDDelay, strtmp);

            // Step mode code 0 prints the one-step label and code 1 the three-step label.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (ui16tmp == (ushort)0x00)
                strtmp = "1단계"; // 1단계 운전
            else if (ui16tmp == (ushort)0x01)
                strtmp = "3단계"; // 3단계 운전
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupStep, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute")); // 50% 운전 시간
            UpdateTextBlock(txtSetup50RunTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 시동 지연 시간
            UpdateTextBlock(txtSetupStartTime, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 1 Step 단계 지연 시간
            UpdateTextBlock(txtSetup1StepDelay, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 2 Step 단계 지연 시간
            UpdateTextBlock(txtSetup2StepDelay, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 3 Step 단계 지연 시간
            UpdateTextBlock(txtSetup3StepDelay, strtmp);

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 4 Step 단계 지연 시간
            UpdateTextBlock(txtSetup4StepDelay, strtmp);

            // Compressor stop temperature: raw 0 prints as unused, so 0.0℃ itself is never shown
            // as a set value.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            if (i16tmp == (short)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupCompStop, strtmp); // COMP Stop 온도

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupInjectionOutputTemp, strtmp); // 인젝션 출력 온도

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupInjectionStopDev, strtmp); // 인젝션 종료 편차

            // Injection condition code: 0 unused, 1 time-based (shown with the localized hours
            // word), 2 temperature-based.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 285);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("hours");
            else if (ui16tmp == (ushort)0x02)
                strtmp = Res2Str("temper");
            else
                strtmp = "unknown";

            UpdateTextBlock(txtSetupInjectionOutput, strtmp); // 인젝션 적용 조건

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, strtmp); // 인젝션 출력 지연 시간

            // Contact polarity, word 287: each set bit shows N.C and each clear bit N.O. The byte
            // at tmp + 1 covers the first eight inputs and the byte at tmp the next eight.
            tmp = Util.CalAddress.mGetConverterAddressPos(287);

            UpdateTextBlock(txtCPFan, (data[tmp + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp, (data[tmp + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, (data[tmp + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, (data[tmp + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPINT, (data[tmp + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilFlow, (data[tmp + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilLevel, (data[tmp + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, (data[tmp + 1] & 0x80) > 0 ? "N.C" : "N.O");

            UpdateTextBlock(txtCPOilFan, (data[tmp] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRP, (data[tmp] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPDefrosting, (data[tmp] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, (data[tmp] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF1, (data[tmp] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF2, (data[tmp] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF3, (data[tmp] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF4, (data[tmp] & 0x80) > 0 ? "N.C" : "N.O");

            // Only the two lowest bits of word 288 are used, for water flow and supercooling.
            tmp = Util.CalAddress.mGetConverterAddressPos(288);

            UpdateTextBlock(txtCPWF, (data[tmp + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSuperCooling, (data[tmp + 1] & 0x02) > 0 ? "N.C" : "N.O");

            // Alarm detection delays at words 289–306 are seconds with 0 as unused. Each has a
            // click handler that writes the same address (0x121 = 289 onward) with the same 0
            // sentinel.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // 송풍 알람 판단 시간

            UpdateTextBlock(txtSetupWarnAirblow, strtmp); // 송풍 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // COMP 알람 판단 시간

            UpdateTextBlock(txtSetupWarnComp, strtmp); // COMP 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // LP1 Input 알람 판단 시간

            UpdateTextBlock(txtSetupWarnLPInput, strtmp); // LP1 Input 알람 판단 시간


            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // HP1 Input 알람 판단 시간

            UpdateTextBlock(txtSetupWarnHPInput, strtmp); // HP1 Input 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // INT 알람 판단 시간

            UpdateTextBlock(txtSetupWarnINT, strtmp); // INT 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Oil Flow 알람 판단 시간

            UpdateTextBlock(txtSetupWarnOilFlow, strtmp); // Oil Flow 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Oil Level 알람 판단 시간

            UpdateTextBlock(txtSetupWarnOilLevel, strtmp); // Oil Level 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Oil DP 알람 판단 시간

            UpdateTextBlock(txtSetupWarnOilDP, strtmp); // Oil DP 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Oil Fan 알람 판단 시간

            UpdateTextBlock(txtSetupWarnOilFan, strtmp); // Oil Fan 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Reverse 알람 판단 시간

            UpdateTextBlock(txtSetupWarnReverse, strtmp); // Reverse 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Defrost 판단 시간

            UpdateTextBlock(txtSetupWarnDefrost, strtmp); // Defrost 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Remote 판단 시간

            UpdateTextBlock(txtSetupWarnRemote, strtmp); // Remote 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // CF1 알람 판단 시간

            UpdateTextBlock(txtSetupWarnCondensorFan1, strtmp); // CF1 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // CF2 알람 판단 시간

            UpdateTextBlock(txtSetupWarnCondensorFan2, strtmp); // CF2 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // CF3 알람 판단 시간

            UpdateTextBlock(txtSetupWarnCondensorFan3, strtmp); // CF3 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // CF4 알람 판단 시간

            UpdateTextBlock(txtSetupWarnCondensorFan4, strtmp); // CF4 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Water Flow 알람 판단 시간

            UpdateTextBlock(txtSetupWarnWaterFlow, strtmp); // Water Flow 알람 판단 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec")); // Supercooling 알람 판단 시간
            UpdateTextBlock(txtSetupWarnSuperCooling, strtmp); // Supercooling 알람 판단 시간

            // The LP unstable alarm is a count, not a time, so it uses the localized count word.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("count")); // LP 불안정 알람 판단 시간

            UpdateTextBlock(txtSetupWarnLPUnstable, strtmp); // LP 불안정 알람 판단 시간


            // The DP alarm pressure is tenths of a bar with 0 as unused.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            if (i16tmp == (short)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1); // DP 알람 판단 압력

            UpdateTextBlock(txtSetupWarnDP, strtmp); // DP 알람 판단 압력

            // The DP alarm delay has no unused value, so 0 prints as 0 seconds.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec"));

            UpdateTextBlock(txtSetupWarnDPDelay, strtmp); // DP 알람 판단 시간

            // The high and low temperature alarms use -451 as the unused sentinel, which is -45.1℃
            // in tenths, just below -45.0.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            if (i16tmp == (short)-451)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 고온 알람 판단 온도

            UpdateTextBlock(txtSetupWarnHighTemp, strtmp); // 고온 알람 판단 온도

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            if (i16tmp == (short)-451)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // 저온 알람 판단 온도

            UpdateTextBlock(txtSetupWarnLowTemp, strtmp); // 저온 알람 판단 온도

            // Sensor enable words 312–317: 0 hides that sensor's live row through ShowGrid and 1
            // shows it. Other codes leave the row as it was.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");

                ShowGrid(rdLP, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");

                ShowGrid(rdLP, true);
            }

            UpdateTextBlock(txtSetupLPSensor, strtmp); // LP Sensor 사용


            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");

                ShowGrid(rdHP, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");

                ShowGrid(rdHP, true);
            }
            UpdateTextBlock(txtSetupHPSensor, strtmp); // HP Sensor 사용

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");

                ShowGrid(rdOP, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");

                ShowGrid(rdOP, true);
            }
            UpdateTextBlock(txtSetupOPSensor, strtmp); // OP Sensor 사용

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");
                ShowGrid(rdTemp, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");
                ShowGrid(rdTemp, true);
            }
            UpdateTextBlock(txtSetupControlSensor, strtmp); // Control Sensor 사용

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");
                ShowGrid(rdDischarge, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");
                ShowGrid(rdDischarge, true);
            }
            UpdateTextBlock(txtSetupDischargeSensor, strtmp); // Discharge Sensor 사용

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 317);
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");
                ShowGrid(rdOil, false);
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("used");
                ShowGrid(rdOil, true);
            }
            UpdateTextBlock(txtSetupOilSensor, strtmp); // Oil Sensor 사용

            // The AI7 type decides three things: whether the row is visible, the alarm caption,
            // and the unit added to both the live value at word 226 and the calibration at word
            // 326. Type 1 is amperes and types 2–4 are degrees, so raw 123 with type 1 reads
            // 12.3A.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318);

            string unit = "";
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");
                ShowGrid(rdAI7, false);
                unit = "";
                UpdateTextBlock(txtAlarAI7, Res2Str("unused"));
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("current");
                ShowGrid(rdAI7, true);
                unit = "A";
                UpdateTextBlock(txtAlarAI7, Res2Str("current_sensor"));
            }
            else if (ui16tmp == (ushort)0x02)
            {
                strtmp = Res2Str("inhale_temp");
                ShowGrid(rdAI7, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("inhale_temp_sensor"));
            }
            else if (ui16tmp == (ushort)0x03)
            {
                strtmp = Res2Str("inlet_temper");
                ShowGrid(rdAI7, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("inlet_temper_sensor"));
            }
            else if (ui16tmp == (ushort)0x04)
            {
                strtmp = Res2Str("outlet_temper");
                ShowGrid(rdAI7, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("outlet_temper_sensor"));
            }

            UpdateTextBlock(txtSetupAI7Sensor, strtmp); // AI7 Sensor 사용
            UpdateTextBlock(mainAI7, strtmp);

            // unit must be set above before these two reads. If word 318 holds a code above 4,
            // unit stays empty and the value prints without one.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            strtmp = string.Format("{0:F1}{1}", i16tmp * 0.1, unit);
            UpdateTextBlock(curAI7, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            strtmp = string.Format("{0:F1}{1}", i16tmp * 0.1, unit);
            UpdateTextBlock(txtSetupAI7Cal, strtmp);

            // unit is reset before AI8 so that AI7's unit is not carried over when AI8's type code
            // is unknown.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 319);
            unit = "";
            if (ui16tmp == (ushort)0x00)
            {
                strtmp = Res2Str("unused");
                ShowGrid(rdAI8, false);
                unit = "";
                UpdateTextBlock(txtAlarAI8, Res2Str("unused"));
            }
            else if (ui16tmp == (ushort)0x01)
            {
                strtmp = Res2Str("current");
                ShowGrid(rdAI8, true);
                unit = "A";
                UpdateTextBlock(txtAlarAI8, Res2Str("current_sensor"));
            }
            else if (ui16tmp == (ushort)0x02)
            {
                strtmp = Res2Str("inhale_temp");
                ShowGrid(rdAI8, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("inhale_temp_sensor"));
            }
            else if (ui16tmp == (ushort)0x03)
            {
                strtmp = Res2Str("inlet_temper");
                ShowGrid(rdAI8, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("inlet_temper_sensor"));
            }
            else if (ui16tmp == (ushort)0x04)
            {
                strtmp = Res2Str("outlet_temper");
                ShowGrid(rdAI8, true);
                unit = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("outlet_temper_sensor"));
            }
            UpdateTextBlock(txtSetupAI8Sensor, strtmp); // AI8 Sensor 사용
            UpdateTextBlock(mainAI8, strtmp);


            // AI8's live value is word 227 and its calibration word 327, both formatted with AI8's
            // own unit.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            strtmp = string.Format("{0:F1}{1}", i16tmp * 0.1, unit);
            UpdateTextBlock(curAI8, strtmp);

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            strtmp = string.Format("{0:F1}{1}", i16tmp * 0.1, unit);
            UpdateTextBlock(txtSetupAI8Cal, strtmp);

            // Calibration offsets at words 320–325 are signed tenths: raw -5 prints as -0.5bar.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupLPCal, strtmp); // LP 기준 보정

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupHPCal, strtmp); // HP 기준 보정


            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOPCal, strtmp); // OP 기준 보정


            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupControlTempCal, strtmp); // 온도 기준 보정

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupDischargeTempCal, strtmp); // 토출 온도 보정


            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOilTempCal, strtmp); // 오일 온도 보정

            // The defrost type and defrost method codes mirror the list items offered in
            // btnSetupDefrostType_Click and btnSetupDefrostRun_Click.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("heater");
            else if (ui16tmp == (ushort)0x02)
                strtmp = Res2Str("natural");
            else if (ui16tmp == (ushort)0x03)
                strtmp = Res2Str("hotgas");
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupDefrostType, strtmp); // 제상 종류

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("cycle");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("input");
            else if (ui16tmp == (ushort)0x02)
                strtmp = Res2Str("cycle_count");
            else if (ui16tmp == (ushort)0x03)
                strtmp = Res2Str("comp_run_time");
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupDefrostRun, strtmp); // 제상 방식

            // Defrost cycle, duration and daily count print unscaled with the hours, minutes and
            // count words.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, strtmp); // 제상 주기

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, strtmp); // 제상 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("count"));
            UpdateTextBlock(txtSetupDefrostCount, strtmp); // 일일 제상 횟수


            // Post-defrost delays at words 353–355 are minutes with 0 as unused.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterAirblowDelay, strtmp); // 제상 후 송풍 지연 시간


            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterCoolingDelay, strtmp); // 제상 후 냉각 시작 지연 시간


            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterHighTemp, strtmp); // 제상 후 고온 판단 지연 시간

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOilFanTemp, strtmp); // Oil Fan

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOilFanTempDev, strtmp); // Oil Fan 편차

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOBCTTemp, strtmp); // OBCT

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupOBCTTempDev, strtmp); // OBCT 편차

            // Accumulated run totals at words 364–369 are whole hours.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 364);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeAirblow, strtmp); // 송풍 누적일    

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 365);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeComp, strtmp); // Compressor 누적일 

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan1, strtmp); // 1 Step 누적일 

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 367);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan2, strtmp); // 2 Step 누적일 

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 368);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan3, strtmp); // 3 Step 누적일 

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 369);
            strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan4, strtmp); // 4 Step 누적일 


            // AO source codes: 0 control temperature, 1 LP, 2 HP, matching the lists in
            // btnSetupAO1_Click and btnSetupAO2_Click.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("control_temper");
            else if (ui16tmp == (ushort)0x01)
                strtmp = "LP";
            else if (ui16tmp == (ushort)0x02)
                strtmp = "HP";
            else
                strtmp = "unknown";

            UpdateTextBlock(txtSetupAO1, strtmp); // AO1

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 375);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("control_temper");
            else if (ui16tmp == (ushort)0x01)
                strtmp = "LP";
            else if (ui16tmp == (ushort)0x02)
                strtmp = "HP";
            else
                strtmp = "unknown";

            UpdateTextBlock(txtSetupAO2, strtmp); // AO2


            // Recording limits 382–385 are tenths. The pressure pair is ordered lower (384) then
            // upper (385), the reverse of the temperature pair with upper at 382 and lower at 383.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupTempUpperLimit, strtmp); // 온도 상한

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupTempLowerLimit, strtmp); // 온도 하한

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupPressureLowerLimit, strtmp); // 압력 하한

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupPressureUpperLimit, strtmp); // 압력 상한

            // Word 386 is an unscaled count shown with the localized times word.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            strtmp = string.Format("{0}{1}", i16tmp, Res2Str("times"));
            UpdateTextBlock(txtSetupControlSensorAccm, strtmp);

            // The LP and HP alarm pressures use -11 as unused, which is -1.1 bar in tenths, just
            // below the -1.0 minimum their editors accept.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            if (i16tmp == (short)-11)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupWarnLP, strtmp); // LP 알람 판단 압력

            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            if (i16tmp == (short)-11)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0:F1}bar", i16tmp * 0.1);
            UpdateTextBlock(txtSetupWarnHP, strtmp); // HP 알람 판단 압력

            // Word 391 is seconds with 0 as unused; its editor is btnSetupStartAfterStop_Click.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 391);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else
                strtmp = string.Format("{0}{1}", ui16tmp, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopAfterStart, strtmp); // 기동 후 정지 출력 시간

            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (ui16tmp == (ushort)0x00)
                strtmp = Res2Str("unused");
            else if (ui16tmp == (ushort)0x01)
                strtmp = Res2Str("used");
            else
                strtmp = "unknown";
            UpdateTextBlock(txtSetupHotGasLSV, strtmp); // Hot Gas LSV 구동 여부

            // Hot-gas switch stage: codes 1 and 2 mean 50% and 75% on most models and 33% and 66%
            // when the model code is 3; code 3 is 100% either way.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 393);
            if (tmpProduct != (ushort)0x03)
            {
                if (ui16tmp == (ushort)0x00)
                    strtmp = Res2Str("unused");
                else if (ui16tmp == (ushort)0x01)
                    strtmp = "50%";
                else if (ui16tmp == (ushort)0x02)
                    strtmp = "75%";
                else if (ui16tmp == (ushort)0x03)
                    strtmp = "100%";
                else
                    strtmp = "unknown";
            }
            else
            {
                if (ui16tmp == (ushort)0x00)
                    strtmp = Res2Str("unused");
                else if (ui16tmp == (ushort)0x01)
                    strtmp = "33%";
                else if (ui16tmp == (ushort)0x02)
                    strtmp = "66%";
                else if (ui16tmp == (ushort)0x03)
                    strtmp = "100%";
                else
                    strtmp = "unknown";
            }
            UpdateTextBlock(txtSetupHotGasComp, strtmp); // Hot Gas 전환 COMP


            // DI6 function: code 0 (OFS) keeps the oil flow captions, and code 1 (MPV) renames the
            // input title and the alarm caption to MPV. btnSetupWarnOilFlow_Click picks its dialog
            // title from the same word.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 396);
            if (ui16tmp == (ushort)0x00)
            {
                UpdateTextBlock(txtSetupDI6, "OFS");
                UpdateTextBlock(txtCPOilFlowTitle, Res2Str("oil_flow"));
                UpdateTextBlock(txtSetupWarnOilFlowText, Res2Str("oil_flow_alarm"));
            }
            else if (ui16tmp == (ushort)0x01)
            {
                UpdateTextBlock(txtSetupDI6, "MPV");
                UpdateTextBlock(txtCPOilFlowTitle, "MPV");
                UpdateTextBlock(txtSetupWarnOilFlowText, "MPV");
            }

            // schedule windows
            if (defrostScheduleWnd != null)
            {
                // Each schedule slot is a pair of words: hours at addresses 333–342 and minutes at
                // 343–352, two bytes per word. Slot n reads its hour at data[tmp + 2(n−1)] and its
                // minute twenty bytes later. These are the same addresses
                // SetDefrostTimeForDWController writes.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                tmp = Util.CalAddress.mGetConverterAddressPos(333) + 1;
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[tmp], data[tmp + 20], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[tmp + 2], data[tmp + 22], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[tmp + 4], data[tmp + 24], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[tmp + 6], data[tmp + 26], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[tmp + 8], data[tmp + 28], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[tmp + 10], data[tmp + 30], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[tmp + 12], data[tmp + 32], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[tmp + 14], data[tmp + 34], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[tmp + 16], data[tmp + 36], (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[tmp + 18], data[tmp + 38], (ushort)data[266]);
            }

            // The oil high temperature alarm uses -1 as unused, the same sentinel its editor
            // passes.
            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            if (i16tmp == (short)-1)
                strtmp = Res2Str("unused"); // Oil 고온 경보 온도
            else
                strtmp = string.Format("{0:F1}℃", i16tmp * 0.1); // Oil 고온 경보 온도

            UpdateTextBlock(txtSetupWarnOilHighTemper, strtmp); 


            i16tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            strtmp = string.Format("{0:F1}℃", i16tmp * 0.1);
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, strtmp); // Oil 고온 경보 온도 편차

            // Stop-type labels depend on the control method decoded earlier in this call:
            // temperature mode names temperature options, other modes pressure options.
            // btnSetupStopType_Click builds matching lists from recent_data[63].
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);

            if (mControlType == CONTROL_TYPE.TEMPERATURE)
            {
                switch (ui16tmp)
                {
                    case 0x00: UpdateTextBlock(txtSetupStopType, Res2Str("time")); break;
                    case 0x01: UpdateTextBlock(txtSetupStopType, Res2Str("temper")); break;
                    case 0x02: UpdateTextBlock(txtSetupStopType, Res2Str("time_temp")); break;                    
                    default: UpdateTextBlock(txtSetupStopType, "unknown"); break;
                }
            }
            else
            {
                switch (ui16tmp)
                {
                    case 0x00: UpdateTextBlock(txtSetupStopType, Res2Str("time")); break;
                    case 0x01: UpdateTextBlock(txtSetupStopType, Res2Str("pressure")); break;
                    case 0x02: UpdateTextBlock(txtSetupStopType, Res2Str("time_press")); break;
                    default: UpdateTextBlock(txtSetupStopType, "unknown"); break;
                    
                }
            }

            // The operation mode also renames the defrost output: cooling shows the defrosting
            // caption and heating the heater caption.
            ui16tmp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            switch (ui16tmp)
            {
                case 0x00:
                    UpdateTextBlock(txtSetupOperationMode, Res2Str("cooling"));
                    UpdateTextBlock(txtOutputDefrost, Res2Str("defrosting"));
                    break;
                case 0x01:
                    UpdateTextBlock(txtSetupOperationMode, Res2Str("heating"));
                    UpdateTextBlock(txtOutputDefrost, Res2Str("heater"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOperationMode, "unknown");
                    UpdateTextBlock(txtOutputDefrost, "unknown");
                    break;
            }
        }

        /// <summary>
        /// Power toggle: sends bit 0x01 for address 0xF4 (244), the run-state bit shown on
        /// imgPower, together with the word's current value from recent_data[44]. With no
        /// controller an error box appears and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(0xF4, (ushort)controller.recent_data[44], 0x01);
        }

        /// <summary>
        /// Forced defrost sends bit 0x02 for the same address through the defrost variant, after
        /// the same controller check.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(0xF4, (ushort)controller.recent_data[44], 0x02);
        }

        /// <summary>
        /// Edits the temperature setpoint. Write key 0xFF is 255, and factor 10.0 matches the
        /// tenths UpdateUI shows. In these handlers recent_data[n] pairs with write address 200 +
        /// n, for example index 55 with 0xFF and 63 with 0x107. In temperature mode the upper limit
        /// is the 50% run threshold (index 58) minus 0.1: raw 20 gives 1.9℃. Combined mode uses a
        /// fixed 100, and pressure mode opens nothing.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 1)
            {
                String tmpStr = Range2Str(string.Format("-45.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 0xFF, 10.0, tmpStr,
                    -50.0, (controller.recent_data[58] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 2)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 0xFF, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100);
        }

        /// <summary>
        /// Temperature deviation, address 0x100 (256), 0.1–9.9℃; UpdateUI shows this button only in
        /// combined mode.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 0x100,
                10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// LP setpoint, address 0x101 (257), only in pressure or combined mode. Its upper limit is
        /// the 50% run threshold minus 0.1 bar, so the setpoint stays below the first capacity
        /// step.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                String tmpStr = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 0x101, 10.0, tmpStr,
                    -1.0, (controller.recent_data[58] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The threshold editors form a chain: setpoint &lt; 50% run ≤ 75% stop &lt; 75% run ≤ 100%
        /// stop &lt; 100% run. Here the lower bound is the LP setpoint (index 57) plus 0.1 in
        /// pressure modes, or the temperature setpoint (index 55) plus 0.1 in temperature mode. The
        /// upper bound is 75% stop (index 59). Example: 57 = 20 and 59 = 40 accept 2.1–4.0 bar.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr;

            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[57] * 0.1, controller.recent_data[59] * 0.1), "bar");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 0x102, 10.0, tmpStr, (controller.recent_data[57] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[55] * 0.1, controller.recent_data[59] * 0.1), "℃");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "℃", 0x102, 10.0, tmpStr, (controller.recent_data[55] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
        }

        /// <summary>
        /// 75% stop lies between the 50% run value (index 58) and the 75% run value (index 60)
        /// minus 0.1. The unit follows the control method at index 63.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr;

            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 0x103, 10.0, tmpStr, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "℃", 0x103, 10.0, tmpStr, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
        }

        /// <summary>
        /// 75% run lies between 75% stop (index 59) plus 0.1 and 100% stop (index 61).
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr;

            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 0x104, 10.0, tmpStr, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "℃", 0x104, 10.0, tmpStr, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
        }

        /// <summary>
        /// 100% stop lies between 75% run (index 60) and 100% run (index 62) minus 0.1.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr;

            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 0x105, 10.0, tmpStr, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "℃", 0x105, 10.0, tmpStr, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
        }

        /// <summary>
        /// 100% run starts 0.1 above 100% stop (index 61) and tops out at a fixed 15.0 bar or
        /// 100.0℃.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr;

            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[61] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 0x106, 10.0, tmpStr, (controller.recent_data[61] + 1) * 0.1, 15.0);
            }
            else if (controller.recent_data[63] == 1)
            {
                tmpStr = Range2Str(string.Format("{0:F1}~100.0", (controller.recent_data[61] + 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "℃", 0x106, 10.0, tmpStr, (controller.recent_data[61] + 1) * 0.1, 100.0);
            }
        }

        /// <summary>
        /// Power return delay, 0xF8 (248), 1–250 s. The trailing arguments offer 0 as the unused
        /// choice and flag whether the word is 0 now, matching how UpdateUI prints this word.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 0xF8,
                    1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                    true, 0.0, Res2Str("unused"), (controller.recent_data[48] == 0));            
        }

        /// <summary>
        /// Stop delay, 0xF9 (249), with the same range and sentinel.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0xF9,
                   1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                   true, 0.0, Res2Str("unused"), (controller.recent_data[49] == 0));            
        }

        /// <summary>
        /// Compressor delay, 0xFA (250), 1–250 s with 0 as unused.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 0xFA,
                    1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, 
                    Res2Str("unused"), (controller.recent_data[50] == 0));
            
        }

        /// <summary>
        /// The restart delay, 0xFB (251), allows up to 600 s, unlike the 250 s of its neighbours.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 0xFB,
                    1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, 
                    Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        /// <summary>
        /// Condenser fan delay, 0xFC (252), allows up to 252 s.
        /// </summary>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), 0xFC,
                   1.0, Range2Str("1~252", Res2Str("sec")), 1.0, 252.0, true, 0.0, 
                   Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        /// <summary>
        /// ECO output, 0xFE (254). Besides 1–60 minutes the dialog offers the fixed codes 0, -1 and
        /// -2 that UpdateUI decodes; model code 3 relabels -1 as 66% instead of 75%.
        /// recent_data[54] is the current raw value.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[72] != (byte)0x03)
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0x00, Res2Str("unused"));
                tmpListItem.Add(-1, "75%");
                tmpListItem.Add(-2, "100%");

                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 0xFE,
                       1.0, Range2Str("1~60", Res2Str("minute")), 1, 60, true, tmpListItem,
                       controller.recent_data[54]);
            }
            else
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0x00, Res2Str("unused"));
                tmpListItem.Add(-1, "66%");
                tmpListItem.Add(-2, "100%");

                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 0xFE,
                       1.0, Range2Str("1~60", Res2Str("minute")), 1, 60, true, tmpListItem,
                       controller.recent_data[54]);
            }
        }

        /// <summary>
        /// DI6 function, 0x18C (396), is OFS (0) or MPV (1); UpdateUI renames the oil flow captions
        /// from the same word.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, "OFS");
            tmpListItem.Add(0x01, "MPV");
            SetupControllerListValue("DI6",
                    controller.recent_data[196], 0x18C, true, tmpListItem);
        }

        /// <summary>
        /// Control method, 0x107 (263). On the next frame the change moves the setpoint buttons
        /// UpdateUI shows and the units of the capacity thresholds.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("pressure"));
            tmpListItem.Add(0x01, Res2Str("temper"));
            tmpListItem.Add(0x02, Res2Str("temper_pressure"));
            SetupControllerListValue(Res2Str("control_method"),
                    controller.recent_data[63], 0x107, true, tmpListItem);
        }

        /// <summary>
        /// Operation mode, 0x190 (400); this overload takes the sender instead of a title string.
        /// </summary>
        private void btnSetupOperationMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("cooling"));
            tmpListItem.Add(0x01, Res2Str("heating"));
            SetupControllerListValue(sender,
                    controller.recent_data[200], 0x190, true, tmpListItem);
        }

        /// <summary>
        /// Air-blow type list for 0x108 (264), manual or auto.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("manual"));
            tmpListItem.Add(0x01, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblowing"),
                    controller.recent_data[64], 0x108, true, tmpListItem);
        }

        /// <summary>
        /// Condenser fan step count 0–4 for 0x109 (265), with 0 as unused.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("step1"));
            tmpListItem.Add(0x02, Res2Str("step2"));
            tmpListItem.Add(0x03, Res2Str("step3"));
            tmpListItem.Add(0x04, Res2Str("step4"));

            SetupControllerListValue(Res2Str("condenser_fan_step"),
                    controller.recent_data[65], 0x109, true, tmpListItem);
        }

        /// <summary>
        /// Fan switching method for 0x10A (266). The list captions differ from the short ones
        /// UpdateUI prints for the same codes.
        /// </summary>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("sequencial_switching"));
            tmpListItem.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("condenser_fan_shift"),
                    controller.recent_data[66], 0x10A, true, tmpListItem);
        }

        /// <summary>
        /// Condenser fan HP setpoint, 0x10B (267), -1.0 to 50.0 bar in tenths.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 0x10B,
                10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// HP deviation for the condenser fans, 0x10C (268), 0.1–5.0 bar.
        /// </summary>
        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 0x10C,
                    10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// AI7 type for 0x13E (318). The code also sets the unit of AI7's live value and the unit
        /// used by btnSetupAI7Cal_Click.
        /// </summary>
        private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("current"));
            tmpListItem.Add(0x02, Res2Str("inhale_temp"));
            tmpListItem.Add(0x03, Res2Str("inlet_temper"));
            tmpListItem.Add(0x04, Res2Str("outlet_temper"));
            SetupControllerListValue(Res2Str("ai7_type"),
                    controller.recent_data[118], 0x13E, true, tmpListItem);
        }

        /// <summary>
        /// AI8 type for 0x13F (319), with the same five codes as AI7.
        /// </summary>
        private void btnSetupAI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("current"));
            tmpListItem.Add(0x02, Res2Str("inhale_temp"));
            tmpListItem.Add(0x03, Res2Str("inlet_temper"));
            tmpListItem.Add(0x04, Res2Str("outlet_temper"));
            SetupControllerListValue(Res2Str("ai7_type"),
            controller.recent_data[119], 0x13F, true, tmpListItem);
        }

        /// <summary>
        /// Current input upper limit, 0x10E (270), 0.0–30.0 A in tenths.
        /// </summary>
        private void btnSetupCurrentInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("current_input_upper_limit"), txtSetupCurrentInput.Text, "A", 0x10E,
                10.0, Range2Str("0.0~30.0", "A"), 0.0, 30.0);
        }

        /// <summary>
        /// Product type for 0x10F (271): unit cooler or chiller, which renames the first input and
        /// its alarm in UpdateUI.
        /// </summary>
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unit_cooler"));
            tmpListItem.Add(0x01, Res2Str("chiller"));

            SetupControllerListValue(Res2Str("product_select"),
                    controller.recent_data[71], 0x10F, true, tmpListItem);
        }

        /// <summary>
        /// Screw model for 0x110 (272); code 3 switches UpdateUI and several editors to the
        /// 33/66/100% ladder.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, "CSH");
            tmpListItem.Add(0x01, "HS64");
            tmpListItem.Add(0x02, "HS74");
            tmpListItem.Add(0x03, Res2Str("hanbell"));

            SetupControllerListValue(Res2Str("screw_model"),
                    controller.recent_data[72], 0x110, true, tmpListItem);
        }

        /// <summary>
        /// Compressor drive type for 0x111 (273).
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("yd_type"));
            tmpListItem.Add(0x01, Res2Str("pw_type"));

            SetupControllerListValue(Res2Str("comp_run_type"),
                    controller.recent_data[73], 0x111, true, tmpListItem);
        }

        /// <summary>
        /// YD switch time, 0x112 (274), entered in seconds with one decimal through factor 10.0,
        /// with 0 as unused.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), 0x112,
                    10.0, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0.0, Res2Str("unused"), (controller.recent_data[74] == 0));            
        }

        /// <summary>
        /// Step mode for 0x113 (275).
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("step1_2"));
            tmpListItem.Add(0x01, Res2Str("step3_2"));

            SetupControllerListValue(Res2Str("step_run"),
                    controller.recent_data[75], 0x113, true, tmpListItem);
        }

        /// <summary>
        /// 50% run time, 0x114 (276), 1–240 minutes with 0 as unused.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), 0x114,
                    1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, 
                    true, 0.0, Res2Str("unused"), (controller.recent_data[76] == 0));            
        }

        /// <summary>
        /// Start delay, 0x115 (277), 1–250 s with 0 as unused.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), 0x115,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[77] == 0));
            
        }

        /// <summary>
        /// The step delays at 0x116–0x119 (278–281) share the 1–250 s range and 0 as unused.
        /// </summary>
        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), txtSetup1StepDelay.Text, Res2Str("sec"), 0x116,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[78] == 0));
        }

        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), txtSetup2StepDelay.Text, Res2Str("sec"), 0x117,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[79] == 0));
            
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), txtSetup3StepDelay.Text, Res2Str("sec"), 0x118,
                    1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                    true, 0.0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), txtSetup4StepDelay.Text, Res2Str("sec"), 0x119,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[81] == 0));
            
        }

        /// <summary>
        /// Stop output time after start, 0x187 (391), 1–360 s with 0 as unused.
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), 0x187,
                     1.0, Range2Str("1~360", Res2Str("sec")), 1.0, 360.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[191] == 0));
        }

        /// <summary>
        /// Air-blow alarm time, 0x121 (289). The title comes from di1AlarmName, so it reads as a
        /// fan or pump alarm depending on the last decoded product type.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), 0x121,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[89] == 0));            
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), 0x122,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[90] == 0));
            
        }

        /// <summary>
        /// The LP input alarm time, 0x123 (291), accepts up to 600 s.
        /// </summary>
        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), 0x123,
                     1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[91] == 0));
            
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), 0x124,
                    1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                    true, 0.0, Res2Str("unused"), (controller.recent_data[92] == 0));            
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), 0x125,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[93] == 0));            
        }

        /// <summary>
        /// Oil flow alarm time, 0x126 (294). The title follows DI6 (index 196): the oil flow
        /// caption for OFS, MPV otherwise. Only the title differs between the two branches.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[196] == 0)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), 0x126,
                         1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                         true, 0.0, Res2Str("unused"), (controller.recent_data[94] == 0));                
            }
            else
                SetupControllerValue_SingleMatchedValue("MPV", txtSetupWarnOilFlow.Text, Res2Str("sec"), 0x126,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[94] == 0));                
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), 0x127,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[95] == 0));            
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), 0x128,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, 
                     true, 0.0, Res2Str("unused"), (controller.recent_data[96] == 0));            
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), 0x129,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[97] == 0));            
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), 0x12A,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[98] == 0)); 
            
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupWarnDefrost.Text, Res2Str("sec"), 0x12B,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[99] == 0));            
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupWarnRemote.Text, Res2Str("sec"), 0x12C,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[100] == 0));            
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), 0x12D,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[101] == 0));            
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), 0x12E,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[102] == 0));            
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), 0x12F,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[103] == 0));            
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), 0x130,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[104] == 0));            
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), 0x131,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[105] == 0));            
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupWarnSuperCooling.Text, Res2Str("sec"), 0x132,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[106] == 0));            
        }

        /// <summary>
        /// The LP unstable alarm counts events, 1–20, rather than seconds.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), 0x133,
                     1.0, Range2Str("1~20", Res2Str("count")), 1.0, 20.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[107] == 0));            
        }

        /// <summary>
        /// HP alarm pressure, 0x186 (390), in tenths of a bar, with -11 passed as the unused
        /// sentinel that UpdateUI maps to unused.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", 0x186,
                     10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0,
                     true, -11.0, Res2Str("unused"), (controller.recent_data[190] == -11));             
        }

        /// <summary>
        /// DP alarm pressure, 0x134 (308), 0.1–10.0 bar with 0 as unused.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", 0x134,
                     10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[108] == 0));            
        }

        /// <summary>
        /// The DP alarm delay has no unused option, which matches UpdateUI printing 0 as 0 seconds.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), 0x135,
                     1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
            
        }        

        /// <summary>
        /// LP alarm pressure, 0x183 (387), with the same -11 sentinel as the HP alarm.
        /// </summary>
        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupWarnLP.Text, "bar", 0x183,
                     10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0,
                     true, -11.0, Res2Str("unused"), (controller.recent_data[187] == -11));            
        }

        /// <summary>
        /// High temperature alarm, 0x136 (310), with -451 as unused; the low alarm below uses 0x137
        /// (311) the same way.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 0x136,
                     10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, 
                     true, -451, Res2Str("unused"), (controller.recent_data[110] == -451));            
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 0x137,
                     10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, 
                     true, -451, Res2Str("unused"), (controller.recent_data[111] == -451));       
        }

        /// <summary>
        /// Sensor enable lists for 0x138–0x13D (312–317). On the next frame the chosen code decides
        /// whether UpdateUI shows that sensor's row.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_lp_sensor"),
                    controller.recent_data[112], 0x138, true, tmpListItem);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_hp_sensor"),
                    controller.recent_data[113], 0x139, true, tmpListItem);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_op_sensor"),
                    controller.recent_data[114], 0x13A, true, tmpListItem);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));
            SetupControllerListValue(sender,
                    controller.recent_data[116], 0x13C, true, tmpListItem);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));
            SetupControllerListValue(sender,
                    controller.recent_data[115], 0x13B, true, tmpListItem);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_oil_sensor"),
            controller.recent_data[117], 0x13D, true, tmpListItem);
        }

        /// <summary>
        /// Calibration offsets 0x140–0x142 (320–322), ±9.9 bar in tenths.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLPCal.Text, "bar", 0x140,
                     10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);            
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 0x141,
                     10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
            
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), txtSetupOPCal.Text, "bar", 0x142,
                     10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// AI7 calibration opens only when AI7 is in use. Type 1 uses amperes and any other nonzero
        /// type degrees, the same choice UpdateUI makes for word 326.
        /// </summary>
        private void btnSetupAI7Cal_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr = "";
            if (controller.recent_data[118] == 0)            
                return;            
            else if (controller.recent_data[118] == 1)
                tmpStr = "A";
            else
                tmpStr = "℃";

            ParameterSetupControllerValue(Res2Str("ai7_cal"), txtSetupAI7Cal.Text, tmpStr, 0x146,
                    10.0, Range2Str("-20.0~20.0", tmpStr), -20.0, 20.0);            
        }

        /// <summary>
        /// AI8 calibration follows the same rule using index 119 and address 0x147 (327).
        /// </summary>
        private void btnSetupAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            String tmpStr = "";
            if (controller.recent_data[119] == 0)
                return;
            else if (controller.recent_data[119] == 1)
                tmpStr = "A";
            else
                tmpStr = "℃";

            ParameterSetupControllerValue(Res2Str("ai8_cal"), txtSetupAI8Cal.Text, tmpStr, 0x147,
                     10.0, Range2Str("-20.0~20.0", tmpStr), -20.0, 20.0);            
        }

        /// <summary>
        /// Control and discharge temperature calibration use the sender overload with addresses
        /// 0x143 and 0x144 (323, 324).
        /// </summary>
        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x143,
                     10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);            
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x144,
                     10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);            
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_temper_cal"), txtSetupOilTempCal.Text, "℃", 0x145,
                     10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);            
        }

        /// <summary>
        /// Compressor stop temperature, 0x11A (282), 0.1–150.0℃ with 0 as unused.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", 0x11A,
                     10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0,
                     true, 0.0, Res2Str("unused"), (controller.recent_data[82] == 0));
            
        }

        /// <summary>
        /// Injection output temperature 0x11B (283) and stop deviation 0x11C (284) have no unused
        /// option.
        /// </summary>
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", 0x11B,
                     10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", 0x11C,
                     10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        /// <summary>
        /// Injection condition list for 0x11D (285), codes 0–2.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("time"));
            tmpListItem.Add(0x02, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"),
                    controller.recent_data[85], 0x11D, true, tmpListItem);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), 0x11E,
                     1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0);
        }

        /// <summary>
        /// AO1 and AO2 source lists for 0x176 and 0x177 (374, 375).
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("control_temper"));
            tmpListItem.Add(0x01, "LP");
            tmpListItem.Add(0x02, "HP");
            SetupControllerListValue("AO1",
                    controller.recent_data[174], 0x176, true, tmpListItem);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("control_temper"));
            tmpListItem.Add(0x01, "LP");
            tmpListItem.Add(0x02, "HP");
            SetupControllerListValue("AO2",
                    controller.recent_data[175], 0x177, true, tmpListItem);
        }

        /// <summary>
        /// Recording limits for 0x17E–0x181 (382–385).
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", 0x17E,
                     10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", 0x17F,
                     10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", 0x181,
                     10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// The pressure lower limit is 0x180 (384), one below the upper limit's 0x181.
        /// </summary>
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", 0x180,
                     10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// Unscaled count for 0x182 (386), 1–10.
        /// </summary>
        private void btnSetupControlSensorAccm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("times"), 0x182,
                     1.0, Range2Str("1~10", Res2Str("times")), 1.0, 10.0);
        }

        /// <summary>
        /// Defrost type 0x148 (328) and defrost method 0x149 (329) lists; their codes match
        /// UpdateUI's texts.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("heater"));
            tmpListItem.Add(0x02, Res2Str("natural"));
            tmpListItem.Add(0x03, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"),
                    controller.recent_data[128], 0x148, true, tmpListItem);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("cycle"));
            tmpListItem.Add(0x01, Res2Str("input"));
            tmpListItem.Add(0x02, Res2Str("cycle_count"));
            tmpListItem.Add(0x03, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"),
                    controller.recent_data[129], 0x149, true, tmpListItem);
        }

        /// <summary>
        /// Defrost cycle 0x14A (330), 1–24 hours, and duration 0x14B (331), 1–60 minutes, both
        /// unscaled.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 0x14A,
                     1.0, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0);            
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 0x14B,
                     1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0);            
        }   

        /// <summary>
        /// Hot-gas LSV use, 0x188 (392).
        /// </summary>
        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems tmpListItem = new ListValueItems();
            tmpListItem.Add(0x00, Res2Str("unused"));
            tmpListItem.Add(0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("hotgas_lsv_control"),
                    controller.recent_data[192], 0x188, true, tmpListItem);
        }

        /// <summary>
        /// Hot-gas switch stage, 0x189 (393). The labels follow the model at index 72, like
        /// UpdateUI's decoding of the same word.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[72] != (byte)0x03)
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0x00, Res2Str("unused"));
                tmpListItem.Add(0x01, "50%");
                tmpListItem.Add(0x02, "75%");
                tmpListItem.Add(0x03, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"),
                        controller.recent_data[193], 0x189, true, tmpListItem);
            }
            else
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0x00, Res2Str("unused"));
                tmpListItem.Add(0x01, "33%");
                tmpListItem.Add(0x02, "66%");
                tmpListItem.Add(0x03, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"),
                        controller.recent_data[193], 0x189, true, tmpListItem);
            }
        }

        /// <summary>
        /// Daily defrost count, 0x14C (332), 1–10.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count"), 0x14C,
                     1.0, Range2Str("1~10", Res2Str("count")), 1.0, 10.0);            
        }

        /// <summary>
        /// Opens the ten-slot defrost schedule for this controller as a modal dialog. The field is
        /// set before ShowDialog so that UpdateUI can feed the chart while the dialog is open, and
        /// cleared after it closes so later frames skip the chart. Edits come back through
        /// ChangeDefrostTime, which is attached to the chart's handler here.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0; // 선내
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Receives one edited slot from the chart as a packed buffer: bytes 0–1 converter id
        /// (BitConverter, machine byte order), 2 controller id, 3 equipment number, 4 slot 1–10, 5
        /// hour, 6 minute. A running controller refuses the change with a message box.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort converter_id;
            byte controller_id;
            byte eqpNo;
            byte count;
            byte hour;
            byte minute;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
                       
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Maps slot 1–10 to its hour address 0x14D–0x156 (333–342) and a minute address ten words
        /// higher, 0x157–0x160; slot 3 writes 0x14F and 0x159. The hour is written first, then the
        /// minute. Exceptions are logged with their stack trace and not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort hourAddr = 0;
                    ushort minuteAddr = 0;

                    switch (count)
                    {
                        case 1: hourAddr = 0x14D; minuteAddr = 0x157; break;
                        case 2: hourAddr = 0x14E; minuteAddr = 0x158; break;
                        case 3: hourAddr = 0x14F; minuteAddr = 0x159; break;
                        case 4: hourAddr = 0x150; minuteAddr = 0x15A; break;
                        case 5: hourAddr = 0x151; minuteAddr = 0x15B; break;
                        case 6: hourAddr = 0x152; minuteAddr = 0x15C; break;
                        case 7: hourAddr = 0x153; minuteAddr = 0x15D; break;
                        case 8: hourAddr = 0x154; minuteAddr = 0x15E; break;
                        case 9: hourAddr = 0x155; minuteAddr = 0x15F; break;
                        case 10: hourAddr = 0x156; minuteAddr = 0x160; break;
                    }

                    // The change description is built from the localized format with slot, hour
                    // and minute, and it is attached only to the minute write.
                    String name = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    SetValueForController(hourAddr, hour);
                    SetValueForController(minuteAddr, minute, name);
                    
                }
            }
            catch (Exception exp)
            {
                Util.Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + exp.Message + "\n" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Post-defrost delays 0x161–0x163 (353–355) are in minutes with 0 as unused; the third
        /// accepts only up to 240.
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAfterAirblowDelay.Text, Res2Str("minute"), 0x161,
                     1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0,
                     Res2Str("unused"), (controller.recent_data[153] == 0));
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupAfterCoolingDelay.Text, Res2Str("minute"), 0x162,
                     1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, 
                     Res2Str("unused"), (controller.recent_data[154] == 0));
            
        }

        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_high_temper_alarm_after_defrost"), txtSetupAfterHighTemp.Text, Res2Str("minute"), 0x163,
                     1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, 
                     Res2Str("unused"), (controller.recent_data[155] == 0)); 
            
        }

        /// <summary>
        /// Oil fan temperature 0x164 (356) and OBCT temperature 0x166 (358) accept -45.0–100.0℃;
        /// their deviations 0x165 and 0x167 accept 0.1–9.9℃.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", 0x164,
                     10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
            
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", 0x165,
                     10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
            
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT", txtSetupOBCTTemp.Text, "℃", 0x166,
                     10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", 0x167,
                     10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);            
        }

        /// <summary>
        /// Oil high temperature alarm, 0x18D (397), 0–150.0℃, with -1 as the unused sentinel. The
        /// range text is passed as written rather than through Range2Str.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x18D,
                    10.0, "0~150.0℃", 0.0, 150.0, 
                    true, -1.0, Res2Str("unused"), (controller.recent_data[197] == -1));
        }

        /// <summary>
        /// Deviation for that alarm, 0x18E (398), 0.1–20.0℃.
        /// </summary>
        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x18E,
                     10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
            
        }

        /// <summary>
        /// Stop type, 0x18F (399). In temperature mode (index 63 = 1) the second and third options
        /// are temperature-based, otherwise pressure-based, matching UpdateUI's labels for the same
        /// codes.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 1)
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0, Res2Str("time"));
                tmpListItem.Add(1, Res2Str("temper"));
                tmpListItem.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"),
                    controller.recent_data[199], 0x18F, true, tmpListItem);
            }
            else
            {
                ListValueItems tmpListItem = new ListValueItems();
                tmpListItem.Add(0, Res2Str("time"));
                tmpListItem.Add(1, Res2Str("pressure"));
                tmpListItem.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"),
                   controller.recent_data[199], 0x18F, true, tmpListItem);
            }
        }

        /// <summary>
        /// Returns the view to a blank state: the animation is stopped, the listed LEDs are turned
        /// off by passing value 0 with mask 0, the texts are emptied and the power button is shown
        /// off. Later frames fill them again through UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetLEDForSystem(0x00, 0x00, imgSystemCooling);
            SetLEDForSystem(0x00, 0x00, imgSystemRemote);
            SetLEDForSystem(0x00, 0x00, imgOutput1);
            SetLEDForSystem(0x00, 0x00, imgOutput2);
            SetLEDForSystem(0x00, 0x00, imgOutput3);
            SetLEDForSystem(0x00, 0x00, imgOutput4);
            SetLEDForSystem(0x00, 0x00, imgOutputBypass);
            SetLEDForSystem(0x00, 0x00, imgOutputCD);
            SetLEDForSystem(0x00, 0x00, imgOutputCF1);
            SetLEDForSystem(0x00, 0x00, imgOutputCF2);
            SetLEDForSystem(0x00, 0x00, imgOutputCF3);
            SetLEDForSystem(0x00, 0x00, imgOutputCF4);
            SetLEDForSystem(0x00, 0x00, imgOutputCMain);
            SetLEDForSystem(0x00, 0x00, imgOutputCY);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputEconomizer);
            SetLEDForSystem(0x00, 0x00, imgOutputFan);
            SetLEDForSystem(0x00, 0x00, imgOutputInjection);
            SetLEDForSystem(0x00, 0x00, imgOutputOBCT);
            SetLEDForSystem(0x00, 0x00, imgOutputOilFan);
            SetLEDForSystem(0x00, 0x00, imgOutputSV);
            SetLEDForSystem(0x00, 0x00, imgWarnAirblow);
            SetLEDForSystem(0x00, 0x00, imgWarnCF1);
            SetLEDForSystem(0x00, 0x00, imgWarnCF2);
            SetLEDForSystem(0x00, 0x00, imgWarnCF3);
            SetLEDForSystem(0x00, 0x00, imgWarnCF4);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnControlSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeHighTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDP);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnHP);
            SetLEDForSystem(0x00, 0x00, imgWarnHPInput);
            SetLEDForSystem(0x00, 0x00, imgWarnHPOutdoor);
            SetLEDForSystem(0x00, 0x00, imgWarnHPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnINT);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnLPInput);
            SetLEDForSystem(0x00, 0x00, imgWarnLPorMPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstable);
            SetLEDForSystem(0x00, 0x00, imgWarnLP);
            SetLEDForSystem(0x00, 0x00, imgWarnMVP);
            SetLEDForSystem(0x00, 0x00, imgWarnOilDP);
            SetLEDForSystem(0x00, 0x00, imgWarnOilFan);
            SetLEDForSystem(0x00, 0x00, imgWarnOilFlow);
            SetLEDForSystem(0x00, 0x00, imgWarnOilLevel);
            SetLEDForSystem(0x00, 0x00, imgWarnOilSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnOPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnReverse);
            SetLEDForSystem(0x00, 0x00, imgWarnSuperCooling);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);

            // Live readings are cleared first, then the remaining times, settings and contact
            // polarity texts.
            UpdateTextBlock(curDischarge, "");
            UpdateTextBlock(curHP, "");
            UpdateTextBlock(curLP, "");
            UpdateTextBlock(curAI7, "");
            UpdateTextBlock(curAI8, "");
            UpdateTextBlock(curOil, "");
            UpdateTextBlock(curOP, "");
            UpdateTextBlock(curSetupLP, "");
            UpdateTextBlock(curSetupTemp, "");
            UpdateTextBlock(curSetupHP, "");
            UpdateTextBlock(curTemp, "");

            UpdateTextBlock(txt1StepRemainTime, "");
            UpdateTextBlock(txt2StepRemainTime, "");
            UpdateTextBlock(txt3StepRemainTime, "");
            UpdateTextBlock(txt4StepRemainTime, "");
            UpdateTextBlock(txtAccumTimeAirblow, "");
            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtAccumTimeCondensorFan1, "");
            UpdateTextBlock(txtAccumTimeCondensorFan2, "");
            UpdateTextBlock(txtAccumTimeCondensorFan3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtDefrostCycleRemainTime, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtDefrostRemainTime, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            UpdateTextBlock(txtRestartRemainTime, "");
            UpdateTextBlock(txtSetup100Run, "");
            UpdateTextBlock(txtSetup100Stop, "");
            UpdateTextBlock(txtSetup1StepDelay, "");
            UpdateTextBlock(txtSetup2StepDelay, "");
            UpdateTextBlock(txtSetup3StepDelay, "");
            UpdateTextBlock(txtSetup4StepDelay, "");
            UpdateTextBlock(txtSetup50or10Run, "");
            UpdateTextBlock(txtSetup50Run, "");
            UpdateTextBlock(txtSetup50RunTime, "");
            UpdateTextBlock(txtSetup75or50Run, "");
            UpdateTextBlock(txtSetup75or50Stop, "");
            UpdateTextBlock(txtSetup75Run, "");
            UpdateTextBlock(txtSetup75Stop, "");
            UpdateTextBlock(txtSetupAfterAirblowDelay, "");
            UpdateTextBlock(txtSetupAfterCoolingDelay, "");
            UpdateTextBlock(txtSetupAfterHighTemp, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupCondensorFanDelay, "");
            UpdateTextBlock(txtSetupCondensorFanHP, "");
            UpdateTextBlock(txtSetupCondensorFanHPDev, "");
            UpdateTextBlock(txtSetupCondensorFanStep, "");
            UpdateTextBlock(txtSetupCondensorFanSwitching, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlTempCal, "");
            UpdateTextBlock(txtSetupControlType, "");
            UpdateTextBlock(txtSetupDefrostCount, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDischargeSensor, "");
            UpdateTextBlock(txtSetupDischargeTempCal, "");
            UpdateTextBlock(txtSetupECOOutput, "");
            UpdateTextBlock(txtSetupHotGasComp, "");
            UpdateTextBlock(txtSetupHotGasLSV, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupCurrentInput, "");
            UpdateTextBlock(txtSetupHPSensor, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupLPSensor, "");
            UpdateTextBlock(txtSetupOBCTTemp, "");
            UpdateTextBlock(txtSetupOBCTTempDev, "");
            UpdateTextBlock(txtSetupOilFanTemp, "");
            UpdateTextBlock(txtSetupOilFanTempDev, "");
            UpdateTextBlock(txtSetupOilSensor, "");
            UpdateTextBlock(txtSetupOilTempCal, "");
            UpdateTextBlock(txtSetupOPCal, "");
            UpdateTextBlock(txtSetupOPSensor, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPressureLowerLimit, "");
            UpdateTextBlock(txtSetupPressureUpperLimit, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupScrewType, "");
            UpdateTextBlock(txtSetupStartTime, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupStopAfterStart, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupTempDev, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtSetupWarnAirblow, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnCondensorFan1, "");
            UpdateTextBlock(txtSetupWarnCondensorFan2, "");
            UpdateTextBlock(txtSetupWarnCondensorFan3, "");
            UpdateTextBlock(txtSetupWarnCondensorFan4, "");
            UpdateTextBlock(txtSetupWarnDefrost, "");
            UpdateTextBlock(txtSetupWarnDP, "");
            UpdateTextBlock(txtSetupWarnDPDelay, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnHP, "");
            UpdateTextBlock(txtSetupWarnHPInput, "");
            UpdateTextBlock(txtSetupWarnINT, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnLPInput, "");
            UpdateTextBlock(txtSetupWarnOilDP, "");
            UpdateTextBlock(txtSetupWarnOilFan, "");
            UpdateTextBlock(txtSetupWarnOilFlow, "");
            UpdateTextBlock(txtSetupWarnOilFlowText, "");
            UpdateTextBlock(txtSetupWarnOilLevel, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWarnReverse, "");
            UpdateTextBlock(txtSetupWarnSuperCooling, "");
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupYDDelay, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
            UpdateTextBlock(txtSetupWarnOilHighTemper, "");
            UpdateTextBlock(txtSetupCurrentInput, "");
            UpdateTextBlock(txtSetupAI7Sensor, "");
            UpdateTextBlock(txtSetupAI8Sensor, "");
            UpdateTextBlock(txtSetupAI7Cal, "");
            UpdateTextBlock(txtSetupAI8Cal, "");
            UpdateTextBlock(txtCPFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPINT, "");
            UpdateTextBlock(txtCPOilFlow, "");
            UpdateTextBlock(txtCPOilLevel, "");
            UpdateTextBlock(txtCPOilDP, "");
            UpdateTextBlock(txtCPOilFan, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPDefrosting, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPCF1, "");
            UpdateTextBlock(txtCPCF2, "");
            UpdateTextBlock(txtCPCF3, "");
            UpdateTextBlock(txtCPCF4, "");
            UpdateTextBlock(txtCPWF, "");
            UpdateTextBlock(txtCPSuperCooling, "");

            // The power button is drawn with state 0 and mask 0, so it shows as off until a frame
            // arrives.
            SetImagePowerButton(imgPower, 0x00, 0x00);
        }
    }
}
