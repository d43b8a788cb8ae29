/*
 * Shows and edits the state of one HVAC DDC controller in a WPF detail view. UpdateUI decodes each
 * received data frame, reading most values by address through the CalAddress helpers, and writes
 * them into text blocks, status LEDs, state borders and the animation control ani; InitializeUI
 * blanks the same widgets again. The setup button handlers read the controller's last values from
 * controller.recent_data, build a prompt or an option list, and pass the target address and its
 * scale to shared setup helpers. Two flags set by UpdateUI drive a one-second DispatcherTimer that
 * blinks the halon and remote stop labels. The four AO names decoded by UpdateUI are reused as
 * titles by the AO correction handlers, so those handlers depend on an earlier frame.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;

using Util;
using XProtocol.SetupWindows;
using System.Windows.Threading;
using XProtocol.DetailView;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V133.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V133 : BaseDetailView
    {
        /// <summary>
        /// Border styles looked up once in Init and swapped onto the cooling, heating, humidify and
        /// dehumidify borders by SetHVACStateCall. Init uses an as-cast, so they stay null if the
        /// resources are absent or are not Style objects.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Display names of the four analog outputs, rebuilt from each frame in UpdateUI and kept
        /// between frames. The AO correction click handlers put them in their dialog titles. Before
        /// the first frame they are null, and a role code above 10 leaves the previous name in
        /// place.
        /// </summary>
        String ao1Name;
        String ao2Name;
        String ao3Name;
        String ao4Name;

        /// <summary>
        /// Stop-blink flags written by UpdateUI from each frame and read by stopFlickerTimer_Tick
        /// on the UI thread. While a flag is true its label toggles visibility once per tick; while
        /// it is false the label is forced hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;

        /// <summary>
        /// One-second timer that drives the blinking. Init starts it, and the Loaded and Unloaded
        /// handlers restart and stop it as the view enters and leaves the visual tree.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Parameterless path: controller is never assigned here, so Init skips the protocol-key
        /// check and the mix damper and dehumidify step buttons keep their XAML visibility.
        /// </summary>
        public DV_HVACDDC470V133()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// controller must be set before Init runs, because Init reads controller.ProtocolKey to
        /// decide whether to show the two extra setup buttons. ctrl must be non-null, since its
        /// Name is read first.
        /// </summary>
        public DV_HVACDDC470V133(Controller ctrl)
        {
            InitializeComponent();
            this.UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;

            Init();
        }
        /// <summary>
        /// Setup shared by both constructors. It needs InitializeComponent to have run first,
        /// because it reads the XAML Resources and touches named controls and the ani animation.
        /// </summary>
        void Init()
        {
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // The blink timer runs while the view is loaded, whether or not data has arrived. With
            // both flags false, each tick simply keeps the labels hidden.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarts the blink after an Unloaded has stopped it, so a view that is removed and
            // later shown again keeps blinking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All fan and damper graphics start hidden. UpdateUI shows a damper again only when
            // some AO output is assigned to it.
            UpdateAnimation(ani, "ShowEAFan",   false);
            UpdateAnimation(ani, "ShowRAFan",   false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            if (controller != null)
            {
                // Only this protocol key reveals the mix damper and dehumidify step setup buttons;
                // any other key leaves them as declared in XAML.
                if (controller.ProtocolKey == "HVDDC470V132001")
                {
                    ShowControl(btnSetupMixDamper, true);
                    ShowControl(btnSetupDehumiStep, true);
                }
            }
        }
        /// <summary>
        /// Runs once a second on the dispatcher thread. For each label, an active flag flips it
        /// between Visible and Hidden, so the text blinks with a two-second period. An inactive
        /// flag forces Hidden on every tick, which also clears a label that was left visible when
        /// its flag dropped.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
                txtHaronStop.Visibility = Visibility.Hidden;

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
                txtRemoteStop.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Decodes one data frame into the whole view. Almost every value is fetched by address
        /// through the CalAddress helpers (low byte, high byte, signed or unsigned 16-bit); a few
        /// are read straight from the raw byte array by index. Tenths are shown by multiplying by
        /// 0.1, and a setting of 0 usually shows 'unused' or '-'. Order matters in three places: AO
        /// damper flags are collected before unused dampers are hidden, the dehumidify type at 266
        /// is read before the step at 376, and AI3/AI4 usage is read before the control-sensor
        /// block.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns before any widget changes, so the view keeps showing
            // the previous frame.
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 tval;
            UInt16 utval;
            String sval;
            double dval;

            byte b, bOA, bEA, bMA, bAI3, bAI4;
            String desc1 = String.Empty;
            String desc2 = String.Empty;
            String desc3 = String.Empty;
            // One flag per damper graphic, in the order OA, EA, RA, SA. Any AO assigned to a
            // damper sets its flag, and the loop after AO4 hides every damper whose flag stayed
            // false.
            bool[] bDamperAnimation = new bool[4] { false, false, false, false};
            // AO1
            b = CalAddress.mGetConverterAddrToLowByte(data, 325);
            if (b == 0) ao1Name = Res2Str("cooling");
            else if (b == 1) ao1Name = Res2Str("heating");
            else if (b == 2) ao1Name = Res2Str("humidify");
            else if (b == 3) ao1Name = Res2Str("temper");
            else if (b == 4) ao1Name = Res2Str("humi");
            else if (b == 5)
            {
                ao1Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                bDamperAnimation[0] = true;
            }
            else if (b == 6)
            {
                ao1Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                bDamperAnimation[1] = true;
            }
            else if (b == 7)
            {
                ao1Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                bDamperAnimation[2] = true;
            }
            else if (b == 8)
            {
                ao1Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                bDamperAnimation[3] = true;
            }
            else if (b == 9) ao1Name = "Fan";
            else if (b == 10) ao1Name = "MIX";
            // The same AO1 name labels the setup output row, the animation, the correction row
            // title and the live output title, so all four match the controller's assignment.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(txtAO1Title, ao1Name);

            // AO2
            b = CalAddress.mGetConverterAddrToLowByte(data, 326);
            if (b == 0) ao2Name = Res2Str("cooling"); 
            else if (b == 1) ao2Name = Res2Str("heating");
            else if (b == 2) ao2Name = Res2Str("humidify");
            else if (b == 3) ao2Name = Res2Str("temper");
            else if (b == 4) ao2Name = Res2Str("humi");
            else if (b == 5)
            {
                ao2Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                bDamperAnimation[0] = true;
            }
            else if (b == 6)
            {
                ao2Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                bDamperAnimation[1] = true;
            }
            else if (b == 7)
            {
                ao2Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                bDamperAnimation[2] = true;
            }
            else if (b == 8)
            {
                ao2Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                bDamperAnimation[3] = true;
            }
            else if (b == 9) ao2Name = "Fan";
            else if (b == 10) ao2Name = "MIX";
            UpdateAnimation(ani, "AO2Name", ao2Name);
            UpdateTextBlock(txtSetupAO2Output, ao2Name);
            UpdateTextBlock(txtSetupAO2CorrectionTitle, ao2Name);
            UpdateTextBlock(txtAO2Title, ao2Name);

            // AO3
            b = CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (b == 0) ao3Name = Res2Str("cooling"); 
            else if (b == 1) ao3Name = Res2Str("heating");
            else if (b == 2) ao3Name = Res2Str("humidify");
            else if (b == 3) ao3Name = Res2Str("temper");
            else if (b == 4) ao3Name = Res2Str("humi");
            else if (b == 5)
            {
                ao3Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                bDamperAnimation[0] = true;
            }
            else if (b == 6)
            {
                ao3Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                bDamperAnimation[1] = true;
            }
            else if (b == 7)
            {
                ao3Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                bDamperAnimation[2] = true;
            }
            else if (b == 8)
            {
                ao3Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                bDamperAnimation[3] = true;
            }
            else if (b == 9) ao3Name = "Fan";
            else if (b == 10) ao3Name = "MIX";
            UpdateAnimation(ani, "AO3Name", ao3Name);
            UpdateTextBlock(txtSetupAO3Output, ao3Name);
            UpdateTextBlock(txtSetupAO3CorrectionTitle, ao3Name);
            UpdateTextBlock(txtAO3Title, ao3Name);

            // AO4
            b = CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (b == 0) ao4Name = Res2Str("cooling"); 
            else if (b == 1) ao4Name = Res2Str("heating");
            else if (b == 2) ao4Name = Res2Str("humidify");
            else if (b == 3) ao4Name = Res2Str("temper");
            else if (b == 4) ao4Name = Res2Str("humi");
            else if (b == 5)
            {
                ao4Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                bDamperAnimation[0] = true;
            }
            else if (b == 6)
            {
                ao4Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                bDamperAnimation[1] = true;
            }
            else if (b == 7)
            {
                ao4Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                bDamperAnimation[2] = true;
            }
            else if (b == 8)
            {
                ao4Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                bDamperAnimation[3] = true;
            }
            else if (b == 9) ao4Name = "Fan";
            else if (b == 10) ao4Name = "MIX";
            UpdateAnimation(ani, "AO4Name", ao4Name);
            UpdateTextBlock(txtSetupAO4Output, ao4Name);
            UpdateTextBlock(txtSetupAO4CorrectionTitle, ao4Name);
            UpdateTextBlock(txtAO4Title, ao4Name);

            // Hides dampers that no AO claimed in this frame. The flags are per frame, so a damper
            // shown earlier would stay visible after its AO is reassigned unless it is hidden
            // here. For example, AO1 moving from code 5 to 0 leaves index 0 false and hides the OA
            // damper.
            for (int i = 0; i < 4; i++)
            {
                if (bDamperAnimation[i] == false)
                {
                    switch (i)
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
            // Output System State
            int posAddr = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[posAddr + 1], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[posAddr + 1], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[posAddr + 1], 0x04, imgOutputSol1);
            SetLEDForSystem(data[posAddr + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[posAddr + 1], 0x10, imgOutputSol2);
            SetLEDForSystem(data[posAddr + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[posAddr + 1], 0x40, imgOutputSol3);
            SetLEDForSystem(data[posAddr + 1], 0x80, imgOutputComp3);

            // The second output byte continues with compressor 4, heaters 1 to 5 and humidifier 1.
            posAddr = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[posAddr + 1], 0x01, imgOutputSol4);
            SetLEDForSystem(data[posAddr + 1], 0x02, imgOutputComp4);
            SetLEDForSystem(data[posAddr + 1], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[posAddr + 1], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[posAddr + 1], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[posAddr + 1], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[posAddr + 1], 0x40, imgOutputHeater5);
            SetLEDForSystem(data[posAddr + 1], 0x80, imgOutputHumi1);

            // Only the three lowest bits of the third output byte have LEDs; its other bits are
            // ignored.
            posAddr = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[posAddr + 1], 0x01, imgOutputHumi2);
            SetLEDForSystem(data[posAddr + 1], 0x02, imgOutputVariable);
            SetLEDForSystem(data[posAddr + 1], 0x04, imgOutputWaterSupply);

            // The halon stop label blinks only when raw byte data[216] is nonzero and bit 0x01 of
            // data[28] matches bit 0x10 of data[187], either both set or both clear. Example:
            // data[216] = 1, data[28] = 0x01 and data[187] = 0x00 give true against false, so the
            // flag is false. Setting 0x10 in data[187] makes them match and starts the blink.
            if (data[216] != 0)
            {
                bool bCtrlSta = (((int)data[28] & 0x01) > 0);
                bool bCtrlHaron = (((int)data[187] & 0x10) > 0);

                if (bCtrlSta == bCtrlHaron)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // Remote stop follows the same rule, with gate data[218], bit 0x02 of data[28] and bit
            // 0x20 of data[187].
            if (data[218] != 0)
            {
                bool bCtrlSta = (((int)data[28] & 0x02) > 0);
                bool bCtrlRemote = (((int)data[187] & 0x20) > 0);

                if (bCtrlSta == bCtrlRemote)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            // Current temperature is a signed value in tenths: -35 shows "-3.5℃" in the text block
            // and "-3.5", without the unit, in the animation.
            tval = CalAddress.mGetConverterAddrToInt16(data, 213);
            dval = tval * 0.1;
            sval = String.Format("{0:F1}℃", dval);
            UpdateTextBlock(curTemper, sval);
            UpdateAnimation(ani, "Temper", String.Format("{0:F1}", dval));

            // Humidity is read unsigned, so it never shows negative; 555 shows "55.5%".
            utval = CalAddress.mGetConverterAddrToUInt16(data, 214);
            dval = utval * 0.1;
            sval = String.Format("{0:F1}%", dval);
            UpdateTextBlock(curHumid, sval);
            UpdateAnimation(ani, "Humi", String.Format("{0:F1}", dval));

            // The four live AO outputs are whole percentages with no scaling. The animation keys
            // call them Cooling, Heating, Humidifying and Dehumidifying whatever role was decoded
            // above.
            utval = CalAddress.mGetConverterAddrToUInt16(data, 215);
            sval = String.Format("{0}%", utval);
            UpdateTextBlock(txtAO1, sval);
            UpdateAnimation(ani, "Cooling", sval);

            utval = CalAddress.mGetConverterAddrToUInt16(data, 216);
            sval = String.Format("{0}%", utval);
            UpdateTextBlock(txtAO2, sval);
            UpdateAnimation(ani, "Heating", sval);

            utval = CalAddress.mGetConverterAddrToUInt16(data, 217);
            sval = String.Format("{0}%", utval);
            UpdateTextBlock(txtAO3, sval);
            UpdateAnimation(ani, "Humidifying", sval);

            utval = CalAddress.mGetConverterAddrToUInt16(data, 218);
            sval = String.Format("{0}%", utval);
            UpdateTextBlock(txtAO4, sval);
            UpdateAnimation(ani, "Dehumidifying", sval);

            // AI1 and AI2 are signed tenths shown as temperature and humidity without any usage
            // check. Their visibility is decided later by the control-sensor block.
            tval = CalAddress.mGetConverterAddrToInt16(data, 220);
            dval = tval * 0.1;
            UpdateTextBlock(txtAI1, String.Format("{0:F1}℃", dval));
            tval = CalAddress.mGetConverterAddrToInt16(data, 221);
            dval = tval * 0.1;
            UpdateTextBlock(txtAI2, String.Format("{0:F1}%", dval));
            tval = CalAddress.mGetConverterAddrToInt16(data, 222);
            dval = tval * 0.1;
            // AI3 shows 'unused' when the low byte at address 351 is 0; otherwise it shows its
            // tenths value in ℃.
            if (CalAddress.mGetConverterAddrToLowByte(data, 351) == 0) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}℃", dval);
            UpdateTextBlock(txtAI3, sval);
            tval = CalAddress.mGetConverterAddrToInt16(data, 223);
            dval = tval * 0.1;
            // AI4 is gated by register 352 in the same way, and its humidity reading is formatted
            // as %.
            if (CalAddress.mGetConverterAddrToLowByte(data, 352) == 0) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}%", dval);
            UpdateTextBlock(txtAI4, sval);

            // Step counters show the raw count followed by the localized 'step' suffix; for
            // example, 2 shows as "2" plus that suffix.
            utval = CalAddress.mGetConverterAddrToUInt16(data, 226);
            sval = String.Format("{0}{1}", utval, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, sval);
            utval = CalAddress.mGetConverterAddrToUInt16(data, 227);
            desc1 = String.Format("{0}{1}", utval, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, desc1); // Cooling Step
            utval = CalAddress.mGetConverterAddrToUInt16(data, 228);
            desc2 = String.Format("{0}{1}", utval, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, desc2);
            utval = CalAddress.mGetConverterAddrToUInt16(data, 229);
            desc3 = String.Format("{0}{1}", utval, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, desc3);
            tval = CalAddress.mGetConverterAddrToInt16(data, 230);
            dval = tval * 0.1;
            // Outdoor readings depend on the OA sensor setting at address 353. A value of 0 shows
            // "-" for both temperature and humidity; any other value shows tenths. The same
            // address also collapses the outdoor grid row further down.
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                UpdateTextBlock(curOutdoorTemper, "-");
            else
                UpdateTextBlock(curOutdoorTemper, String.Format("{0:F1}℃", dval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 231);
            dval = utval * 0.1;
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                UpdateTextBlock(curOutdoorHumi, "-");
            else
                UpdateTextBlock(curOutdoorHumi, String.Format("{0:F1}%", dval));
            // Exhaust readings are gated the same way, by address 354.
            tval = CalAddress.mGetConverterAddrToInt16(data, 232);
            dval = tval * 0.1;
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                UpdateTextBlock(curExhaustTemper, "-");
            else
                UpdateTextBlock(curExhaustTemper, String.Format("{0:F1}℃", dval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 233);
            dval = utval * 0.1;
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                UpdateTextBlock(curExhaustHumi, "-");
            else
                UpdateTextBlock(curExhaustHumi, String.Format("{0:F1}%", dval));
            // Mixed-air readings are gated by address 355.
            tval = CalAddress.mGetConverterAddrToInt16(data, 234);
            dval = tval * 0.1;
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                UpdateTextBlock(curMixedTemper, "-");
            else
                UpdateTextBlock(curMixedTemper, String.Format("{0:F1}℃", dval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 235);
            dval = utval * 0.1;
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                UpdateTextBlock(curMixedHumi, "-");
            else
                UpdateTextBlock(curMixedHumi, String.Format("{0:F1}%", dval));
            // Proportions are whole percentages taken straight from addresses 236 to 239.
            utval = CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(txtCoolingProportion, String.Format("{0}%", utval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, String.Format("{0}%", utval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, String.Format("{0}%", utval));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtDehumiProportion, String.Format("{0}%", utval));


            // Only one countdown is shown. A nonzero stop-delay remainder at 240 takes precedence,
            // then a nonzero outage-recovery remainder at 241, and when both are 0 the text is
            // cleared. For instance, 240 = 0 and 241 = 12 shows the outage-recovery label with 12
            // and the seconds suffix.
            utval = CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (utval > 0)
            {
                UpdateTextBlock(txtDelay, 
                    String.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), utval, Res2Str("sec")));
            }
            else
            {
                utval = CalAddress.mGetConverterAddrToUInt16(data, 241);
                if (utval > 0)
                {
                    UpdateTextBlock(txtDelay,
                        String.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), utval, Res2Str("sec")));
                }
                else
                {
                    UpdateTextBlock(txtDelay, "");
                }
            }

            // The low byte at 244 feeds the power button image and four state borders: bits 0x02,
            // 0x04, 0x08 and 0x10 switch cooling, heating, humidify and dehumidify to the ON
            // style. For example, b = 0x0A lights cooling and humidify and leaves the other two
            // OFF.
            b = CalAddress.mGetConverterAddrToLowByte(data, 244);
            SetImagePowerButton(imgPower, b, 1);

            if((b & 0x02) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

            if((b & 0x04) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

            if((b & 0x08) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

            if((b & 0x10) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Warning LEDs from the low byte at 245; bits 0x04 and 0x08 have no indicator in this
            // view.
            b = CalAddress.mGetConverterAddrToLowByte(data, 245);
            SetLEDForWarning(b, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(b, 0x02, imgWarnReturnFan);
            SetLEDForWarning(b, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(b, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(b, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(b, 0x80, imgWarnAI4Sensor);

            // The high byte of the same address covers sensor, compressor, heater and humidifier
            // warnings, one bit each.
            b = CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(b, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(b, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(b, 0x04, imgWarnComp1);
            SetLEDForWarning(b, 0x08, imgWarnComp2);
            SetLEDForWarning(b, 0x10, imgWarnComp3);
            SetLEDForWarning(b, 0x20, imgWarnComp4);
            SetLEDForWarning(b, 0x40, imgWarnHeater);
            SetLEDForWarning(b, 0x80, imgWarnHumidifier);

            // The low byte at 246 holds the leak, water level, temperature and humidity limit, and
            // water supply warnings.
            b = CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(b, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(b, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(b, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(b, 0x08, imgWarnLowTemper);
            SetLEDForWarning(b, 0x10, imgWarnHighTemper);
            SetLEDForWarning(b, 0x20, imgWarnLowHumi);
            SetLEDForWarning(b, 0x40, imgWarnHighHumi);
            SetLEDForWarning(b, 0x80, imgWarnWaterSupply);

            // The high byte at 246; bit 0x02 has no indicator.
            b = CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(b, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(b, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(b, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(b, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(b, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(b, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(b, 0x80, imgWarnMixedHumiSensor);

            // Outage Recovery
            utval = CalAddress.mGetConverterAddrToUInt16(data, 248);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, sval);
            // Stop Delay
            utval = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, sval);
            // Cooling Delay
            utval = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, sval);
            // Heating Delay
            utval = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, sval);
            // Humi Delay
            utval = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, sval);
            // Pump Down
            utval = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if(utval == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", utval, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, sval);
            // HighTemperAlarm
            tval = CalAddress.mGetConverterAddrToInt16(data, 254);
            if (tval == -201) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}℃", (tval * 0.1));
            UpdateTextBlock(txtSetupHighTempAlarm, sval);
            // LowTemperAlarm
            tval = CalAddress.mGetConverterAddrToInt16(data, 255);
            if (tval == -201) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}℃", (tval * 0.1));
            UpdateTextBlock(txtSetupLowTempAlarm, sval);
            // HighHumiAlarm
            tval = CalAddress.mGetConverterAddrToInt16(data, 256);
            if(tval == -1) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}%", (tval * 0.1));
            UpdateTextBlock(txtSetupHighHumidAlarm, sval);
            // LowHumiAlarm
            tval = CalAddress.mGetConverterAddrToInt16(data, 257);
            if(tval == -1) sval = Res2Str("unused");
            else sval = String.Format("{0:F1}%", (tval * 0.1));
            UpdateTextBlock(txtSetuplowHumidAlarm, sval);
            // DeHumiStopTemp
            tval = CalAddress.mGetConverterAddrToInt16(data, 258);
            if (tval == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDeHumidStopTemp, String.Format("{0:F1}℃", (tval * 0.1)));
            // Temper
            tval = CalAddress.mGetConverterAddrToInt16(data, 259);
            dval = tval * 0.1;
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", dval));
            // Humi
            utval = CalAddress.mGetConverterAddrToUInt16(data, 260);
            dval = utval * 0.1;
            UpdateTextBlock(txtSetupHumid, String.Format("{0:F1}%", dval));
            // CoolingDevi
            utval = CalAddress.mGetConverterAddrToLowByte(data, 261);
            dval = utval * 0.1;
            UpdateTextBlock(txtSetupCoolingDeviation, String.Format("{0:F1}℃", dval));
            // HeatingDevi
            utval = CalAddress.mGetConverterAddrToLowByte(data, 262);
            dval = utval * 0.1;
            UpdateTextBlock(txtSetupHeatingDeviation, String.Format("{0:F1}℃", dval));
            // HumidifyDevi
            utval = CalAddress.mGetConverterAddrToLowByte(data, 263);
            dval = utval * 0.1;
            UpdateTextBlock(txtSetupHumidifyDeviation, String.Format("{0:F1}%", dval));
            // DehumidifyDevi
            utval = CalAddress.mGetConverterAddrToLowByte(data, 264);
            dval = utval * 0.1;
            UpdateTextBlock(txtSetupDehumidifyDeviation, String.Format("{0:F1}%", dval));
            // CoolingStep
            b = CalAddress.mGetConverterAddrToLowByte(data, 265);
            UpdateAnimation(ani, "CoolingStep", b.ToString());
            if (b == 0) sval = Res2Str("unused");
            else if (b > 0 && b < 5) 
                sval = String.Format("{0}{1}", b, Res2Str("step"));
            else if (b == 5)
                sval = Res2Str("direct_prop");
            else if (b == 6)
                sval = Res2Str("inverse_prop");
            else sval = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, sval);
            // Alternation
            byte dehumiType = CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (dehumiType == 0) sval = Res2Str("unused");
            else if (dehumiType == 1) sval = Res2Str("cooling");
            else if (dehumiType == 2) sval = Res2Str("heating");
            else sval = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, sval);
            // HeatingStep
            b = CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateAnimation(ani, "HeatingStep", b.ToString());
            if (b == 0) sval = Res2Str("unused");
            else if (b > 0 && b < 6)
                sval = String.Format("{0}{1}", b, Res2Str("step"));
            else if (b == 6)
                sval = Res2Str("direct_prop");
            else if (b == 7)
                sval = Res2Str("inverse_prop");
            else sval = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, sval);
            // HumiStep
            b = CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(ani, "HumiStep", b.ToString());
            if (b == 0)
            {
                sval = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (b > 0 && b < 3)
            {
                sval = String.Format("{0}{1}", b, Res2Str("step"));
                UpdateAnimation(ani, "Humidifier" + b.ToString(), true);
            }
            else if (b == 3)
            {
                sval = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (b == 4)
            {
                sval = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                sval = "unknown";
            }
            UpdateTextBlock(txtSetupHumidStep, sval);
            // CoolingHumid
            b = CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (b == 0) sval = Res2Str("unused");
            else if (b == 1) sval = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, sval);
            // SF Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 294);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, sval);
            // RF Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 295);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, sval);
            // Comp Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 296);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, sval);
            // Heating Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 300);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, sval);
            // Humi Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 301);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, sval);
            // Leak Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 302);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, sval);
            // DP Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 303);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, sval);
            // Haron Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 306);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, sval);
            // Remote Alarm
            b = CalAddress.mGetConverterAddrToLowByte(data, 307);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, sval);
            // Monitoring Temper
            tval = CalAddress.mGetConverterAddrToInt16(data, 312);
            dval = tval * 0.1;
            UpdateTextBlock(txtSetupTempCorrection, String.Format("{0:F1}℃", dval));
            // Monitoring Humi
            tval = CalAddress.mGetConverterAddrToInt16(data, 313);
            dval = tval * 0.1;
            UpdateTextBlock(txtSetupHumidCorrection, String.Format("{0:F1}%", dval));
            // Accumulated run times are unsigned whole hours, up to 65535.
            utval = CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));
            utval = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, String.Format("{0}{1}", utval, Res2Str("hours")));

            // System State
            b = CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((b & 0x01) > 0) UpdateAnimation(ani, "SAFan", true);
            else UpdateAnimation(ani, "SAFan", false);
            if ((b & 0x08) > 0) UpdateAnimation(ani, "Cooling1", true);
            else UpdateAnimation(ani, "Cooling1", false);
            if ((b & 0x20) > 0) UpdateAnimation(ani, "Cooling2", true);
            else UpdateAnimation(ani, "Cooling2", false);
            if ((b & 0x80) > 0) UpdateAnimation(ani, "Cooling3", true);
            else UpdateAnimation(ani, "Cooling3", false);
            // Low byte at 208: bit 0x02 drives cooling stage 4, bits 0x04 to 0x40 drive heaters 1
            // to 5, and 0x80 drives the first steam element.
            b = CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((b & 0x02) > 0) UpdateAnimation(ani, "Cooling4", true);
            else UpdateAnimation(ani, "Cooling4", false);
            if ((b & 0x04) > 0) UpdateAnimation(ani, "Heating1", true);
            else UpdateAnimation(ani, "Heating1", false);
            if ((b & 0x08) > 0) UpdateAnimation(ani, "Heating2", true);
            else UpdateAnimation(ani, "Heating2", false);
            if ((b & 0x10) > 0) UpdateAnimation(ani, "Heating3", true);
            else UpdateAnimation(ani, "Heating3", false);
            if ((b & 0x20) > 0) UpdateAnimation(ani, "Heating4", true);
            else UpdateAnimation(ani, "Heating4", false);
            if ((b & 0x40) > 0) UpdateAnimation(ani, "Heating5", true);
            else UpdateAnimation(ani, "Heating5", false);
            if ((b & 0x80) > 0) UpdateAnimation(ani, "Steam1", true);
            else UpdateAnimation(ani, "Steam1", false);
            // Only bit 0x01 at 209 is animated, as the second steam element.
            b = CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((b & 0x01) > 0) UpdateAnimation(ani, "Steam2", true);
            else UpdateAnimation(ani, "Steam2", false);

            //
            // * * APPLY PARAMETER VALUES !
            //

            //AO1
            tval = CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtSetupAO1Correction, String.Format("{0}%", tval));
            //AO2
            tval = CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, String.Format("{0}%", tval));
            //AO3
            tval = CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, String.Format("{0}%", tval));
            //AO4
            tval = CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, String.Format("{0}%", tval));

            // Control Temper Min
            tval = CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupTempLowerLimit, String.Format("{0:F1}℃", (tval * 0.1)));

            // Control Temper Max
            tval = CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, String.Format("{0:F1}℃", (tval * 0.1)));

            // Control Humi Min
            tval = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, String.Format("{0:F1}%", (tval * 0.1)));

            // Control Humi Max
            tval = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, String.Format("{0:F1}%", (tval * 0.1)));
            // DO18
            b = CalAddress.mGetConverterAddrToLowByte(data, 337);
            if (b == 0) sval = Res2Str("wl");
            else if (b == 1) sval = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, sval);
            UpdateTextBlock(txtSetupDO18Output, sval);
            // CoolingType
            b = CalAddress.mGetConverterAddrToLowByte(data, 339);
            if (b == 0) sval = Res2Str("sequencial_switching");
            else sval = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, sval);
            // HeatingType
            b = CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (b == 0) sval = Res2Str("sequencial_switching");
            else sval = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, sval);

            // HumidiType
            b = CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (b == 0) sval = Res2Str("sequencial_switching");
            else sval = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, sval);

            //OADamper
            b = CalAddress.mGetConverterAddrToLowByte(data, 345);
            UpdateTextBlock(txtSetupOADamper, String.Format("{0}%", b));
            //RADamper
            b = CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(txtSetupRADamper, String.Format("{0}%", b));
            //EADamper
            b = CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(txtSetupEADamper, String.Format("{0}%", b));
            //SADamper
            b = CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(txtSetupSADamper, String.Format("{0}%", b));
            //AI3
            bAI3 = CalAddress.mGetConverterAddrToLowByte(data, 351);
            if (bAI3 == 0) sval = Res2Str("unused");
            else if (bAI3 == 1) sval = Res2Str("used");
            UpdateTextBlock(txtSetupAI3Input, sval);
            //AI4
            bAI4 = CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (bAI4 == 0) sval = Res2Str("unused");
            else if (bAI4 == 1) sval = Res2Str("used");
            UpdateTextBlock(txtSetupAI4Input, sval);

            //OA Sensor
            bOA = CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (bOA == 0)
            {
                sval = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (bOA == 1)
            {
                sval = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, sval);
            //EA Sensor
            bEA = CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (bEA == 0)
            {
                sval = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (bEA == 1)
            {
                sval = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, sval);
            //MA Sensor
            bMA = CalAddress.mGetConverterAddrToLowByte(data, 355);
            if(bMA == 0)
            {
                sval = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if(bMA == 1)
            {
                sval = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, sval);
            //OA Temper Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, String.Format("{0:F1}℃", (tval * 0.1)));
            //OA Humi Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, String.Format("{0:F1}%", (tval * 0.1)));
            //EA Temper Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, String.Format("{0:F1}℃", (tval * 0.1)));
            //EA Humi Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, String.Format("{0:F1}%", (tval * 0.1)));
            //MA Temper Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, String.Format("{0:F1}℃", (tval * 0.1)));
            //MA Humi Correction
            tval = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, String.Format("{0:F1}%", (tval * 0.1)));
            // Monitoring Temper Min
            tval = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupWatchTempLowerLimit, String.Format("{0:F1}℃", (tval * 0.1)));
            // Monitoring Temper Max
            tval = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupWatchTempUpperLimit, String.Format("{0:F1}℃", (tval * 0.1)));
            // Monitoring Humi Min
            tval = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, String.Format("{0:F1}%", (tval * 0.1)));
            // Monitoring Humi Max
            tval = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, String.Format("{0:F1}%", (tval * 0.1)));
            // Monitoring Temper Cal
            tval = CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, String.Format("{0:F1}℃", (tval * 0.1)));
            // Monitoring Humi Cal
            tval = CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, String.Format("{0:F1}%", (tval * 0.1)));
            // Control Sensor
            b = CalAddress.mGetConverterAddrToLowByte(data, 373);

            if (b == 0)
            {
                sval = "STH-CR5N";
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
                sval = "AI";
                ShowControl(txtAI1Title, true);
                ShowControl(txtAI2Title, true);
                ShowControl(txtAI1, true);
                ShowControl(txtAI2, true);
                if (bAI3 > 0)
                {
                    ShowControl(txtAI3Title, true);
                    ShowControl(txtAI3, true);
                }
                else
                {
                    ShowControl(txtAI3Title, false);
                    ShowControl(txtAI3, false);
                }
                if (bAI4 > 0)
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
            UpdateTextBlock(txtSetupSensor, sval);
            // Fan Proportion
            b = CalAddress.mGetConverterAddrToLowByte(data, 374);
            UpdateTextBlock(txtSetupFanProportion, String.Format("{0}%", b));
            // Damper Delay
            b = CalAddress.mGetConverterAddrToLowByte(data, 375);
            if(b == 0) sval = Res2Str("unused");
            else sval = String.Format("{0}{1}", b, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, sval);

            // The dehumidify step uses the coding of the type chosen at 266. Type 1 follows the
            // cooling step coding (1–4 steps, then 5 and 6), type 2 follows the heating coding
            // (1–5 steps, then 6 and 7), and any other type shows 'unused' whatever the stored
            // byte. So b = 6 shows inverse proportional under type 1 but direct proportional under
            // type 2.
            b = CalAddress.mGetConverterAddrToLowByte(data, 376);
            if (dehumiType == 1)
            {
                if (b == 0) sval = Res2Str("unused");
                else if (b >= 1 && b <= 4)
                    sval = String.Format("{0}{1}", b, Res2Str("step"));
                else if (b == 5)
                    sval = Res2Str("direct_prop");
                else if (b == 6)
                    sval = Res2Str("inverse_prop");
                else sval = "unknown";
            }
            else if (dehumiType == 2)
            {
                if (b == 0) sval = Res2Str("unused");
                else if (b >= 1 && b <= 5)
                    sval = String.Format("{0}{1}", b, Res2Str("step"));
                else if (b == 6)
                    sval = Res2Str("direct_prop");
                else if (b == 7)
                    sval = Res2Str("inverse_prop");
                else sval = "unknown";
            }
            else sval = Res2Str("unused");
            UpdateTextBlock(txtSetupDehumiStep, sval);
            // Mix damper setpoint, shown as a whole percentage.
            b = CalAddress.mGetConverterAddrToLowByte(data, 377);
            UpdateTextBlock(txtSetupMixDamper, String.Format("{0}%", b));
        }

        /// <summary>
        /// Called from another thread, this queues the row height change onto the row's dispatcher;
        /// on the UI thread it applies the change at once.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowGridRowCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
        }
        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            // 45 restores a fixed-height row and 0 collapses it. The value is a fixed pixel
            // height, so changing the row height in XAML also needs a change here.
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        /// <summary>
        /// Always queues the style change with BeginInvoke, even on the UI thread, so the border
        /// updates once the current dispatcher work finishes rather than immediately.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(
                new SetHVACStateDelegate(SetHVACStateCall),
                bd, bHVACState);
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Each value handler passes the display title, the current text, the unit, the address, a
        /// scale factor, the range text and the numeric bounds. The factor 10 here matches the 0.1
        /// scaling UpdateUI uses for address 259, where a displayed 23.5 comes from a stored 235.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // The humidity setpoint uses factor 10 with bounds 0 to 100, matching the unsigned
            // tenths shown for address 260.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation handlers use factor 10 and bounds 0.1 to 9.9, matching the
            // low-byte tenths decoding of addresses 261 to 264.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",
                261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%",
                263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%",
                264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper handlers take the current value from controller.recent_data instead of the
            // text block. Throughout this class the recent_data index is the target address minus
            // 200; here it is 145 for address 345.
            SetupControllerValue(Res2Str("oa_damper"), String.Format("{0}%", controller.recent_data[145]), "%",
                345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), String.Format("{0}%", controller.recent_data[147]), "%",
                347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), String.Format("{0}%", controller.recent_data[146]), "%",
                346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), String.Format("{0}%", controller.recent_data[148]), "%",
                348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delay handlers pass the 1~250 second range, the matched value 0 labelled 'unused',
            // and whether recent_data at the address minus 200 is currently 0. This mirrors
            // UpdateUI showing 0 as 'unused'.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
                txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
                txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
                txtSetupPumpDown.Text, Res2Str("sec"), 253, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify stop temperature combines factor 10 with the 0.1~30.0 range and uses 0 as
            // its 'unused' value.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"),
                txtSetupDeHumidStopTemp.Text, "℃", 258, 10, 
                Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // List handlers pass the current code from recent_data, the address, and code-to-label
            // pairs. The codes here must stay in step with how UpdateUI decodes the same address.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"),
                controller.recent_data[65], 265, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // The heating step list adds step5 and shifts the proportional codes to 6 and 7, as in
            // UpdateUI.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"),
                controller.recent_data[67], 267, true, list);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidify step list offers codes 0 to 4, matching the decoding that lights the
            // humidifier animation.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"),
                controller.recent_data[68], 268, true, list);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The cooling, heating and humidify alternation lists offer only codes 0 and 1, while
            // UpdateUI shows any nonzero code as integral shift.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"),
                controller.recent_data[139], 339, true, list);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"),
                controller.recent_data[140], 340, true, list);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"),
                controller.recent_data[141], 341, true, list);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify type chosen here also decides which option list
            // btnSetupDehumidStep_Click offers and how UpdateUI decodes address 376.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"),
                controller.recent_data[66], 266, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"),
                controller.recent_data[69], 269, true, list);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // The DO18 list uses the same two codes as UpdateUI's decoding of address 337.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));
            SetupControllerListValue("DO18",
                controller.recent_data[137], 337, true, list);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay handlers follow the delay pattern: 1~250 seconds plus 0 as 'unused',
            // with the recent_data index 200 below the address.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"),
                txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"),
                txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"),
                txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"),
                txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"),
                txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"),
                txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms pass -201 as the 'unused' value, matching UpdateUI, together with
            // factor 10 and bounds -20 to 90.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                txtSetupLowTempAlarm.Text, "℃", 255, 10,
                Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201 );
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                txtSetupHighTempAlarm.Text, "℃", 254, 10,
                Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201 );
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms pass -1 as the 'unused' value, together with factor 10 and bounds 0
            // to 100.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text, "%", 257, 10, 
                Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                txtSetupHighHumidAlarm.Text, "%", 256, 10,
                Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The limit, calibration and AO correction handlers call ParameterSetupControllerValue
            // rather than SetupControllerValue; the control limits use factor 10 and bounds -50 to
            // 100.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃",
                334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃",
                333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%",
                336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%",
                335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor usage lists offer codes 0 and 1; UpdateUI uses the same codes to show or
            // collapse the OA, EA and MA reading rows.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"),
                controller.recent_data[153], 353, true, list);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"),
                controller.recent_data[154], 354, true, list);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"),
                controller.recent_data[155], 355, true, list);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            // AI3 and AI4 usage decide whether those readings appear when the control sensor is
            // AI.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper"),
                controller.recent_data[151], 351, true, list);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi"),
                controller.recent_data[152], 352, true, list);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // AO role list codes 0 to 10 match the decoding in UpdateUI, where 5 to 8 select a
            // damper graphic.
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
            if (controller.ProtocolKey == "HVDDC470V132001") list.Add(10, "Mix");
            SetupControllerListValue("AO1",
                controller.recent_data[125], 325, true, list);
        }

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
            if (controller.ProtocolKey == "HVDDC470V132001") list.Add(10, "Mix");
            SetupControllerListValue("AO2",
                controller.recent_data[126], 326, true, list);
        }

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
            if (controller.ProtocolKey == "HVDDC470V132001") list.Add(10, "Mix");
            SetupControllerListValue("AO3",
                controller.recent_data[127], 327, true, list);
        }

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
            if (controller.ProtocolKey == "HVDDC470V132001") list.Add(10, "Mix");
            SetupControllerListValue("AO4",
                controller.recent_data[128], 328, true, list);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The title combines the AO name decoded by the most recent UpdateUI with the
            // calibration label, so the dialog names the output by its current role. Before any
            // frame the name is null, and String.Format renders it as empty.
            ParameterSetupControllerValue(String.Format("{0} {1}", ao1Name, Res2Str("calibration")),
                txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(String.Format("{0} {1}", ao2Name, Res2Str("calibration")),
                txtSetupAO2Correction.Text, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(String.Format("{0} {1}", ao3Name, Res2Str("calibration")),
                txtSetupAO3Correction.Text, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(String.Format("{0} {1}", ao4Name, Res2Str("calibration")),
                txtSetupAO4Correction.Text, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Calibration handlers use factor 10 and bounds -20 to 20, in tenths.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃",
                312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%",
                313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"),
                txtSetupOutdoorTempCorrection.Text, "℃", 356, 10,
                Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"),
                txtSetupOutdoorHumidCorrection.Text, "%", 357, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"),
                txtSetupExhaustTempCorrection.Text, "℃", 358, 10,
                Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"),
                txtSetupExhaustHumidCorrection.Text, "%",
                359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"),
                txtSetupMixTempCorrection.Text, "℃", 360, 10,
                Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"),
                txtSetupMixHumidCorrection.Text, "%", 361, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"),
                txtSetupWatcHumiCal.Text, "%", 372, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"),
                txtSetupWatchTemperCal.Text, "℃", 371, 10,
                Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Control sensor list: 0 is the named sensor and 1 is AI; UpdateUI treats any nonzero
            // code as AI.
            ListValueItems list = new ListValueItems();
            list.Add(0, "STH-CR5N");
            list.Add(1, "AI");
            SetupControllerListValue(Res2Str("control_sensor"),
                controller.recent_data[173], 373, true, list);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion is a whole percent with factor 1 and bounds 0 to 100.
            SetupControllerValue(Res2Str("fan_rate"), txtSetupFanProportion.Text, "%",
                374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay follows the delay pattern, with 0 as 'unused' and recent_data[175] for
            // address 375.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"),
                txtSetupDamperDelay.Text, Res2Str("sec"), 375, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits use factor 10 and the same bounds as the control limits.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃",
                366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃",
                365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%",
                368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%",
                367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper takes its current value from recent_data[177], which is address 377
            // minus 200.
            SetupControllerValue(Res2Str("mix_damper"), String.Format("{0}%", controller.recent_data[177]), "%",
                377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Options depend on the current dehumidify type in recent_data[66]. Type 1 offers
            // codes 1–6, type 2 offers codes 1–7, and any other type leaves only 0 'unused',
            // matching how UpdateUI decodes address 376.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            int dehumiType = controller.recent_data[66];
            if(dehumiType == 1)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("direct_prop"));
                list.Add(6, Res2Str("inverse_prop"));
            }
            else if(dehumiType == 2)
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

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is nothing to write, so an error box is shown. Otherwise
            // the current value at recent_data[44] is passed with address 244, the same address
            // whose bits UpdateUI shows on the power image.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Schedule editor: fills the dialog from recent_data, then after OK writes 22 values
            // back unless the unit is running. Day order throughout is Sunday to Saturday, with
            // start times at indexes 71–77, end times at 78–84, day flags at 85–91 and the master
            // flag at 162.
            ScheduleWndForHVAC schWnd = new ScheduleWndForHVAC();

            // Checkboxes are only ever set to checked here, never cleared, so a stored flag of 0
            // leaves a box in the state the new window starts with.
            if (controller.recent_data[162] > 0) schWnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0) schWnd.chkSundayUse.IsChecked = true;
            // Each stored start or end value selects the combo item at that position, so the
            // values are treated directly as list indexes.
            schWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            schWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0) schWnd.chkMondayUse.IsChecked = true;
            schWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            schWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0) schWnd.chkTuesdayUse.IsChecked = true;
            schWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            schWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0) schWnd.chkWednsdayUse.IsChecked = true;
            schWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            schWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0) schWnd.chkThursdayUse.IsChecked = true;
            schWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            schWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0) schWnd.chkFridayUse.IsChecked = true;
            schWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            schWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0) schWnd.chkSaturdayUse.IsChecked = true;
            schWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            schWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Changes are written only when the dialog returns true.
            if (schWnd.ShowDialog().Value)
            {
                int b = controller.recent_data[44];
                // Bit 0x01 of the power value marks the unit as running; a running unit refuses
                // schedule changes and nothing is written.
                bool bPwr = ((b & 0x01) > 0);
                if (bPwr)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                UInt16 utval = 0;
                // The master flag is written first, then start times to 271–277, end times to
                // 278–284 and day flags to 285–291. A combo with no selection has SelectedIndex
                // -1, which the UInt16 cast turns into 65535.
                SetValueForController(362, schWnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                utval = (UInt16)schWnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, utval);
                utval = (UInt16)schWnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, utval);
                utval = (UInt16)schWnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, utval);
                utval = (UInt16)schWnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, utval);
                utval = (UInt16)schWnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, utval);
                utval = (UInt16)schWnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, utval);
                utval = (UInt16)schWnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, utval);

                utval = (UInt16)schWnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, utval);
                utval = (UInt16)schWnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, utval);
                utval = (UInt16)schWnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, utval);
                utval = (UInt16)schWnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, utval);
                utval = (UInt16)schWnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, utval);
                utval = (UInt16)schWnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, utval);
                utval = (UInt16)schWnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, utval);

                utval = (UInt16)(schWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, utval);
                utval = (UInt16)(schWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, utval);
                utval = (UInt16)(schWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, utval);
                utval = (UInt16)(schWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, utval);
                utval = (UInt16)(schWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, utval);
                utval = (UInt16)(schWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, utval);
                utval = (UInt16)(schWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only the final write carries the 'changed schedule' message, so the confirmation
                // follows the whole batch.
                SetValueForController(291, utval, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns the view to its no-data state: state borders OFF, power image cleared, stop
        /// labels hidden, every value text empty, all LEDs off and running animations stopped. It
        /// mirrors the widgets UpdateUI fills, so a widget added there needs a matching reset line
        /// here.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetImagePowerButton(imgPower, 0, 0);
            // The stop labels are hidden directly; bHaronStop and bRemoteStop keep the values the
            // last frame set, and the timer tick controls the labels from then on.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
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
            // Output System State
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0, 0x04, imgOutputSol1);
            SetLEDForSystem(0, 0x08, imgOutputComp1);
            SetLEDForSystem(0, 0x10, imgOutputSol2);
            SetLEDForSystem(0, 0x20, imgOutputComp2);
            SetLEDForSystem(0, 0x40, imgOutputSol3);
            SetLEDForSystem(0, 0x80, imgOutputComp3);
            SetLEDForSystem(0, 0x01, imgOutputSol4);
            SetLEDForSystem(0, 0x02, imgOutputComp4);
            SetLEDForSystem(0, 0x04, imgOutputHeater1);
            SetLEDForSystem(0, 0x08, imgOutputHeater2);
            SetLEDForSystem(0, 0x10, imgOutputHeater3);
            SetLEDForSystem(0, 0x20, imgOutputHeater4);
            SetLEDForSystem(0, 0x40, imgOutputHeater5);
            SetLEDForSystem(0, 0x80, imgOutputHumi1);
            SetLEDForSystem(0, 0x01, imgOutputHumi2);
            SetLEDForSystem(0, 0x02, imgOutputVariable);
            SetLEDForSystem(0, 0x04, imgOutputWaterSupply);
            // Warning!!!
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(0, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x04, imgWarnComp1);
            SetLEDForWarning(0, 0x08, imgWarnComp2);
            SetLEDForWarning(0, 0x10, imgWarnComp3);
            SetLEDForWarning(0, 0x20, imgWarnComp4);
            SetLEDForWarning(0, 0x40, imgWarnHeater);
            SetLEDForWarning(0, 0x80, imgWarnHumidifier);
            SetLEDForWarning(0, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);
            
            // Live AI/AO, step and run-time texts are blanked so that no stale numbers remain.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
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

            // Fan, damper, cooling, heating and steam animations are switched off, matching the
            // hidden state Init sets up.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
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
