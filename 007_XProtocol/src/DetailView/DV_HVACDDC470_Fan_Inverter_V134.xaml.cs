/*
 * Renders one fan-inverter HVAC controller's live status and settings from a raw register
 * snapshot, and sends setting changes back to that controller. UpdateUI decodes the snapshot into
 * text blocks, LED images, grid-row visibility and named animation values. The click handlers open
 * setup dialogs through BaseDetailView helpers, passing the register address to write and the
 * current value from controller.recent_data. A one-second DispatcherTimer blinks the two stop
 * banners from flags that UpdateUI sets, so those flags are the only state shared between the
 * decode path and the timer. InitializeUI blanks every field and LED back to an empty state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Input;
using System.Windows.Media.Animation;
using XLanguage;
using System.Windows.Threading;
using Facilities;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_Fan_Inverter_V134.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_Fan_Inverter_V134 : BaseDetailView
    {
        /// <summary>
        /// Filled once in Init from the view's resources. SetHVACStateCall switches a mode border
        /// between these two styles; if a resource key is missing, the `as` cast leaves the field
        /// null.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;
        /// <summary>
        /// Display name of the selected AO1 output, chosen in UpdateUI from the low byte at address
        /// 325. btnSetupAO1Correction_Click reuses it in its dialog title. A value with no matching
        /// branch leaves the name from the previous frame in place, and before the first UpdateUI
        /// the name is null.
        /// </summary>
        private string ao1Name;
        
        /// <summary>
        /// Written by UpdateUI on every frame and read by stopFlickerTimer_Tick, which makes
        /// txtHaronStop blink while this is true.
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Remote-stop counterpart of bHaronStop; it drives the blinking of txtRemoteStop in the
        /// same way.
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// Created and started in Init. It runs while the view is loaded and is stopped on
        /// Unloaded, so the banners freeze while the view is off screen.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Parameterless constructor. It sets no controller, so Init skips the protocol-key check
        /// and imgPower_MouseUp later shows an error instead of sending a command.
        /// </summary>
        public DV_HVACDDC470_Fan_Inverter_V134()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor used with a live controller. The controller name is written to the header
        /// before the controller field is set.
        /// </summary>
        public DV_HVACDDC470_Fan_Inverter_V134(Controller ctrl)
        {
            InitializeComponent();

            // Label
            UpdateTextBlock(txtDetailController, ctrl.Name);

            // Must be set before Init, because Init reads controller.ProtocolKey to decide whether
            // to show the two extra setup buttons.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// One-time setup shared by both constructors: it loads the mode styles, starts the banner
        /// timer and hides all fan and damper animations until data arrives.
        /// </summary>
        private void Init()
        {
            // Keys must match the XAML resource names. A missing key gives a null style, and
            // applying a null style clears the border's style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The one-second interval gives the banners a two-second blink cycle: visible for one
            // tick, hidden for the next.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded and Unloaded tie the timer to the view's lifetime, so the tick does not keep
            // flipping banners on a view that is not shown.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // hide animation
            UpdateAnimation(ani, "ShowEAFan", false);
            // The EA and RA fan animations are hidden here and again in InitializeUI. Nothing in
            // UpdateUI turns them back on.
            UpdateAnimation(ani, "ShowRAFan", false);

            // All four damper overlays start hidden. UpdateUI shows only the damper that matches
            // the AO1 output selection.
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Only controllers reporting exactly this protocol key get the mix-damper and
            // dehumidify-step setup buttons. For any other key, or with no controller, those
            // buttons keep their XAML visibility.
            if (controller != null && (controller.ProtocolKey == "HVDDC470V132001"))
            {
                // These buttons lead to btnSetupMixDamper_Click and btnSetupDehumidStep_Click,
                // which write addresses 377 and 376.
                ShowControl(btnSetupMixDamper, true);
                ShowControl(btnSetupDehumiStep, true);
            }
        }

        /// <summary>
        /// Runs once per second on the UI thread, because DispatcherTimer ticks on its dispatcher.
        /// The banner elements can therefore be changed directly, without marshalling.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While the flag holds, each tick inverts the banner's visibility. For example,
            // Visible becomes Hidden on this tick and Visible again on the next.
            if(bHaronStop){
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }else{
                // When the flag is cleared, the banner is forced hidden, so it never stays shown
                // from the last blink phase.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // Same toggle for the remote-stop banner. It runs independently of the halon banner,
            // so both can blink at once.
            if(bRemoteStop){
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }else{
                // Hidden rather than Collapsed, so the banner keeps its layout space while not
                // shown.
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one full register snapshot into the whole view. Values are read through
        /// CalAddress helpers by register address, or in a few places by raw byte index (28, 34,
        /// 187). Each group is decoded as display text, an LED state, or a named animation
        /// parameter on `ani`. Every field is rewritten on each call, so the view always shows the
        /// latest frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, so the view keeps showing the previous values
            // rather than blanking. Blanking is InitializeUI's job.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch locals for decoding. Most fields reuse str, value, signed_value and
            // unsigned_value in turn.
            byte[] bData = new byte[2];
            short signed_value;
            ushort unsigned_value;
            string str = string.Empty;
            double temp = 0;
            byte value = 0;
            int convertedAddress;

            string str1 = string.Empty, str2 = String.Empty, str3 = String.Empty, str7 = String.Empty, str8 = String.Empty, str9 = String.Empty, str6 = String.Empty;
            // Slots 0, 2 and 3 record whether the OA, RA or SA damper overlay was switched on by
            // this frame's AO1 selection. The loop below hides every damper not flagged.
            bool[] animationFlag = new bool[4];

            #region AO 1 formatting
            // AO 1 출력 선택
            value = CalAddress.mGetConverterAddrToLowByte(data, 325);
            // Maps the AO1 output selector to a label. 0–4 are localized mode names; 5, 7 and 8
            // also show the matching damper; 9 and 10 are plain labels. For example, a selector of
            // 7 sets "RA", shows the RA damper and flags slot 2.
            if (value == 0)
                ao1Name = Res2Str("cooling");
            else if (value == 1)
                ao1Name = Res2Str("heating");
            else if (value == 2)
                ao1Name = Res2Str("humidify");
            else if (value == 3)
                ao1Name = Res2Str("temper");
            else if (value == 4)
                ao1Name = Res2Str("humi");
            else if (value == 5)
            {
                // When AO1 drives a damper, the overlay is shown and its opening is taken from raw
                // byte 34 of the frame, passed to the animation as text.
                ao1Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                // The same raw byte 34 feeds whichever damper is selected; only the animation key
                // differs between the three branches.
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                animationFlag[0] = true;
            }
            else if (value == 7)
            {
                ao1Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                animationFlag[2] = true;
            }
            else if (value == 8)
            {
                ao1Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                animationFlag[3] = true;
            }
            else if (value == 9)
                ao1Name = "Fan";
            else if (value == 10)
                ao1Name = "MIX";

            // The label goes to four places: the setup row, the animation caption, the correction
            // title and the AO1 readout title. A selector change therefore renames all of them
            // together.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(txtAO1Title, ao1Name);

            // Hides every damper not selected in this frame. Without this step, switching AO1 from
            // OA to RA would leave the OA overlay visible with a stale opening.
            for (int i = 0; i < 4; i++)
            {
                if (!animationFlag[i])
                {
                    switch (i)
                    {
                        case 0:
                            UpdateAnimation(ani, "ShowOADamper", false);
                            break;
                        case 2:
                            UpdateAnimation(ani, "ShowRADamper", false);
                            break;
                        case 3:
                            UpdateAnimation(ani, "ShowSADamper", false);
                            break;
                    }
                }
            }

            #endregion AO 1 formating 

            #region Output formating
            // Output
            convertedAddress = CalAddress.mGetConverterAddressPos(207);
            // The three output registers 207–209 are each read as the byte right after the
            // position CalAddress returns. Each bit of that byte lights one LED; for example, a
            // byte of 0x09 turns on the supply-fan and Comp1 LEDs and turns off the other six in
            // this group.
            SetLEDForSystem(data[convertedAddress + 1], 1, imgOutputSupplyFan); // [207]-1
            SetLEDForSystem(data[convertedAddress + 1], 2, imgOutputReturnFan); // [207]-2
            SetLEDForSystem(data[convertedAddress + 1], 4, imgOutputSol1); // [207]-4
            SetLEDForSystem(data[convertedAddress + 1], 8, imgOutputComp1); // [207]-8
            SetLEDForSystem(data[convertedAddress + 1], 16, imgOutputSol2); // [207]-16
            SetLEDForSystem(data[convertedAddress + 1], 32, imgOutputComp2); // [207]-32
            SetLEDForSystem(data[convertedAddress + 1], 64, imgOutputSol3); // [207]-64
            SetLEDForSystem(data[convertedAddress + 1], 128, imgOutputComp3); // [207]-128

            // Second output byte: bit 0x01 is Sol4, then Comp4, heaters 1–5 and humidifier 1 up to
            // bit 0x80.
            convertedAddress = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[convertedAddress + 1], 1, imgOutputSol4); // [208]-1
            SetLEDForSystem(data[convertedAddress + 1], 2, imgOutputComp4); // [208]-2
            SetLEDForSystem(data[convertedAddress + 1], 4, imgOutputHeater1); // [208]-4
            SetLEDForSystem(data[convertedAddress + 1], 8, imgOutputHeater2); // [208]-8
            SetLEDForSystem(data[convertedAddress + 1], 16, imgOutputHeater3); // [208]-16
            SetLEDForSystem(data[convertedAddress + 1], 32, imgOutputHeater4); // [208]-32
            SetLEDForSystem(data[convertedAddress + 1], 64, imgOutputHeater5); // [208]-64
            SetLEDForSystem(data[convertedAddress + 1], 128, imgOutputHumi1); // [208]-128

            // Only the low three bits of the third output byte are shown: humidifier 2, the DO18
            // variable output and water supply.
            convertedAddress = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[convertedAddress + 1], 1, imgOutputHumi2); // [209]-1
            SetLEDForSystem(data[convertedAddress + 1], 2, imgOutputVariable); // [209]-2
            SetLEDForSystem(data[convertedAddress + 1], 4, imgOutputWaterSupply); // [209]-4
            
            // The halon-stop banner is considered only when the halon alarm delay at address 306
            // is nonzero. The same register is displayed as txtSetupHalonAlarm further down.
            convertedAddress = CalAddress.mGetConverterAddressPos(306);
            if (data[convertedAddress + 1] != 0)
            {
                // Raw bytes 28 and 187 are compared bit against bit. The stop flag is raised when
                // the two bits agree: both set, or both clear. For example, DI bit set with DO bit
                // set gives true, and DI set with DO clear gives false.
                bool bValue1 = (data[28] & 1) > 0; // [28] - Bit DI 1 [302E] - 뒷번지
                bool bValue2 = (data[187] & 16) > 0; // [187] - Bit DO 5 [30BB] - 뒷번지

                if (bValue1 == bValue2)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // Remote-stop counterpart, gated by the remote alarm delay at address 307.
            convertedAddress = CalAddress.mGetConverterAddressPos(307);
            if (data[convertedAddress + 1] != 0)
            {
                // Uses the next bits up: 0x02 of byte 28 against 0x20 of byte 187. Equal bits
                // raise the flag just as for halon.
                bool bValue1 = (data[28] & 2) > 0; // [28] - Bit DI 2 [302E] - 뒷번지
                bool bValue2 = (data[187] & 32) > 0; // [187] - Bit DO 6 [30BB] - 뒷번지

                if (bValue1 == bValue2)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;


            #endregion Output formating

            #region H/W Info formatting
            // Current Temp, Humidity
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 213);// [213] - Temperature/현재온도, [214] - Humidity/현재 습도
            // Temperatures are signed tenths of a degree. For example, a raw 235 shows as "23.5℃"
            // and a raw −15 as "-1.5℃". The animation gets the same number without the unit.
            temp = (double)((double)signed_value * 0.1);
            str = string.Format("{0:F1}℃", temp);
            UpdateTextBlock(curTemper, str);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", temp));

            // Humidity is read unsigned, also in tenths. For example, a raw 455 becomes "45.5%".
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 214);
            temp = (double)((double)unsigned_value * 0.1);
            str = string.Format("{0:F1}%", temp);
            UpdateTextBlock(curHumid, str);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", temp));

            // The AO1 percentage is shown as a whole number with no scaling. The same text,
            // including "%", is also sent to the "Cooling" animation key.
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 215);
            str = string.Format("{0}%", unsigned_value);
            UpdateTextBlock(txtAO1, str);
            UpdateAnimation(ani, "Cooling", str);

            // AI 전압
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 220);
            // The four AI readings at 220–223 are signed and shown unscaled with a "%" suffix, so
            // a raw −3 displays as "-3%".
            UpdateTextBlock(txtAI1, string.Format("{0}%", signed_value));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtAI2, string.Format("{0}%", signed_value));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtAI3, string.Format("{0}%", signed_value));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtAI4, string.Format("{0}%", signed_value));

            // Current stage counters at 226–229 for dehumidify, cooling, heating and humidify.
            // Each is shown as the number followed by the localized step word.
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 226);
            str9 = string.Format("{0}{1}", unsigned_value, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, str9);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 227);
            str1 = string.Format("{0}{1}", unsigned_value, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, str1);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 228);
            str2 = string.Format("{0}{1}", unsigned_value, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, str2);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 229);
            str3 = string.Format("{0}{1}", unsigned_value, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, str3);

            // 외기, 배기, 혼합
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 230);
            // The outdoor readings at 230–231 are shown only when the outdoor sensor flag at 353
            // is nonzero; otherwise a dash is shown. The flag is re-read for each of the two
            // fields.
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}℃", (double)((double)signed_value * 0.1));
            UpdateTextBlock(curOutdoorTemper, str);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}%", (double)((double)unsigned_value * 0.1));
            UpdateTextBlock(curOutdoorHumi, str);

            // The exhaust readings at 232–233 are gated by the exhaust sensor flag at 354, with
            // the same tenths scaling as the main sensor.
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}℃", (signed_value * 0.1));
            UpdateTextBlock(curExhaustTemper, str);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}%", (double)((double)unsigned_value * 0.1));
            UpdateTextBlock(curExhaustHumi, str);

            // The mixed-air readings at 234–235 are gated by flag 355. Flags 353–355 are also what
            // collapse the matching grid rows near the end of this method.
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}℃", (double)((double)signed_value * 0.1));
            UpdateTextBlock(curMixedTemper, str);

            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                str = "-";
            else
                str = string.Format("{0:F1}%", (double)((double)unsigned_value * 0.1));
            UpdateTextBlock(curMixedHumi, str);

            // 제어 비례
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Control proportions at 236–239 are unsigned whole percentages with no scaling.
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", unsigned_value));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", unsigned_value));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, string.Format("{0}%", unsigned_value));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 239);
            // After this, the delay line prefers the stop-delay countdown at 240. The
            // outage-recovery countdown at 241 is read only when 240 is zero, and when both are
            // zero the line is cleared.
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", unsigned_value));

            // 예비운전 중 지연시간
            if ((unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 240)) > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), unsigned_value, Res2Str("sec")));
            else
                if ((unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 241)) > 0)
                    UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), unsigned_value, Res2Str("sec")));
                else
                    UpdateTextBlock(txtDelay, "");

            // ON/OFF 및 예약상태
            value = CalAddress.mGetConverterAddrToLowByte(data, 244);
            // The low byte of 244 packs the power state and the mode flags. The helper receives it
            // with mask 1, and bit 0x01 is also the "on" test used before any schedule write.
            SetImagePowerButton(imgPower, value, 1);

            // Schedule standby is shown only when the unit is on (0x01) and the standby bit (0x20)
            // is set. For example, a byte of 0x21 shows it, while 0x20 alone does not.
            if ((value & 0x01) > 0 && (value & 0x20) > 0)
                ShowControl(txtScheduleStandby, true);
            else
                ShowControl(txtScheduleStandby, false);

            // Bits 0x02, 0x04, 0x08 and 0x10 light the cooling, heating, humidify and dehumidify
            // mode borders. Each border gets exactly one style per frame.
            if ((value & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((value & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((value & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((value & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // 경보
            value = CalAddress.mGetConverterAddrToLowByte(data, 245);
            // Alarm bits span both bytes of 245 and 246. The low byte of 245 holds only the
            // supply-fan (bit 1) and return-fan (bit 2) alarms.
            SetLEDForWarning(value, 1, imgWarnSupplyFan);
            SetLEDForWarning(value, 2, imgWarnReturnFan);

            // The high byte of 245 holds sensor, compressor 1–4, heater and humidifier alarms, one
            // bit each from 0x01 to 0x80.
            value = CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(value, 1, imgWarnTemperSensor);
            SetLEDForWarning(value, 2, imgWarnHumiSensor);
            SetLEDForWarning(value, 4, imgWarnComp1);
            SetLEDForWarning(value, 8, imgWarnComp2);
            SetLEDForWarning(value, 16, imgWarnComp3);
            SetLEDForWarning(value, 32, imgWarnComp4);
            SetLEDForWarning(value, 64, imgWarnHeater);
            SetLEDForWarning(value, 128, imgWarnHumidifier);

            // The low byte of 246 covers water leak, level-bar connection, low water level, the
            // temperature and humidity limit alarms, and water supply.
            value = CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(value, 1, imgWarnWaterLeak);
            SetLEDForWarning(value, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(value, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(value, 8, imgWarnLowTemper);
            SetLEDForWarning(value, 16, imgWarnHighTemper);
            SetLEDForWarning(value, 32, imgWarnLowHumi);
            SetLEDForWarning(value, 64, imgWarnHighHumi);
            SetLEDForWarning(value, 128, imgWarnWaterSupply);

            // In the high byte of 246, bit 0x02 has no LED. Bits 0x04–0x80 map to the outdoor,
            // exhaust and mixed temperature and humidity sensor alarms.
            value = CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(value, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(value, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(value, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(value, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(value, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(value, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(value, 128, imgWarnMixedHumiSensor);
            #endregion H/W Info formatting

            #region Other Setup formatting

            // ON 딜레이
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // The delays at 248–253 use 0 to mean "unused" and otherwise show whole seconds. The
            // setup handlers for these addresses offer 0 as their single matched "unused" value,
            // so the two sides agree.
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, str);

            // OFF 딜레이
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, str);

            // I_온도냉방 운전지연
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, str);

            // 온도 난방운전지연
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, str);

            // H_가습기 운전지연
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, str);

            // 휀다운 시간
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (unsigned_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", unsigned_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, str);

            // 상한 알람온도
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 254);
            // −201 is the "unused" marker for the temperature alarm limits. Any other value is in
            // tenths, so the lowest settable −20.0℃ arrives as −200 and still shows as a number.
            if (signed_value == -201)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", (signed_value * 0.1));
            UpdateTextBlock(txtSetupHighTempAlarm, str);

            // 하한 알람온도
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 255);
            if (signed_value == -201)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", (signed_value * 0.1));
            UpdateTextBlock(txtSetupLowTempAlarm, str);

            // 상한 알람습도
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 256);
            // The humidity alarm limits use −1 as their "unused" marker. They are read signed so
            // that marker can be seen, and a raw 0 shows as "0.0%".
            if (signed_value == -1)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", (signed_value * 0.1));
            UpdateTextBlock(txtSetupHighHumidAlarm, str);

            // 하한 알람습도
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 257);
            if (signed_value == -1)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", (signed_value * 0.1));
            UpdateTextBlock(txtSetuplowHumidAlarm, str);

            // 제습 정지 온도
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 258);
            // Zero means "unused" for the dehumidify stop temperature. That matches the single
            // matched value 0 in btnSetupDeHumidStopTemp_Click, whose settable range starts at
            // 0.1.
            if (signed_value == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", (signed_value * 0.1)));

            // 온도 설정값, 습도 설정값
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 259);
            // Setpoints in tenths: the temperature is read signed, so negative setpoints down to
            // −20.0℃ display; the humidity is read unsigned.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (signed_value * 0.1)));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (unsigned_value * 0.1)));

            // 냉각 온도차, 난방 온도차, 가습 습도차, 제습 습도차
            value = CalAddress.mGetConverterAddrToLowByte(data, 261);
            // The deviations at 261–264 use only the low byte, in tenths. For example, 15 shows as
            // "1.5℃", and the largest settable 9.9 is 99, which fits in a byte.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", (value * 0.1)));
            value = CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", (value * 0.1)));
            value = CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", (value * 0.1)));
            value = CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (value * 0.1)));

            // 냉방 동작상태, 제습 제어조건
            value = CalAddress.mGetConverterAddrToLowByte(data, 265);
            // The raw cooling mode goes to the animation before decoding. The text maps 0 to
            // unused, 1–4 to step counts, 5 to direct and 6 to inverse proportional, and anything
            // else to "unknown". This matches the list in btnSetupCoolingStep_Click.
            UpdateAnimation(ani, "CoolingStep", value.ToString());
            if (value == 0)
                str = Res2Str("unused");
            else if (value > 0 && value < 5)
                str = string.Format("{0}{1}", value, Res2Str("step")); // 1~4단
            else if (value == 5)
                str = Res2Str("direct_prop");
            else if (value == 6)
                str = Res2Str("inverse_prop");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, str);

            // Kept in its own local, not in the shared `value`, because the dehumidify-step decode
            // at address 376 below depends on it after `value` has been overwritten many times.
            byte dehumidType = CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (dehumidType == 0)
                str = Res2Str("unused");
            else if (dehumidType == 1)
                str = Res2Str("cooling");
            else if (dehumidType == 2)
                str = Res2Str("heating");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, str);

            // 난방 동작상태, 난방 제어조건
            value = CalAddress.mGetConverterAddrToLowByte(data, 267);
            // Heating has five stages, so the proportional codes shift up by one compared with
            // cooling: 6 is direct and 7 is inverse.
            UpdateAnimation(ani, "HeatingStep", value.ToString());
            if (value == 0)
                str = Res2Str("unused");
            else if (value > 0 && value < 6)
                str = string.Format("{0}{1}", value, Res2Str("step")); // 1~5단
            else if (value == 6)
                str = Res2Str("direct_prop");
            else if (value == 7)
                str = Res2Str("inverse_prop");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, str);

            // 가습 동작상태, 가습 제어조건
            value = CalAddress.mGetConverterAddrToLowByte(data, 268);
            // For stage values 1 and 2, the animation key is built by appending the value. For
            // example, 2 enables "Humidifier2". Both proportional modes enable "Humidifier1".
            UpdateAnimation(ani, "HumiStep", value.ToString());
            if (value == 0)
            {
                str = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (value > 0 && value < 3)
            {
                str = string.Format("{0}{1}", value, Res2Str("step")); // 1~2단
                UpdateAnimation(ani, "Humidifier" + value, true);
            }
            else if (value == 3)
            {
                str = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (value == 4)
            {
                str = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                str = "unknown";
            }
            UpdateTextBlock(txtSetupHumidStep, str);

            // 냉각제어중 가습기 설정값 변경 유무
            value = CalAddress.mGetConverterAddrToLowByte(data, 269);
            // Address 269 is a 0/1 used flag. Any other value leaves str holding whatever the
            // previous field wrote.
            if (value == 0)
                str = Res2Str("unused");
            else if (value == 1)
                str = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, str);

            // 알람 지연 시간
            value = CalAddress.mGetConverterAddrToLowByte(data, 294);
            // The alarm delays at 294–296 and 300–307 are single bytes in seconds, with 0 meaning
            // unused. 306 and 307 are the same registers that gate the stop banners above.
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, str);
            value = CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, str);

            // 온/습도 보정값
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 312);
            // Calibration offsets are signed tenths. For example, a raw −5 shows as "-0.5℃".
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", signed_value * 0.1));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", signed_value * 0.1));

            // 누적 가동 시간
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Run-hour counters at 314–324 are unsigned, so each one shows at most 65535 hours.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));
            unsigned_value = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", unsigned_value, Res2Str("hours")));

            // animation
            value = CalAddress.mGetConverterAddrToLowByte(data, 207);
            // The animations take their on/off state from the low bytes of 207–209. Here bit 0x01
            // is the supply fan and the odd compressor bits 0x08, 0x20 and 0x80 drive Cooling1–3.
            if ((value & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((value & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((value & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((value & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);
            
            // In 208, bit 0x02 is Cooling4, bits 0x04–0x40 are Heating1–5 and 0x80 is the first
            // steam humidifier.
            value = CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((value & 0x02) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            if ((value & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((value & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((value & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((value & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((value & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((value & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            // Only bit 0x01 of 209 is animated, as the second steam humidifier.
            value = CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((value & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            // AO 1 전압 출력 보정
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 329);
            // The AO1 correction is a signed whole percentage in the range −20 to 20, with no
            // tenths scaling, which matches the scale of 1 used in its setup handler.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", signed_value));

            // DO 18 Selection
            value = CalAddress.mGetConverterAddrToLowByte(data, 337);
            // The DO18 selector text appears both as the variable-output LED label and in the
            // setup row.
            if (value == 0)
                str = Res2Str("wl");
            else if (value == 1)
                str = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, str);
            UpdateTextBlock(txtSetupDO18Output, str);

            // 냉각 순환 승환 모드
            value = CalAddress.mGetConverterAddrToLowByte(data, 339);
            // For all three rotation-mode registers, 0 is sequential switching and every nonzero
            // value is shown as integral shift.
            if (value == 0)
                str = Res2Str("sequencial_switching");
            else
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, str);

            // 난방 순환 승환 모드
            value = CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (value == 0)
                str = Res2Str("sequencial_switching");
            else
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, str);

            // 가습 순환 승환 모드
            value = CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (value == 0)
                str = Res2Str("sequencial_switching");
            else
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, str);

            // 외기,배기,리턴,토출 감량 개방 비율
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 345)));
            // The damper reduction ratios at 345–348 are one byte each, shown as whole
            // percentages.
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 346)));
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 347)));
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 348)));

            // The sensor-use flags also resize the matching readout rows. Values other than 0 or 1
            // leave the row height and the previous text as they were.
            value = CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (value == 0)
            {
                str = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (value == 1)
            {
                str = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (value == 0)
            {
                str = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (value == 1)
            {
                str = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, str);


            // The mixed-air sensor flag at 355 controls the rdefMA row, in the same way 353 and
            // 354 control the outdoor and exhaust rows.
            value = CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (value == 0)
            {
                str = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (value == 1)
            {
                str = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }

            UpdateTextBlock(txtSetupMixSensor, str);

            // 외기,배기,혼합
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 356);
            // Corrections for the outdoor, exhaust and mixed sensors at 356–361 are signed tenths,
            // like the main sensor corrections at 312–313.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", (signed_value * 0.1)));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", (signed_value * 0.1)));

            signed_value = CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", (signed_value * 0.1)));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", (signed_value * 0.1)));

            signed_value = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", (signed_value * 0.1)));
            signed_value = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", (signed_value * 0.1)));

            // Fan Rate
            value = CalAddress.mGetConverterAddrToLowByte(data, 374);
            // Fan rate is a byte percentage. The damper delay right after it uses 0 for unused and
            // otherwise seconds.
            UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", value));
            value = CalAddress.mGetConverterAddrToLowByte(data, 375);
            if (value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, str);

            value = CalAddress.mGetConverterAddrToLowByte(data, 376);
            // The dehumidify-step options depend on the dehumidify type read earlier from 266.
            // Type 1 follows the cooling coding (1–4 stages, 5 and 6 proportional) and type 2 the
            // heating coding (1–5 stages, 6 and 7 proportional). Any other type shows unused
            // whatever byte 376 holds.
            if (dehumidType == 1)
            {
                if (value == 0)
                    str = Res2Str("unused");
                else if (value >= 1 && value <= 4)
                    str = string.Format("{0}{1}", value, Res2Str("step")); // 1~4단
                else if (value == 5)
                    str = Res2Str("direct_prop");
                else if (value == 6)
                    str = Res2Str("inverse_prop");
                else
                    str = "unknown";
            }
            else if (dehumidType == 2)
            {
                if (value == 0)
                    str = Res2Str("unused");
                else if (value >= 1 && value <= 5)
                    str = string.Format("{0}{1}", value, Res2Str("step")); // 1~5단
                else if (value == 6)
                    str = Res2Str("direct_prop");
                else if (value == 7)
                    str = Res2Str("inverse_prop");
                else
                    str = "unknown";
            }
            else
                str = Res2Str("unused");

            UpdateTextBlock(txtSetupDehumiStep, str);

            // 혼합 댐퍼 개방비율
            value = CalAddress.mGetConverterAddrToLowByte(data, 377);
            // Mix damper opening ratio from the low byte of 377, shown as a whole percentage.
            UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", value));
            #endregion Other Setup formatting
        }

        /// <summary>
        /// Heights can be set only on the thread that owns the row. Off that thread, the call is
        /// queued with BeginInvoke and returns before the height changes.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowGridRowCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
        }

        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            // Visible rows get a fixed 45-pixel height, and hidden rows collapse to 0 so they take
            // no space.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queued through BeginInvoke, even when already on the UI thread. The style
        /// therefore changes after the caller returns, in the order the calls were queued.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Applies the on or off style loaded in Init to the border.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Delegate signatures used to marshal these calls onto a dispatcher.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The setpoint dialog writes address 259, the same register UpdateUI shows in
            // txtSetupTemper. The scale of 10 pairs with the 0.1 display scaling, and the range
            // −20.0 to 80.0 is passed both as text and as numeric bounds.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20d, 80d);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint at 260, tenths scale, range 0 to 100 percent.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation dialogs (261–264) share the range 0.1 to 9.9 and a scale of 10.
            // UpdateUI reads these addresses as single bytes.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The current damper value is taken from recent_data rather than from a text block.
            // Throughout this file, the recent_data index is the register address minus 200, so
            // 145 here corresponds to 345.
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The delay setters add a single matched value: 0 labelled "unused", offered alongside
            // the 1–250 second range. The last argument tells the dialog whether that value is
            // current, tested here on recent_data[48], the cache entry for address 248.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for the stop delay: address 249, cache entry 49.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify stop temperature at 258, in tenths. 0 is the unused marker, so real
            // settings start at 0.1℃.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
                 true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // List dialogs carry explicit code-to-label pairs. These codes must stay in step with
            // the decode branches in UpdateUI for the same register.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("direct_prop"));
            values.Add(6, Res2Str("inverse_prop"));

            // The current selection comes from recent_data[65], the cache entry for address 265.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, values);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("step5"));
            values.Add(6, Res2Str("direct_prop"));
            values.Add(7, Res2Str("inverse_prop"));

            // Heating has an extra stage, so the proportional codes are 6 and 7, matching the
            // heating decode in UpdateUI.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, values);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("direct_prop"));
            values.Add(4, Res2Str("inverse_prop"));

            // Humidify has two stages; codes 3 and 4 are direct and inverse proportional.
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, values);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            // The three rotation-mode dialogs (339–341) offer only codes 0 and 1, although
            // UpdateUI treats any nonzero code as integral shift.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, values);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, values);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, values);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("cooling"));
            values.Add(2, Res2Str("heating"));

            // Changing the dehumidify type at 266 changes which options btnSetupDehumidStep_Click
            // offers for 376.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, values);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // 0/1 flag at 269, edited through the same used and unused list pattern as the sensor
            // flags.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, values);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("wl"));
            values.Add(1, Res2Str("dehumi"));
            
            // The dialog title is the literal "DO18" rather than a localized string. The codes
            // match the labels UpdateUI shows for 337.
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, values);            
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm-delay setters for 294–307 all use 1–250 seconds with 0 as unused. Each
            // reads its current state from the matching cache entry, address minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarm limits use −201 as the single matched unused value, in tenths
            // with the range −20.0 to 90.0℃. The cache test compares recent_data[55] with −201.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high limit at 254 uses the same −201 marker, checked on recent_data[54].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarm limits use −1 as their unused marker, matching UpdateUI's signed
            // read of 256 and 257.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // Setting 353 to 1 makes UpdateUI show the outdoor readings and expand their grid row
            // on the next frame.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, values);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // Exhaust sensor flag at 354, which controls the rdefEA row and the exhaust readings.
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, values);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // Mixed-air sensor flag at 355, which controls the rdefMA row and the mixed readings.
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, values);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // AO1 selector choices 0–10. The current value comes from recent_data[125], the cache
            // entry for 325, and the chosen label is decoded back into ao1Name by UpdateUI.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, "Fan");
            values.Add(10, "Mix");    

            if (controller.ProtocolKey == "HVDDC470V132001")
                values.Add(10, "Mix");

            // Written to 325; the damper overlays and AO1 titles follow on the next UpdateUI.
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, values);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The title combines the current ao1Name with the localized calibration word. It is
            // therefore null-based before the first frame and follows the selection shown most
            // recently.
            ParameterSetupControllerValue(string.Format("{0} {1}", ao1Name, Res2Str("calibration")), txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets go through ParameterSetupControllerValue rather than
            // SetupControllerValue, with tenths scale and the range −20.0 to 20.0.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The outdoor, exhaust and mixed sensor calibrations (356–361) use the same range and
            // scale as the main sensor.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan rate at 374 is a whole percentage, 0 to 100, with scale 1.
            SetupControllerValue(Res2Str("fan_rate"), txtSetupFanProportion.Text, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }


        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay at 375 follows the alarm-delay pattern: 0 means unused, 1–250 seconds
            // otherwise, and the current value comes from recent_data[175].
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper ratio's current value comes from recent_data[177]; the button is
            // shown only for the protocol key checked in Init.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }


        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // "unused" is always offered. The stage and proportional options are added according
            // to the cached dehumidify type.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));

            // recent_data[66] mirrors address 266. For example, type 2 offers five stages plus
            // codes 6 and 7, while type 0 or any other value leaves only "unused".
            int value = controller.recent_data[66];

            if (value == 1)
            {
                values.Add(1, Res2Str("step1_3"));
                values.Add(2, Res2Str("step2_3"));
                values.Add(3, Res2Str("step3_3"));
                values.Add(4, Res2Str("step4_3"));
                values.Add(5, Res2Str("direct_prop"));
                values.Add(6, Res2Str("inverse_prop"));
            }
            else if (value == 2)
            {
                values.Add(1, Res2Str("step1_3"));
                values.Add(2, Res2Str("step2_3"));
                values.Add(3, Res2Str("step3_3"));
                values.Add(4, Res2Str("step4_3"));
                values.Add(5, Res2Str("step5_3"));
                values.Add(6, Res2Str("direct_prop"));
                values.Add(7, Res2Str("inverse_prop"));
            }
            // The current step comes from recent_data[176] and is written to 376, the register
            // UpdateUI decodes with the same type-dependent coding.
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, values);
        }

        /// <summary>
        /// ON/OFF 상태 변경
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Guards the power toggle for views built with the parameterless constructor; the user
            // gets an error and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Passes the cached power byte from recent_data[44] (address 244) and mask 1, the same
            // bit UpdateUI uses for the power image.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// 스케줄 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is pre-filled from the cache: enable from 162, per-day use flags from
            // 85–91, start times from 71–77 and end times from 78–84, with Sunday first in each
            // group.
            ScheduleWndForHVAC setupWnd = new ScheduleWndForHVAC();

            // The checkboxes are only ever set to true here, so they start from the window's own
            // defaults when a flag is zero.
            if (controller.recent_data[162] > 0) setupWnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0) setupWnd.chkSundayUse.IsChecked = true;
            // Cached bytes are used directly as combo indices, so a stored time code equals the
            // combo position.
            setupWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            setupWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0) setupWnd.chkMondayUse.IsChecked = true;
            setupWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            setupWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0) setupWnd.chkTuesdayUse.IsChecked = true;
            setupWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            setupWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0) setupWnd.chkWednsdayUse.IsChecked = true;
            setupWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            setupWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0) setupWnd.chkThursdayUse.IsChecked = true;
            setupWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            setupWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0) setupWnd.chkFridayUse.IsChecked = true;
            setupWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            setupWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0) setupWnd.chkSaturdayUse.IsChecked = true;
            setupWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            setupWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Value of the nullable dialog result. Nothing is written unless the dialog returns
            // true.
            if (setupWnd.ShowDialog().Value)
            {
                // Writes are refused while the unit is on (bit 0x01 of the cached 244 byte). The
                // user's edits in the dialog are then discarded.
                int value = controller.recent_data[44];
                bool bOn = (value & 0x01) > 0;

                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort data;

                // 예약 사용여부
                SetValueForController(362, (ushort)(setupWnd.chkUseSchedule.IsChecked.Value ? 1 : 0));

                // 일요일
                data = (ushort)(setupWnd.cmbSundayStartTime.SelectedIndex);
                // Each combo index is written as-is. Start times go to 271–277 and end times to
                // 278–284, Sunday through Saturday, mirroring the order used to fill the dialog.
                SetValueForController(271, data);

                // 월요일
                data = (ushort)(setupWnd.cmbMondayStartTime.SelectedIndex);
                SetValueForController(272, data);

                // 화요일
                data = (ushort)(setupWnd.cmbTuesdayStartTime.SelectedIndex);
                SetValueForController(273, data);

                // 수요일
                data = (ushort)(setupWnd.cmbWednsdayStartTime.SelectedIndex);
                SetValueForController(274, data);


                // 목요일
                data = (ushort)(setupWnd.cmbThursdayStartTime.SelectedIndex);
                SetValueForController(275, data);

                // 금요일
                data = (ushort)(setupWnd.cmbFridayStartTime.SelectedIndex);
                SetValueForController(276, data);

                // 토요일
                data = (ushort)(setupWnd.cmbSaturdayStartTime.SelectedIndex);
                SetValueForController(277, data);


                // 일요일
                data = (ushort)(setupWnd.cmbSundayEndTime.SelectedIndex);
                // End times follow the same Sunday-first order, starting at 278.
                SetValueForController(278, data);

                // 월요일
                data = (ushort)(setupWnd.cmbMondayEndTime.SelectedIndex);
                SetValueForController(279, data);

                // 화요일
                data = (ushort)(setupWnd.cmbTuesdayEndTime.SelectedIndex);
                SetValueForController(280, data);

                // 수요일
                data = (ushort)(setupWnd.cmbWednsdayEndTime.SelectedIndex);
                SetValueForController(281, data);


                // 목요일
                data = (ushort)(setupWnd.cmbThursdayEndTime.SelectedIndex);
                SetValueForController(282, data);

                // 금요일
                data = (ushort)(setupWnd.cmbFridayEndTime.SelectedIndex);
                SetValueForController(283, data);

                // 토요일
                data = (ushort)(setupWnd.cmbSaturdayEndTime.SelectedIndex);
                SetValueForController(284, data);


                // 일요일
                data = (ushort)(setupWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                // Per-day use flags go to 285–291 as 0 or 1.
                SetValueForController(285, data);

                // 월요일
                data = (ushort)(setupWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, data);

                // 화요일
                data = (ushort)(setupWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, data);

                // 수요일
                data = (ushort)(setupWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, data);


                // 목요일
                data = (ushort)(setupWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, data);

                // 금요일
                data = (ushort)(setupWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, data);

                // 토요일
                data = (ushort)(setupWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only the last write carries the "schedule changed" message, so the confirmation
                // comes after every other schedule register has been sent.
                SetValueForController(291, data, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns the view to its no-data state: borders off, power image cleared, banners hidden,
        /// all text blank, every LED cleared and all animations stopped.
        /// </summary>
        public override void InitializeUI()
        {
            // These go through SetHVACState, so the style resets are queued on the dispatcher and
            // applied after this method returns.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // A value of 0 with mask 0 leaves the power image in its cleared state.
            SetImagePowerButton(imgPower, 0, 0);

            // The timer keeps running, and it sets these banners from bHaronStop and bRemoteStop
            // on its next tick. They stay hidden only while both flags are false.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");

            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDO18Output, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(txtSetupFanProportion, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidAlarm, "");
            UpdateTextBlock(txtSetupHumidAlternation, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupLeakAlarm, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMixHumidCorrection, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupMixTempCorrection, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtHeatingProportion, "");
            UpdateTextBlock(txtHumiProportion, "");
            UpdateTextBlock(txtDehumiProportion, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // outputs
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            // A value of 0 clears each bit test, so every output LED is switched off whatever its
            // mask.
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);
            SetLEDForSystem(0, 1, imgOutputSol4);
            SetLEDForSystem(0, 2, imgOutputComp4);
            SetLEDForSystem(0, 4, imgOutputHeater1);
            SetLEDForSystem(0, 8, imgOutputHeater2);
            SetLEDForSystem(0, 16, imgOutputHeater3);
            SetLEDForSystem(0, 32, imgOutputHeater4);
            SetLEDForSystem(0, 64, imgOutputHeater5);
            SetLEDForSystem(0, 128, imgOutputHumi1);
            SetLEDForSystem(0, 1, imgOutputHumi2);
            SetLEDForSystem(0, 2, imgOutputVariable);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            // warnings
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            // Same for the alarm LEDs: value 0 turns each warning off regardless of the bit
            // passed.
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 1, imgWarnTemperSensor);
            SetLEDForWarning(0, 2, imgWarnHumiSensor);
            SetLEDForWarning(0, 4, imgWarnComp1);
            SetLEDForWarning(0, 8, imgWarnComp2);
            SetLEDForWarning(0, 16, imgWarnComp3);
            SetLEDForWarning(0, 32, imgWarnComp4);
            SetLEDForWarning(0, 64, imgWarnHeater);
            SetLEDForWarning(0, 128, imgWarnHumidifier);
            SetLEDForWarning(0, 1, imgWarnWaterLeak);
            SetLEDForWarning(0, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 8, imgWarnLowTemper);
            SetLEDForWarning(0, 16, imgWarnHighTemper);
            SetLEDForWarning(0, 32, imgWarnLowHumi);
            SetLEDForWarning(0, 64, imgWarnHighHumi);
            SetLEDForWarning(0, 128, imgWarnWaterSupply);
            SetLEDForWarning(0, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);

            // AO, AI voltage
            UpdateTextBlock(txtAO1, "");
            // The AI and AO readouts are blanked rather than set to 0%, so an empty field means no
            // data has arrived yet.
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");

            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");

            // 누적 가동 시간
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // hide animation
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);

            // Damper overlays are hidden again. They reappear only when a frame selects a damper
            // through the AO1 selector.
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // The compressor, heater and steam animations are switched off to match the cleared
            // output LEDs, so the view shows no equipment running until the next UpdateUI.
            UpdateAnimation(ani, "Cooling1", false);
            UpdateAnimation(ani, "Cooling2", false);
            UpdateAnimation(ani, "Cooling3", false);
            UpdateAnimation(ani, "Cooling4", false);

            UpdateAnimation(ani, "Heating1", false);
            UpdateAnimation(ani, "Heating2", false);
            UpdateAnimation(ani, "Heating3", false);
            UpdateAnimation(ani, "Heating4", false);
            UpdateAnimation(ani, "Heating5", false);

            UpdateAnimation(ani, "Steam1", false);
            UpdateAnimation(ani, "Steam2", false);
        }
    }
}
