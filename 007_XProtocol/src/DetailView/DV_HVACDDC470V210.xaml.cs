/*
 * Shows the live state and settings of one HVAC controller as a WPF detail view, and lets the
 * operator change those settings. UpdateUI takes each received byte frame, reads registers through
 * the Util.CalAddress helpers and a few raw offsets, and fills text blocks, LED images, grid row
 * heights and the named animation states in ani. Along the way it sets the two stop flags, the
 * four AO name fields and fanRateName, which the timer and the click handlers read later. A
 * one-second DispatcherTimer blinks the stop labels from those flags. The click handlers seed
 * their dialogs from controller.recent_data and pass a register address, scale and range to the
 * base-class setup helpers, and InitializeUI blanks the view again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Facilities;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V210.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V210 : BaseDetailView
    {
        /// <summary>
        /// Border styles looked up from this control's resources in Init. SetHVACStateCall puts one
        /// of them on the cooling, heating, humidify and dehumidify borders. The as-cast leaves a
        /// field null if its key is missing or holds something other than a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Display names of the four analog outputs, decoded by UpdateUI from the low bytes at
        /// registers 325 to 328. They outlive a single frame because the AO correction handlers
        /// build their dialog titles from them. A code above 10 matches no branch and leaves the
        /// name from the previous frame in place. Before the first frame they are null.
        /// </summary>
        string ao1Name;
        string ao2Name;
        string ao3Name;
        string ao4Name;

        /// <summary>
        /// Label for the fan output rate, chosen by UpdateUI from register 378: 0 gives the
        /// minimum-run text, 1 the proportional-output text and anything else Unknown. It is reused
        /// as the dialog title in btnSetupFanProportion_Click, so it follows the fan control method
        /// of the last frame.
        /// </summary>
        string fanRateName;
        
        /// <summary>
        /// Blink flags written by UpdateUI on every frame and read by stopFlickerTimer_Tick. While
        /// a flag is true its label toggles once per tick, and while it is false the label is held
        /// hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;

        /// <summary>
        /// Timer that drives the stop-label blinking, created once per view instance in Init.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Builds the view without a controller. Init then runs with whatever the base class holds
        /// in controller, so the protocol-specific setup buttons appear only if a controller with
        /// the matching key is already there.
        /// </summary>
        public DV_HVACDDC470V210()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for one controller. The controller is assigned before Init runs so that
        /// Init's protocol-key check can see it; calling Init first would skip showing the extra
        /// setup buttons for that protocol.
        /// </summary>
        public DV_HVACDDC470V210(Common.Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(this.txtDetailController, ctrl.Name);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. The flicker timer starts here and runs while the view
        /// is loaded; it only blinks the stop labels while the matching flag is set.
        /// </summary>
        private void Init()
        {
            // The styles come from this control's Resources, which InitializeComponent has filled,
            // so both constructors must call InitializeComponent before Init.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer is created on the UI thread, so its ticks run on the UI dispatcher and the
            // tick handler can set Visibility directly without marshalling. The interval is one
            // second.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All fan and damper graphics start hidden. UpdateUI turns a damper back on only when
            // one of the four AO codes selects it, and the two fan flags are set again only by
            // InitializeUI.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            if (controller != null)
            {
                // Only the controller whose ProtocolKey equals this literal gets the mix-damper
                // and dehumidify-step setup buttons shown. For any other key, or with no
                // controller, those buttons keep the visibility the XAML gives them.
                if (controller.ProtocolKey == "HVDDC470V132001")
                {
                    ShowControl(btnSetupMixDamper, true);
                    ShowControl(btnSetupDehumiStep, true);
                }
            }
        }

        /// <summary>
        /// Runs once per second. While a flag is set, its label flips between Visible and Hidden on
        /// each tick, giving one second on and one second off. While the flag is clear, the label
        /// is forced to Hidden. Hidden keeps the label's layout space, so the surrounding controls
        /// do not shift while it blinks.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if(bHaronStop)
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

            if(bRemoteStop)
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
        /// Decodes one received frame and pushes every value into the view. Most fields are read
        /// through Util.CalAddress by register address, as a low byte, a high byte, or a signed or
        /// unsigned 16-bit word. A few are read by raw index into data. The method runs top to
        /// bottom with no early exit after the two input checks. It also writes the ao*Name fields,
        /// fanRateName and the two stop flags, which later ticks and clicks use.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once, so the view keeps whatever the last valid
            // frame put there.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            short shortValue;
            ushort ushortValue;
            string tmp;
            double temp;
            byte lowData, highData, ai3Use, ai4Use, lowDehumiType;
            
            // Cooling Heating Humid Dehumid 단수
            string strCooling = string.Empty;
            string strHeating = string.Empty;
            string strHumid = string.Empty;
            string strDehumid = string.Empty;
            
            // One flag per damper, indexed OA = 0, EA = 1, RA = 2 and SA = 3. Each AO block that
            // selects a damper sets that damper's flag. The loop after the four blocks hides every
            // damper whose flag stayed false, so a damper shows only while at least one AO is
            // assigned to it.
            bool[] bStateDamperNotExited = new bool[4] { false, false, false, false };

            // AO1's function code is the low byte at register 325. Codes 0 to 4 map to localized
            // names. Codes 5 to 8 select the OA, EA, RA and SA dampers and also drive the damper
            // animation. Codes 9 and 10 give fixed names. For example, a code of 6 names the
            // output EA, shows the EA damper and passes data[34] as the EADamper animation value.
            // A code of 11 matches no branch and keeps the old ao1Name.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
            if (lowData == 0)
                ao1Name = Res2Str("cooling");
            else if (lowData == 1)
                ao1Name = Res2Str("heating");
            else if (lowData == 2)
                ao1Name = Res2Str("humidify");
            else if (lowData == 3)
                ao1Name = Res2Str("temper");
            else if (lowData == 4)
                ao1Name = Res2Str("humi");
            else if (lowData == 5)
            {
                ao1Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                bStateDamperNotExited[0] = true;
            }
            else if (lowData == 6)
            {
                ao1Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                bStateDamperNotExited[1] = true;
            }
            else if (lowData == 7)
            {
                ao1Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                bStateDamperNotExited[2] = true;
            }
            else if (lowData == 8)
            {
                ao1Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                bStateDamperNotExited[3] = true;
            }
            else if (lowData == 9)
                ao1Name = "Fan";
            else if (lowData == 10)
                ao1Name = "MIX";
            // The same name goes to four places: the setup row, the animation label, the
            // correction title and the live AO title. All four therefore agree within one frame.
            UpdateTextBlock(this.txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(this.txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(this.txtAO1Title, ao1Name);

            // AO2 repeats AO1's decoding on register 326 and takes its damper value from data[36].
            // AO3 and AO4 below do the same with registers 327 and 328 and data[38] and data[40].
            // If two AOs pick the same damper, the later block makes the last call for that
            // damper's animation value.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
            if (lowData == 0)
                ao2Name = Res2Str("cooling");
            else if (lowData == 1)
                ao2Name = Res2Str("heating");
            else if (lowData == 2)
                ao2Name = Res2Str("humidify");
            else if (lowData == 3)
                ao2Name = Res2Str("temper");
            else if (lowData == 4)
                ao2Name = Res2Str("humi");
            else if (lowData == 5)
            {
                ao2Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                bStateDamperNotExited[0] = true;
            }
            else if (lowData == 6)
            {
                ao2Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                bStateDamperNotExited[1] = true;
            }
            else if (lowData == 7)
            {
                ao2Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                bStateDamperNotExited[2] = true;
            }
            else if (lowData == 8)
            {
                ao2Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                bStateDamperNotExited[3] = true;
            }
            else if (lowData == 9)
                ao2Name = "Fan";
            else if (lowData == 10)
                ao2Name = "MIX";
            UpdateAnimation(ani, "AO2Name", ao2Name);
            UpdateTextBlock(this.txtSetupAO2Output, ao2Name);
            UpdateTextBlock(this.txtSetupAO2CorrectionTitle, ao2Name);
            UpdateTextBlock(this.txtAO2Title, ao2Name);

            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (lowData == 0)
                ao3Name = Res2Str("cooling");
            else if (lowData == 1)
                ao3Name = Res2Str("heating");
            else if (lowData == 2)
                ao3Name = Res2Str("humidify");
            else if (lowData == 3)
                ao3Name = Res2Str("temper");
            else if (lowData == 4)
                ao3Name = Res2Str("humi");
            else if (lowData == 5)
            {
                ao3Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                bStateDamperNotExited[0] = true;
            }
            else if (lowData == 6)
            {
                ao3Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                bStateDamperNotExited[1] = true;
            }
            else if (lowData == 7)
            {
                ao3Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                bStateDamperNotExited[2] = true;
            }
            else if (lowData == 8)
            {
                ao3Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                bStateDamperNotExited[3] = true;
            }
            else if (lowData == 9)
                ao3Name = "Fan";
            else if (lowData == 10)
                ao3Name = "MIX";
            UpdateAnimation(ani, "AO3Name", ao3Name);
            UpdateTextBlock(this.txtSetupAO3Output, ao3Name);
            UpdateTextBlock(this.txtSetupAO3CorrectionTitle, ao3Name);
            UpdateTextBlock(this.txtAO3Title, ao3Name);

            // AO4 is the last block that can set a damper flag, so the hide loop below has to stay
            // after this block.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (lowData == 0)
                ao4Name = Res2Str("cooling");
            else if (lowData == 1)
                ao4Name = Res2Str("heating");
            else if (lowData == 2)
                ao4Name = Res2Str("humidify");
            else if (lowData == 3)
                ao4Name = Res2Str("temper");
            else if (lowData == 4)
                ao4Name = Res2Str("humi");
            else if (lowData == 5)
            {
                ao4Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                bStateDamperNotExited[0] = true;
            }
            else if (lowData == 6)
            {
                ao4Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                bStateDamperNotExited[1] = true;
            }
            else if (lowData == 7)
            {
                ao4Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                bStateDamperNotExited[2] = true;
            }
            else if (lowData == 8)
            {
                ao4Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                bStateDamperNotExited[3] = true;
            }
            else if (lowData == 9)
                ao4Name = "Fan";
            else if (lowData == 10)
                ao4Name = "MIX";
            UpdateAnimation(ani, "AO4Name", ao4Name);
            UpdateTextBlock(this.txtSetupAO4Output, ao4Name);
            UpdateTextBlock(this.txtSetupAO4CorrectionTitle, ao4Name);
            UpdateTextBlock(this.txtAO4Title, ao4Name);

            // This loop runs after all four AO blocks because any of them may select a damper;
            // hiding inside a block would undo a show from an earlier AO. Example: AO1 = 5 (OA)
            // and AO2 to AO4 = 0, 1, 2 leave the flags as {true, false, false, false}. The EA, RA
            // and SA dampers are hidden and OA stays visible.
            for (int I = 0; I < 4; I++)
            {
                if (bStateDamperNotExited[I] == false)
                {
                    switch (I)
                    {
                        case 0:
                            UpdateAnimation(ani, "ShowOADamper", false);
                            break;
                        case 1:
                            UpdateAnimation(ani, "ShowEADamper", false);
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
            
            // 출력 상태 (address=207)
            int arraypos = Util.CalAddress.mGetConverterAddressPos(207);
            // Each output LED is given the byte at data[arraypos + 1] and one bit mask, where
            // arraypos is the frame position CalAddress returns for register 207. The masks 1 to
            // 128 use all eight bits: the two fans, then three solenoid and compressor pairs.
            SetLEDForSystem(data[arraypos + 1], 1, this.imgOutputSupplyFan);
            SetLEDForSystem(data[arraypos + 1], 2, this.imgOutputReturnFan);
            SetLEDForSystem(data[arraypos + 1], 4, this.imgOutputSol1);
            SetLEDForSystem(data[arraypos + 1], 8, this.imgOutputComp1);
            SetLEDForSystem(data[arraypos + 1], 16, this.imgOutputSol2);
            SetLEDForSystem(data[arraypos + 1], 32, this.imgOutputComp2);
            SetLEDForSystem(data[arraypos + 1], 64, this.imgOutputSol3);
            SetLEDForSystem(data[arraypos + 1], 128, this.imgOutputComp3);

            // 출력 상태 (address=208)
            arraypos = Util.CalAddress.mGetConverterAddressPos(208);
            // Register 208 carries the fourth solenoid and compressor, the five heaters and the
            // first humidifier, one bit each.
            SetLEDForSystem(data[arraypos + 1], 1, this.imgOutputSol4);
            SetLEDForSystem(data[arraypos + 1], 2, this.imgOutputComp4);
            SetLEDForSystem(data[arraypos + 1], 4, this.imgOutputHeater1);
            SetLEDForSystem(data[arraypos + 1], 8, this.imgOutputHeater2);
            SetLEDForSystem(data[arraypos + 1], 16, this.imgOutputHeater3);
            SetLEDForSystem(data[arraypos + 1], 32, this.imgOutputHeater4);
            SetLEDForSystem(data[arraypos + 1], 64, this.imgOutputHeater5);
            SetLEDForSystem(data[arraypos + 1], 128, this.imgOutputHumi1);

            // 출력 상태 (address=209)
            arraypos = Util.CalAddress.mGetConverterAddressPos(209);
            // Register 209 feeds three LEDs with masks 1, 2 and 4. Mask 1 is read again later for
            // the Steam2 animation.
            SetLEDForSystem(data[arraypos + 1], 1, this.imgOutputHumi2);
            SetLEDForSystem(data[arraypos + 1], 2, this.imgOutputVariable);
            SetLEDForSystem(data[arraypos + 1], 4, this.imgOutputWaterSupply);
            
            // The halon stop flag is set only when data[216] is nonzero and two bits agree: bit
            // 0x01 of data[28] and bit 0x10 of data[187]. Both set or both clear gives true; one
            // set and one clear gives false. With data[216] at zero the flag is cleared, and the
            // next tick hides the label.
            if (data[216] != 0)     // 할론
            {
                bool bFront = (data[28] & 0x01) > 0 ? true : false;     //메인 온도 모니터링 센서
                bool bBack = (data[187] & 0x10) > 0 ? true : false;    // 할론 DI
                if (bFront == bBack) bHaronStop = true;
                else bHaronStop = false;
            }
            else
            {
                bHaronStop = false;
            }

            // The remote stop flag uses the same rule, with data[218], bit 0x02 of data[28] and
            // bit 0x20 of data[187]. Example: data[28] = 0x02 and data[187] = 0x00 disagree, so
            // bRemoteStop is false and the label stays hidden.
            if (data[218] != 0) // 리모트온도
            {
                bool bFront = (data[28] & 0x02) > 0 ? true : false;// 메인 온도모니터링 센서
                bool bBack = (data[187] & 0x20) > 0 ? true : false;// 리모트DI
                if (bFront == bBack) bRemoteStop = true;
                else bRemoteStop = false;
            }
            else
            {
                bRemoteStop = false;
            }
                       
            // 현재값 ==> 온도 습도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Register 213 is read signed and scaled by 0.1, so a raw -15 shows as -1.5℃ and a raw
            // 235 as 23.5℃. The animation gets the same one-decimal value without the unit.
            temp = (double)shortValue * 0.1;
            tmp = string.Format("{0:F1}℃", temp);
            UpdateTextBlock(this.curTemper, tmp);
            UpdateAnimation(this.ani, "Temper", string.Format("{0:F1}", temp));

            // Humidity at register 214 is read unsigned, so it can't go below zero; a raw 456
            // shows as 45.6%.
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            temp = (double)ushortValue * 0.1;
            tmp = string.Format("{0:F1}%", temp);
            UpdateTextBlock(this.curHumid, tmp);
            UpdateAnimation(this.ani, "Humi", string.Format("{0:F1}", temp));

            // ao1
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The four AO levels at registers 215 to 218 are whole percentages with no scaling. A
            // raw 73 becomes "73%" in both the text block and the animation.
            tmp = string.Format("{0}%", ushortValue);
            UpdateTextBlock(this.txtAO1, tmp);
            UpdateAnimation(ani, "Cooling", tmp);

            // ao2
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            tmp = string.Format("{0}%", ushortValue);
            UpdateTextBlock(this.txtAO2, tmp);
            UpdateAnimation(ani, "Heating", tmp);

            // ao3
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            tmp = string.Format("{0}%", ushortValue);
            UpdateTextBlock(this.txtAO3, tmp);
            UpdateAnimation(ani, "Humidifying", tmp);

            // ao4
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            tmp = string.Format("{0}%", ushortValue);
            UpdateTextBlock(this.txtAO4, tmp);
            UpdateAnimation(ani, "Dehumidifying", tmp);

            // AI1 and AI2 are formatted without any condition, as signed values scaled by 0.1. AI3
            // and AI4 below first check their enable bytes at registers 351 and 352 and show the
            // localized unused text when that byte is zero. Whether any AI reading is visible at
            // all is decided later, by the control-sensor byte at 373.
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(this.txtAI1, string.Format("{0:F1}℃", shortValue * 0.1));

            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(this.txtAI2, string.Format("{0:F1}%", shortValue * 0.1));

            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 0x00)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.txtAI3, tmp);

            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 0x00)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}%", shortValue * 0.1);
            UpdateTextBlock(this.txtAI4, tmp);

            // The current stage counts for the four functions are read from registers 226 to 229.
            // Each is shown as the number followed by the localized step word. Dehumidify is read
            // first, at 226, then cooling, heating and humidify.
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            strDehumid = string.Format("{0}{1}", ushortValue, Res2Str("step"));
            UpdateTextBlock(this.txtDehumiStep, strDehumid);
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            strCooling = string.Format("{0}{1}", ushortValue, Res2Str("step"));
            UpdateTextBlock(this.txtCoolingStep, strCooling);
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            strHeating = string.Format("{0}{1}", ushortValue, Res2Str("step"));
            UpdateTextBlock(this.txtHeatingStep, strHeating);
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            strHumid = string.Format("{0}{1}", ushortValue, Res2Str("step"));
            UpdateTextBlock(this.txtHumiStep, strHumid);

            // The outdoor, exhaust and mixed readings each depend on their sensor-present byte, at
            // registers 353, 354 and 355. A zero byte shows a dash in place of both the
            // temperature and the humidity of that sensor. Temperatures are read signed,
            // humidities unsigned, and both are scaled by 0.1.
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.curOutdoorTemper, tmp);

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}%", ushortValue * 0.1);
            UpdateTextBlock(this.curOutdoorHumi, tmp);

            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.curExhaustTemper, tmp);

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}%", ushortValue * 0.1);
            UpdateTextBlock(this.curExhaustHumi, tmp);

            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.curMixedTemper, tmp);

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0x00)
                tmp = "-";
            else
                tmp = string.Format("{0:F1}%", ushortValue * 0.1);     
            UpdateTextBlock(this.curMixedHumi, tmp);

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(this.txtCoolingProportion, string.Format("{0}%", ushortValue));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(this.txtHeatingProportion, string.Format("{0}%", ushortValue));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(this.txtHumiProportion, string.Format("{0}%", ushortValue));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(this.txtDehumiProportion, string.Format("{0}%", ushortValue));

            // 지연 남은 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Only one delay is shown at a time. The stop delay at register 240 takes precedence,
            // and the outage-recovery delay at 241 is read only when 240 is zero. Example: 240 = 0
            // and 241 = 12 shows the recovery text with 12 and the seconds word. When both are
            // zero, the line is cleared.
            if (ushortValue > 0)
                UpdateTextBlock(this.txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), ushortValue, Res2Str("sec")));
            else
            {
                ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
                if (ushortValue > 0)
                    UpdateTextBlock(this.txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), ushortValue, Res2Str("sec")));
                else
                    UpdateTextBlock(this.txtDelay, "");
            }
            // The low byte at register 244 holds the run state. It goes to SetImagePowerButton
            // with mask 1. Bits 0x02, 0x04, 0x08 and 0x10 switch the cooling, heating, humidify
            // and dehumidify borders. The power click handler and the schedule dialog read the
            // same word as recent_data[44].
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);
            SetImagePowerButton(imgPower, lowData, 1);

            if ((lowData & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((lowData & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((lowData & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((lowData & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Warning word 245. In the low byte, bits 0x01 and 0x02 are the two fan alarms and
            // bits 0x10 to 0x80 are the AI1 to AI4 sensor alarms; bits 0x04 and 0x08 have no LED
            // in this view. The high byte uses all eight bits, from the temperature sensor to the
            // humidifier.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
            highData = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);

            SetLEDForWarning(lowData, 1, this.imgWarnSupplyFan);
            SetLEDForWarning(lowData, 2, this.imgWarnReturnFan);
            SetLEDForWarning(lowData, 0x10, this.imgWarnAI1Sensor);
            SetLEDForWarning(lowData, 0x20, this.imgWarnAI2Sensor);
            SetLEDForWarning(lowData, 0x40, this.imgWarnAI3Sensor);
            SetLEDForWarning(lowData, 0x80, this.imgWarnAI4Sensor);

            SetLEDForWarning(highData, 1, this.imgWarnTemperSensor);
            SetLEDForWarning(highData, 2, this.imgWarnHumiSensor);
            SetLEDForWarning(highData, 4, this.imgWarnComp1);
            SetLEDForWarning(highData, 8, this.imgWarnComp2);
            SetLEDForWarning(highData, 0x10, this.imgWarnComp3);
            SetLEDForWarning(highData, 0x20, this.imgWarnComp4);
            SetLEDForWarning(highData, 0x40, this.imgWarnHeater);
            SetLEDForWarning(highData, 0x80, this.imgWarnHumidifier);

            // Warning word 246 uses all eight low bits for the water and range alarms. In its high
            // byte, bit 0x02 has no LED; the other bits cover differential pressure and the
            // outdoor, exhaust and mixed sensors.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
            highData = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);

            SetLEDForWarning(lowData, 1, this.imgWarnWaterLeak);
            SetLEDForWarning(lowData, 2, this.imgWarnWaterLevelBarConnect);
            SetLEDForWarning(lowData, 4, this.imgWarnLowWaterLevel);
            SetLEDForWarning(lowData, 8, this.imgWarnLowTemper);
            SetLEDForWarning(lowData, 0x10, this.imgWarnHighTemper);
            SetLEDForWarning(lowData, 0x20, this.imgWarnLowHumi);
            SetLEDForWarning(lowData, 0x40, this.imgWarnHighHumi);
            SetLEDForWarning(lowData, 0x80, this.imgWarnWaterSupply);

            SetLEDForWarning(highData, 1, this.imgWarnDifferentailPressure);
            SetLEDForWarning(highData, 4, this.imgWarnOutdoorTemperSensor);
            SetLEDForWarning(highData, 8, this.imgWarnOutdoorHumiSensor);
            SetLEDForWarning(highData, 0x10, this.imgWarnExhaustTemperSensor);
            SetLEDForWarning(highData, 0x20, this.imgWarnExhaustHumiSensor);
            SetLEDForWarning(highData, 0x40, this.imgWarnMixedTemperSensor);
            SetLEDForWarning(highData, 0x80, this.imgWarnMixedHumiSensor);

            // 설정값
            // 복전복귀
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // The delay settings at registers 248 to 253 share one rule: a raw 0 is shown as the
            // unused text, and anything else as whole seconds, so 30 becomes "30" plus the seconds
            // word. The matching click handlers pass 0 as their special value, so the display and
            // the edit dialog agree.
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPowerReturn, tmp);

            // 정지지연
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStopDelay, tmp);

            // 냉방지연
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolingDelay, tmp);

            // 온풍지연
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHeatingDelay, tmp);

            // 가습지연
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHumidDelay, tmp);

            // 펌프다운
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (ushortValue == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", ushortValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPumpDown, tmp);

            // 고온알람온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            // The temperature alarm settings use -201 as their off marker, because 0 is inside the
            // settable range of -20.0 to 90.0℃. Any other raw value is scaled by 0.1, so -200
            // shows as -20.0℃.
            if (shortValue == -201)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.txtSetupHighTempAlarm, tmp);

            // 저온약람온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (shortValue == -201)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}℃", shortValue * 0.1);
            UpdateTextBlock(this.txtSetupLowTempAlarm, tmp);

            // 고습알람
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // The humidity alarms use -1 as their off marker. Their click handlers accept 0.0 to
            // 100.0%, so -1 can't collide with a real threshold.
            if (shortValue == -1)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}%", shortValue * 0.1);
            UpdateTextBlock(this.txtSetupHighHumidAlarm, tmp);

            // 저습알람
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (shortValue == -1)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0:F1}%", shortValue * 0.1);
            UpdateTextBlock(this.txtSetuplowHumidAlarm, tmp);

            // 제습정지온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            // Set points at registers 258 to 260: the two temperatures are read signed and the
            // humidity unsigned, all scaled by 0.1.
            UpdateTextBlock(this.txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", shortValue * 0.1));

            // 온도설정온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", shortValue * 0.1));

            // 습도설정온도
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", ushortValue * 0.1));

            // 냉방편차
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            // The deviations are single low bytes scaled by 0.1, so they can show 0.0 to 25.5; a
            // raw 15 shows as 1.5℃. Their click handlers accept 0.1 to 9.9.
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", lowData * 0.1));

            // 온풍편차
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", lowData * 0.1));

            // 가습편차
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", lowData * 0.1));

            // 제습편차
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", lowData * 0.1));

            // 냉방단수
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
            // The raw step code goes to the animation before it is turned into text, so the
            // animation gets the number even when the text says unknown. Cooling codes: 0 is
            // unused, 1 to 4 are stage counts, 5 is direct proportional, 6 is inverse
            // proportional, and anything else is unknown.
            UpdateAnimation(this.ani, "CoolingStep", lowData.ToString());
            if (lowData == 0)
                tmp = Res2Str("unused");
            else if (lowData > 0 && lowData < 5)
                tmp = string.Format("{0}{1}", lowData, Res2Str("step"));
            else if (lowData == 5)
                tmp = Res2Str("direct_prop");
            else if (lowData == 6)
                tmp = Res2Str("inverse_prop");
            else
                tmp = "unknown";
            UpdateTextBlock(this.txtSetupCoolingStep, tmp);
           
            // 제습타입
            lowDehumiType = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            // The dehumidify type gets its own variable because the dehumidify-step decoding near
            // the end of the method needs it, and lowData is reused many times before that. Code 1
            // shows the cooling text, 2 the heating text, 0 unused and anything else unknown.
            if (lowDehumiType == 0)
                tmp = Res2Str("unused");
            else if (lowDehumiType == 1)
                tmp = Res2Str("cooling");
            else if (lowDehumiType == 2)
                tmp = Res2Str("heating");
            else
                tmp = "unknown";
            UpdateTextBlock(this.txtSetupDehumidAlternation, tmp);

            // 온풍단수
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);
            // Heating allows stages 1 to 5, so its proportional codes move up by one, to 6 and 7.
            // A raw 6 therefore means inverse proportional for cooling but direct proportional for
            // heating.
            UpdateAnimation(this.ani, "HeatingStep", lowData.ToString());
            if (lowData == 0)
                tmp = Res2Str("unused");
            else if (lowData > 0 && lowData < 6)
                tmp = string.Format("{0}{1}", lowData, Res2Str("step"));
            else if (lowData == 6)
                tmp = Res2Str("direct_prop");
            else if (lowData == 7)
                tmp = Res2Str("inverse_prop");
            else
                tmp = "unknown";
            UpdateTextBlock(this.txtSetupHeatingStep, tmp);

            // 가습단수
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(this.ani, "HumiStep", lowData.ToString());
            // Humidifier codes: 0 turns the Humidifier2 animation off. 1 and 2 turn on Humidifier1
            // or Humidifier2, with the key built from the code. 3 and 4, the proportional modes,
            // turn on Humidifier1. Example: a code of 2 gives the key "Humidifier2".
            if (lowData == 0)
            {
                tmp = Res2Str("unused");
                UpdateAnimation(this.ani, "Humidifier2", false);
            }
            else if (lowData > 0 && lowData < 3)
            {
                tmp = string.Format("{0}{1}", lowData, Res2Str("step"));
                UpdateAnimation(this.ani, "Humidifier" + lowData.ToString(), true);
            }
            else if (lowData == 3)
            {
                tmp = Res2Str("direct_prop");
                UpdateAnimation(this.ani, "Humidifier1", true);
            }
            else if (lowData == 4)
            {
                tmp = Res2Str("inverse_prop");
                UpdateAnimation(this.ani, "Humidifier1", true);
            }
            else
            {
                tmp = "unknown";
            }
            UpdateTextBlock(this.txtSetupHumidStep, tmp);

            // 냉방시습도제어
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else if (lowData == 1)
                tmp = Res2Str("used");
            UpdateTextBlock(this.txtSetupCoolingHumid, tmp);

            // SF알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            // The alarm delay times at registers 294 to 307 are single low bytes, so they range
            // from 0 to 255 seconds, and 0 shows as the unused text. Each click handler limits
            // input to 1 to 250 and uses 0 as its special value.
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupSFAlarm, tmp);

            // RF알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRFAlarm, tmp);

            // 압콤알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompAlarm, tmp);

            //  온풍알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHeatingAlarm, tmp);

            // 가습알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHumidAlarm, tmp);

            // Leak알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupLeakAlarm, tmp);

            // DP알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDPAlarm, tmp);

            // 할론알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHalonAlarm, tmp);

            // 원격알람시간
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRemoteAlarm, tmp);

            // 온도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            // The main sensor calibration offsets are signed, so a raw -12 shows as -1.2℃. The
            // click handlers accept -20.0 to 20.0.
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", shortValue * 0.1));

            // 습도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", shortValue * 0.1));

            // 누적 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Accumulated run hours are at registers 314 to 324, one unsigned word each for the
            // four compressors, five heaters and two humidifiers. Each counter can show up to
            // 65535 hours.
            UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(this.txtComp3AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(this.txtComp4AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(this.txtHeating5AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // The equipment animations read output registers 207 to 209 again, through the
            // low-byte helper, with masks matching the LED assignments above: 0x01 is the supply
            // fan, and 0x08, 0x20 and 0x80 are compressors 1 to 3. The solenoid bits and the
            // return-fan bit drive only LEDs.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);

            if ((lowData & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((lowData & 0x8) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((lowData & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((lowData & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // In register 208, bit 0x01 (solenoid 4) has no animation. Bit 0x02 is compressor 4,
            // 0x04 to 0x40 are heaters 1 to 5, and 0x80 is the first steam humidifier.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);

            if ((lowData & 0x2) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            if ((lowData & 0x4) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((lowData & 0x8) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((lowData & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((lowData & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((lowData & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((lowData & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            // Only bit 0x01 of register 209 is animated, as Steam2.
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);

            if ((lowData & 0x1) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);
            
            // AO1 보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            // The AO corrections are signed whole percentages with no scaling. This matches the
            // -20 to 20 range and the factor of 1 in their click handlers.
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", shortValue));

            // AO2 보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", shortValue));

            // AO3 보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", shortValue));

            // AO4 보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", shortValue));

            // 온도 하 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(this.txtSetupTempLowerLimit, string.Format("{0:F1}℃", shortValue * 0.1));

            // 온도 상 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(this.txtSetupTempUpperLimit, string.Format("{0:F1}℃", shortValue * 0.1));

            // 습도 하 제어 
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(this.txtSetupHumidLowerLimit, string.Format("{0:F1}%", shortValue * 0.1));

            // 습도 상 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(this.txtSetupHumidUpperLimit, string.Format("{0:F1}%", shortValue * 0.1));

            // DO18
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            // DO18 output function: 0 shows the water-level text and 1 the dehumidify text, on
            // both the live label and the setup row.
            if (lowData == 0)
                tmp = Res2Str("wl");
            else if (lowData == 1)
                tmp = Res2Str("dehumi");
            UpdateTextBlock(this.txtVariable, tmp);
            UpdateTextBlock(this.txtSetupDO18Output, tmp);

            // 냉방교류
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            // Alternation modes at registers 339 to 341: zero shows sequential switching, and any
            // nonzero value shows integral shift.
            if (lowData == 0)
                tmp = Res2Str("sequencial_switching");
            else
                tmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupCoolingAlternation, tmp);

            // 온풍교류
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (lowData == 0)
                tmp = Res2Str("sequencial_switching");
            else
                tmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHeatingAlternation, tmp);

            // 가습교류
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (lowData == 0)
                tmp = Res2Str("sequencial_switching");
            else
                tmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHumidAlternation, tmp);

            // OA 댐퍼
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 345);
            // The damper settings at registers 345 to 348 are raw low-byte percentages, so a raw
            // 60 shows as "60%". The damper click handlers read the same values from
            // recent_data[145] to [148].
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", lowData));

            // RA 댐퍼
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", lowData));

            // EA 댐퍼
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", lowData));

            // SA 댐퍼
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", lowData));

            // 모니터링온도사용(AI3)
            ai3Use = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            // ai3Use and ai4Use are kept for the control-sensor block at register 373, which shows
            // AI3 and AI4 only when these bytes are nonzero.
            if (ai3Use == 0)
                tmp = Res2Str("unused");
            else if (ai3Use == 1)
                tmp = Res2Str("used");
            UpdateTextBlock(this.txtSetupAI3Input, tmp);

            // 모니터링습도사용(AI4)
            ai4Use = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (ai4Use == 0)
                tmp = Res2Str("unused");
            else if (ai4Use == 1)
                tmp = Res2Str("used");
            UpdateTextBlock(this.txtSetupAI4Input, tmp);

            // OA 센서 유무
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            // The sensor-present flags also collapse or expand the outdoor, exhaust and mixed grid
            // rows through ShowGridRow: 0 sets the row height to 0 and 1 sets it to 45. These are
            // the same bytes that choose between a dash and a number in the readings above.
            if (lowData == 0)
            {
                tmp = Res2Str("unused");
                ShowGridRow(this.rdefOA, false);
            }
            else if (lowData == 1)
            {
                tmp = Res2Str("used");
                ShowGridRow(this.rdefOA, true);
            }
            UpdateTextBlock(this.txtSetupOutdoorSensor, tmp);

            // EA 센서 유무
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (lowData == 0)
            {
                tmp = Res2Str("unused");
                ShowGridRow(this.rdefEA, false);
            }
            else if (lowData == 1)
            {
                tmp = Res2Str("used");
                ShowGridRow(this.rdefEA, true);
            }
            UpdateTextBlock(this.txtSetupExhaustSensor, tmp);

            // MIX 센서 유무
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (lowData == 0)
            {
                tmp = Res2Str("unused");
                ShowGridRow(this.rdefMA, false);
            }
            else if (lowData == 1)
            {
                tmp = Res2Str("used");
                ShowGridRow(this.rdefMA, true);
            }
            UpdateTextBlock(this.txtSetupMixSensor, tmp);

            // OA 온도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", shortValue * 0.1));

            // OA 습도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", shortValue * 0.1));

            // EA 온도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", shortValue * 0.1));

            // EA 습도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", shortValue * 0.1));

            // MIX 온도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(this.txtSetupMixTempCorrection, string.Format("{0:F1}℃", shortValue * 0.1));

            // MIX 습도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(this.txtSetupMixHumidCorrection, string.Format("{0:F1}%", shortValue * 0.1));

            // 모니터링 온도 하 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", shortValue * 0.1));

            // 모니터링 온도 상 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(this.txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", shortValue * 0.1));

            // 모니터링 습도 하 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(this.txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", shortValue * 0.1));

            // 모니터링 습도 상 제어
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(this.txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", shortValue * 0.1));

            // 모니터링 온도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(this.txtSetupWatchTemperCal, string.Format("{0:F1}℃", shortValue * 0.1));

            // 모니터링 습도보정
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(this.txtSetupWatcHumiCal, string.Format("{0:F1}%", shortValue * 0.1));

            // 제어센서 센서선택
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
            // Control sensor 0 shows the STH-CR5N text and hides all four AI readings with their
            // titles. Any other value shows AI1 and AI2, and shows AI3 and AI4 only when their use
            // bytes from 351 and 352 are nonzero. Example: sensor 1, ai3Use 1 and ai4Use 0 shows
            // AI1, AI2 and AI3.
            if(lowData == 0)
            {
                tmp = "STH-CR5N";
                ShowControl(txtAI1Title, false);
                ShowControl(txtAI2Title, false);
                ShowControl(txtAI3Title, false);
                ShowControl(txtAI4Title, false);
                ShowControl(txtAI1, false);
                ShowControl(txtAI2, false);
                ShowControl(txtAI3, false);
                ShowControl(txtAI4, false);
            }
            else
            {
                tmp = "AI";
                ShowControl(txtAI1Title, true);
                ShowControl(txtAI2Title, true);
                ShowControl(txtAI1, true);
                ShowControl(txtAI2, true);
                if (ai3Use > 0)
                {
                    ShowControl(txtAI3Title, true);
                    ShowControl(txtAI3, true);
                }
                else
                {
                    ShowControl(txtAI3Title, false);
                    ShowControl(txtAI3, false);
                }
                if(ai4Use > 0)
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
            UpdateTextBlock(this.txtSetupSensor, tmp);
            
            // 팬토출량
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            // The fan rate at register 374 is a raw whole percentage. The damper interval at 375
            // follows the same zero-means-unused rule as the alarm times.
            UpdateTextBlock(this.txtSetupFanProportion, string.Format("{0}%", lowData));

            // 댐퍼동작간격
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            if (lowData == 0)
                tmp = Res2Str("unused");
            else
                tmp = string.Format("{0}{1}", lowData, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDamperDelay, tmp);

            // 제습단수
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
            // The dehumidify step decoding depends on the type read at register 266. Type 1
            // follows the cooling scale: stages 1 to 4, then 5 and 6 proportional. Type 2 follows
            // the heating scale: stages 1 to 5, then 6 and 7. Any other type shows unused whatever
            // the step byte holds; for example, type 0 with step 3 still shows unused.
            if (lowDehumiType == 1)
            {
                if (lowData == 0)
                    tmp = Res2Str("unused");
                else if (lowData >= 1 && lowData <= 4)
                    tmp = string.Format("{0}{1}", lowData, Res2Str("step"));
                else if (lowData == 5)
                    tmp = Res2Str("direct_prop");
                else if (lowData == 6)
                    tmp = Res2Str("inverse_prop");
                else
                    tmp = "unknown";
            }
            else if (lowDehumiType == 2)
            {
                if (lowData == 0)
                    tmp = Res2Str("unused");
                else if (lowData >= 1 && lowData <= 5)
                    tmp = string.Format("{0}{1}", lowData, Res2Str("step"));
                else if (lowData == 6)
                    tmp = Res2Str("direct_prop");
                else if (lowData == 7)
                    tmp = Res2Str("inverse_prop");
                else
                    tmp = "unknown";
            }
            else
            {
                tmp = Res2Str("unused");
            }
            UpdateTextBlock(this.txtSetupDehumiStep, tmp);

            // 혼합 댐퍼
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
            UpdateTextBlock(this.txtSetupMixDamper, string.Format("{0}%", lowData));

            // 팬 제어 방식
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 378);
            // The fan control method at register 378 sets two things: the method text (auto or
            // manual) and fanRateName, which labels the fan rate row and titles its edit dialog. A
            // value other than 0 or 1 gives Unknown in both.
            if (lowData == 0)
            {
                fanRateName = Res2Str("minimum_run");
                UpdateTextBlock(this.txtSetupFanControlMethod, Res2Str("auto"));
            }
            else if (lowData == 1)
            {
                fanRateName = Res2Str("proportion_output");
                UpdateTextBlock(this.txtSetupFanControlMethod, Res2Str("manual"));
            }
            else
            {
                fanRateName = "Unknown";
                UpdateTextBlock(this.txtSetupFanControlMethod, "Unknown");
            }
            UpdateTextBlock(this.txtSetupFanProportionName, fanRateName);

            // 운전모드
            lowData = Util.CalAddress.mGetConverterAddrToLowByte(data, 379);
            // Operation modes 0 to 2 map to the constant-temperature, cooling and heating texts;
            // anything else shows Unknown.
            if (lowData == 0)
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("constant_temp_mode"));
            else if (lowData == 1)
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("cooling_mode"));
            else if (lowData == 2)
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("heating_mode"));
            else
                UpdateTextBlock(this.txtSetupOPMode, "Unknown");
        }

        /// <summary>
        /// Delegate shape used to marshal ShowGridRowCall onto the row's dispatcher.
        /// </summary>
        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);
        /// <summary>
        /// Applies the height on the calling thread when that thread owns the RowDefinition, and
        /// otherwise queues it with BeginInvoke, so the caller never waits. In the queued case, the
        /// height changes after this method returns.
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
            // 45 is the visible row height. 0 collapses the row but keeps it in the grid, so the
            // indices of later rows do not change.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change with BeginInvoke, even on the UI thread. The border
        /// therefore updates after the current UpdateUI or InitializeUI pass has returned.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Picks one of the two styles cached in Init.
            if(bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Edits the temperature set point at register 0x0103, which is 259, the address UpdateUI
        /// reads for txtSetupTemper. In these handlers the hex register written equals the decimal
        /// address UpdateUI reads for the same row. A factor of 10 goes with rows that UpdateUI
        /// shows at one decimal, and 1 with whole numbers.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0x0103, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 0x0104, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation editors write 0x0105 to 0x0108 with factor 10 and a range of 0.1
            // to 9.9. The same range is passed as text for the dialog and as numbers.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 0x0105, 10, Range2Str("0.1~9.9","℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 0x0106, 10, Range2Str("0.1~9.9","℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 0x0107, 10, Range2Str("0.1~9.9","%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 0x0108, 10, Range2Str("0.1~9.9","%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The damper editors take their current value from controller.recent_data rather than
            // from the text block. In each handler here that reads recent_data, the index is the
            // register number minus 200: 0x0159 is 345 and reads recent_data[145].
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 0x0159, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 0x015B, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 0x015A, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 0x015C, 1, Range2Str("0~100", "%"), 0, 100);
        }
        
        // 복전복귀
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The delay editors pass a special value: 0, labelled with the unused text, plus
            // whether recent_data[48] already equals 0 (register 0x00F8 is 248). This matches
            // UpdateUI, which shows 0 at register 248 as unused. Normal input is limited to 1 to
            // 250 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 0x00F8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, 
                true, 0, Res2Str("unused"), controller.recent_data[48]==0);
        }

        // 정지지연
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0x00F9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        // 냉방지연
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 0x00FA, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        // 온풍지연
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 0x00FB, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0); 
        }

        // 가습지연
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 0x00FC, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        // 펌프다운
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 0x00FD, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        // 제습정지온도
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify stop temperature uses the parameter variant of the setup helper, with
            // factor 10 and a range of -20.0 to 90.0℃.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 0x0102, 10, Range2Str("-20.0~90.0", "℃"), -20, 90);
        }

        // 냉방단수
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The step lists are keyed by raw code, so the dialog's choices line up with
            // UpdateUI's decoding of register 265: 0 is unused, 1 to 4 are stages, and 5 and 6 are
            // proportional. The current selection comes from recent_data[65].
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("step1"));
            listvalue.Add(2, Res2Str("step2"));
            listvalue.Add(3, Res2Str("step3"));
            listvalue.Add(4, Res2Str("step4"));
            listvalue.Add(5, Res2Str("direct_prop"));
            listvalue.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 0x0109, true, listvalue);
        }

        // 온풍단수
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // The heating list adds step 5 and moves the proportional entries to 6 and 7, matching
            // UpdateUI's heating decoding at register 267.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("step1"));
            listvalue.Add(2, Res2Str("step2"));
            listvalue.Add(3, Res2Str("step3"));
            listvalue.Add(4, Res2Str("step4"));
            listvalue.Add(5, Res2Str("step5"));
            listvalue.Add(6, Res2Str("direct_prop"));
            listvalue.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 0x010B, true, listvalue);
        }

        // 가습단수
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidify list stops at two stages; codes 3 and 4 are the proportional modes, as
            // in UpdateUI's decoding at register 268.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("step1"));
            listvalue.Add(2, Res2Str("step2"));
            listvalue.Add(3, Res2Str("direct_prop"));
            listvalue.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 0x010C, true, listvalue);
        }
        
        // 냉방교류
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The alternation lists hold only codes 0 and 1. UpdateUI shows any nonzero value as
            // integral shift.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("sequencial_switching"));
            listvalue.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 0x0153, true, listvalue);
        }

        // 온풍교류
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("sequencial_switching"));
            listvalue.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 0x0154, true, listvalue);
        }
        
        // 가습교류
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("sequencial_switching"));
            listvalue.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 0x0155, true, listvalue);
        }

        // 제습형태
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Changing the dehumidify type at 0x010A also changes how UpdateUI and
            // btnSetupDehumidStep_Click read the dehumidify step, because both branch on this
            // value.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("cooling"));
            listvalue.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 0x010A, true, listvalue);
        }

        // 냉방시습도제어
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 0x010D, true, listvalue);
        }

        // DO18
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("wl"));
            listvalue.Add(1, Res2Str("dehumi"));
            SetupControllerListValue("DO18", controller.recent_data[137], 0x0151, true, listvalue);
        }

        // SF알람시간
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 0x0126, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        // RF알람시간
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 0x0127, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        // 압콤알람시간
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 0x0128, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        // 온풍알람시간
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 0x012C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        // 가습알람시간
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 0x012D, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        // Leak알람시간
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 0x012E, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        // DP알람시간
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 0x012F, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        // 할론알람시간
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 0x0132, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        // 원격알람시간
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 0x0133, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        // 저온알람온도
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms use -201 as the special value, matching UpdateUI's checks at
            // registers 255 and 254, with factor 10 over -20.0 to 90.0℃. The low alarm is 0x00FF
            // and the high alarm is 0x00FE.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 0x00FF, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        // 고온알람온도
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 0x00FE, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, 
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        // 저습알람
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarms use -1 as the special value, matching UpdateUI's checks at
            // registers 257 and 256. The low alarm is 0x0101 and the high alarm is 0x0100.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 0x0101, 10, Range2Str("0.0~100.0","%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        // 고습알람
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 0x0100, 10, Range2Str("0.0~100.0","%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        // 온도 상 제어
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The control limits accept -50.0 to 100.0℃ at factor 10. The upper limit is 0x014E
            // and the lower limit 0x014D, read back at 334 and 333.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 0x014E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        // 온도 하 제어
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 0x014D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        // 습도 상 제어
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The humidity control limits use 0x0150 and 0x014F with a range of 0.0 to 100.0% and
            // are read back at 336 and 335.
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 0x0150, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        // 습도 하 제어
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 0x014F, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        // OA 센서 유무
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            // Toggling a sensor-present flag also changes which grid rows UpdateUI expands on the
            // next frame, and whether that sensor's readings show a dash.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 0x0161, true, listvalue);
        }

        // EA 센서 유무
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 0x0162, true, listvalue);
        }

        // MIX 센서 유무
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 0x0163, true, listvalue);
        }

        // 모니터링온도사용(AI3)
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 0x015F, true, listvalue);
        }

        // 모니터링습도사용(AI4)
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            listvalue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 0x0160, true, listvalue);
        }

        // AO1
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO function list mirrors the codes UpdateUI decodes at register 325: 0 to 4 are
            // the localized functions, 5 to 8 the dampers, 9 the fan and 10 mix. Choosing a damper
            // code makes that damper visible from the next frame on.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("cooling"));
            listvalue.Add(1, Res2Str("heating"));
            listvalue.Add(2, Res2Str("humidify"));
            listvalue.Add(3, Res2Str("temper"));
            listvalue.Add(4, Res2Str("humi"));
            listvalue.Add(5, "OA");
            listvalue.Add(6, "EA");
            listvalue.Add(7, "RA");
            listvalue.Add(8, "SA");
            listvalue.Add(9, "Fan");
            listvalue.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                listvalue.Add(10, "Mix");
            SetupControllerListValue("AO1", controller.recent_data[125], 0x0145, true, listvalue);
        }

        // AO2
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // Same list as AO1, written to 0x0146 with the current value from recent_data[126].
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("cooling"));
            listvalue.Add(1, Res2Str("heating"));
            listvalue.Add(2, Res2Str("humidify"));
            listvalue.Add(3, Res2Str("temper"));
            listvalue.Add(4, Res2Str("humi"));
            listvalue.Add(5, "OA");
            listvalue.Add(6, "EA");
            listvalue.Add(7, "RA");
            listvalue.Add(8, "SA");
            listvalue.Add(9, "Fan");
            listvalue.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                listvalue.Add(10, "Mix");

            SetupControllerListValue("AO2", controller.recent_data[126], 0x0146, true, listvalue);
        }

        // AO3
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("cooling"));
            listvalue.Add(1, Res2Str("heating"));
            listvalue.Add(2, Res2Str("humidify"));
            listvalue.Add(3, Res2Str("temper"));
            listvalue.Add(4, Res2Str("humi"));
            listvalue.Add(5, "OA");
            listvalue.Add(6, "EA");
            listvalue.Add(7, "RA");
            listvalue.Add(8, "SA");
            listvalue.Add(9, "Fan");
            listvalue.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                listvalue.Add(10, "Mix");
            SetupControllerListValue("AO3", controller.recent_data[127], 0x0147, true, listvalue);
        }

        // AO4
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("cooling"));
            listvalue.Add(1, Res2Str("heating"));
            listvalue.Add(2, Res2Str("humidify"));
            listvalue.Add(3, Res2Str("temper"));
            listvalue.Add(4, Res2Str("humi"));
            listvalue.Add(5, "OA");
            listvalue.Add(6, "EA");
            listvalue.Add(7, "RA");
            listvalue.Add(8, "SA");
            listvalue.Add(9, "Fan");
            listvalue.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                listvalue.Add(10, "Mix");
            SetupControllerListValue("AO4", controller.recent_data[128], 0x0148, true, listvalue);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The title joins ao1Name from the last frame with the calibration word. Before any
            // frame, ao1Name is null and string.Format renders it as empty. The range of -20 to 20
            // at factor 1 matches the whole-percent display at register 329.
            ParameterSetupControllerValue(string.Format("{0} {1}", ao1Name, Res2Str("calibration")), txtSetupAO1Correction.Text, "%", 0x0149, 1, Range2Str("-20~20","%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao2Name, Res2Str("calibration")), txtSetupAO2Correction.Text, "%", 0x014A, 1, Range2Str("-20~20","%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao3Name, Res2Str("calibration")), txtSetupAO3Correction.Text, "%", 0x014B, 1, Range2Str("-20~20","%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao4Name, Res2Str("calibration")), txtSetupAO4Correction.Text, "%", 0x014C, 1, Range2Str("-20~20","%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The calibration editors use factor 10 and -20.0 to 20.0. The main pair writes 0x0138
            // and 0x0139, which UpdateUI reads back at 312 and 313.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 0x0138, 10, Range2Str("-20.0~20.0","℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 0x0139, 10, Range2Str("-20.0~20.0","%"), -20, 20);
        }

        // OA 온도보정
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Registers 0x0164 to 0x0169 hold the outdoor, exhaust and mixed calibrations in
            // temperature and humidity pairs, read back at 356 to 361.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 0x0164, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        // OA 습도보정
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 0x0165, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        // EA 온도보정
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 0x0166, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        // EA 습도보정
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 0x0167, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        // MIX 온도보정
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 0x0168, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        // MIX 습도보정
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 0x0169, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        // 모니터링 습도보정
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // 0x0174 and 0x0173 are the registers UpdateUI reads at 372 and 371 for the monitoring
            // calibrations.
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%", 0x0174, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        // 모니터링 온도보정
        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃", 0x0173, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        // 제어센서
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Choosing 0 here hides the AI readings from the next frame on. Choosing 1 brings back
            // AI1 and AI2, and AI3 and AI4 as far as their use flags allow.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, "STH-CR5N");
            listvalue.Add(1, "AI");
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 0x0175, true, listvalue);
        }

        // 팬토출량
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // fanRateName from the last frame titles this dialog, so the title follows the fan
            // control method; before any frame it is null.
            SetupControllerValue(fanRateName, txtSetupFanProportion.Text, "%", 0x0176, 1, Range2Str("0~100", "%"), 0, 100);
        }

        // 댐퍼동작간격
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper interval follows the delay rule: 0 is the unused special value, compared
            // against recent_data[175], and normal input is 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"), 0x0177, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring limits are registers 0x016D to 0x0170, read back by UpdateUI at 365
            // to 368.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃", 0x016E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃", 0x016D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%", 0x0170, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%", 0x016F, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Reads its current value from recent_data[177]. Register 0x0179 is 377, the byte
            // UpdateUI shows in txtSetupMixDamper.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 0x0179, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The list depends on the dehumidify type in recent_data[66]. Type 1 offers stages 1
            // to 4 and proportional codes 5 and 6. Type 2 offers stages 1 to 5 and codes 6 and 7.
            // Any other type leaves only the unused entry. The codes match UpdateUI's decoding of
            // register 376 for the same type.
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("unused"));
            int lowDehumiType = controller.recent_data[66];
            if(lowDehumiType == 1)
            {
                listvalue.Add(1, Res2Str("step1_3"));
                listvalue.Add(2, Res2Str("step2_3"));
                listvalue.Add(3, Res2Str("step3_3"));
                listvalue.Add(4, Res2Str("step4_3"));
                listvalue.Add(5, Res2Str("direct_prop"));
                listvalue.Add(6, Res2Str("inverse_prop"));
            }
            else if(lowDehumiType == 2)
            {
                listvalue.Add(1, Res2Str("step1_3"));
                listvalue.Add(2, Res2Str("step2_3"));
                listvalue.Add(3, Res2Str("step3_3"));
                listvalue.Add(4, Res2Str("step4_3"));
                listvalue.Add(5, Res2Str("step5_3"));
                listvalue.Add(6, Res2Str("direct_prop"));
                listvalue.Add(7, Res2Str("inverse_prop"));
            }
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 0x0178, true, listvalue);
        }

        // 팬 제어 방식
        private void btnSetupFanControlMethod_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("auto"));
            listvalue.Add(1, Res2Str("manual"));
            // 0 is auto and 1 is manual; the choice also switches fanRateName on the next frame.
            SetupControllerListValue(Res2Str("fan_control"), controller.recent_data[178], 0x017A, true, listvalue);
        }

        // 운전모드
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listvalue = new ListValueItems();
            listvalue.Add(0, Res2Str("constant_temp_mode"));
            listvalue.Add(1, Res2Str("cooling_mode"));
            listvalue.Add(2, Res2Str("heating_mode"));
            // The mode codes 0 to 2 match UpdateUI's decoding of register 379.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[179], 0x017B, true, listvalue);
        }
        /// <summary>
        /// Shows an error message and stops when there is no controller. Otherwise it hands
        /// register 0x00F4, its current word from recent_data[44] and mask 0x01 to
        /// SetupChangePowerValue. UpdateUI reads the same word as register 244 and passes the same
        /// mask to SetImagePowerButton.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(0x00F4, (ushort)controller.recent_data[44], 0x01);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is seeded from recent_data before it opens: index 162 for the overall
            // enable, 85 to 91 for the per-day enables, 71 to 77 for start times and 78 to 84 for
            // end times, each running Sunday to Saturday. Start and end values become combo-box
            // indices directly.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            if (controller.recent_data[162] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is written when the dialog is cancelled.
            if ((bool)wnd.ShowDialog())
            {
                // A running unit blocks the whole write. When bit 0x01 of recent_data[44] is set,
                // a message is shown and none of the schedule registers change.
                int lowData = controller.recent_data[44];
                bool bOn = (lowData & 0x01) > 0 ? true : false;
                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // Writes 22 registers in this order: the overall enable at 0x016A, start times
                    // 0x010F to 0x0115, end times 0x0116 to 0x011C, then day enables 0x011D to
                    // 0x0123, each group Sunday to Saturday. Combo indices are cast to ushort, and
                    // each checkbox becomes 1 or 0.
                    ushort data = 0x00;
                    // 스케줄 적용
                    SetValueForController(0x016A, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);
                    // 일요일 시작시간
                    data = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(0x010F, data);
                    // 월요일 시작시간
                    data = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(0x0110, data);
                    // 화요일 시작시간
                    data = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(0x0111, data);
                    // 수요일 시작시간
                    data = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(0x0112, data);
                    // 목요일 시작시간
                    data = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(0x0113, data);
                    // 금요일 시작시간
                    data = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(0x0114, data);
                    // 토요일 시작시간
                    data = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(0x0115, data);
                    // 일요일 끝시간
                    data = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(0x0116, data);
                    // 월요일 끝시간
                    data = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(0x0117, data);
                    // 화요일 끝시간
                    data = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(0x0118, data);
                    // 수요일 끝시간
                    data = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(0x0119, data);
                    // 목요일 끝시간
                    data = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(0x011A, data);
                    // 금요일 끝시간
                    data = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(0x011B, data);
                    // 토요일 끝시간
                    data = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(0x011C, data);
                    // 일요일 사용여부
                    data = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x011D, data);
                    // 월요일 사용여부
                    data = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x011E, data);
                    // 화요일 사용여부
                    data = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x011F, data);
                    // 수요일 사용여부
                    data = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x0120, data);
                    // 목요일 사용여부
                    data = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x0121, data);
                    // 금요일 사용여부
                    data = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x0122, data);
                    // 토요일 사용여부
                    data = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    // Only this last write carries the changed-schedule message text.
                    SetValueForController(0x0123, data, Res2Str("changed_schedule"));
                }
            }
        }

        /// <summary>
        /// Returns the view to its no-data state: borders off, power image reset, stop labels
        /// hidden, text blocks emptied, every LED given a zero byte, and the damper, compressor,
        /// heater and steam animations switched off.
        /// </summary>
        public override void InitializeUI()
        {
            // SetHVACState queues these changes on the dispatcher, so the borders change after
            // this method returns.
            this.SetHVACState(this.bdCooing, false);
            this.SetHVACState(this.bdHeating, false);
            this.SetHVACState(this.bdHumid, false);
            this.SetHVACState(this.bdDehumid, false);

            SetImagePowerButton(imgPower, 0, 0);

            // Hides the stop labels now. On later ticks they stay hidden only while both stop
            // flags are false.
            this.ShowControl(this.txtHaronStop, false);
            this.ShowControl(this.txtRemoteStop, false);
			
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupHumid, "");
            UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupAI3Input, "");
            UpdateTextBlock(this.txtSetupAI4Input, "");
            UpdateTextBlock(this.txtSetupAO1Correction, "");
            UpdateTextBlock(this.txtSetupAO1Output, "");
            UpdateTextBlock(this.txtSetupAO2Correction, "");
            UpdateTextBlock(this.txtSetupAO2Output, "");
            UpdateTextBlock(this.txtSetupAO3Correction, "");
            UpdateTextBlock(this.txtSetupAO3Output, "");
            UpdateTextBlock(this.txtSetupAO4Correction, "");
            UpdateTextBlock(this.txtSetupAO4Output, "");
            UpdateTextBlock(this.txtSetupCompAlarm, "");
            UpdateTextBlock(this.txtSetupCoolingAlternation, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingHumid, "");
            UpdateTextBlock(this.txtSetupCoolingStep, "");
            UpdateTextBlock(this.txtSetupDamperDelay, "");
            UpdateTextBlock(this.txtSetupDehumidAlternation, "");
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(this.txtSetupDO18Output, "");
            UpdateTextBlock(this.txtSetupDPAlarm, "");
            UpdateTextBlock(this.txtSetupEADamper, "");
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(this.txtSetupExhaustSensor, "");
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(this.txtSetupFanProportion, "");
            UpdateTextBlock(this.txtSetupHalonAlarm, "");
            UpdateTextBlock(this.txtSetupHeatingAlarm, "");
            UpdateTextBlock(this.txtSetupHeatingAlternation, "");
            UpdateTextBlock(this.txtSetupHeatingDelay, "");
            UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            UpdateTextBlock(this.txtSetupHeatingStep, "");
            UpdateTextBlock(this.txtSetupHighHumidAlarm, "");
            UpdateTextBlock(this.txtSetupHighTempAlarm, "");
            UpdateTextBlock(this.txtSetupHumid, "");
            UpdateTextBlock(this.txtSetupHumidAlarm, "");
            UpdateTextBlock(this.txtSetupHumidAlternation, "");
            UpdateTextBlock(this.txtSetupHumidCorrection, "");
            UpdateTextBlock(this.txtSetupHumidDelay, "");
            UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupHumidLowerLimit, "");
            UpdateTextBlock(this.txtSetupHumidStep, "");
            UpdateTextBlock(this.txtSetupHumidUpperLimit, "");
            UpdateTextBlock(this.txtSetupLeakAlarm, "");
            UpdateTextBlock(this.txtSetuplowHumidAlarm, "");
            UpdateTextBlock(this.txtSetupLowTempAlarm, "");
            UpdateTextBlock(this.txtSetupMixHumidCorrection, "");
            UpdateTextBlock(this.txtSetupMixSensor, "");
            UpdateTextBlock(this.txtSetupMixTempCorrection, "");
            UpdateTextBlock(this.txtSetupOADamper, "");
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(this.txtSetupOutdoorSensor, "");
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(this.txtSetupPowerReturn, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupRADamper, "");
            UpdateTextBlock(this.txtSetupRemoteAlarm, "");
            UpdateTextBlock(this.txtSetupRFAlarm, "");
            UpdateTextBlock(this.txtSetupSADamper, "");
            UpdateTextBlock(this.txtSetupSensor, "");
            UpdateTextBlock(this.txtSetupSFAlarm, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupTempCorrection, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupTempLowerLimit, "");
            UpdateTextBlock(this.txtSetupTempUpperLimit, "");
            UpdateTextBlock(this.txtSetupWatchHumidLowerLimit, "");
            UpdateTextBlock(this.txtSetupWatchHumidUpperLimit, "");
            UpdateTextBlock(this.txtSetupWatchTemperCal, "");
            UpdateTextBlock(this.txtSetupWatchTempLowerLimit, "");
            UpdateTextBlock(this.txtSetupWatchTempUpperLimit, "");
            UpdateTextBlock(this.txtSetupWatcHumiCal, "");

            UpdateTextBlock(this.txtSetupMixDamper, "");
            UpdateTextBlock(this.txtSetupDehumiStep, "");

            UpdateTextBlock(this.txtCoolingProportion, "");
            UpdateTextBlock(this.txtHeatingProportion, "");
            UpdateTextBlock(this.txtHumiProportion, "");
            UpdateTextBlock(this.txtDehumiProportion, "");

            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.curHumid, "");
            UpdateTextBlock(this.curOutdoorTemper, "");
            UpdateTextBlock(this.curOutdoorHumi, "");
            UpdateTextBlock(this.curExhaustTemper, "");
            UpdateTextBlock(this.curExhaustHumi, "");
            UpdateTextBlock(this.curMixedTemper, "");
            UpdateTextBlock(this.curMixedHumi, "");

            // Each LED gets a zero byte with the same mask UpdateUI uses for it, so every mask
            // test comes out clear.
            SetLEDForSystem(0x00, 1, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 2, imgOutputReturnFan);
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

            // The warning LEDs are cleared the same way, with the masks from registers 245 and 246
            // in UpdateUI.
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

            // The live AO and AI readings, the stage counts and the run-hour counters are cleared
            // as well.
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");
            UpdateTextBlock(this.txtAI1, "");
            UpdateTextBlock(this.txtAI2, "");
            UpdateTextBlock(this.txtAI3, "");
            UpdateTextBlock(this.txtAI4, "");
            UpdateTextBlock(this.txtDehumiStep, "");
            UpdateTextBlock(this.txtCoolingStep, "");
            UpdateTextBlock(this.txtHeatingStep, "");
            UpdateTextBlock(this.txtHumiStep, "");            
            UpdateTextBlock(this.txtComp1AccumTime, "");
            UpdateTextBlock(this.txtComp2AccumTime, "");
            UpdateTextBlock(this.txtComp3AccumTime, "");
            UpdateTextBlock(this.txtComp4AccumTime, "");
            UpdateTextBlock(this.txtHumi1AccumTime, "");
            UpdateTextBlock(this.txtHumi2AccumTime, "");
            UpdateTextBlock(this.txtHeating1AccumTime, "");
            UpdateTextBlock(this.txtHeating2AccumTime, "");
            UpdateTextBlock(this.txtHeating3AccumTime, "");
            UpdateTextBlock(this.txtHeating4AccumTime, "");
            UpdateTextBlock(this.txtHeating5AccumTime, "");

            UpdateTextBlock(this.txtSetupFanControlMethod, "");
            UpdateTextBlock(this.txtSetupOPMode, "");

            // Hides the fans and all four dampers, as Init does. UpdateUI shows a damper again
            // once an AO code selects it.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Turns off the compressor, heater and steam animations that UpdateUI drives from
            // registers 207 to 209.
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
