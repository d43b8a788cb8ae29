/*
 * Drives a WPF detail panel for one HVAC controller. UpdateUI takes a raw frame and hands it to
 * the model declared in XAML, then decodes fixed addresses into text blocks, warning LEDs,
 * grid-row heights and named states of the ani element. The click handlers work the other way:
 * each reads controller.recent_data at the address minus 200 (345 → 145) to seed a setup dialog,
 * then passes the address to a base-class setup call. UpdateUI also sets two flags that a
 * one-second DispatcherTimer reads to blink the txtRemoteStop and txtHaronStop labels.
 * InitializeUI blanks what UpdateUI fills, and the AO names decoded per frame become titles in the
 * AO correction dialogs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V146.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V146 : BaseDetailView
    {
        /// <summary>
        /// Display names of the four analog outputs, decoded from addresses 325–328 in UpdateUI.
        /// The AO correction click handlers build their dialog titles from these fields, so the
        /// titles reflect the most recent frame. The fields stay null until the first frame
        /// arrives.
        /// </summary>
        string ao1Name, ao2Name, ao3Name, ao4Name;

        /// <summary>
        /// The instance declared under the "model" resource key in the XAML. Init fetches it, and
        /// UpdateUI passes each frame to it before any control in this class is written.
        /// </summary>
        Models.DV_HVACDDC470V146Model model;
        /// <summary>
        /// Styles fetched from resources in Init. Only SetHVACStateCall applies them, choosing one
        /// by its bool argument.
        /// </summary>
        Style hvacOnStyle = null, hvacOffStyle = null;
        /// <summary>
        /// Written by UpdateUI from bits 0x02 and 0x01 of the low byte at address 242. They are
        /// read only by stopFlickerTimer_Tick, which blinks the matching label while a flag is
        /// true.
        /// </summary>
        bool bHaronStop = false, bRemoteStop = false;

        /// <summary>
        /// Ticks once per second to blink the stop labels. Init starts it, and the Loaded and
        /// Unloaded handlers start and stop it as the view enters and leaves the visual tree.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Builds the view without assigning controller. Init runs its protocol branch only when
        /// controller is non-null and carries the matching key, and the model gets no controller
        /// name here.
        /// </summary>
        public DV_HVACDDC470V146()
        {
            // InitializeComponent must come first, because Init reads XAML resources and named
            // elements such as ani and the setup buttons, and these exist only after the markup is
            // loaded.
            InitializeComponent();
            Init();
        }

        public DV_HVACDDC470V146(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init checks controller.ProtocolKey to decide whether
            // the mix-damper and dehumidification-step buttons are shown.
            controller = ctrl;

            Init();

            // Runs after Init because the model reference is only obtained there; before Init the
            // field is null.
            model.ControllerName = ctrl.Name;
        }

        private void Init()
        {
            // The 'as' casts yield null rather than throwing on a type mismatch. UpdateUI calls
            // model.Update with no null check, so the XAML resource keys model, HVACStateON and
            // HVACStateOFF must stay in step with these strings.
            model = this.Resources["model"] as Models.DV_HVACDDC470V146Model;
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // A DispatcherTimer binds to the dispatcher of the thread that creates it, so Tick
            // runs on the thread that built this view, which also owns the stop labels it toggles.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One second per tick. Each tick flips a label, so a set flag gives one second visible
            // and one second hidden, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Starting on Loaded and stopping on Unloaded keeps the timer from ticking while the
            // view is out of the visual tree and resumes it when the view returns.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // These six named parts of ani start hidden. InitializeUI repeats the same calls, and
            // UpdateUI never refers to these six names, so they stay hidden.
            UpdateAnimation(this.ani, "ShowEAFan", false);
            UpdateAnimation(this.ani, "ShowRAFan", false);
            UpdateAnimation(this.ani, "ShowOADamper", false);
            UpdateAnimation(this.ani, "ShowRADamper", false);
            UpdateAnimation(this.ani, "ShowEADamper", false);
            UpdateAnimation(this.ani, "ShowSADamper", false);
            
            // Only a controller whose ProtocolKey equals HVDDC470V132001 gets these two buttons
            // shown; for others the buttons keep whatever visibility the XAML gives them. UpdateUI
            // fills txtSetupMixDamper and txtSetupDehumiStep in both cases.
            if (controller != null && controller.ProtocolKey == "HVDDC470V132001")
            {
                ShowControl(this.btnSetupMixDamper, true);
                ShowControl(this.btnSetupDehumiStep, true);
            }
        }

        /// <summary>
        /// Both labels follow one rule. While the flag is set, each tick inverts the label between
        /// Visible and Hidden; when the flag is clear, the label is forced Hidden. Hidden, unlike
        /// Collapsed, keeps the label's layout space, so the blinking does not move neighbouring
        /// controls.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop == true)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Forced Hidden on every tick while the flag is clear, so a label that was visible
                // mid-blink when its bit cleared disappears within one second.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            if (bRemoteStop == true)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one frame. Every read goes through Util.CalAddress with an absolute address, and
        /// the setup handlers below use controller.recent_data at that address minus 200. Null or
        /// empty input returns before model.Update, so the model and all controls keep the previous
        /// frame's values.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] tmp = new byte[2];

            short sValue;
            ushort usValue;
            string strValue;
            double dVal;
            byte bVal, bVal1;

            string strAcName = string.Empty;
            string strFanName = string.Empty;
            string strHumName = string.Empty;
            string strDehumName = string.Empty;
            string strOAName = string.Empty;
            string strEAName = string.Empty;
            string strMAName = string.Empty;

            // The model gets the frame first. The rest of the method writes controls directly and
            // never reads back from the model.
            model.Update(data);

            // Codes 0–4 map to localized resource strings and codes 5–10 to fixed labels. A code
            // above 10 matches no branch, so ao1Name keeps the previous frame's name (null before
            // any frame), and that value is written to all four targets below.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
            if (bVal == 0)
            {
                ao1Name = this.Res2Str("cooling");
            }
            else if (bVal == 1)
            {
                ao1Name = this.Res2Str("heating");
            }
            else if (bVal == 2)
            {
                ao1Name = this.Res2Str("humidify");
            }
            else if (bVal == 3)
            {
                ao1Name = this.Res2Str("temper");
            }
            else if (bVal == 4)
            {
                ao1Name = this.Res2Str("humi");
            }
            else if (bVal == 5)
            {
                ao1Name = "OA";
            }
            else if (bVal == 6)
            {
                ao1Name = "EA";
            }
            else if (bVal == 7)
            {
                ao1Name = "RA";
            }
            else if (bVal == 8)
            {
                ao1Name = "SA";
            }
            else if (bVal == 9)
            {
                ao1Name = "Fan";
            }
            else if (bVal == 10)
            {
                ao1Name = "MIX";
            }

            // One name feeds four places: the setup output text, the AO1Name state of ani, the
            // correction row title and the live-value title. All four therefore agree within a
            // frame.
            UpdateTextBlock(this.txtSetupAO1Output, ao1Name);
            UpdateAnimation(this.ani, "AO1Name", ao1Name);

            UpdateTextBlock(this.txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(this.txtAO1Title, ao1Name);

            // Same eleven-code mapping as address 325, for the second output. The result also
            // titles the dialog opened by btnSetupAO2Correction_Click.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
            if (bVal == 0)
            {
                ao2Name = this.Res2Str("cooling");
            }
            else if (bVal == 1)
            {
                ao2Name = this.Res2Str("heating");
            }
            else if (bVal == 2)
            {
                ao2Name = this.Res2Str("humidify");
            }
            else if (bVal == 3)
            {
                ao2Name = this.Res2Str("temper");
            }
            else if (bVal == 4)
            {
                ao2Name = this.Res2Str("humi");
            }
            else if (bVal == 5)
            {
                ao2Name = "OA";
            }
            else if (bVal == 6)
            {
                ao2Name = "EA";
            }
            else if (bVal == 7)
            {
                ao2Name = "RA";
            }
            else if (bVal == 8)
            {
                ao2Name = "SA";
            }
            else if (bVal == 9)
            {
                ao2Name = "Fan";
            }
            else if (bVal == 10)
            {
                ao2Name = "MIX";
            }

            UpdateAnimation(this.ani, "AO2Name", ao2Name);
            UpdateTextBlock(this.txtSetupAO2Output, ao2Name);
            UpdateTextBlock(this.txtSetupAO2CorrectionTitle, ao2Name);
            UpdateTextBlock(this.txtAO2Title, ao2Name);

            // Same mapping for the third output at 327. An out-of-range code again leaves ao3Name
            // unchanged.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (bVal == 0)
            {
                ao3Name = this.Res2Str("cooling");
            }
            else if (bVal == 1)
            {
                ao3Name = this.Res2Str("heating");
            }
            else if (bVal == 2)
            {
                ao3Name = this.Res2Str("humidify");
            }
            else if (bVal == 3)
            {
                ao3Name = this.Res2Str("temper");
            }
            else if (bVal == 4)
            {
                ao3Name = this.Res2Str("humi");
            }
            else if (bVal == 5)
            {
                ao3Name = "OA";
            }
            else if (bVal == 6)
            {
                ao3Name = "EA";
            }
            else if (bVal == 7)
            {
                ao3Name = "RA";
            }
            else if (bVal == 8)
            {
                ao3Name = "SA";
            }
            else if (bVal == 9)
            {
                ao3Name = "Fan";
            }
            else if (bVal == 10)
            {
                ao3Name = "MIX";
            }

            UpdateAnimation(this.ani, "AO3Name", ao3Name);
            UpdateTextBlock(this.txtSetupAO3Output, ao3Name);
            UpdateTextBlock(this.txtSetupAO3CorrectionTitle, ao3Name);
            UpdateTextBlock(this.txtAO3Title, ao3Name);

            // Same mapping for the fourth output at 328, which also feeds the title in
            // btnSetupAO4Correction_Click.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (bVal == 0)
            {
                ao4Name = this.Res2Str("cooling");
            }
            else if (bVal == 1)
            {
                ao4Name = this.Res2Str("heating");
            }
            else if (bVal == 2)
            {
                ao4Name = this.Res2Str("humidify");
            }
            else if (bVal == 3)
            {
                ao4Name = this.Res2Str("temper");
            }
            else if (bVal == 4)
            {
                ao4Name = this.Res2Str("humi");
            }
            else if (bVal == 5)
            {
                ao4Name = "OA";
            }
            else if (bVal == 6)
            {
                ao4Name = "EA";
            }
            else if (bVal == 7)
            {
                ao4Name = "RA";
            }
            else if (bVal == 8)
            {
                ao4Name = "SA";
            }
            else if (bVal == 9)
            {
                ao4Name = "Fan";
            }
            else if (bVal == 10)
            {
                ao4Name = "MIX";
            }

            UpdateAnimation(this.ani, "AO4Name", ao4Name);
            UpdateTextBlock(this.txtSetupAO4Output, ao4Name);
            UpdateTextBlock(this.txtSetupAO4CorrectionTitle, ao4Name);
            UpdateTextBlock(this.txtAO4Title, ao4Name);

            // Read as a signed 16-bit value, while btnSetupSensor_Click seeds its dialog from
            // recent_data[173]. Code 0 selects the readings at 213/214 and code 1 those at
            // 220/221. Any other value shows "unknown" and dashes instead of readings.
            int controlSensor = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            switch ( controlSensor )
            {
                case 0:
                    UpdateTextBlock(this.txtSetupSensor, "STH-CR5N");
                    sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
                    // Temperature is signed and scaled by 0.1. A raw 235 gives 23.5℃, and a raw
                    // -52 gives -5.2℃ under the F1 format.
                    dVal = sValue * 0.1f;
                    strValue = string.Format("{0:F1}℃", dVal);
                    UpdateTextBlock(this.curTemper, strValue);

                    // Humidity is read unsigned with the same 0.1 scale, so a raw 655 shows 65.5%.
                    usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
                    dVal = usValue * 0.1f;
                    strValue = string.Format("{0:F1}%", dVal);
                    UpdateTextBlock(this.curHumid, strValue);
                    break;

                // Case 1 reads the inputs at 220 and 221 with exactly the same signed/unsigned
                // split and scaling as case 0.
                case 1:
                    UpdateTextBlock(this.txtSetupSensor, "AI");
                    sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                    dVal = sValue * 0.1f;
                    strValue = string.Format("{0:F1}℃", dVal);
                    UpdateTextBlock(this.curTemper, strValue);

                    usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
                    dVal = usValue * 0.1f;
                    strValue = string.Format("{0:F1}%", dVal);
                    UpdateTextBlock(this.curHumid, strValue);
                    break;

                // btnSetupSensor_Click offers only codes 0 and 1, so this branch is reached only
                // when the controller reports some other code.
                default:
                    UpdateTextBlock(this.txtSetupSensor, "unknown");
                    UpdateTextBlock(this.curTemper, "-");
                    UpdateTextBlock(this.curHumid, "-");
                    break;
            }


            // AO outputs at 215–218 are whole percents with no scaling, so a raw 40 shows 40%. The
            // ani keys Cooling, Heating, Humidifying and Dehumidifying are fixed per output, even
            // though the AO name above may be any of the eleven functions.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            strValue = string.Format("{0}%", usValue);
            UpdateTextBlock(this.txtAO1, strValue);
            UpdateAnimation(this.ani, "Cooling", strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            strValue = string.Format("{0}%", usValue);
            UpdateTextBlock(this.txtAO2, strValue);
            UpdateAnimation(this.ani, "Heating", strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            strValue = string.Format("{0}%", usValue);
            UpdateTextBlock(this.txtAO3, strValue);
            UpdateAnimation(this.ani, "Humidifying", strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            strValue = string.Format("{0}%", usValue);
            UpdateTextBlock(this.txtAO4, strValue);
            UpdateAnimation(this.ani, "Dehumidifying", strValue);

            ShowControl(this.txtAI4Title, false);
            ShowControl(this.txtAI4, false);

            // The int controlSensor is reused for the byte flags at 351 and 352. Only the value 1
            // counts as used; 0 or any other value hides the AI3 title and value.
            controlSensor = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            if (controlSensor == 1)
            {
                UpdateTextBlock(this.txtSetupAI3Input, this.Res2Str("used"));
                // AI3 is shown as a temperature: signed, scaled by 0.1, with one decimal.
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
                UpdateTextBlock(this.txtAI3, strValue);
                ShowControl(this.txtAI3Title, true);
                ShowControl(this.txtAI3, true);
            }
            else
            {
                UpdateTextBlock(this.txtSetupAI3Input, this.Res2Str("unused"));
                ShowControl(this.txtAI3Title, false);
                ShowControl(this.txtAI3, false);
            }

            controlSensor = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (controlSensor == 1)
            {
                UpdateTextBlock(this.txtSetupAI4Input, this.Res2Str("used"));
                // AI4 is shown as a humidity but still read signed, so a raw 455 shows 45.5%.
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                strValue = string.Format("{0:F1}%", sValue * 0.1f);
                UpdateTextBlock(this.txtAI4, strValue);
                ShowControl(this.txtAI4Title, true);
                ShowControl(this.txtAI4, true);
            }
            else
            {
                UpdateTextBlock(this.txtSetupAI4Input, this.Res2Str("unused"));
                ShowControl(this.txtAI4Title, false);
                ShowControl(this.txtAI4, false);
            }

            // Step counters at 226–229 are plain counts followed by the localized step suffix. The
            // locals strHumName, strDehumName and strAcName only carry the text. The text block in
            // each call decides where a value goes: 227 to txtCoolingStep, 228 to txtHeatingStep
            // and 229 to txtHumiStep.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            strValue = string.Format("{0}{1}", usValue, Res2Str("step"));
            UpdateTextBlock(this.txtDehumiStep, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            strHumName = string.Format("{0}{1}", usValue, Res2Str("step"));
            UpdateTextBlock(this.txtCoolingStep, strHumName);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            strDehumName = string.Format("{0}{1}", usValue, Res2Str("step"));
            UpdateTextBlock(this.txtHeatingStep, strDehumName);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            strAcName = string.Format("{0}{1}", usValue, Res2Str("step"));
            UpdateTextBlock(this.txtHumiStep, strAcName);

            // The outdoor, exhaust and mixed pairs share one pattern. Temperature is signed and
            // humidity unsigned, both scaled by 0.1. Each pair appears only when its enable byte
            // (353, 354 or 355) is nonzero; a zero flag shows "-" whatever the reading is. The
            // flag is read again for the humidity half and gives the same value from the same
            // frame.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
            UpdateTextBlock(this.curOutdoorTemper, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}%", usValue * 0.1f);
            UpdateTextBlock(this.curOutdoorHumi, strValue);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
            UpdateTextBlock(this.curExhaustTemper, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}%", usValue * 0.1f);
            UpdateTextBlock(this.curExhaustHumi, strValue);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
            UpdateTextBlock(this.curMixedTemper, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (bVal == 0)
                strValue = "-";
            else
                strValue = string.Format("{0:F1}%", usValue * 0.1f);
            UpdateTextBlock(this.curMixedHumi, strValue);


            // Proportions at 236–239 are displayed as raw whole percents.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(this.txtCoolingProportion, string.Format("{0}%", usValue));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(this.txtHeatingProportion, string.Format("{0}%", usValue));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(this.txtHumiProportion, string.Format("{0}%", usValue));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(this.txtDehumiProportion, string.Format("{0}%", usValue));

            // A remaining stop delay at 240 takes precedence. Only when it is zero is the
            // outage-recovery remainder at 241 checked, and when both are zero the text is
            // cleared. For example, 240 = 0 and 241 = 30 shows the outage_recovery text, then 30
            // and the seconds suffix.
            if ((usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240)) > 0)
            {
                UpdateTextBlock(this.txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), usValue, Res2Str("sec")));
            }
            else
            {
                if ((usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241)) > 0)
                {
                    UpdateTextBlock(this.txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), usValue, Res2Str("sec")));
                }
                else
                {
                    UpdateTextBlock(this.txtDelay, "");
                }
            }

            // Bit 0x01 of the low byte of word 242 drives the remote-stop label. While the bit is
            // set, the flag stays true. While the flag is true, the one-second timer
            // blinks the label. Once the bit clears, the flag drops and the next tick hides the
            // label.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 242);
            if ((bVal & 0x01) > 0)
                bRemoteStop = true;
            else
                bRemoteStop = false;

            // Bit 0x02 of the same byte drives the halon-stop label, following the same
            // rule as the remote-stop bit above.
            if ((bVal & 0x02) > 0)
                bHaronStop = true;
            else
                bHaronStop = false;

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);

            // Each warning byte is tested bit by bit: SetLEDForWarning gets the byte, a mask and
            // the image. In this low byte, bits 0x04 and 0x08 have no LED.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
            SetLEDForWarning(bVal, 0x01, this.imgWarnSupplyFan);
            SetLEDForWarning(bVal, 0x02, this.imgWarnReturnFan);
            SetLEDForWarning(bVal, 0x10, this.imgWarnAI1Sensor);
            SetLEDForWarning(bVal, 0x20, this.imgWarnAI2Sensor);
            SetLEDForWarning(bVal, 0x40, this.imgWarnAI3Sensor);
            SetLEDForWarning(bVal, 0x80, this.imgWarnAI4Sensor);

            // All eight bits of the high byte at 245 are mapped. 0x01 and 0x02 go to the
            // temperature and humidity sensor LEDs, 0x04–0x20 to compressors 1–4, then 0x40 to the
            // heater and 0x80 to the humidifier.
            bVal = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(bVal, 0x01, this.imgWarnTemperSensor);
            SetLEDForWarning(bVal, 0x02, this.imgWarnHumiSensor);
            SetLEDForWarning(bVal, 0x04, this.imgWarnComp1);
            SetLEDForWarning(bVal, 0x08, this.imgWarnComp2);
            SetLEDForWarning(bVal, 0x10, this.imgWarnComp3);
            SetLEDForWarning(bVal, 0x20, this.imgWarnComp4);
            SetLEDForWarning(bVal, 0x40, this.imgWarnHeater);
            SetLEDForWarning(bVal, 0x80, this.imgWarnHumidifier);

            // All eight bits of the low byte at 246 are used, from water leak at 0x01 to water
            // supply at 0x80.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(bVal, 0x01, this.imgWarnWaterLeak);
            SetLEDForWarning(bVal, 0x02, this.imgWarnWaterLevelBarConnect);
            SetLEDForWarning(bVal, 0x04, this.imgWarnLowWaterLevel);
            SetLEDForWarning(bVal, 0x08, this.imgWarnLowTemper);
            SetLEDForWarning(bVal, 0x10, this.imgWarnHighTemper);
            SetLEDForWarning(bVal, 0x20, this.imgWarnLowHumi);
            SetLEDForWarning(bVal, 0x40, this.imgWarnHighHumi);
            SetLEDForWarning(bVal, 0x80, this.imgWarnWaterSupply);

            // In the high byte at 246, bit 0x02 has no LED. The other bits cover differential
            // pressure and the six outdoor, exhaust and mixed sensor LEDs. InitializeUI resets the
            // same image and mask pairs with a zero byte.
            bVal = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(bVal, 0x01, this.imgWarnDifferentailPressure);
            SetLEDForWarning(bVal, 0x04, this.imgWarnOutdoorTemperSensor);
            SetLEDForWarning(bVal, 0x08, this.imgWarnOutdoorHumiSensor);
            SetLEDForWarning(bVal, 0x10, this.imgWarnExhaustTemperSensor);
            SetLEDForWarning(bVal, 0x20, this.imgWarnExhaustHumiSensor);
            SetLEDForWarning(bVal, 0x40, this.imgWarnMixedTemperSensor);
            SetLEDForWarning(bVal, 0x80, this.imgWarnMixedHumiSensor);

            // Times at 248–253 use 0 for unused and otherwise whole seconds. The matching click
            // handlers allow 1~250 and pass 0 as the value labelled unused, so both directions
            // keep the same convention.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPowerReturn, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStopDelay, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolingDelay, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHeatingDelay, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHumidDelay, strValue);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPumpDown, strValue);

            // The temperature alarms use -201 as the unused marker instead of 0, because 0.0℃ is a
            // valid threshold. Read as a value, -201 would be -20.1℃, just below the -20.0 lower
            // bound that the two temperature-alarm click handlers allow.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (sValue == -201)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
            UpdateTextBlock(this.txtSetupHighTempAlarm, strValue);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (sValue == -201)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0:F1}℃", sValue * 0.1f);
            UpdateTextBlock(this.txtSetupLowTempAlarm, strValue);

            // The humidity alarms use -1 for unused. Read as a value it would be -0.1%, just below
            // the 0.0 lower bound that their handlers accept.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == -1)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0:F1}%", sValue * 0.1f);
            UpdateTextBlock(this.txtSetupHighHumidAlarm, strValue);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (sValue == -1)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0:F1}%", sValue * 0.1f);
            UpdateTextBlock(this.txtSetuplowHumidAlarm, strValue);

            // Here 0 means unused, which matches btnSetupDeHumidStopTemp_Click, whose range starts
            // at 0.1℃.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (sValue == 0)
                UpdateTextBlock(this.txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", sValue * 0.1f));

            // Setpoints are stored at ten times their value, so a raw 235 at 259 shows 23.5℃.
            // btnSetupTemper_Click passes 10 as the factor for the same address.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", sValue * 0.1f));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", usValue * 0.1f));

            // Deviations are single bytes read into a ushort, so they span 0.0–25.5 after scaling;
            // a raw 15 shows 1.5℃. The setup dialogs limit them to 0.1~9.9.
            usValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", usValue * 0.1f));

            usValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", usValue * 0.1f));

            usValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", usValue * 0.1f));

            usValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", usValue * 0.1f));

            // The raw cooling step code goes to ani unchanged. For the text, 0 is unused, 1–4 are
            // step counts, 5 and 6 are the two proportional modes, and anything higher is unknown.
            // The list in btnSetupCoolingStep_Click offers the same codes 0–6.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
            UpdateAnimation(this.ani, "CoolingStep", bVal.ToString());

            if (bVal == 0)
                strValue = Res2Str("unused");
            else if (bVal > 0 && bVal < 5)
                strValue = string.Format("{0}{1}", bVal, Res2Str("step"));
            else if (bVal == 5)
                strValue = Res2Str("direct_prop");
            else if (bVal == 6)
                strValue = Res2Str("inverse_prop");
            else
                strValue = "unknown";

            UpdateTextBlock(this.txtSetupCoolingStep, strValue);

            // Kept in bVal1 rather than bVal because the dehumidification step at 376, decoded
            // near the end of this method, depends on this type (1 cooling, 2 heating). bVal1 has
            // no initializer, so moving this read below that decode would make the compiler reject
            // it.
            bVal1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (bVal1 == 0)
                strValue = Res2Str("unused");
            else if (bVal1 == 1)
                strValue = Res2Str("cooling");
            else if (bVal1 == 2)
                strValue = Res2Str("heating");
            else
                strValue = "unknown";

            UpdateTextBlock(this.txtSetupDehumidAlternation, strValue);

            // Heating has one more step than cooling: 1–5 are step counts and 6 and 7 the
            // proportional modes, matching the eight entries in btnSetupHeatingStep_Click.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateAnimation(this.ani, "HeatingStep", bVal.ToString());

            if (bVal == 0)
                strValue = Res2Str("unused");
            else if (bVal > 0 && bVal < 6)
                strValue = string.Format("{0}{1}", bVal, Res2Str("step"));
            else if (bVal == 6)
                strValue = Res2Str("direct_prop");
            else if (bVal == 7)
                strValue = Res2Str("inverse_prop");
            else
                strValue = "unknown";

            UpdateTextBlock(this.txtSetupHeatingStep, strValue);

            // Codes 1 and 2 turn on the ani element named Humidifier plus that number. Codes 3 and
            // 4, the proportional modes, turn on Humidifier1, and code 0 turns off Humidifier2.
            // For example, code 2 sets Humidifier2 true.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(this.ani, "HumiStep", bVal.ToString());

            if (bVal == 0)
            {
                strValue = Res2Str("unused");
                UpdateAnimation(this.ani, "Humidifier2", false);
            }
            else if (bVal > 0 && bVal < 3)
            {
                strValue = string.Format("{0}{1}", bVal, Res2Str("step"));
                UpdateAnimation(this.ani, "Humidifier" + bVal.ToString(), true);
            }
            else if (bVal == 3)
            {
                strValue = Res2Str("direct_prop");
                UpdateAnimation(this.ani, "Humidifier1", true);
            }
            else if (bVal == 4)
            {
                strValue = Res2Str("inverse_prop");
                UpdateAnimation(this.ani, "Humidifier1", true);
            }
            else
            {
                strValue = "unknown";
            }
            UpdateTextBlock(this.txtSetupHumidStep, strValue);

            // The text comes from codes 0 and 1, the two entries that btnSetupCoolingHumid_Click
            // offers.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (bVal == 0)
                strValue = Res2Str("unused");
            else if (bVal == 1)
                strValue = Res2Str("used");

            UpdateTextBlock(this.txtSetupCoolingHumid, strValue);

            // Alarm times are single bytes: 0 shows unused, and any other value is that many
            // seconds. The addresses skip 297–299 and 304–305, which this view does not display.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);  // SF 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupSFAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);  // RF 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRFAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);  // 압축기 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);  // 가열기 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHeatingAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);  // 가습기 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHumidAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);  // 누수 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupLeakAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);  // 차압 이상 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDPAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);  // 헤론 인출상태 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHalonAlarm, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);  // 리모트 정지상태 알람시간
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRemoteAlarm, strValue);

            // Calibration offsets are signed and stored at ten times their value. A raw -15 at 312
            // shows -1.5℃, inside the -20.0~20.0 range of btnSetupTempCorrection_Click.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", sValue * 0.1f));

            // Accumulated run times at 314–324 are unsigned whole hours, so they top out at 65535.
            // They cover four compressors, five heaters and two humidifiers.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(this.txtComp3AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(this.txtComp4AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(this.txtHeating5AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", usValue, Res2Str("hours")));

            // Running-state bits drive named ani states. In the low byte at 207, only 0x01 (SAFan)
            // and 0x08, 0x20 and 0x80 (Cooling1–3) are used. Each state is set true or false on
            // every frame, so a cleared bit switches its element off.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((bVal & 0x01) > 0)
                UpdateAnimation(this.ani, "SAFan", true);
            else
                UpdateAnimation(this.ani, "SAFan", false);

            if ((bVal & 0x08) > 0)
                UpdateAnimation(this.ani, "Cooling1", true);
            else
                UpdateAnimation(this.ani, "Cooling1", false);

            if ((bVal & 0x20) > 0)
                UpdateAnimation(this.ani, "Cooling2", true);
            else
                UpdateAnimation(this.ani, "Cooling2", false);

            if ((bVal & 0x80) > 0)
                UpdateAnimation(this.ani, "Cooling3", true);
            else
                UpdateAnimation(this.ani, "Cooling3", false);
            
            // At 208, 0x02 is Cooling4, 0x04–0x40 are Heating1–5 and 0x80 is Steam1; bit 0x01 is
            // not read.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((bVal & 0x02) > 0)
                UpdateAnimation(this.ani, "Cooling4", true);
            else
                UpdateAnimation(this.ani, "Cooling4", false);

            if ((bVal & 0x04) > 0)
                UpdateAnimation(this.ani, "Heating1", true);
            else
                UpdateAnimation(this.ani, "Heating1", false);

            if ((bVal & 0x08) > 0)
                UpdateAnimation(this.ani, "Heating2", true);
            else
                UpdateAnimation(this.ani, "Heating2", false);

            if ((bVal & 0x10) > 0)
                UpdateAnimation(this.ani, "Heating3", true);
            else
                UpdateAnimation(this.ani, "Heating3", false);

            if ((bVal & 0x20) > 0)
                UpdateAnimation(this.ani, "Heating4", true);
            else
                UpdateAnimation(this.ani, "Heating4", false);

            if ((bVal & 0x40) > 0)
                UpdateAnimation(this.ani, "Heating5", true);
            else
                UpdateAnimation(this.ani, "Heating5", false);

            if ((bVal & 0x80) > 0)
                UpdateAnimation(this.ani, "Steam1", true);
            else
                UpdateAnimation(this.ani, "Steam1", false);

            // Only bit 0x01 of 209 is read, for Steam2.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);

            if ((bVal & 0x01) > 0)
                UpdateAnimation(this.ani, "Steam2", true);
            else
                UpdateAnimation(this.ani, "Steam2", false);

            // AO corrections are signed whole percents with no scaling, matching the factor 1 and
            // the -20~20 range in the AO correction click handlers.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", sValue));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", sValue));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", sValue));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", sValue));

            // Control limits at 333–336 are signed and stored at ten times their value. The limit
            // handlers accept -50.0~100.0℃ for temperature and 0.0~100.0% for humidity.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(this.txtSetupTempLowerLimit, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(this.txtSetupTempUpperLimit, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(this.txtSetupHumidLowerLimit, string.Format("{0:F1}%", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(this.txtSetupHumidUpperLimit, string.Format("{0:F1}%", sValue * 0.1f));

            // 0 is sequential switching and every other value shows as integral shift, while the
            // setup list offers only 0 and 1.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            if (bVal == 0)
                strValue = Res2Str("sequencial_switching");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupCoolingAlternation, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (bVal == 0)
                strValue = Res2Str("sequencial_switching");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHeatingAlternation, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (bVal == 0)
                strValue = Res2Str("sequencial_switching");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHumidAlternation, strValue);

            // Damper positions at 345–348 are shown as raw byte percents. The damper click
            // handlers read the same values from recent_data[145–148] instead of parsing this
            // text.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 345);
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", bVal));

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", bVal));

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", bVal));

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", bVal));

            // The flags at 353–355 also size the grid rows of the live OA, EA and MA readings: 1
            // shows the row and 0 shrinks it to zero height. The readings above are already masked
            // with "-" for a zero flag, and hiding the rows removes them from view entirely.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (bVal == 0)
            {
                strValue = Res2Str("unused");
                ShowGridRow(this.rdefOA, false);
            }
            else if (bVal == 1)
            {
                strValue = Res2Str("used");
                ShowGridRow(this.rdefOA, true);
            }

            UpdateTextBlock(this.txtSetupOutdoorSensor, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (bVal == 0)
            {
                strValue = Res2Str("unused");
                ShowGridRow(this.rdefEA, false);
            }
            else if (bVal == 1)
            {
                strValue = Res2Str("used");
                ShowGridRow(this.rdefEA, true);
            }
            UpdateTextBlock(this.txtSetupExhaustSensor, strValue);

            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (bVal == 0)
            {
                strValue = Res2Str("unused");
                ShowGridRow(this.rdefMA, false);
            }
            else if (bVal == 1)
            {
                strValue = Res2Str("used");
                ShowGridRow(this.rdefMA, true);
            }
            UpdateTextBlock(this.txtSetupMixSensor, strValue);

            // Per-sensor calibrations at 356–361 are signed and stored at ten times their value,
            // matching the -20.0~20.0 range in their click handlers.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(this.txtSetupMixTempCorrection, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(this.txtSetupMixHumidCorrection, string.Format("{0:F1}%", sValue * 0.1f));

            // Monitoring limits at 365–368 and calibrations at 371–372 follow the same signed,
            // ×0.1 pattern.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(this.txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(this.txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(this.txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(this.txtSetupWatchTemperCal, string.Format("{0:F1}℃", sValue * 0.1f));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(this.txtSetupWatcHumiCal, string.Format("{0:F1}%", sValue * 0.1f));
            // Fan proportion is a raw byte percent; btnSetupFanProportion_Click sends it with
            // factor 1 and range 0~100.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            UpdateTextBlock(this.txtSetupFanProportion, string.Format("{0}%", bVal));

            // Damper delay follows the other delays: 0 is unused, and any other value is seconds.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            if (bVal == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", bVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDamperDelay, strValue);

            // Decoded with the type from 266 kept in bVal1. Type 1 uses the cooling code set
            // (steps 1–4, proportional 5 and 6), type 2 uses the heating set (steps 1–5,
            // proportional 6 and 7), and any other type shows unused whatever the code. For
            // example, code 6 shows inverse_prop under type 1 and direct_prop under type 2.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);

            if (bVal1 == 1)
            {
                // Adding a byte to a string puts the number before the suffix, so code 3 reads as
                // 3 followed by the step text.
                if (bVal == 0) strValue = Res2Str("unused");
                else if (bVal >= 1 && bVal <= 4) strValue = bVal + Res2Str("step");
                else if (bVal == 5) strValue = Res2Str("direct_prop");
                else if (bVal == 6) strValue = Res2Str("inverse_prop");
                else strValue = "unknown";
            }
            else if (bVal1 == 2)
            {
                if (bVal == 0) strValue = Res2Str("unused");
                else if (bVal >= 1 && bVal <= 5) strValue = bVal + Res2Str("step");
                else if (bVal == 6) strValue = Res2Str("direct_prop");
                else if (bVal == 7) strValue = Res2Str("inverse_prop");
                else strValue = "unknown";
            }
            else
                strValue = Res2Str("unused");

            UpdateTextBlock(this.txtSetupDehumiStep, strValue);

            // Mix damper position at 377, shown as a raw percent. The button that edits it is made
            // visible by Init for only one protocol key.
            bVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
            UpdateTextBlock(this.txtSetupMixDamper, string.Format("{0}%", bVal));
        }

        /// <summary>
        /// Row heights may only be changed on the row's owning thread. CheckAccess tells whether
        /// the caller is on that thread; if not, the change is queued with BeginInvoke and takes
        /// effect later, not before this method returns.
        /// </summary>
        void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowGridRowCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), new object[] { rdef, bShow });
        }

        void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            // 45 is the fixed height of a visible sensor row; 0 hides the row while keeping it in
            // the grid.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Matches ShowGridRowCall's signature, so it can be passed to Dispatcher.BeginInvoke
        /// together with the argument array.
        /// </summary>
        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        /// <summary>
        /// Unlike ShowGridRow, this always queues through the border's dispatcher, even when
        /// already on the UI thread, so the style change never happens synchronously.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Applies one of the two styles fetched in Init. If a resource was missing, the style
            // is null, and assigning null removes the border's explicit style.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        #region - Control Methods -
        /// <summary>
        /// Setpoint temperature at 259. The 10 corresponds to the ×0.1 that UpdateUI applies when
        /// showing 259, and the bounds -20.0 and 80.0 repeat the range text given to Range2Str.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("set_temp"),
                this.txtSetupTemper.Text, "℃", 259, 10f, Range2Str("-20.0~80.0", "℃"), -20.0f, 80.0f);
        }

        /// <summary>
        /// Humidity setpoint at 260, with the same factor of ten and bounds 0.0 to 100.0.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("set_humi"),
                this.txtSetupHumid.Text, "%", 260, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f);
        }

        /// <summary>
        /// The four deviation handlers share the 0.1~9.9 range and factor 10. Under UpdateUI's ×0.1
        /// display, the largest allowed value 9.9 corresponds to a raw 99, well within the byte
        /// that UpdateUI reads.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("cooling_dev"),
                this.txtSetupCoolingDeviation.Text, "℃", 261, 10f, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("heating_dev"),
                this.txtSetupHeatingDeviation.Text, "℃", 262, 10f, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("humidifi_dev"),
                this.txtSetupHumidifyDeviation.Text, "%", 263, 10f, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("dehumidifi_dev"),
                this.txtSetupDehumidifyDeviation.Text, "%", 264, 10f, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Damper handlers take the current value from recent_data at the address minus 200 (345 →
        /// 145) rather than from the text block. They use factor 1 because the value is a whole
        /// percent.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("oa_damper"),
                string.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("ea_damper"),
                string.Format("{0}%", controller.recent_data[147]), "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("ra_damper"),
                string.Format("{0}%", controller.recent_data[146]), "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("sa_damper"),
                string.Format("{0}%", controller.recent_data[148]), "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Delay handlers pass 0 as the single matched value labelled unused. They also pass a flag
        /// that is true when recent_data[48] (address 248) equals 0, which is when the field
        /// currently shows unused.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("outage_recovery"),
                this.txtSetupPowerReturn.Text, this.Res2Str("sec"), 248, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("stop_delay"),
                this.txtSetupStopDelay.Text, this.Res2Str("sec"), 249, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay"),
                this.txtSetupCoolingDelay.Text, this.Res2Str("sec"), 250, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_delay"),
                this.txtSetupHeatingDelay.Text, this.Res2Str("sec"), 251, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("humi_delay"),
                this.txtSetupHumidDelay.Text, this.Res2Str("sec"), 252, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"),
                this.txtSetupPumpDown.Text, this.Res2Str("sec"), 253, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Same pattern with factor 10 and a 0.1~30.0℃ range. The unused flag compares the raw
        /// value at index 58 with 0, as UpdateUI does for 258.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("dehumi_stop_temper"), 
                this.txtSetupDeHumidStopTemp.Text, "℃", 258, 10.0f, Range2Str("0.1~30.0", "℃"), 0.1, 30.0f, true, 0.0f, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// List codes 0–6 match UpdateUI's decoding of address 265; the current value comes from
        /// recent_data[65].
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("step3"));
            items.Add(4, this.Res2Str("step4"));
            items.Add(5, this.Res2Str("direct_prop"));
            items.Add(6, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("cooling_step"),
                controller.recent_data[65], 265, true, items);
        }

        /// <summary>
        /// Eight codes, 0–7, matching UpdateUI's heating decode at 267.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("step3"));
            items.Add(4, this.Res2Str("step4"));
            items.Add(5, this.Res2Str("step5"));
            items.Add(6, this.Res2Str("direct_prop"));
            items.Add(7, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("heating_step"),
                controller.recent_data[67], 267, true, items);
        }

        /// <summary>
        /// Codes 0–4, where 3 and 4 are the proportional modes, as in UpdateUI's humidifier branch
        /// for 268.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("direct_prop"));
            items.Add(4, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("humi_step"),
                controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// The alternation lists offer 0 and 1, while UpdateUI shows any nonzero value as integral
        /// shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("cooling_shift"),
                controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("heating_shift"),
                controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("humidify_shift"),
                controller.recent_data[141], 341, true, items);
        }

        /// <summary>
        /// The type chosen here decides which code set btnSetupDehumidStep_Click offers and how
        /// UpdateUI decodes address 376.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("cooling"));
            items.Add(2, this.Res2Str("heating"));
            SetupControllerListValue(this.Res2Str("dehumi_type"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("set_humi_in_cooling"),
                controller.recent_data[69], 269, true, items);
        }

        /// <summary>
        /// UpdateUI shows address 337 in no text block, so this dialog's current value comes only
        /// from recent_data[137].
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("wl"));
            items.Add(1, this.Res2Str("dehumi"));
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, items);
        }

        /// <summary>
        /// Alarm-time handlers follow the delay pattern: range 1~250 seconds, 0 matched as unused,
        /// and the flag taken from recent_data at the address minus 200 (294 → 94).
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("sf_alarm_time"),
                this.txtSetupSFAlarm.Text, this.Res2Str("sec"), 294, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("rf_alarm_time"),
                this.txtSetupRFAlarm.Text, this.Res2Str("sec"), 295, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_comp"),
                this.txtSetupCompAlarm.Text, this.Res2Str("sec"), 296, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_heating"), 
                this.txtSetupHeatingAlarm.Text, this.Res2Str("sec"), 300, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("humidify_alarm_time"),
                this.txtSetupHumidAlarm.Text, this.Res2Str("sec"), 301, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_wl"),
                this.txtSetupLeakAlarm.Text, this.Res2Str("sec"), 302, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("dp_alarm_time"),
                this.txtSetupDPAlarm.Text, this.Res2Str("sec"), 303, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_halon"),
                this.txtSetupHalonAlarm.Text, this.Res2Str("sec"), 306, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_remote"),
                this.txtSetupRemoteAlarm.Text, this.Res2Str("sec"), 307, 1f, Range2Str("1~250", Res2Str("sec")), 1f, 250f, true, 0f, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Temperature alarms use -201 as the unused value, the same marker UpdateUI tests for,
        /// with factor 10 and a -20.0~90.0℃ range.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_low_temper"),
                this.txtSetupLowTempAlarm.Text, "℃", 255, 10f, Range2Str("-20.0~90.0", "℃"), -20.0f, 90.0f, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_high_temper"),
                this.txtSetupHighTempAlarm.Text, "℃", 254, 10f, Range2Str("-20.0~90.0", "℃"), -20.0f, 90.0f, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }
        /// <summary>
        /// Humidity alarms use -1 as the unused value, matching UpdateUI's checks on 256 and 257.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("low_humi_alarm"),
                this.txtSetuplowHumidAlarm.Text, "%", 257, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("high_humi_alarm"),
                this.txtSetupHighHumidAlarm.Text, "%", 256, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// Control limits go through ParameterSetupControllerValue rather than
        /// SetupControllerValue. The arguments keep the same order: title, current text, unit,
        /// address, factor, range text, lower and upper bound.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("control_temper_max"),
                this.txtSetupTempUpperLimit.Text, "℃", 334, 10f, Range2Str("-50.0~100.0", "℃"), -50.0f, 100.0f);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("control_temper_min"),
                this.txtSetupTempLowerLimit.Text, "℃", 333, 10f, Range2Str("-50.0~100.0", "℃"), -50.0f, 100.0f);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("control_humi_max"),
                this.txtSetupHumidUpperLimit.Text, "%", 336, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("control_humi_min"),
                this.txtSetupHumidLowerLimit.Text, "%", 335, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f);
        }

        /// <summary>
        /// Turning this sensor on or off changes address 353, which UpdateUI uses both to mask the
        /// outdoor readings and to show or hide their grid row.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("oa_sensor"),
                controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("ea_sensor"),
                controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("mix_sensor"),
                controller.recent_data[155], 355, true, items);
        }

        /// <summary>
        /// AI3 and AI4 use the flags at 351 and 352, and UpdateUI treats only the value 1 as used.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("monitoring_temper"),
                controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("monitoring_humi"),
                controller.recent_data[152], 352, true, items);
        }

        /// <summary>
        /// Eleven output functions, codes 0–10, in the same order as UpdateUI's name decode for
        /// 325. The AO2–AO4 handlers repeat the list for 326–328.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, items);
        }

        /// <summary>
        /// The title is built from ao1Name as last decoded by UpdateUI. Before any frame the field
        /// is null, and string.Format renders null as empty, leaving only the calibration text.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                string.Format("{0} {1}", ao1Name, Res2Str("calibration")),
                this.txtSetupAO1Correction.Text, "%", 329, 1f, Range2Str("-20~20", "%"), -20.0f, 20.0f);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                string.Format("{0} {1}", ao2Name, Res2Str("calibration")),
                this.txtSetupAO2Correction.Text, "%", 330, 1f, Range2Str("-20~20", "%"), -20.0f, 20.0f);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                string.Format("{0} {1}", ao3Name, Res2Str("calibration")),
                this.txtSetupAO3Correction.Text, "%", 331, 1f, Range2Str("-20~20", "%"), -20.0f, 20.0f);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                string.Format("{0} {1}", ao4Name, Res2Str("calibration")),
                this.txtSetupAO4Correction.Text, "%", 332, 1f, Range2Str("-20~20", "%"), -20.0f, 20.0f);
        }

        /// <summary>
        /// The calibration handlers share factor 10 and a ±20.0 range; the value is signed, as
        /// UpdateUI reads it.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("temper_cal"),
                this.txtSetupTempCorrection.Text, "℃", 312, 10f, Range2Str("-20.0~20.0", "℃"), -20.0f, 20.0f);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("humi_cal"),
                this.txtSetupHumidCorrection.Text, "%", 313, 10f, Range2Str("-20.0~20.0", "%"), -20.0f, 20.0f);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("oa_temper_cal"),
                this.txtSetupOutdoorTempCorrection.Text, "℃", 356, 10f, Range2Str("-20.0~20.0", "℃"), -20.0f, 20.0f);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("oa_humi_cal"),
                this.txtSetupOutdoorHumidCorrection.Text, "%", 357, 10f, Range2Str("-20.0~20.0", "%"), -20.0f, 20.0f);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ea_temper_cal"),
                this.txtSetupExhaustTempCorrection.Text, "℃", 358, 10f, Range2Str("-20.0~20.0", "℃"), -20.0f, 20.0f);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ea_humi_cal"),
                this.txtSetupExhaustHumidCorrection.Text, "%", 359, 10f, Range2Str("-20.0~20.0", "%"), -20.0f, 20.0f);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("mix_temp_cal"),
                this.txtSetupMixTempCorrection.Text, "℃", 360, 10f, Range2Str("-20.0~20.0", "℃"), -20.0f, 20.0f);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("mix_humi_cal"),
                this.txtSetupMixHumidCorrection.Text, "%", 361, 10f, Range2Str("-20.0~20.0", "%"), -20.0f, 20.0f);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_cal"),
                this.txtSetupWatcHumiCal.Text, "%", 372, 10f, Range2Str("-20.0~20.0", "%"), -20.0f, 20.0f);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_cal"),
                this.txtSetupWatchTemperCal.Text, "℃", 371, 10f, Range2Str("-20.0~20.0", "℃"), -20.0f, 20.0f);
        }

        /// <summary>
        /// Codes 0 and 1 match the two cases of UpdateUI's switch on 373; any other value shows as
        /// unknown there.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            SetupControllerListValue(this.Res2Str("control_sensor"),
                controller.recent_data[173], 373, true, items);
        }


        /// <summary>
        /// Fan proportion at 374 as a whole percent, with factor 1 and range 0~100.
        /// </summary>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("fan_rate"),
                this.txtSetupFanProportion.Text, "%", 374, 1f, Range2Str("0~100", "%"), 0.0f, 100.0f);
        }

        /// <summary>
        /// Damper delay follows the delay pattern, taking the unused flag from recent_data[175].
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(this.Res2Str("damper_delay"),
                this.txtSetupDamperDelay.Text, this.Res2Str("sec"), 375, 1.0f, Range2Str("1~250", Res2Str("sec")), 1.0f, 250.0f, true, 0.0f, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// Monitoring limits at 365–368 use factor 10 and the same ranges as the control limits.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_upper_limit"),
                this.txtSetupWatchTempUpperLimit.Text, "℃", 366, 10f, Range2Str("-50.0~100.0", "℃"), -50.0f, 100.0f);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_lower_limit"),
                this.txtSetupWatchTempLowerLimit.Text, "℃", 365, 10f, Range2Str("-50.0~100.0", "℃"), -50.0f, 100.0f);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_upper_limit"),
                this.txtSetupWatchHumidUpperLimit.Text, "%", 368, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_lower_limit"),
                this.txtSetupWatchHumidLowerLimit.Text, "%", 367, 10f, Range2Str("0.0~100.0", "%"), 0.0f, 100.0f);
        }

        /// <summary>
        /// The current value comes from recent_data[177], as for the other dampers. Init makes this
        /// button visible for only one protocol key.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("mix_damper"),
                string.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The offered codes depend on the dehumidification type at recent_data[66]. Type 1 offers
        /// steps 1–4 plus codes 5 and 6, type 2 offers steps 1–5 plus 6 and 7, and any other type
        /// offers only 0. This mirrors UpdateUI's decode of 376.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add(0, this.Res2Str("unused"));
            int dehumiType = controller.recent_data[66];

            if ( dehumiType == 1 )
            {
                items.Add(1, this.Res2Str("step1_3"));
                items.Add(2, this.Res2Str("step2_3"));
                items.Add(3, this.Res2Str("step3_3"));
                items.Add(4, this.Res2Str("step4_3"));
                items.Add(5, this.Res2Str("direct_prop"));
                items.Add(6, this.Res2Str("inverse_prop"));

            }
            else if ( dehumiType == 2 )
            {
                items.Add(1, this.Res2Str("step1_3"));
                items.Add(2, this.Res2Str("step2_3"));
                items.Add(3, this.Res2Str("step3_3"));
                items.Add(4, this.Res2Str("step4_3"));
                items.Add(5, this.Res2Str("step5_3"));
                items.Add(6, this.Res2Str("direct_prop"));
                items.Add(7, this.Res2Str("inverse_prop"));
            }

            SetupControllerListValue(this.Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
        }
        #endregion

        /// <summary>
        /// With no controller, an error box is shown and nothing is sent. Otherwise the current
        /// value of recent_data[44] (address 244) is passed, along with 1, to
        /// SetupChangePowerValue, which decides how the value changes.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(
                    Res2Str("control_invalid_controller"), 
                    Res2Str("error"), 
                    MessageBoxButton.OK,MessageBoxImage.Hand);
            }
            else
            {
                int value = controller.recent_data[44];
                SetupChangePowerValue(244, (ushort) value, 1);
            }
        }

        /// <summary>
        /// Seeds the dialog from recent_data: index 162 holds the master enable (address 362),
        /// 85–91 the day enables, 71–77 the start indexes and 78–84 the end indexes, Sunday to
        /// Saturday. Checkboxes are only ever set to true here, so a zero flag leaves the dialog's
        /// default state.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC dlg = new SetupWindows.ScheduleWndForHVAC();

            if (controller.recent_data[162] > 0)
                dlg.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                dlg.chkSundayUse.IsChecked = true;

            // The raw value is used directly as the combo box index, so the dialog's item list and
            // the controller's encoding must line up.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                dlg.chkMondayUse.IsChecked = true;

            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                dlg.chkTuesdayUse.IsChecked = true;

            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                dlg.chkWednsdayUse.IsChecked = true;

            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                dlg.chkThursdayUse.IsChecked = true;

            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                dlg.chkFridayUse.IsChecked = true;

            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                dlg.chkSaturdayUse.IsChecked = true;

            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is written unless the dialog returns true. Nothing is written either while
            // bit 0x01 of recent_data[44] is set; in that case a message is shown and the method
            // returns.
            if (dlg.ShowDialog().Value == true)
            {
                int powerStatus = controller.recent_data[44];
                bool bIsPowerOn = (powerStatus & 0x01) > 0 ? true : false;

                if (bIsPowerOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort usVal = 0;

                // The writes go in a fixed order, 22 calls in all, Sunday first in each group: the
                // master enable to 362, start indexes to 271–277, end indexes to 278–284 and day
                // enables to 285–291.
                SetValueForController(362, (double)(dlg.chkUseSchedule.IsChecked == true ? 1 : 0));

                usVal = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, (double)usVal);

                usVal = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, (double)usVal);

                usVal = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, (double)usVal);

                usVal = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, (double)usVal);

                usVal = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, (double)usVal);

                usVal = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, (double)usVal);

                usVal = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, (double)usVal);

                usVal = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, (double)usVal);

                usVal = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, (double)usVal);

                usVal = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, (double)usVal);

                usVal = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, (double)usVal);

                usVal = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, (double)usVal);

                usVal = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, (double)usVal);

                usVal = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, (double)usVal);

                usVal = (ushort)(dlg.chkSundayUse.IsChecked == true ? 1 : 0);
                SetValueForController(285, (double)usVal);

                usVal = (ushort)(dlg.chkMondayUse.IsChecked == true ? 1 : 0);
                SetValueForController(286, (double)usVal);

                usVal = (ushort)(dlg.chkTuesdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(287, (double)usVal);

                usVal = (ushort)(dlg.chkWednsdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(288, (double)usVal);

                usVal = (ushort)(dlg.chkThursdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(289, (double)usVal);

                usVal = (ushort)(dlg.chkFridayUse.IsChecked == true ? 1 : 0);
                SetValueForController(290, (double)usVal);

                usVal = (ushort)(dlg.chkSaturdayUse.IsChecked == true ? 1 : 0);
                // Only this last write passes the changed_schedule text, so that message is tied
                // to the end of the sequence.
                SetValueForController(291, (double)usVal, this.Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Blanks every text block that UpdateUI fills, turns each warning LED off by passing a
        /// zero byte with the same masks, and resets the running-state ani elements. bRemoteStop
        /// and bHaronStop are not cleared, so the timer keeps toggling a label whose flag is still
        /// set.
        /// </summary>
        public override void InitializeUI()
        {
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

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

            // A zero byte under any mask gives the not-set state, the same call UpdateUI makes
            // when a bit is clear.
            SetLEDForWarning(0x00, 0x01, this.imgWarnSupplyFan);
            SetLEDForWarning(0x00, 0x02, this.imgWarnReturnFan);
            SetLEDForWarning(0x00, 0x10, this.imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 0x20, this.imgWarnAI2Sensor);
            SetLEDForWarning(0x00, 0x40, this.imgWarnAI3Sensor);
            SetLEDForWarning(0x00, 0x80, this.imgWarnAI4Sensor);

            SetLEDForWarning(0x00, 0x01, this.imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x02, this.imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x04, this.imgWarnComp1);
            SetLEDForWarning(0x00, 0x08, this.imgWarnComp2);
            SetLEDForWarning(0x00, 0x10, this.imgWarnComp3);
            SetLEDForWarning(0x00, 0x20, this.imgWarnComp4);
            SetLEDForWarning(0x00, 0x40, this.imgWarnHeater);
            SetLEDForWarning(0x00, 0x80, this.imgWarnHumidifier);

            SetLEDForWarning(0x00, 0x01, this.imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x02, this.imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x00, 0x04, this.imgWarnLowWaterLevel);
            SetLEDForWarning(0x00, 0x08, this.imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x10, this.imgWarnHighTemper);
            SetLEDForWarning(0x00, 0x20, this.imgWarnLowHumi);
            SetLEDForWarning(0x00, 0x40, this.imgWarnHighHumi);
            SetLEDForWarning(0x00, 0x80, this.imgWarnWaterSupply);

            SetLEDForWarning(0x00, 0x01, this.imgWarnDifferentailPressure);
            SetLEDForWarning(0x00, 0x04, this.imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x00, 0x08, this.imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x00, 0x10, this.imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x00, 0x20, this.imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x00, 0x40, this.imgWarnMixedTemperSensor);
            SetLEDForWarning(0x00, 0x80, this.imgWarnMixedHumiSensor);


            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");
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

            // The same six hides as in Init. The AO name states and the step counts written to ani
            // are not reset here.
            UpdateAnimation(this.ani, "ShowEAFan", false);
            UpdateAnimation(this.ani, "ShowRAFan", false);
            UpdateAnimation(this.ani, "ShowOADamper", false);
            UpdateAnimation(this.ani, "ShowRADamper", false);
            UpdateAnimation(this.ani, "ShowEADamper", false);
            UpdateAnimation(this.ani, "ShowSADamper", false);

            // These are the running-state elements that UpdateUI sets per bit. SAFan and the
            // Humidifier states are not in this list, so they keep their last value.
            UpdateAnimation(this.ani, "Cooling1", false);
            UpdateAnimation(this.ani, "Cooling2", false);
            UpdateAnimation(this.ani, "Cooling3", false);
            UpdateAnimation(this.ani, "Cooling4", false);
            UpdateAnimation(this.ani, "Heating1", false);
            UpdateAnimation(this.ani, "Heating2", false);
            UpdateAnimation(this.ani, "Heating3", false);
            UpdateAnimation(this.ani, "Heating4", false);
            UpdateAnimation(this.ani, "Heating5", false);
            UpdateAnimation(this.ani, "Steam1", false);
            UpdateAnimation(this.ani, "Steam2", false);
        }
    }
}
