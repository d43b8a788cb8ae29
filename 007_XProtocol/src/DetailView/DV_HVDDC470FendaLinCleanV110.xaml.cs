/*
 * Drives a WPF detail panel for one HVAC controller. UpdateUI decodes each received byte array
 * through CalAddress at fixed addresses and fills text blocks, LEDs, border styles, grid row
 * heights and named animation values; InitializeUI blanks the same controls. The operating mode
 * read at address 384 is kept in a field, so the temperature, humidity and stop-delay buttons
 * write to the address trio that matches the mode on screen. Each setup button opens a value or
 * list dialog for one address and seeds it from controller.recent_data at that address minus 200.
 * A one-second DispatcherTimer blinks two stop labels from flags that UpdateUI sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_HVACDDC470FendaLinCleanV110.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class DV_HVACDDC470FendaLinCleanV110 : BaseDetailView
    {
        /// <summary>
        /// This constructor assigns no controller before Init runs, so Init's null check decides
        /// whether the protocol-specific setup buttons are shown.
        /// </summary>
        public DV_HVACDDC470FendaLinCleanV110() :
            base()
        {
            // InitializeComponent must run before Init, because Init reads this.Resources and
            // touches named controls that the XAML creates.
            InitializeComponent();
            
            Init();
        }

        /// <summary>
        /// Used with a live controller. The display name goes into txtDetailController, and the
        /// controller is stored before Init so that Init's ProtocolKey check can see it.
        /// </summary>
        public DV_HVACDDC470FendaLinCleanV110(Controller ctrl, string controllerName) :
            base()
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            // This assignment must stay ahead of Init. If the two were swapped, controller would
            // still be unset during Init, and the mix damper and dehumidification step buttons
            // would not be shown even for the matching protocol.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// HVAC가 "동작 중"일 때의 Style
        /// </summary>
        private Style hvacOnStyle = null;
        /// <summary>
        /// HVAC가 "대기 중"일 때의 Style
        /// </summary>
        private Style hvacOffStyle = null;
        /// <summary>
        /// Haron에 의하여 주정지 중인지 아닌지
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Remote에 의하여 주정지 중인지 아닌지
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// Stop-Flicker를 위한 타이머 
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Holds the last mode that UpdateUI decoded from address 384. The temperature, humidity
        /// and stop-delay click handlers branch on it to pick which address to write. It starts as
        /// NORMAL and keeps its previous value when 384 holds anything other than 0, 1 or 2.
        /// </summary>
        private MODE mode = MODE.NORMAL;

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // Both styles come from this control's resource dictionary. The as cast yields null
            // instead of throwing when a key is missing or holds another type, and
            // SetHVACStateCall would then assign that null to the borders.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
            
            // A DispatcherTimer runs its Tick on the dispatcher of the thread that created it, so
            // the handler can set the visibility of txtHaronStop and txtRemoteStop directly
            // without marshalling.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One-second ticks give each stop label a two-second blink cycle: visible on one tick,
            // hidden on the next.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer starts right away and is started again on each Loaded. Unloaded stops it,
            // so a panel taken out of the visual tree stops toggling and resumes when it is shown
            // again.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

			// All fan and damper overlays start hidden. UpdateUI later shows only the dampers that
			// some AO channel is configured to drive.
			UpdateAnimation(ani, "ShowEAFan", false);
			UpdateAnimation(ani, "ShowRAFan", false);
			UpdateAnimation(ani, "ShowOADamper", false);
			UpdateAnimation(ani, "ShowRADamper", false);
			UpdateAnimation(ani, "ShowEADamper", false);
			UpdateAnimation(ani, "ShowSADamper", false);

            // Only a controller whose ProtocolKey equals "HVDDC470V132001" gets the mix damper and
            // dehumidification step buttons shown. With a null controller the && short-circuits
            // before ProtocolKey is read.
            if (controller != null && controller.ProtocolKey == "HVDDC470V132001")
            {
                ShowControl(btnSetupMixDamper, true);
                ShowControl(btnSetupDehumiStep, true);
            }
        }

        /// <summary>
        /// 주정지 시 깜빡거릴 수 있게 처리해주는 타이머 처리기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While bHaronStop is set, the label flips between Visible and Hidden on each tick.
            // Once the flag clears, the label is forced to Hidden, so it cannot stay visible after
            // the stop ends. Hidden, unlike Collapsed, keeps the label's layout space, so nearby
            // controls do not shift while it blinks.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // The remote stop label follows the same rule, driven independently by bRemoteStop.
            // Both labels can blink at once, and each one's phase depends on its visibility when
            // its flag was set.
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
        }

        /// <summary>
        /// Override : 데이터를 수신 후 UI를 갱신
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty packet returns at once and leaves every control showing its previous
            // value. Nothing is cleared here; clearing is done by InitializeUI.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            short nTemp;
            ushort nVal;
            string s;
            byte by;

            byte nDehumiType;
            byte nAI3Input;
            byte nAI4Input;

            // Holds one flag per damper overlay, in the order OA, EA, RA, SA. The four AO source
            // blocks set a flag when they show that damper, and the loop after them hides every
            // damper whose flag is still false.
            bool[] bOutputModePropStates = new bool[4];

            // The mode value at 384 picks the address trio for the stop delay, set temperature and
            // set humidity. Only 0, 1 and 2 are handled. Any other value leaves the mode field and
            // those three text blocks as they were.
            nVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 384);
            if (nVal == 0)
            {
                mode = MODE.NORMAL;
                UpdateTextBlock(txtCMSetupMode, Res2Str("normal_mode"));

                // In normal mode the three settings come from 249, 259 and 260. Cleaning mode
                // reads them from 396, 386 and 387, and dry mode from 397, 388 and 389. These are
                // the same addresses the matching click handlers write.
                nVal = CalAddress.mGetConverterAddrToUInt16(data, 249);
                // Zero means the delay is disabled and shows the localized "unused" text. Any
                // other value is shown as seconds, so 30 becomes "30" followed by the sec string.
                if (nVal == 0)
                    s = Res2Str("unused");
                else
                    s = string.Format("{0}{1}", nVal, Res2Str("sec"));                
                UpdateTextBlock(txtSetupStopDelay, s);

                // Temperatures are signed tenths formatted with F1. A raw 235 shows as "23.5℃" and
                // a raw -55 as "-5.5℃".
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 259);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", nTemp * .1));

                // The humidity setpoint is read unsigned and scaled by 0.1, so 455 shows as
                // "45.5%".
                nVal = CalAddress.mGetConverterAddrToUInt16(data, 260);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", nVal * .1));
            }
            else if (nVal == 1)
            {
                // Cleaning mode reuses the normal-mode text blocks but points them at its own
                // addresses. The panel therefore always shows the settings of the active mode
                // only.
                mode = MODE.CLEANING;
                UpdateTextBlock(txtCMSetupMode, Res2Str("cleaning_mode"));

                nVal = CalAddress.mGetConverterAddrToUInt16(data, 396);
                if (nVal == 0)
                    s = Res2Str("unused");
                else
                    s = string.Format("{0}{1}", nVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, s);
                
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 386);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", nTemp * .1));

                nVal = CalAddress.mGetConverterAddrToUInt16(data, 387);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", nVal * .1));
            }
            else if (nVal == 2)
            {
                // Dry mode follows the same pattern with its own address trio and its own
                // localized mode name.
                mode = MODE.DRY;
                UpdateTextBlock(txtCMSetupMode, Res2Str("dry_mode"));

                nVal = CalAddress.mGetConverterAddrToUInt16(data, 397);
                if (nVal == 0)
                    s = Res2Str("unused");
                else
                    s = string.Format("{0}{1}", nVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, s);

                nTemp = CalAddress.mGetConverterAddrToInt16(data, 388);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", nTemp * .1));

                nVal = CalAddress.mGetConverterAddrToUInt16(data, 389);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", nVal * .1));
            }

			by = CalAddress.mGetConverterAddrToLowByte(data, 207);
			// Each bit of the low byte at 207 maps to one output LED. For example, 0x09 has bits
			// 0x01 and 0x08 set, which are the supply fan and compressor 1 LEDs.
			SetLEDForSystem(by, 0x01, imgOutputSupplyFan);
			SetLEDForSystem(by, 0x02, imgOutputReturnFan);
			SetLEDForSystem(by, 0x04, imgOutputSol1);
			SetLEDForSystem(by, 0x08, imgOutputComp1);
			SetLEDForSystem(by, 0x10, imgOutputSol2);
			SetLEDForSystem(by, 0x20, imgOutputComp2);
			SetLEDForSystem(by, 0x40, imgOutputSol3);
			SetLEDForSystem(by, 0x80, imgOutputComp3);

			by = CalAddress.mGetConverterAddrToLowByte(data, 208);
			// The low byte at 208 continues the same bit-to-LED scheme for solenoid and compressor
			// 4, heaters 1 to 5 and humidifier 1.
			SetLEDForSystem(by, 0x01, imgOutputSol4);
			SetLEDForSystem(by, 0x02, imgOutputComp4);
			SetLEDForSystem(by, 0x04, imgOutputHeater1);
			SetLEDForSystem(by, 0x08, imgOutputHeater2);
			SetLEDForSystem(by, 0x10, imgOutputHeater3);
			SetLEDForSystem(by, 0x20, imgOutputHeater4);
            SetLEDForSystem(by, 0x40, imgOutputHeater5);
            SetLEDForSystem(by, 0x80, imgOutputHumi1);

            by = CalAddress.mGetConverterAddrToLowByte(data, 209);
            // Only the three lowest bits of the byte at 209 are mapped to LEDs. Its higher bits
            // are not read here.
            SetLEDForSystem(by, 0x01, imgOutputHumi2);
            SetLEDForSystem(by, 0x02, imgOutputVariable);
            SetLEDForSystem(by, 0x04, imgOutputWaterSupply);
            
            by = CalAddress.mGetConverterAddrToLowByte(data, 306);          // Haron
            // A nonzero byte at 306 enables the Haron stop check. The same byte is shown further
            // down as the Haron alarm time, where zero means unused. When it is zero, the flag is
            // cleared whatever the status bits say.
            if(by != 0)
            {
                // 주정지 -- Haron에 대한 정지
                bool bSource =       ((data[28] & 0x01) > 0);       // Système RUN sequence Status가 RUN Status
                bool bSecurity =     ((data[187] & 0x10) > 0);      // Security Status의 PMV Stop에 대한 상태가 ON인가

                // The flag is set when bit 0x01 of data[28] and bit 0x10 of data[187] agree,
                // whether both are set or both are clear. If only one is set, no stop is flagged.
                // Both are raw packet bytes read directly, not through CalAddress.
                if (bSource == bSecurity)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
            {
                bHaronStop = false;
            }

            by = CalAddress.mGetConverterAddrToLowByte(data, 307);          // Remote
            // Remote stop uses the same agreement rule. Byte 307 is the enable, compared against
            // bit 0x02 of data[28] and bit 0x20 of data[187].
            if (by != 0)
            {
                // 주정지 -- Remote에 대한 정지
                bool bSource = ((data[28] & 0x02) > 0);       // Système RUN sequence Status가 RUN Status
                bool bSecurity = ((data[187] & 0x20) > 0);      // Security Status의 Remote Stop

                if (bSource == bSecurity)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
            {
                bRemoteStop = false;
            }

            // 입력 센서
            by = CalAddress.mGetConverterAddrToLowByte(data, 373);
            // The control sensor selector at 373 decides where the main readings come from. A
            // value of 0 reads temperature and humidity from 213 and 214; any other value reads
            // them from 220 and 221. The same byte later decides whether the AI3 and AI4 fields
            // are shown.
            if (by == 0)
            {
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 213);
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", nTemp * .1));
                // The animation gets the bare number without a unit, for example "23.5", while the
                // text block gets "23.5℃".
                UpdateAnimation(ani, "Temper", string.Format("{0:F1}", nTemp * .1));
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 214);
                // The current humidity is read as a signed value, unlike the humidity setpoint,
                // though both are scaled by 0.1.
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", nTemp * .1));
                UpdateAnimation(ani, "Humi", string.Format("{0:F1}", nTemp * .1));
            }
            else
            {
                //AI-
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 220);
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", nTemp * .1));
                UpdateAnimation(ani, "Temper", string.Format("{0:F1}", nTemp * .1));
                nTemp = CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", nTemp * .1));
                UpdateAnimation(ani, "Humi", string.Format("{0:F1}", nTemp * .1));
            }

            // 냉방 출력
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Output levels are shown as whole percentages without scaling. A raw 75 shows as
            // "75%" in txtAO1 and is sent as the Cooling animation value.
            s = string.Format("{0}%", nVal);
            UpdateTextBlock(txtAO1, s);
            UpdateAnimation(ani, "Cooling", s);

            // 난방 출력
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Heating output uses the same unscaled percentage and feeds the Heating animation.
            s = string.Format("{0}%", nVal);
            UpdateTextBlock(txtAO2, s);
            UpdateAnimation(ani, "Heating", s);

            // 가습 출력
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 217);
            // Humidifying output works the same way; its string goes to both the text block and
            // the animation.
            s = string.Format("{0}%", nVal);
            UpdateTextBlock(txtAO3, s);
            UpdateAnimation(ani, "Humidifying", s);

            // 제습 출력
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Dehumidifying output completes the four analog outputs, each read as an unsigned
            // 16-bit value.
            s = string.Format("{0}%", nVal);
            UpdateTextBlock(txtAO4, s);
            UpdateAnimation(ani, "Dehumidifying", s);

            // AI3
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 222);
            // AI3 is always read, but it shows the "unused" text when its enable byte at 351 is
            // zero. Otherwise it shows tenths of a degree.
            if(CalAddress.mGetConverterAddrToLowByte(data, 351) == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(txtAI3, s);

            // AI4
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
            // AI4 works the same way but depends on enable byte 352 and is shown as tenths of a
            // percent.
            if (CalAddress.mGetConverterAddrToLowByte(data, 352) == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}%", nTemp * .1);
            UpdateTextBlock(txtAI4, s);
            

            // 제습단수
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Step counts are plain integers followed by the localized step word, so 2 shows as
            // "2" plus that word.
            s = string.Format("{0}{1}", nVal, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, s);

            // 냉방단수
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 227);
            s = string.Format("{0}{1}", nVal, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, s);

            // 난방단수
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 228);
            s = string.Format("{0}{1}", nVal, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, s);

            // 가습단수
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 229);
            s = string.Format("{0}{1}", nVal, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, s);

            // 외기온습도
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 230);
            // Outdoor readings show "-" when the outdoor sensor enable at 353 is zero. The same
            // byte is checked again for humidity, and later it collapses or restores the outdoor
            // grid row.
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(curOutdoorTemper, s);

            // Outdoor humidity is read unsigned, while outdoor temperature is read signed; both
            // use the 0.1 scale.
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}%", nVal * .1);
            UpdateTextBlock(curOutdoorHumi, s);
            
            // 배기온습도
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 232);
            // Exhaust temperature and humidity depend on enable byte 354 in the same way.
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(curExhaustTemper, s);
            
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}%", nVal * .1);
            UpdateTextBlock(curExhaustHumi, s);

            // 혼합온습도
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 234);
            // Mixed-air readings depend on enable byte 355.
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(curMixedTemper, s);

            nVal = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                s = "-";
            else
                s = string.Format("{0:F1}%", nVal * .1);
            UpdateTextBlock(curMixedHumi, s);

            // 냉방단수 배분율
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Distribution rates for the stage outputs are raw unsigned values shown as
            // percentages with no scaling.
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", nVal));

            // 난방단수 배분율
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", nVal));
            
            // 가습단수 배분율
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, string.Format("{0}%", nVal));

            // 제습단수 배분율
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", nVal));

            by = CalAddress.mGetConverterAddrToLowByte(data, 244);         // 멈춤/운전 상태
            // Bit 0x01 of the low byte at 244 is the mask passed to SetImagePowerButton. Bits 0x02
            // to 0x10 choose the ON or OFF style for the cooling, heating, humidifying and
            // dehumidifying borders.
            SetImagePowerButton(imgPower, by, 0x01);
            if ((by & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((by & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((by & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((by & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            #region Warning

            by = CalAddress.mGetConverterAddrToLowByte(data, 245);
            // Warning LEDs are taken from the low and high bytes of 245 and 246. Bits 0x04 and
            // 0x08 of the low byte of 245, and bit 0x02 of the high byte of 246, are not mapped to
            // any LED.
            SetLEDForWarning(by, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(by, 0x02, imgWarnReturnFan);

            SetLEDForWarning(by, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(by, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(by, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(by, 0x80, imgWarnAI4Sensor);

            by = CalAddress.mGetConverterAddrToHighByte(data, 245);
            // The high byte of 245 covers the main temperature and humidity sensors, the four
            // compressors, the heater and the humidifier.
            SetLEDForWarning(by, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(by, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(by, 0x04, imgWarnComp1);
            SetLEDForWarning(by, 0x08, imgWarnComp2);
            SetLEDForWarning(by, 0x10, imgWarnComp3);
            SetLEDForWarning(by, 0x20, imgWarnComp4);
            SetLEDForWarning(by, 0x40, imgWarnHeater);
            SetLEDForWarning(by, 0x80, imgWarnHumidifier);

            by = CalAddress.mGetConverterAddrToLowByte(data, 246);
            // The low byte of 246 covers water and temperature or humidity limit warnings, one bit
            // each.
            SetLEDForWarning(by, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(by, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(by, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(by, 0x08, imgWarnLowTemper);
            SetLEDForWarning(by, 0x10, imgWarnHighTemper);
            SetLEDForWarning(by, 0x20, imgWarnLowHumi);
            SetLEDForWarning(by, 0x40, imgWarnHighHumi);
            SetLEDForWarning(by, 0x80, imgWarnWaterSupply);

            by = CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(by, 0x01, imgWarnDifferentailPressure);

            SetLEDForWarning(by, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(by, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(by, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(by, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(by, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(by, 0x80, imgWarnMixedHumiSensor);           

            #endregion Warning

            // 설정온도 편차
            nVal = CalAddress.mGetConverterAddrToLowByte(data, 261);
            // Deviations are read as one low byte and scaled by 0.1, so they are never negative. A
            // raw 15 shows as "1.5℃". The matching dialogs accept 0.1 to 9.9 with a factor of 10.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", nVal * .1));

            // 설정온도 편차
            nVal = CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", nVal * .1));

            // 설정습도 편차
            nVal = CalAddress.mGetConverterAddrToLowByte(data, 263);
            // Humidity deviations use the same one-byte tenths encoding with a percent unit.
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", nVal * .1));

            // 설정습도 편차
            nVal = CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", nVal * .1));

            // comp1 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Run hours are unsigned 16-bit whole numbers with the localized hours suffix, so they
            // top out at 65535.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // comp2 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // comp3 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // comp4 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // heating1 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // heating2 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // heating3 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // heating4 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // heating5 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // humi1 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // humi2 누적가동시간
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", nVal, Res2Str("hours")));

            // DO16사용(온습도 공용)
            by = CalAddress.mGetConverterAddrToLowByte(data, 337);
            // The byte at 337 chooses what the variable output serves: 0 shows the "wl" text, 1
            // shows the "dehumi" text, and anything else shows the literal "unknown". The same
            // byte is decoded again further down for the setup field.
            if (by == 0)
                s = Res2Str("wl");
            else if (by == 1)
                s = Res2Str("dehumi");
            else
                s = "unknown";
            UpdateTextBlock(txtVariable, s);

            // 입력 센서
            by = CalAddress.mGetConverterAddrToLowByte(data, 207);
            // The output byte at 207 is read again to drive animations. Bit 0x01 drives the supply
            // air fan, and bits 0x08 and 0x20 drive cooling stages 1 and 2. These are the same bit
            // positions as the supply fan, compressor 1 and compressor 2 LEDs.
            if ((by & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((by & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((by & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            by = CalAddress.mGetConverterAddrToLowByte(data, 208);
            // In the byte at 208, bits 0x04 to 0x20 drive heating stages 1 to 4 and bit 0x80
            // drives steam 1. Heater 5 (bit 0x40) has an LED but no animation.
            if ((by & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((by & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((by & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((by & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((by & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            by = CalAddress.mGetConverterAddrToLowByte(data, 209);
            // Steam 2 uses bit 0x01 of 209, the same bit as the humidifier 2 LED.
            if ((by & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            #region new
            nVal = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Power return and the delays below each treat zero as unused and any other value as
            // seconds.
            if (nVal == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0}{1}", nVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, s);

            nVal = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (nVal == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0}{1}", nVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, s);

            nVal = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (nVal == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0}{1}", nVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, s);

            nVal = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (nVal == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0}{1}", nVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, s);

            nVal = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (nVal == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0}{1}", nVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 254);
            // The high temperature alarm uses -201 as its unused marker instead of zero, so a
            // stored 0 shows as "0.0℃". The click handlers pass the same -201 as their matched
            // value.
            if (nTemp == -201)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(txtSetupHighTempAlarm, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 255);
            // The low temperature alarm uses the same -201 marker.
            if (nTemp == -201)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(txtSetupLowTempAlarm, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 256);
            // Humidity alarms use -1 as their unused marker, so a stored 0 still shows as "0.0%".
            if (nTemp == -1)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}%", nTemp * .1);
            UpdateTextBlock(txtSetupHighHumidAlarm, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 257);
            if (nTemp == -1)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}%", nTemp * .1);
            UpdateTextBlock(txtSetuplowHumidAlarm, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 258);
            // The dehumidification stop temperature treats 0 as unused, which matches the 0.1
            // lower limit of its dialog.
            if (nTemp == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}℃", nTemp * .1);
            UpdateTextBlock(txtSetupDeHumidStopTemp, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 265);
            // A cooling step value of 1 to 4 is a step count, 5 and 6 are the proportional modes,
            // and anything else is shown as "unknown".
            if (by == 0)
                s = Res2Str("unused");
			else if (by > 0 && by < 5)
                s = string.Format("{0}{1}", by, Res2Str("step"));
            else if (by == 5)
                s = Res2Str("direct_prop");
            else if (by == 6)
                s = Res2Str("inverse_prop");
            else
                s = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, s);

            nDehumiType = CalAddress.mGetConverterAddrToLowByte(data, 266);
            // The dehumidification type is kept in nDehumiType because it later decides how the
            // step byte at 376 is decoded.
            if (nDehumiType == 0)
                s = Res2Str("unused");
            else if (nDehumiType == 1)
                s = Res2Str("cooling_defrost");
            else if (nDehumiType == 2)
                s = Res2Str("heating_defrost");
            else
                s = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, s);


            by = CalAddress.mGetConverterAddrToLowByte(data, 267);
            // The heating step code space is one wider than cooling: 1 to 5 are step counts, and 6
            // and 7 are the proportional modes.
            if (by == 0)
                s = Res2Str("unused");
			else if (by > 0 && by < 6)
                s = string.Format("{0}{1}", by, Res2Str("step"));
            else if (by == 6)
                s = Res2Str("direct_prop");
            else if (by == 7)
                s = Res2Str("inverse_prop");
            else
                s = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 268);
            // Humidifier step codes span a narrower range. Codes 1 and 2 are step counts and
            // switch on the animation named by appending the code, Humidifier1 or Humidifier2.
            // Codes 3 and 4 are proportional modes and show Humidifier1. Only code 0 turns an
            // animation off, and that is Humidifier2.
            if (by == 0)
            {
                s = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
			else if (by > 0 && by < 3)
            {
                s = string.Format("{0}{1}", by, Res2Str("step"));
                UpdateAnimation(ani, string.Format("Humidifier{0}", by), true);
            }
            else if (by == 3)
            {
                s = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (by == 4)
            {
                s = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else 
            {
                s = "unknown";
            }
            UpdateTextBlock(txtSetupHumidStep, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (by == 0)
                s = Res2Str("unused");
            else if (by == 1)
                s = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 294);
			// Alarm detection times are single bytes in seconds, with zero meaning unused. For
			// example, 10 shows as "10" plus the sec text.
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 295);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 296);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 300);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 301);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 302);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 303);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 306);
			// This is the same byte at 306 that enabled the Haron stop check above, now shown as a
			// time.
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 307);
			// Likewise, 307 is the byte that enabled the remote stop check.
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 308);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
			UpdateTextBlock (txtSetupEAFan1Alarm, s);

			by = CalAddress.mGetConverterAddrToLowByte(data, 309);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            UpdateTextBlock(txtSetupEAFan2Alarm, s);

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 312);
            // Correction values are signed tenths, so -12 shows as "-1.2℃".
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", nTemp * .1));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", nTemp * .1));

            /* output 소스설정 시작 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 325);

            // Codes 0 to 4 name a control source. Codes 5 to 8 assign the channel to the OA, EA,
            // RA or SA damper; this shows that damper overlay, sends the channel's raw byte as its
            // position and marks its flag. Codes 9 and 10 show "Fan" and "Mix".
            if (by == 0)
                s = Res2Str("cooling");
            else if (by == 1)
                s = Res2Str("heating");
            else if (by == 2)
                s = Res2Str("humidify");
            else if (by == 3)
                s = Res2Str("temper");
            else if (by == 4)
                s = Res2Str("humi");
            else if (by == 5)
            {
                s = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                // The position comes from data[34] by direct index. AO2 to AO4 use data[36],
                // data[38] and data[40], one byte at every second position.
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                bOutputModePropStates[0] = true;
            }
            else if (by == 6)
            {
                s = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                bOutputModePropStates[1] = true;
            }
            else if (by == 7)
            {
                s = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                bOutputModePropStates[2] = true;
            }
            else if (by == 8)
            {
                s = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                bOutputModePropStates[3] = true;
            }
            else if (by == 9)
                s = "Fan";
            else if (by == 10)
                s = "Mix";
            UpdateTextBlock(txtSetupAO1Output, s);
            // The same label goes to the setup text and to the AO1Name animation, so the diagram
            // and the settings list always agree.
            UpdateAnimation(ani, "AO1Name", s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 326);

            // AO2 repeats the decoding with its source byte at 326 and raw position byte data[36].
            if (by == 0)
                s = Res2Str("cooling");
            else if (by == 1)
                s = Res2Str("heating");
            else if (by == 2)
                s = Res2Str("humidify");
            else if (by == 3)
                s = Res2Str("temper");
            else if (by == 4)
                s = Res2Str("humi");
            else if (by == 5)
            {
                s = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                bOutputModePropStates[0] = true;
            }
            else if (by == 6)
            {
                s = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                bOutputModePropStates[1] = true;
            }
            else if (by == 7)
            {
                s = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                bOutputModePropStates[2] = true;
            }
            else if (by == 8)
            {
                s = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                bOutputModePropStates[3] = true;
            }
            else if (by == 9)
                s = "Fan";
            else if (by == 10)
                s = "Mix";
            UpdateAnimation(ani, "AO2Name", s); 
            UpdateTextBlock(txtSetupAO2Output, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 327);

            // AO3 decodes the source byte at 327 and takes damper positions from data[38].
            if (by == 0)
                s = Res2Str("cooling");
            else if (by == 1)
                s = Res2Str("heating");
            else if (by == 2)
                s = Res2Str("humidify");
            else if (by == 3)
                s = Res2Str("temper");
            else if (by == 4)
                s = Res2Str("humi");
            else if (by == 5)
            {
                s = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                bOutputModePropStates[0] = true;
            }
            else if (by == 6)
            {
                s = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                bOutputModePropStates[1] = true;
            }
            else if (by == 7)
            {
                s = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                bOutputModePropStates[2] = true;
            }
            else if (by == 8)
            {
                s = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                bOutputModePropStates[3] = true;
            }
            else if (by == 9)
                s = "Fan";
            else if (by == 10)
                s = "Mix";
            UpdateAnimation(ani, "AO3Name", s);
            UpdateTextBlock(txtSetupAO3Output, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 328);

            // AO4 decodes the source byte at 328 and takes damper positions from data[40].
            if (by == 0)
                s = Res2Str("cooling");
            else if (by == 1)
                s = Res2Str("heating");
            else if (by == 2)
                s = Res2Str("humidify");
            else if (by == 3)
                s = Res2Str("temper");
            else if (by == 4)
                s = Res2Str("humi");
            else if (by == 5)
            {
                s = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                bOutputModePropStates[0] = true;
            }
            else if (by == 6)
            {
                s = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                bOutputModePropStates[1] = true;
            }
            else if (by == 7)
            {
                s = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                bOutputModePropStates[2] = true;
            }
            else if (by == 8)
            {
                s = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                bOutputModePropStates[3] = true;
            }
            else if (by == 9)
                s = "Fan";
            else if (by == 10)
                s = "Mix";
            UpdateAnimation(ani, "AO4Name", s);
            UpdateTextBlock(txtSetupAO4Output, s);

            // This loop runs only after all four channels, so a damper claimed by any channel
            // stays visible. For example, AO1 set to 5 and AO3 set to 7 leave OA and RA shown
            // while EA and SA are hidden. Hiding inside each channel block would let a later
            // channel hide a damper an earlier one had shown.
            for(int j = 0; j < 4; j++)
            {
                if(bOutputModePropStates[j] == false)
                {
                    switch(j)
                    {
                        case 0: UpdateAnimation(ani, "ShowOADamper", false); break;
                        case 1: UpdateAnimation(ani, "ShowEADamper", false); break;
                        case 2: UpdateAnimation(ani, "ShowRADamper", false); break;
                        case 3: UpdateAnimation(ani, "ShowSADamper", false); break;
                    }
                }
            }

            /* output 소스설정 끝 */

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 329);
            // Analog output corrections are signed whole percentages without scaling. This matches
            // the factor of 1 and the -50 to 50 range of their dialogs.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", nTemp));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", nTemp));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", nTemp));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", nTemp));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 333);
            // Control limits are signed tenths, which matches the factor of 10 passed by their
            // click handlers.
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", nTemp * .1));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", nTemp * .1));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", nTemp * .1));

            nTemp = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", nTemp * .1));

            by = CalAddress.mGetConverterAddrToLowByte(data, 337);
            // This is a second decode of 337. txtVariable is written again with the same text, and
            // txtSetupDO18Output gets it as well.
            if (by == 0)
                s = Res2Str("wl");
            else if (by == 1)
                s = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, s);
            UpdateTextBlock(txtSetupDO18Output, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 339);
            // Alternation bytes have two display states: 0 is sequential switching, and any
            // nonzero value is shown as integral shift.
            if (by == 0)
                s = Res2Str("sequencial_switching");
            else
                s = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (by == 0)
                s = Res2Str("sequencial_switching");
            else
                s = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, s);


            by = CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (by == 0)
                s = Res2Str("sequencial_switching");
            else
                s = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, s);

            by = CalAddress.mGetConverterAddrToLowByte(data, 345);;
            // Damper settings are single bytes shown as percentages. The OA, RA, EA and SA
            // addresses 345 to 348 are the ones the damper click handlers write.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", by));

            by = CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", by));

            by = CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", by));

            by = CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", by));

            #region Additional Items
            /* HVDDC470CNA용 추가항목 */

            /* 입력센서-IN3 설정 */
            nAI3Input = CalAddress.mGetConverterAddrToLowByte(data, 351);
            // nAI3Input and nAI4Input are kept because the control sensor block below uses them to
            // show or hide the AI3 and AI4 fields.
            if (nAI3Input == 0)
                s = Res2Str("unused");
            else if(nAI3Input == 1)
                s = Res2Str("used");
            UpdateTextBlock(txtSetupAI3Input, s);


            /* 입력센서-IN4 설정 */
            nAI4Input = CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (nAI4Input == 0)
                s = Res2Str("unused");
            else if (nAI4Input == 1)
                s = Res2Str("used");
            UpdateTextBlock(txtSetupAI4Input, s);


            /* 입력센서-외기면 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 353);
            // Sensor enables also size grid rows. A value of 0 collapses the outdoor row to height
            // 0, and 1 gives it 45. Other values leave the row height unchanged.
            if (by == 0)
            {
                s = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (by == 1)
            {
                s = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }                
            UpdateTextBlock(txtSetupOutdoorSensor, s);


            /* 입력센서-배기면 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 354);
            // The exhaust row follows the enable at 354 with the same 0-collapses, 1-shows rule.
            if (by == 0)
            {
                s = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (by == 1)
            {
                s = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, s);

            /* 입력센서-혼합면 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 355);
            // The mixed-air row follows the enable at 355.
            if (by == 0)
            {
                s = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }                    
            else if (by == 1)
            {
                s = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, s);

            /* IN3 온도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 356);
            // Outdoor, exhaust and mixed sensor corrections are signed tenths, like the main
            // correction fields.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", nTemp * .1));

            /* IN3 습도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", nTemp * .1));

            /* IN4 온도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", nTemp * .1));

            /* IN4 습도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", nTemp * .1));

            /* IN9 온도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", nTemp * .1));

            /* IN9 습도보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", nTemp * .1));

            /* 감시온도 하한리밋 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 365);
            // Monitoring limits and calibrations below are also signed tenths, paired with factor
            // 10 in their dialogs.
            UpdateTextBlock(txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", nTemp * .1));

            /* 감시온도 상한리밋 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", nTemp * .1));

            /* 감시습도 하한리밋 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", nTemp * .1));
            
            /* 감시습도 상한리밋 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", nTemp * .1));

            /* 감시온도보정 보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", nTemp * .1));

            /* 감시습도보정 보정 */
            nTemp = CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", nTemp * .1));

            /* 제어센서설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 373);
            // Selector value 0 names the STH-CR5N sensor and hides the AI3 and AI4 titles and
            // values outright. Any other value names "AI" and shows each of those fields only if
            // its enable byte read above is nonzero.
            if (by == 0)
            {
                s = "STH-CR5N";
                ShowControl(txtAI3Title, false);
                ShowControl(txtAI4Title, false);
                ShowControl(txtAI3, false);
                ShowControl(txtAI4, false);
            }
            else
            {
                s = "AI";
                if (nAI3Input > 0)
                {
                    ShowControl(txtAI3Title, true);
                    ShowControl(txtAI3,true);
                }
                else
                {
                    ShowControl(txtAI3Title, false);
                    ShowControl(txtAI3, false);
                }
                if (nAI4Input > 0)
                {
                    ShowControl(txtAI4Title, true);
                    ShowControl(txtAI4, true);
                }
                else
                {
                    ShowControl(txtAI4Title, false);
                    ShowControl(txtAI4, false);
                }
            }
            UpdateTextBlock(txtSetupSensor, s);

            /* 팬풍량 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 374);
            // Fan proportion is a raw byte shown as a percentage with no scaling.
            UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", by));

            /* 댐퍼지연 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 375);
			if (by == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", by, Res2Str("sec"));
            // Damper delay is a single byte in seconds, with zero meaning unused.
            UpdateTextBlock(txtSetupDamperDelay, s);

            /* 제습단일 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 376);
            // The step byte is read against the type from 266. Type 1 allows steps 1 to 3, with
            // codes 4 and 5 for direct and inverse proportional. Type 2 allows steps 1 to 5, with
            // codes 6 and 7. Any other type shows "unused" whatever the byte holds. For example,
            // with type 2 a value of 6 shows direct_prop.
            if (nDehumiType == 1)
            {
                if (by == 0)
                    s = Res2Str("unused");
				else if(by > 0 && by < 4)
                    s = string.Format("{0}{1}", by, Res2Str("step"));
                else if (by == 4)
                    s = Res2Str("direct_prop");
                else if (by == 5)
                    s = Res2Str("inverse_prop");
                else
                    s = "unknown";
            }
            else if (nDehumiType == 2)
            {
                if (by == 0)
                    s = Res2Str("unused");
				else if(by >= 1 && by <= 5)
                    s = string.Format("{0}{1}", by, Res2Str("step"));
                else if (by == 6)
                    s = Res2Str("direct_prop");
                else if (by == 7)
                    s = Res2Str("inverse_prop");
                else
                    s = "unknown";
            }
            else
                s = Res2Str("unused");
            UpdateTextBlock(txtSetupDehumiStep, s);

            /* Mix 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 377);
			// The mix damper and the cleaning and dry mode damper and fan settings below are raw
			// byte percentages, each at the address its click handler writes.
			UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", by));

            /* 청정모드 - OA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 378);
            UpdateTextBlock(txtCMSetupOADamper, string.Format("{0}%", by));

            /* 청정모드 - EA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 379);
            UpdateTextBlock(txtCMSetupEADamper, string.Format("{0}%", by));

            /* 청정모드 - RA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 380);
            UpdateTextBlock(txtCMSetupRADamper, string.Format("{0}%", by));

            /* 청정모드 - SA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 381);
            UpdateTextBlock(txtCMSetupSADamper, string.Format("{0}%", by));

            /* 청정모드 - 팬풍량 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 382);
            UpdateTextBlock(txtCMSetupFanRate, string.Format("{0}%", by));

            /* 청정모드 - Mix 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 383);
            UpdateTextBlock(txtCMSetupMixDamper, string.Format("{0}%", by));

            /* 청정모드 - 배기팬2 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 385);
            // Exhaust fan 2 in cleaning mode: 0 shows stop, 1 shows run, and any other value shows
            // the literal "Unknown".
            if (by == 0)
                s = Res2Str("stop");
            else if (by == 1)
                s = Res2Str("run");
            else
                s = "Unknown";
            UpdateTextBlock(txtCMSetupEAFan2, s);

            /* 제습모드 - OA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 390);
            UpdateTextBlock(txtDMSetupOADamper, string.Format("{0}%", by));

            /* 제습모드 - EA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 391);
            UpdateTextBlock(txtDMSetupEADamper, string.Format("{0}%", by));


            /* 제습모드 - RA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 392);
            UpdateTextBlock(txtDMSetupRADamper, string.Format("{0}%", by));

            /* 제습모드 - SA 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 393);
            UpdateTextBlock(txtDMSetupSADamper, string.Format("{0}%", by));

            /* 제습모드 - 팬풍량 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 394);
            UpdateTextBlock(txtDMSetupFanRate, string.Format("{0}%", by));

            /* 제습모드 - Mix 댐퍼 설정 */
            by = CalAddress.mGetConverterAddrToLowByte(data, 395);
            UpdateTextBlock(txtDMSetupMixDamper, string.Format("{0}%", by));

			// Dry time is an unsigned 16-bit number of hours with zero meaning unused. This
			// matches the 1 to 24 hour range of its dialog.
			nVal = CalAddress.mGetConverterAddrToUInt16(data, 398);
			if (nVal == 0)
				s = Res2Str("unused");
			else
				s = string.Format("{0}{1}", nVal, Res2Str("hours"));
			UpdateTextBlock(txtCMSetupDryTime, s);

            #endregion Additional Items
            #endregion new
        }

        

        /// <summary>
        /// Row heights may only be changed on the thread that owns the RowDefinition. On that
        /// thread the change is applied at once; otherwise it is queued with BeginInvoke and
        /// applied later, without blocking the caller.
        /// </summary>
        void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess() == true)
            {
                ShowGridRowCall(rdef, bShow);
            }
            else
            {
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
            }
        }

        void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            // 45 is the fixed height of a shown row. 0 collapses the row so its contents take no
            // space.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// 장비의 동작 중 상태를 표시(컬러)
        /// </summary>
        /// <param name="bd"></param>
        /// <param name="bHVACState"></param>
        void SetHVACState(Border bd, bool bHVACState)
        {
            // Unlike ShowGridRow, this always queues through BeginInvoke, even on the UI thread.
            // When called from UpdateUI on that thread, the style change therefore lands only
            // after the current call returns.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Assigns whichever style Init found for the state, including null if the resource
            // lookup failed.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// 설정온도 다이얼로그 보기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes to the setpoint address of the mode last shown: 259 for normal, 386 for
            // cleaning, 388 for dry. The factor 10 pairs with the 0.1 scaling UpdateUI applies at
            // those addresses. Every mode uses the same -20 to 80 degree range.
            if(mode == MODE.NORMAL)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
            else if (mode == MODE.CLEANING)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 386, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
            else if (mode == MODE.DRY)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 388, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // The humidity setpoint follows the same mode switch with addresses 260, 387 and 389
            // and a range of 0 to 100 percent.
            if (mode == MODE.NORMAL)
                SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
            else if (mode == MODE.CLEANING)
                SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 387, 10, Range2Str("0.0~100.0", "%"), 0, 100);
            else if (mode == MODE.DRY)
                SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 389, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Deviation dialogs accept 0.1 to 9.9 at factor 10, which matches the one-byte tenths
            // decoded in UpdateUI.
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
            // The value shown in the dialog comes from recent_data[145], not from the text block.
            // In every handler of this file, the recent_data index is the written address minus
            // 200, here 345.
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA is at 347 and RA at 346, so these two addresses do not follow the OA, EA, RA, SA
            // order of the handlers.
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

        /// <summary>
        /// 순시정전복귀 시간 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The SingleMatchedValue form adds one special value, 0 with the "unused" label. The
            // last argument is true when recent_data[48] already holds that value. Otherwise the
            // dialog asks for 1 to 600 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~600",Res2Str("sec")),
                1, 600, true, 0, Res2Str("unused"), ((controller.recent_data[48] == 0) ? true : false));
        }

        /// <summary>
        /// 정지지연 시간 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay follows the mode switch: it writes 249, 396 or 397 and checks recent_data
            // 49, 196 or 197 for the current unused state.
            if (mode == MODE.NORMAL)
                SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")),
                    1, 600, true, 0, Res2Str("unused"), ((controller.recent_data[49] == 0) ? true : false));
            else if (mode == MODE.CLEANING)
                SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 396, 1, Range2Str("1~250", Res2Str("sec")),
                    1, 600, true, 0, Res2Str("unused"), ((controller.recent_data[196] == 0) ? true : false));
            else if (mode == MODE.DRY)
                SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 397, 1, Range2Str("1~250", Res2Str("sec")),
                    1, 600, true, 0, Res2Str("unused"), ((controller.recent_data[197] == 0) ? true : false));
        }

        /// <summary>
        /// 청정모드 - 운전시간 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupDryTime_Click(object sender, RoutedEventArgs e)
        {
            // Dry time accepts 1 to 24 hours, or 0 as unused, checked against recent_data[198].
            SetupControllerValue_SingleMatchedValue(Res2Str("dry_time"), txtCMSetupDryTime.Text, Res2Str("hours"), 398, 1, Range2Str("1~24", Res2Str("hours")),
                1, 24, true, 0, Res2Str("unused"), ((controller.recent_data[198] == 0) ? true : false));
        }


        /// <summary>
        /// 냉방지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay accepts 1 to 250 seconds, or 0 as unused. The heating, humidifying and
            // pump-down handlers below have the same shape with their own addresses.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[50] == 0) ? true : false));
        }

        /// <summary>
        /// 난방지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[51] == 0) ? true : false));
        }

        /// <summary>
        /// 가습지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[52] == 0) ? true : false));
        }

        /// <summary>
        /// 펌프다운
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[53] == 0) ? true : false));
        }

        /// <summary>
        /// 제습정지온도 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10 with limits 0.1 to 30 gives tenths of a degree, and 0 remains the unused
            // value.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, Range2Str("0.1~30.0", "℃"),
                0.1, 30, true, 0, Res2Str("unused"), ((controller.recent_data[58] == 0) ? true : false));
        }

        /// <summary>
        /// 냉방단수 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Each entry pairs a stored code with its label. The codes match how UpdateUI decodes
            // byte 265: 1 to 4 are steps, 5 and 6 are proportional.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            // Passes true for the flag that the mode and exhaust fan 2 handlers pass as false. The
            // effect of that flag is decided inside SetupControllerListValue.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, list);
        }

        /// <summary>
        /// 난방단수 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating has one more step than cooling, so its proportional codes move to 6 and 7,
            // as UpdateUI decodes byte 267.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, list);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidifier offers only two steps, with proportional codes 3 and 4, as decoded at
            // 268.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, list);
        }

        /// <summary>
        /// 냉방교호운전 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Alternation lists have two codes, while UpdateUI shows any nonzero stored value as
            // integral shift.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, list);
        }

        /// <summary>
        /// 난방교호운전 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, list);
        }

        /// <summary>
        /// 가습교호운전 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, list);
        }

        /// <summary>
        /// 제습방식 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 2 also change how UpdateUI decodes the dehumidification step at 376, and
            // which list the dehumidification step dialog offers.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Stored at 269 and shown by UpdateUI as used or unused.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, list);
        }
       
        /// <summary>
        /// DO18 출력 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));

            // The title is the literal "DO18" rather than a resource string. The stored codes are
            // the same 0 and 1 that UpdateUI decodes at 337.
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, list);
        }

        /// <summary>
        /// 급기팬 알람 검출시간 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm detection times share the 1 to 250 second range with 0 meaning unused. Each
            // one checks recent_data at its own address minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[94] == 0) ? true : false));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[95] == 0) ? true : false));
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[96] == 0) ? true : false));
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[100] == 0) ? true : false));
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[101] == 0) ? true : false));
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[102] == 0) ? true : false));
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[103] == 0) ? true : false));
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The Haron alarm time at 306 is also the enable that UpdateUI checks before flagging
            // a Haron stop.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[106] == 0) ? true : false));
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The remote alarm time at 307 is likewise the enable for the remote stop flag.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[107] == 0) ? true : false));
        }

        private void btnSetupEAFan1Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan1_alarm_time"), txtSetupEAFan1Alarm.Text, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[108] == 0) ? true : false));
        }

        private void btnSetupEAFan2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan2_alarm_time"), txtSetupEAFan2Alarm.Text, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[109] == 0) ? true : false));
        }

        /// <summary>
        /// 저온 알람
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -201 instead of 0 as the unused value, so 0.0 degrees can be
            // a real threshold. The range is -20 to 90 at factor 10.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"),
                -20, 90, true, -201, Res2Str("unused"), ((controller.recent_data[55] == -201) ? true : false));
        }

        /// <summary>
        /// 고온 알람
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"),
                -20, 90, true, -201, Res2Str("unused"), ((controller.recent_data[54] == -201) ? true : false));
        }

        /// <summary>
        /// 저습 알람
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the unused value, which keeps 0.0 percent available as a
            // real threshold.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10, Range2Str("0.0~100.0", "%"),
                0, 100, true, -1, Res2Str("unused"), ((controller.recent_data[57] == -1) ? true : false));
        }

        /// <summary>
        /// 고습 알람
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10, Range2Str("0.0~100.0", "%"),
                0, 100, true, -1, Res2Str("unused"), ((controller.recent_data[56] == -1) ? true : false));
        }

        /// <summary>
        /// 제어온도 상한 리밋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limits go through ParameterSetupControllerValue rather than SetupControllerValue.
            // Both take the same argument shape here, with -50 to 100 degrees at factor 10.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 제어온도 하한 리밋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 제어습도 상한 리밋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits span 0 to 100 percent at factor 10.
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// 제어습도 하한 리밋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// 외기면 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Sensor enables are plain used/unused lists. The stored value decides the row
            // collapse and the "-" display in UpdateUI.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, list);
        }

        /// <summary>
        /// 배기면 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, list);
        }

        /// <summary>
        /// 혼합면 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, list);
        }

        /// <summary>
        /// IN3 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // The AI3 enable is titled as monitoring temperature and AI4 as monitoring humidity.
            // This matches the ℃ and % units that UpdateUI shows for them.
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 351, true, list);
        }

        /// <summary>
        /// IN4 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 352, true, list);
        }

        /// <summary>
        /// AO1 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The list codes match UpdateUI's source decoding at 325: 5 to 8 select a damper, 9 is
            // Fan and 10 is Mix.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Fan");
            list.Add(10, "Mix");

            if (controller.ProtocolKey == "HVDDC470V132001")
                list.Add(10, "Mix");

            // recent_data[125] is passed as the current source code for the dialog.
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, list);
        }

        /// <summary>
        /// AO2 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Fan");
            list.Add(10, "Mix");

            if (controller.ProtocolKey == "HVDDC470V132001")
                list.Add(10, "Mix");

            // AO2 stores at 326 and reads its current code from recent_data[126].
            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, list);
        }

        /// <summary>
        /// AO3 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Fan");
            list.Add(10, "Mix");

            if (controller.ProtocolKey == "HVDDC470V132001")
                list.Add(10, "Mix");

            // AO3 stores at 327, read back from recent_data[127].
            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, list);
        }

        /// <summary>
        /// AO4 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Fan");
            list.Add(10, "Mix");

            if (controller.ProtocolKey == "HVDDC470V132001")
                list.Add(10, "Mix");

            // AO4 stores at 328, read back from recent_data[128].
            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, list);
        }

        /// <summary>
        /// AO1 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Analog output corrections are whole percentages at factor 1, from -50 to 50, with no
            // unused value.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// AO2 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 330, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// AO3 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 331, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// AO4 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 332, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// 제어온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Temperature corrections span -9.9 to 9.9 degrees and humidity corrections -20 to 20
            // percent, both at factor 10.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 제어습도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// 외기온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 외기습도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// 배기온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 배기습도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// 혼합온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 혼합습도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// 감시습도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// 감시온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring temperature calibration has a wider range than control temperature
            // correction: -20 to 20 degrees.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// 제어 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "STH-CR5N");
            list.Add(1, "AI");

            // Code 0 selects the STH-CR5N sensor and code 1 selects AI. UpdateUI treats any
            // nonzero stored value as AI.
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 373, true, list);
        }

        /// <summary>
        /// 팬 풍량 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion seeds the dialog with the text block's shown value, while the damper
            // handlers build theirs from recent_data.
            SetupControllerValue(Res2Str("fan_rate"), txtSetupFanProportion.Text, "%", 374, 1, Range2Str("0~100", "%"), 0 , 100);
        }

        /// <summary>
        /// 댐퍼지연시간 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay has the same shape as the other delays: 1 to 250 seconds, or 0 as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"), ((controller.recent_data[175] == 0) ? true : false));
        }

        /// <summary>
        /// 감시온도상한
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 감시온도하한
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 감시습도상한
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// 감시습도하한
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Mix 댐퍼 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper value is at 377. Init shows its button only for the matching protocol
            // key.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - OA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Cleaning mode damper and fan settings sit at 378 to 383, each read back from
            // recent_data 178 to 183.
            SetupControllerValue(Res2Str("cleaning_oa_damper"), string.Format("{0}%", controller.recent_data[178]), "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - EA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_ea_damper"), string.Format("{0}%", controller.recent_data[179]), "%", 379, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - RA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_ra_damper"), string.Format("{0}%", controller.recent_data[180]), "%", 380, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - SA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_sa_damper"), string.Format("{0}%", controller.recent_data[181]), "%", 381, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - 팬풍량 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_fan_rate"), string.Format("{0}%", controller.recent_data[182]), "%", 382, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 청정모드 - Mix 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_mix_damper"), string.Format("{0}%", controller.recent_data[183]), "%", 383, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 운전모드 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // The mode codes match the 0, 1 and 2 that UpdateUI decodes at 384 to set the mode
            // field used by the setpoint handlers.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("normal_mode"));
            list.Add(1, Res2Str("cleaning_mode"));
            list.Add(2, Res2Str("dry_mode"));

			// 청정모드 진입 시 Low, High 소스 ON되는 것 방지
			SetupControllerListValue(Res2Str("mode"), controller.recent_data[184], 384, false, list);
        }

        /// <summary>
        /// 청정모드 - 배기팬2 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCMSetupEAFan2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("stop"));
			list.Add(1, Res2Str("run"));

            // 청정모드 진입 시 Low, High 소스 ON되는 것 방지
            SetupControllerListValue(Res2Str("exhaust_fan2"), controller.recent_data[185], 385, false, list);
        }


        /// <summary>
        /// 제습단수 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));

			// The offered codes depend on the dehumidification type in recent_data[66]. Type 1
			// gives steps 1 to 4 with 5 and 6 proportional; type 2 gives steps 1 to 5 with 6 and
			// 7. Any other type offers only unused.
			int nHumiDehumiUse = controller.recent_data[66];		// H/W 타입
            if (nHumiDehumiUse == 1)
            {
				list.Add(1, Res2Str("step1_3"));
				list.Add(2, Res2Str("step2_3"));
				list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("direct_prop"));
                list.Add(6, Res2Str("inverse_prop"));
            }
            else if (nHumiDehumiUse == 2)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("step5_3"));
                list.Add(6, Res2Str("direct_prop"));
                list.Add(7, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, list);
        }

        /// <summary>
        /// 제습모드 - OA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Dry mode damper and fan settings use addresses 390 to 395 and recent_data 190 to
            // 195.
            SetupControllerValue(Res2Str("dry_mode_oa_damper"), string.Format("{0}%", controller.recent_data[190]), "%", 390, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 제습모드 - EA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dry_mode_ea_damper"), string.Format("{0}%", controller.recent_data[191]), "%", 391, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 제습모드 - RA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dry_mode_ra_damper"), string.Format("{0}%", controller.recent_data[192]), "%", 392, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 제습모드 - SA 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dry_mode_sa_damper"), string.Format("{0}%", controller.recent_data[193]), "%", 393, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 제습모드 - 팬 풍량 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dry_mode_fan_rate"), string.Format("{0}%", controller.recent_data[194]), "%", 394, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 제습모드 - Mix 댐퍼 값
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDMSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dry_mode_mix_damper"), string.Format("{0}%", controller.recent_data[195]), "%", 395, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// 멈춤/운전
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A missing controller is reported with an error box, and nothing is written.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The current power word from recent_data[44] is passed with mask 1. That is the same
            // bit UpdateUI tests at 244 for the power image.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// 스케쥴관리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is filled from recent_data: schedule use at 162, day use flags at 85 to
            // 91 from Sunday to Saturday, start indexes at 71 to 77 and end indexes at 78 to 84.
            // Checkboxes are only ever set to true here.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            if (controller.recent_data[162] > 0)		// use
                wnd.chkUseSchedule.IsChecked = true;

            /// 일요일
            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            // The stored byte is used directly as the combo box position.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            /// 월요일
            if (controller.recent_data[86] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            /// 화요일
            if (controller.recent_data[87] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            /// 수요일
            if (controller.recent_data[88] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            /// 목요일
            if (controller.recent_data[89] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            /// 금요일
            if (controller.recent_data[90] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            /// 토요일
            if (controller.recent_data[91] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            ushort nWriteValue;

            // ShowDialog 실행시 하단 부모창 조작 비활성
            if (wnd.ShowDialog().Value)
            {
                // Changes are refused while bit 0x01 of the power word is set. The check runs only
                // after the dialog closes, so any edits made in the dialog are dropped in that
                // case.
                int nPower = controller.recent_data[44];
                bool bRun = (nPower & 0x01) > 0;
                if (bRun == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // Writes go to the addresses 200 above the indexes read: 362 for use, 271 to 277
                // for starts, 278 to 284 for ends, 285 to 291 for day flags. Nothing is written
                // when ShowDialog does not return true.
                SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                // 일요일
                nWriteValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, nWriteValue);
                // 월요일
                nWriteValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, nWriteValue);
                // 화요일
                nWriteValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, nWriteValue);
                // 수요일
                nWriteValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, nWriteValue);
                // 목요일
                nWriteValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, nWriteValue);
                // 금요일
                nWriteValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, nWriteValue);
                // 토요일
                nWriteValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, nWriteValue);

                // 일요일
                nWriteValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                // End times are written only after all seven start times, so the order of writes
                // is use flag, starts, ends, then day flags.
                SetValueForController(278, nWriteValue);
                // 월요일
                nWriteValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, nWriteValue);
                // 화요일
                nWriteValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, nWriteValue);
                // 수요일
                nWriteValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, nWriteValue);
                // 목요일
                nWriteValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, nWriteValue);
                // 금요일
                nWriteValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, nWriteValue);
                // 토요일
                nWriteValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, nWriteValue);

                // 일요일 사용여부
                nWriteValue = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, nWriteValue);

                // 월요일 사용여부
                nWriteValue = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, nWriteValue);

                // 화요일 사용여부
                nWriteValue = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, nWriteValue);

                // 수요일 사용여부
                nWriteValue = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, nWriteValue);

                // 목요일 사용여부
                nWriteValue = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, nWriteValue);

                // 금요일 사용여부
                nWriteValue = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, nWriteValue);

                // 토요일 사용여부
                nWriteValue = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the changed_schedule text, once for the whole batch.
                SetValueForController(291, nWriteValue, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Override: REQ에 대한 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the panel to a no-data state. Borders get the OFF style, the power image gets
            // a zero value and mask, stop labels are hidden, text fields are emptied, LEDs get a
            // value of 0, and damper and fan overlays are hidden. The stop flags and the mode
            // field are not touched.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
			SetImagePowerButton(imgPower, 0x00, 0x00);

            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(txtCMSetupDryTime, "");

            UpdateTextBlock(txtSetupAI3Input, "");
            UpdateTextBlock(txtSetupAI4Input, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupEAFan1Alarm, "");
            UpdateTextBlock(txtSetupEAFan2Alarm, "");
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
            UpdateTextBlock(txtSetupHumidLowerLimit, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHumidUpperLimit, "");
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
            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, "");
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, "");
            UpdateTextBlock(txtSetupWatchTemperCal, "");
            UpdateTextBlock(txtSetupWatchTempLowerLimit, "");
            UpdateTextBlock(txtSetupWatchTempUpperLimit, "");
            UpdateTextBlock(txtSetupWatcHumiCal, "");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupDehumiStep, "");

            UpdateTextBlock(txtCMSetupOADamper, "");
            UpdateTextBlock(txtCMSetupEADamper, "");
            UpdateTextBlock(txtCMSetupRADamper, "");
            UpdateTextBlock(txtCMSetupSADamper, "");
            UpdateTextBlock(txtCMSetupFanRate, "");
            UpdateTextBlock(txtCMSetupMixDamper, "");
            UpdateTextBlock(txtCMSetupMode, "");
            UpdateTextBlock(txtCMSetupEAFan2, "");

            UpdateTextBlock(txtDMSetupOADamper, "");
            UpdateTextBlock(txtDMSetupEADamper, "");
            UpdateTextBlock(txtDMSetupRADamper, "");
            UpdateTextBlock(txtDMSetupSADamper, "");
            UpdateTextBlock(txtDMSetupFanRate, "");
            UpdateTextBlock(txtDMSetupMixDamper, "");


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


            // Passing 0x00 as the value with each LED's own mask gives every LED the same state
            // UpdateUI produces for a cleared bit.
            SetLEDForSystem(0x00, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0x00, 0x04, imgOutputSol1);
            SetLEDForSystem(0x00, 0x08, imgOutputComp1);
            SetLEDForSystem(0x00, 0x10, imgOutputSol2);
            SetLEDForSystem(0x00, 0x20, imgOutputComp2);
            SetLEDForSystem(0x00, 0x40, imgOutputSol3);
            SetLEDForSystem(0x00, 0x80, imgOutputComp3);

            SetLEDForSystem(0x00, 0x01, imgOutputSol4);
            SetLEDForSystem(0x00, 0x02, imgOutputComp4);
            SetLEDForSystem(0x00, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x20, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x40, imgOutputHeater5);
            SetLEDForSystem(0x00, 0x80, imgOutputHumi1);

            SetLEDForSystem(0x00, 0x01, imgOutputHumi2);
            SetLEDForSystem(0x00, 0x02, imgOutputVariable);
            SetLEDForSystem(0x00, 0x04, imgOutputWaterSupply);

            // Warning LEDs are reset the same way, and the same bit positions that UpdateUI leaves
            // unmapped are skipped here too.
            SetLEDForWarning(0x00, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0x00, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0x00, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0x00, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0x00, 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x04, imgWarnComp1);
            SetLEDForWarning(0x00, 0x08, imgWarnComp2);
            SetLEDForWarning(0x00, 0x10, imgWarnComp3);
            SetLEDForWarning(0x00, 0x20, imgWarnComp4);
            SetLEDForWarning(0x00, 0x40, imgWarnHeater);
            SetLEDForWarning(0x00, 0x80, imgWarnHumidifier);
            SetLEDForWarning(0x00, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x00, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0x00, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0x00, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0x00, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0x00, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0x00, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0x00, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x00, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x00, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x00, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x00, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0x00, 0x80, imgWarnMixedHumiSensor);            

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");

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

			// The overlays are hidden as in Init, so the next UpdateUI shows only what its AO
			// source bytes select.
			UpdateAnimation(ani, "ShowEAFan", false);
			UpdateAnimation(ani, "ShowRAFan", false);
			UpdateAnimation(ani, "ShowOADamper", false);
			UpdateAnimation(ani, "ShowRADamper", false);
			UpdateAnimation(ani, "ShowEADamper", false);
			UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Delegate types for BeginInvoke. Their signatures must match SetHVACStateCall and
        /// ShowGridRowCall so the dispatcher can call them with the packed arguments.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        /// <summary>
        /// The numeric values equal the codes decoded from and written to address 384.
        /// </summary>
        private enum MODE { NORMAL = 0, CLEANING = 1, DRY = 2 }
	}
}
