/*
 * Shows the live state and settings of one air-conditioning controller in a WPF detail view and
 * lets the user change those settings. UpdateUI takes a byte array of register data and reads
 * registers 200 to 283 through CalAddress. It turns each register into text, LED images, border
 * styles and named animations. It also stores the remote-stop flag, the halon flag and the
 * dehumidify mode, which other members read later. The click handlers open base-class setup
 * dialogs with a register address, a scale, a range and values from controller.recent_data, where
 * index n holds the cached value of register 200+n. InitializeUI blanks the display, and the
 * one-second timer tick blinks the two stop labels while their flags are set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Util;
using Common;
using System.Windows.Media.Animation;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConNSElectrodeXV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConNSElectrodeXV10 : BaseDetailView
    {
        /// <summary>
        /// Init sets this timer to a one-second interval and hooks tFlickerEmergency_Tick, which
        /// reads bRemoteStop and bHalon to decide whether txtRemoteStop and txtHaronStop blink.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerEmergency;
        /// <summary>
        /// UpdateUI sets this from register 276, where any nonzero value means true. The timer tick
        /// reads it, so the label reacts on the next tick and not at the moment the data arrives.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// Set from register 277 in the same way, where any nonzero value means true. It drives the
        /// blinking of txtHaronStop.
        /// </summary>
        bool bHalon = false;
        /// <summary>
        /// Init looks up these two border styles in the control's resources. SetAirConStateCall
        /// assigns one of the pair to each mode border. Because of the as-cast, a resource that is
        /// not a Style leaves the field null.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Used when no controller is supplied. controller then keeps whatever the base class gives
        /// it, which is why imgPower_MouseUp checks it for null before writing.
        /// </summary>
        public DV_AirConNSElectrodeXV10()
        {
            InitializeComponent();

            // Init must run after InitializeComponent, because it reads style resources that the
            // XAML load puts into this.Resources.
            Init();
        }

        public DV_AirConNSElectrodeXV10(Controller ctrl)
        {
            InitializeComponent();

            // controller is assigned before Init, and the click handlers later read
            // controller.recent_data through it.
            controller = ctrl;
            // Puts the controller's name into the header text block.
            UpdateTextBlock(txtDetailController, ctrl.Name);

            Init();
        }

        /// <summary>
        /// Shared setup for both constructors: it creates the blink timer, fetches the two mode
        /// styles and clears both stop flags. The flags start cleared, so the stop labels stay
        /// steady until UpdateUI reports a stop.
        /// </summary>
        private void Init()
        {
           
            tFlickerEmergency = new System.Windows.Threading.DispatcherTimer();
            // TimeSpan(0, 0, 1) is one second. A set flag therefore flips its label's visibility
            // once a second, giving a full on/off blink every two seconds.
            tFlickerEmergency.Interval = new TimeSpan(0, 0, 1);
            tFlickerEmergency.Tick += new EventHandler(tFlickerEmergency_Tick);

            // A missing key or a resource of another type leaves the field null because of the
            // as-cast.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;

            bRemoteStop = false;
            bHalon = false;

        }

        /// <summary>
        /// Runs the resize on the UI thread. It calls directly when the caller already owns the
        /// panel's dispatcher and otherwise queues the call with BeginInvoke, so a thread that
        /// receives data can call it without a cross-thread exception.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Height 45 shows the panel row, and 0 collapses it while the row stays in the grid.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);

        }
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Dehumidify mode chosen by register 275. UpdateUI sets it, and
        /// btnParamSetupDehumidStep_Click reads it to pick the step list to offer.
        /// </summary>
        private enum MODE
        {
            COOLING = 0,
            HEATING = 1,
        }

        /// <summary>
        /// Starts as COOLING and changes only when register 275 reads 1 or 2. For 0 or any other
        /// value the mode from the previous reading stays.
        /// </summary>
        private MODE bMode = MODE.COOLING;

        /// <summary>
        /// Always posts through BeginInvoke, even when called on the UI thread. The style change
        /// therefore happens after the current handler returns, in queue order with the other
        /// posted updates.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// true selects AirConOnStyle and false selects AirConOffStyle.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }


        /// <summary>
        /// While a stop flag is set, each tick flips its label between visible and hidden. When the
        /// flag is clear, the label is forced visible, so a label caught in the hidden phase
        /// reappears on the next tick after the flag drops.
        /// </summary>
        private void tFlickerEmergency_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    ShowControl(txtRemoteStop, false);
                else
                    ShowControl(txtRemoteStop, true);
            }
            else
                ShowControl(txtRemoteStop, true);

            // Same toggle for the halon label, driven by bHalon independently of the remote-stop
            // label.
            if (bHalon)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    ShowControl(txtHaronStop, false);
                else
                    ShowControl(txtHaronStop, true);
            }
            else
                ShowControl(txtHaronStop, true);

        }



        /// <summary>
        /// Decodes one register snapshot into the whole display. Null or empty data returns at once
        /// and leaves every control as it was. Each value is located by passing a register number
        /// to a CalAddress converter, and the fields that other members read (bMode, bRemoteStop,
        /// bHalon) are refreshed here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 int16value;
            UInt16 uint16value;
            string str;
            int iPos = 0;

            // Tenths encoding: a signed register value of 235 becomes 23.5℃ and -50 becomes -5.0℃.
            // The same ×0.1 scaling and one-decimal format applies below to every temperature,
            // humidity and current value read as Int16.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", int16value * 0.1));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", int16value * 0.1));

            // The four deviation registers 202 to 205 use the IgnoreHighBit converter and are
            // shown in tenths, so a raw 15 appears as 1.5℃ or 1.5%.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", uint16value * 0.1));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", uint16value * 0.1));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 204);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", uint16value * 0.1));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", uint16value * 0.1));

            // Delay registers 206 to 210 follow one rule that the alarm-time registers 216 to 223
            // repeat. A value of 0 shows the 'unused' text, and any other value is a count of
            // seconds; for example, 30 shows 30 followed by the 'sec' text.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtEnvSetupPowerCutReturn, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtEnvSetupStopDelay, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 208);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtEnvSetupCoolingDelay, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtEnvSetupHeatingDelay, str);

            
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 210);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtEnvSetupPumpDown, str);


            // A signed temperature in tenths for the dehumidify low-temperature stop.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 211);
            UpdateTextBlock(txtEnvSetupDehumiLowTemperStop, string.Format("{0:F1}℃", int16value * 0.1));


            // Calibration offsets 213 to 215 are signed, so a raw -12 shows as -1.2 in the unit of
            // each line.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 213);
            UpdateTextBlock(txtCalSetupTemp, string.Format("{0:F1}℃", int16value * 0.1));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtCalSetupHumi, string.Format("{0:F1}%", int16value * 0.1));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 215);
            // Current calibration uses the unit A with the same tenths scaling.
            UpdateTextBlock(txtCalSetupCurrent, string.Format("{0:F1}A", int16value * 0.1));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupHalon, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupRemote, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupAirblow, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 219);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupComp1, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 220);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupComp2, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 221);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupHeating, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 222);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupHumi, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 223);
            if (uint16value == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", uint16value, Res2Str("sec"));
            UpdateTextBlock(txtASSetupWaterLeak, str);


            // Register 224 is a bit field. Each bit of the byte at iPos+1 picks one contact type:
            // a set bit shows N.C and a clear bit shows N.O. For example, 0x05 gives Halon N.C,
            // Remote N.O and Airblower N.C, and the remaining five contacts N.O.
            iPos = CalAddress.mGetConverterAddressPos(224);
            UpdateTextBlock(txtCPHalon, (data[iPos + 1] & 0x1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, (data[iPos + 1] & 0x2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (data[iPos + 1] & 0x4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[iPos + 1] & 0x8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[iPos + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[iPos + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[iPos + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[iPos + 1] & 0x80) > 0 ? "N.C" : "N.O");

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
            // 0 selects the whole-system stop text, and every other value shows the air-blow stop
            // text.
            if (uint16value == 0) str = Res2Str("stop_whole_system");
            else str = Res2Str("air_blow_stop");
            UpdateTextBlock(txtEnvSetupAirblowAlarm, str);

            int16value = CalAddress.mGetConverterAddrToInt16(data, 226);
            UpdateTextBlock(txtParamSetupTempLowerLimit, string.Format("{0:F1}℃", int16value * 0.1));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 227);
            UpdateTextBlock(txtParamSetupTempUpperLimit, string.Format("{0:F1}℃", int16value * 0.1));


            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
            // Only 1 shows the 'electrode' text. Any other value, 0 included, shows the heat-type
            // text.
            if (uint16value == 1) str = Res2Str("electrode");
            else str = Res2Str("heat_type");
            UpdateTextBlock(txtParamSetupHumidType, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 229);
            // 1 and 2 print the number before the 'step' text, 3 shows 'proportion', and values
            // above 3 show the literal 'unknown'.
            if (uint16value == 0) str = Res2Str("unused");
            else if(uint16value >= 1 && uint16value < 3) str = string.Format("{0}{1}", uint16value, Res2Str("step"));
            else if (uint16value == 3) str = Res2Str("proportion");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupCoolingStep, str);

            // Register 275 sets both the dehumidify type text and how register 230 is read,
            // because the step range differs by mode. A value outside 0 to 2 updates neither text
            // block nor bMode.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (uint16value == 0)
            {
                // With the type unused, the dehumidify step text keeps whatever it showed before.
                str = Res2Str("unused");
                UpdateTextBlock(txtParamSetupDehumidType, str);
            }
            else if (uint16value == 1)
            {
                // Stored for the dehumidify-step button, which offers four choices in cooling
                // mode.
                bMode = MODE.COOLING;

                str = Res2Str("cooling");
                UpdateTextBlock(txtParamSetupDehumidType, str);

                // In cooling mode, 230 maps 1 and 2 to the separate step1 and step2 resource
                // strings instead of formatting a number.
                uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
                if (uint16value == 0) str = Res2Str("unused");
                else if (uint16value == 1) str = Res2Str("step1");
                else if (uint16value == 2) str = Res2Str("step2");
                else if (uint16value == 3) str = Res2Str("proportion");
                else str = "unknown";
                UpdateTextBlock(txtParamSetupDehumidStep, str);
            }
            else if (uint16value == 2)
            {
                // Heating mode allows five steps plus proportion, matching the seven-item list in
                // btnParamSetupDehumidStep_Click.
                bMode = MODE.HEATING;

                str = Res2Str("heating");
                UpdateTextBlock(txtParamSetupDehumidType, str);

                // Example: 230 = 4 shows 4 followed by the 'step' text, 6 shows 'proportion', and
                // 7 or more shows 'unknown'.
                uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
                if (uint16value == 0) str = Res2Str("unused");
                else if (uint16value > 0 && uint16value < 6) str = string.Format("{0}{1}", uint16value, Res2Str("step"));
                else if (uint16value == 6) str = Res2Str("proportion");
                else str = "unknown";
                UpdateTextBlock(txtParamSetupDehumidStep, str);
            }

            // The heating step uses the same 0 to 6 mapping as heating-mode dehumidify. The
            // humidify step in 232 below uses the 0 to 3 mapping of the cooling step.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
            if (uint16value == 0) str = Res2Str("unused");
            else if (uint16value > 0 && uint16value < 6) str = string.Format("{0}{1}", uint16value, Res2Str("step"));
            else if (uint16value == 6) str = Res2Str("proportion");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupHeatingStep, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            if (uint16value == 0) str = Res2Str("unused");
            else if (uint16value >= 1 && uint16value < 3) str = string.Format("{0}{1}", uint16value, Res2Str("step"));
            else if (uint16value == 3) str = Res2Str("proportion");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupHumidStep, str);

            // Switching method for cooling: 0 is sequential shift, 1 is integral shift and any
            // other value shows 'unknown'. Register 234 uses the same mapping for heating.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
            if (uint16value == 0) str = Res2Str("seq_shift");
            else if (uint16value == 1) str = Res2Str("integral_shift");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupCoolingSwitching, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 234);
            if (uint16value == 0) str = Res2Str("seq_shift");
            else if (uint16value == 1) str = Res2Str("integral_shift");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupHeatingSwitching, str);


            // Each analog output register from 235 to 237 names the proportional control that
            // drives it: 0 is cooling, 1 is heating and 2 is humidify. The setup dialogs offer the
            // same three values.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
            if (uint16value == 0) str = Res2Str("cooling_prop");
            else if (uint16value == 1) str = Res2Str("heating_prop");
            else if (uint16value == 2) str = Res2Str("humi_prop");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupAO1Prop, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
            if (uint16value == 0) str = Res2Str("cooling_prop");
            else if (uint16value == 1) str = Res2Str("heating_prop");
            else if (uint16value == 2) str = Res2Str("humi_prop");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupAO2Prop, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
            if (uint16value == 0) str = Res2Str("cooling_prop");
            else if (uint16value == 1) str = Res2Str("heating_prop");
            else if (uint16value == 2) str = Res2Str("humi_prop");
            else str = "unknown";
            UpdateTextBlock(txtParamSetupAO3Prop, str);

            // Accumulated hours use the plain UInt16 converter rather than the IgnoreHighBit one
            // and are shown unscaled with the 'hours' text. For example, 1200 shows 1200 followed
            // by 'hours'.
            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", uint16value, Res2Str("hours")));

            // Temperature alarm limits use -201 as the 'unused' marker. Scaled, it would read
            // -20.1℃, just under the -20.0 lower bound that the setup dialog allows, so the marker
            // cannot collide with a settable value. Humidity limits 248 and 250 use 0 as the
            // marker, and their dialogs start at 0.1.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 247);
            if (int16value == -201) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", int16value * 0.1);
            UpdateTextBlock(txtASSetupHighTemper, str);

            int16value = CalAddress.mGetConverterAddrToInt16(data, 248);
            if (int16value == 0) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", int16value * 0.1);
            UpdateTextBlock(txtASSetupHighHumid, str);

            int16value = CalAddress.mGetConverterAddrToInt16(data, 249);
            if (int16value == -201) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", int16value * 0.1);
            UpdateTextBlock(txtASSetupLowTemper, str);

            int16value = CalAddress.mGetConverterAddrToInt16(data, 250);
            if (int16value == 0) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", int16value * 0.1);
            UpdateTextBlock(txtASSetupLowHumid, str);

            // Only 1 shows the 'used' text, and every other value shows 'unused'.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 251);
            if (uint16value == 1) str = Res2Str("used");
            else str = Res2Str("unused");
            UpdateTextBlock(txtParamSetupCoolingHumid, str);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 252);
            if (uint16value == 0) str = Res2Str("seq_shift");
            else if (uint16value == 1) str = Res2Str("integral_shift");
            UpdateTextBlock(txtParamSetupHumidSwitching, str);

            // The same 0-means-unused seconds rule as the other delays, built by concatenation
            // instead of string.Format.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 253);
            if (uint16value == 0) str = Res2Str("unused");
            else str = uint16value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtEnvSetupHumiDelay, str);

            // Signed tenths for the dehumidify high-temperature stop, paired with register 211
            // above.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(txtEnvSetupDehumiStopHighTemper, string.Format("{0:F1}℃", int16value * 0.1));

            // Byte iPos+1 of register 255 works as follows: bit 0x1 drives the power button image,
            // and bits 0x2, 0x4, 0x8 and 0x10 switch the cooling, heating, humidify and dehumidify
            // borders between the on and off styles.
            iPos = CalAddress.mGetConverterAddressPos(255);
            SetImagePowerButton(imgPower, data[iPos + 1], 0x1);

            if ((data[iPos + 1] & (ushort)0x2) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);
            if ((data[iPos + 1] & (ushort)0x4) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            if ((data[iPos + 1] & (ushort)0x8) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);
            if ((data[iPos + 1] & (ushort)0x10) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

           // emergency
            iPos = CalAddress.mGetConverterAddressPos(256);
            // Register 256 holds ten emergency flags. Eight are in the byte at iPos+1, and the
            // low-humidity and high-humidity flags are bits 0x1 and 0x2 of the byte at iPos.
            SetLEDForWarning(data[iPos + 1], 0x1, imgWarnAirBlower);
            SetLEDForWarning(data[iPos + 1], 0x2, imgWarnComp1);
            SetLEDForWarning(data[iPos + 1], 0x4, imgWarnComp2);
            SetLEDForWarning(data[iPos + 1], 0x8, imgWarnTemperSensor);
            SetLEDForWarning(data[iPos + 1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[iPos + 1], 0x20, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[iPos + 1], 0x40, imgWarnLowTemper);
            SetLEDForWarning(data[iPos + 1], 0x80, imgWarnHighTemper);
            SetLEDForWarning(data[iPos + 0], 0x1, imgWarnLowHumid);
            SetLEDForWarning(data[iPos + 0], 0x2, imgWarnHighHumid);

          // warning
            iPos = CalAddress.mGetConverterAddressPos(257);
            // Register 257 holds eight warning flags, all in the byte at iPos+1.
            SetLEDForWarning(data[iPos + 1], 0x1, imgWarnHeater);
            SetLEDForWarning(data[iPos + 1], 0x02, imgWarnAmpereLack);
            SetLEDForWarning(data[iPos + 1], 0x04, imgWarnDrainCheck);
            SetLEDForWarning(data[iPos + 1], 0x08, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[iPos + 1], 0x10, imgWarnWaterSupplyP);
            SetLEDForWarning(data[iPos + 1], 0x20, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[iPos + 1], 0x40, imgWarnWaterSupplyE);
            SetLEDForWarning(data[iPos + 1], 0x80, imgWarnHumidError);


            //output
            iPos = CalAddress.mGetConverterAddressPos(265);
            // Register 265 is an output byte in which each bit lights one output LED. The
            // animation region below reads the same byte, so iPos must still point at 265 until
            // that region ends.
            SetLEDForSystem(data[iPos + 1], 0x1, imgOutputAirBlower);            
            SetLEDForSystem(data[iPos + 1], 0x2, imgOutputSol1);
            SetLEDForSystem(data[iPos + 1], 0x4, imgOutputComp1);
            SetLEDForSystem(data[iPos + 1], 0x8, imgOutputSol2);
            SetLEDForSystem(data[iPos + 1], 0x10, imgOutputComp2);
            SetLEDForSystem(data[iPos + 1], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[iPos + 1], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[iPos + 1], 0x80, imgOutputHeater3);
           

            #region [animation]
           
            // Bit 0x1, the air blower, starts or stops the blower, exhaust and intake animations
            // together.
            if ((data[iPos + 1] & (ushort)0x1) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);

            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }

            // The evaporator animates when any of bits 0x2, 0x4, 0x8 or 0x10 is set. Example: the
            // byte 0x05 sets the air blower and compressor 1. The evaporator, Cycle1Pipe and the
            // cycle 1 compressor, condenser and condenser fan then animate, while
            // Cycle1SolenoidValve and every cycle 2 part stay stopped.
            if (((data[iPos + 1] & (ushort)0x2) > 0) || ((data[iPos + 1] & (ushort)0x4) > 0) ||
                ((data[iPos + 1] & (ushort)0x8) > 0)|| ((data[iPos + 1] & (ushort)0x10) > 0))
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The cycle 1 pipe follows solenoid 1 (0x2) or compressor 1 (0x4). The cycle 2 pipe
            // below follows 0x8 or 0x10.
            if (((data[iPos + 1] & (ushort)0x2) > 0) || ((data[iPos + 1] & (ushort)0x4) > 0))
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if (((data[iPos + 1] & (ushort)0x8) > 0) || ((data[iPos + 1] & (ushort)0x10) > 0))
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // Each solenoid valve animation follows only its own output bit: 0x2 for cycle 1 and
            // 0x8 for cycle 2.
            if ((data[iPos + 1] & (ushort)0x2) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[iPos + 1] & (ushort)0x8) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // The compressor bit also drives the condenser and condenser-fan animations of the
            // same cycle.
            if ((data[iPos + 1] & (ushort)0x4) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }

            if ((data[iPos + 1] & (ushort)0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }

            // The heater animation combines heater bits 0x20, 0x40 and 0x80 of register 265 with
            // bits 0x01 and 0x02 of the byte at the position returned for register 266. That
            // position is fetched into iTempPos here because iPos still serves register 265.
            int iTempPos = CalAddress.mGetConverterAddressPos(266);
            if (((data[iPos + 1] & (ushort)0x20) > 0) || ((data[iPos + 1] & (ushort)0x40) > 0) || 
                ((data[iPos + 1] & (ushort)0x80) > 0) ||( (data[iTempPos] & (ushort)0x01) > 0) ||((data[iTempPos] & (ushort)0x02) > 0))
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            #endregion

            // From here iPos points at register 266, and the LEDs below read its byte at iPos+1:
            // heaters 4 and 5, humidifiers 1 and 2, water supply and drain.
            iPos = CalAddress.mGetConverterAddressPos(266);


            SetLEDForSystem(data[iPos + 1], 0x1, imgOutputHeater4);
            SetLEDForSystem(data[iPos + 1], 0x2, imgOutputHeater5);
            SetLEDForSystem(data[iPos + 1], 0x4, imgOutputHumid1);
            SetLEDForSystem(data[iPos + 1], 0x8, imgOutputHumid2);
            SetLEDForSystem(data[iPos + 1], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[iPos + 1], 0x20, imgOutputDrain);
            
            #region [animation]
            // The stream animation runs when either humidifier bit (0x4 or 0x8) of register 266 is
            // set.
            if (((data[iPos + 1] & (ushort)0x4) > 0) || ((data[iPos + 1] & (ushort)0x8) > 0))
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            #endregion

            // Present temperature, humidity and humidifier current are signed tenths. For example,
            // 245 shows 24.5℃ and 31 shows 3.1A.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 269);
            double nTemper = int16value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", nTemper));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 270);
            double nHumid = int16value * 0.1;
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", nHumid));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", int16value * 0.1));


            // Analog outputs are shown as whole percentages without scaling, so 75 shows 75%.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(txtAO1, string.Format("{0}%", uint16value));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            UpdateTextBlock(txtAO2, string.Format("{0}%", uint16value));

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            UpdateTextBlock(txtAO3, string.Format("{0}%", uint16value));

            // Any nonzero value sets the flag. The visible effect comes from the timer ticks, not
            // from this method.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            bRemoteStop = (uint16value > 0 ? true : false);

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);
            bHalon = (uint16value > 0 ? true : false );

            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 278);
            // The outage-recovery countdown in 278 takes precedence. The stop-delay countdown in
            // 279 is read only when 278 is 0, and when both are 0 the text is cleared. Example:
            // 278 = 0 and 279 = 12 show the stop-delay label, ' : 12' and the 'sec' text.
            if (uint16value > 0)
            {
                UpdateTextBlock(txtOPDelayTime, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), uint16value, Res2Str("sec")));
            }
            else
            {
                uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 279);
                if (uint16value > 0)
                {
                    UpdateTextBlock(txtOPDelayTime, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), uint16value, Res2Str("sec")));
                }
                else
                {
                    UpdateTextBlock(txtOPDelayTime, "");
                }
            }
           

            // Operation modes 0 to 4 map to the same five texts that btnSetupOPMode_Click offers.
            // Any other value leaves txtSetupOPMode as it was.
            uint16value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 280);
            if (uint16value == 0) UpdateTextBlock(txtSetupOPMode, Res2Str("isothermal_isohumidity"));
            else if (uint16value == 1) UpdateTextBlock(txtSetupOPMode, Res2Str("cooling_mode"));
            else if (uint16value == 2) UpdateTextBlock(txtSetupOPMode, Res2Str("heating_mode"));
            else if (uint16value == 3) UpdateTextBlock(txtSetupOPMode, Res2Str("dehumi_mode"));
            else if (uint16value == 4) UpdateTextBlock(txtSetupOPMode, Res2Str("air_blow_mode"));
            else str = "unknown";

            // The air-blow output uses the plain UInt16 converter and is shown as a whole
            // percentage.
            uint16value = CalAddress.mGetConverterAddrToUInt16(data, 281);
            UpdateTextBlock(txtSetupAirblowOut, string.Format("{0}%", uint16value));


            // Humidity limits 282 and 283 are tenths. Their cached values bound each other in the
            // limit setup handlers further down.
            int16value = CalAddress.mGetConverterAddrToInt16(data, 282);
            UpdateTextBlock(txtParamSetupHumiLowerLimit, string.Format("{0:F1}%", int16value * 0.1));

            int16value = CalAddress.mGetConverterAddrToInt16(data, 283);
            UpdateTextBlock(txtParamSetupHumiUpperLimit, string.Format("{0:F1}%", int16value * 0.1));

        }

        /// <summary>
        /// Opens the base-class value dialog for register 200 with bounds -20 to 80. The scale
        /// argument is 10 because UpdateUI shows this register in tenths. Handlers whose register
        /// is shown unscaled pass 1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
             // Register 201 uses tenths too, with bounds 0 to 99.9.
             SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10,Range2Str("0~99.9", "%"), 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviation handlers for 202 to 205 share a lower bound of 0.1, so zero is outside
            // every deviation range.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 202, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);            
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 203, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 204, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);

        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 205, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Builds the value/label list in the same order UpdateUI uses for register 280.
        /// recent_data[80] is the cached raw value of register 280, passed as the current choice.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("isothermal_isohumidity"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("dehumi_mode"));
            items.Add(4, Res2Str("air_blow_mode"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[80], 280, false, items);
        }

        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            // Scale 1 because UpdateUI shows register 281 as an unscaled percentage; the bounds
            // are 0 to 100.
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", 281, 1, Range2Str("0~100", "%"), 0.0, 100.0);
            
        }

        private void btnEnvSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Single-matched-value dialog with a range of 1 to 250 seconds. The trailing arguments
            // pair the value 0 with the 'unused' text and report whether recent_data[6], the
            // cached register 206, is currently 0. This is the same 0-means-unused rule UpdateUI
            // applies when showing the register.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtEnvSetupPowerCutReturn.Text, Res2Str("sec"), 206, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
            
        }

        private void btnEnvSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
              // Register 207 with its cached value at recent_data[7]. The delay handlers from 208
              // to 210 below follow the same register-minus-200 indexing.
              SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtEnvSetupStopDelay.Text, Res2Str("sec"), 207, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnEnvSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
              SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtEnvSetupCoolingDelay.Text, Res2Str("sec"), 208, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnEnvSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtEnvSetupHeatingDelay.Text, Res2Str("sec"), 209, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnEnvSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
             // The humidify delay is register 253, so its cached value is recent_data[53] rather
             // than an index next to the other delays.
             SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtEnvSetupHumiDelay.Text, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnEnvSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtEnvSetupPumpDown.Text, Res2Str("sec"), 210, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnEnvSetupDehumiStopLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Uses ParameterSetupControllerValue instead of SetupControllerValue, as the
            // calibration and limit handlers also do. Register 211 is in tenths, with a range of
            // -20.0 to 80.0.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_low_temp"), txtEnvSetupDehumiLowTemperStop.Text, "℃", 211, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnEnvSetupDehumiStopHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The high-temperature stop is register 254, with the same tenths scale and range as
            // the low-temperature stop.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_high_temp"), txtEnvSetupDehumiStopHighTemper.Text, "℃", 254, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnEnvSetupAirblowAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("air_blow_stop"));
            // recent_data[25] is the cached raw value of register 225. Values 0 and 1 match the
            // two texts UpdateUI shows.
            SetupControllerListValue(Res2Str("air_blow_alarm"), controller.recent_data[25], 225, true, items);
        }

        private void btnCalSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // The calibration dialogs for 213 to 215 allow -20.0 to 20.0 in tenths (scale 10).
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtCalSetupTemp.Text, "℃", 213, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnCalSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtCalSetupHumi.Text, "%", 214, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnCalSetupCurrent_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("current_cal"), txtCalSetupCurrent.Text, "A", 215, 10, Range2Str("-20.0~20.0", "A"), -20, 20);
        }

        private void btnASSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            // The alarm-time dialogs for 216 to 223 follow the same pattern: 1 to 250 seconds with
            // 0 meaning unused. Each reads recent_data at its register number minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtASSetupHalon.Text, Res2Str("sec"), 216, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"),controller.recent_data[16] == 0);
        }

        private void btnASSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtASSetupRemote.Text, Res2Str("sec"), 217, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnASSetupAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_sensing"), txtASSetupAirblow.Text, Res2Str("sec"), 218, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnASSetupComp1_Click(object sender, RoutedEventArgs e)
        {
             SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtASSetupComp1.Text, Res2Str("sec"), 219, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnASSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtASSetupComp2.Text, Res2Str("sec"), 220, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnASSetupHeating_Click(object sender, RoutedEventArgs e)
        {
             SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtASSetupHeating.Text, Res2Str("sec"), 221, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnASSetupHumi_Click(object sender, RoutedEventArgs e)
        {
             SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtASSetupHumi.Text, Res2Str("sec"), 222, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnASSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtASSetupWaterLeak.Text, Res2Str("sec"), 223, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnASSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Here the matched value is -201, the same marker UpdateUI shows as 'unused' for
            // registers 247 and 249. Scale 10 keeps entries in tenths within -20.0 to 80.0.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtASSetupHighTemper.Text, "℃", 247, 10, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0
               , true, -201, Res2Str("unused"), controller.recent_data[47] == -201);
        }
        private void btnASSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The low-temperature alarm is register 249, with its cached value in recent_data[49]
            // and the same -201 marker.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtASSetupLowTemper.Text,  "℃", 249, 10, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0
                , true, -201, Res2Str("unused"), controller.recent_data[49] == -201);
        }

        private void btnASSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use 0 as their marker, so their range starts at 0.1 and a stored 0
            // can only mean unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtASSetupHighHumid.Text, "%", 248, 10, Range2Str("0.1~99.9", "%"), 0.1, 99.9
                , true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnASSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtASSetupLowHumid.Text, "%", 250, 10, Range2Str("0.1~99.9", "%"), 0.1, 99.9
                , true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnParamSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            // The humidify type is display-only here: the button shows a message and writes
            // nothing to the controller.
            MessageBox.Show(Res2Str("cannot_change_setting"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Hand);                    
        }

        private void btnParamSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            // The options match UpdateUI's mapping for register 229: 0 is unused, 1 and 2 are
            // steps and 3 is proportion.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], 229, true, items);
        }

        private void btnParamSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));
            // Seven options, 0 to 6, for register 231, matching the heating-step text mapping in
            // UpdateUI.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[31], 231, true, items);
        }

        private void btnParamSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            // Register 232 offers the same four options as the cooling step.
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[32], 232, true, items);
        }

        private void btnParamSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // bMode comes from the last reading of register 275 by UpdateUI. Both branches write
            // register 230, but they offer four or seven choices. If no cooling or heating type
            // has been read yet, bMode keeps its COOLING default.
            if (bMode == MODE.COOLING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, items);
            }
            else if (bMode == MODE.HEATING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, items);
            }
        }

        private void btnParamSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            // Writing register 275 here changes the dehumidify step list only after the next
            // UpdateUI reads it back and updates bMode.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[75], 275, true, items);
        }

        private void btnParamSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            // Register 233 with two choices. The heating and humidify switching handlers below use
            // the same list for registers 234 and 252.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[33], 233, true, items);
        }

        private void btnParamSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[34], 234, true, items);
        }

        private void btnParamSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            // recent_data[52] is the cached raw value of register 252.
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[52], 252, true, items);

        }

        private void btnParamSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Register 251: 0 is unused and 1 is used, matching UpdateUI, which shows 'used' only
            // for 1.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[51], 251, true, items);
        }

        private void btnParamSetupAO1Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            // AO1 to AO3 share the list 0 cooling, 1 heating and 2 humidify, and each writes its
            // own register, 235, 236 or 237.
            SetupControllerListValue(Res2Str("ao1_prop"), controller.recent_data[35], 235, true, items);
        }

        private void btnParamSetupAO2Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            SetupControllerListValue(Res2Str("ao2_prop"), controller.recent_data[36], 236, true, items);
        }

        private void btnParamSetupAO3Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            SetupControllerListValue(Res2Str("ao3_prop"), controller.recent_data[37], 237, true, items);
        }

        private void btnParamSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit's maximum is the current upper limit. recent_data[27] is register
            // 227 in tenths, so a cached 300 gives the range text ending in -20.0~30.0℃ and an
            // upper bound of 30.
            string range = string.Format("{0}:-20.0~{1:F1}℃", Res2Str("range"), controller.recent_data[27] * 0.1);
            ParameterSetupControllerValue(Res2Str("temper_min"), txtParamSetupTempLowerLimit.Text, "℃", 226, 10, range, -20, controller.recent_data[27] * 0.1);
        }

        private void btnParamSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the lower limit: recent_data[26], register 226, sets the minimum, so a
            // lower limit of 150 gives 15.0~80.0℃.
            string range = string.Format("{0}:{1:F1}~80.0℃", Res2Str("range"), controller.recent_data[26] * 0.1);
            ParameterSetupControllerValue(Res2Str("temper_max"), txtParamSetupTempUpperLimit.Text, "℃", 227, 10, range, controller.recent_data[26] * 0.1, 80);

        }

        private void btnParamSetupHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits cross-reference the same way. recent_data[83], register 283, caps
            // the lower limit; for example, 800 gives 0.0~80.0%.
            string range = string.Format("{0}:0.0~{1:F1}%", Res2Str("range"), controller.recent_data[83] * 0.1);
            ParameterSetupControllerValue(Res2Str("humi_min"), txtParamSetupHumiLowerLimit.Text, "%", 282, 10, range, 0, controller.recent_data[83] * 0.1);
        }

        private void btnParamSetupHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[82], register 282, is the minimum for the upper limit, and 99.9 is the
            // fixed maximum.
            string range = string.Format("{0}:{1:F1}~99.9%", Res2Str("range"), controller.recent_data[82] * 0.1);
            ParameterSetupControllerValue(Res2Str("humi_max"), txtParamSetupHumiUpperLimit.Text, "%", 283, 10, range, controller.recent_data[82] * 0.1, 99.9);
        }

        /// <summary>
        /// Toggles power through register 255 and bit 0x1, passing the cached recent_data[55] as
        /// the current register value. A view built without a controller has nothing to write to,
        /// so it only shows an error.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                 MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(255, (ushort)controller.recent_data[55], 0x1);           
        }

        /// <summary>
        /// Returns the view to a no-data state: animations stopped, mode borders set to the off
        /// style, LEDs given a zero byte and a zero mask, and every text block emptied. The next
        /// UpdateUI call fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // These go through BeginInvoke, so the borders change after InitializeUI returns, in
            // queue order with other posted updates.
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");


            // With data 0 and mask 0, no bit tests as set. The warning LEDs below are reset
            // through SetLEDForSystem as well.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnHumidError);
            

            // Clears the counters, analog outputs and contact types so that values from a previous
            // connection do not remain on screen.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");

            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPAirblower, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWL, "");

            // The setup, environment, calibration, alarm and parameter texts are cleared in the
            // same groups that UpdateUI fills.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            
            UpdateTextBlock(txtSetupOPMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");

            UpdateTextBlock(txtEnvSetupPowerCutReturn, "");
            UpdateTextBlock(txtEnvSetupStopDelay, "");
            UpdateTextBlock(txtEnvSetupCoolingDelay, "");
            UpdateTextBlock(txtEnvSetupHeatingDelay, "");
            UpdateTextBlock(txtEnvSetupHumiDelay, "");
            UpdateTextBlock(txtEnvSetupPumpDown, "");
            UpdateTextBlock(txtEnvSetupDehumiLowTemperStop, "");
            UpdateTextBlock(txtEnvSetupDehumiStopHighTemper, "");
            UpdateTextBlock(txtEnvSetupAirblowAlarm, "");

            
            UpdateTextBlock(txtCalSetupTemp, "");
            UpdateTextBlock(txtCalSetupHumi, "");
            UpdateTextBlock(txtCalSetupCurrent, "");

            UpdateTextBlock(txtASSetupHalon, "");
            UpdateTextBlock(txtASSetupRemote, "");
            UpdateTextBlock(txtASSetupAirblow, "");
            UpdateTextBlock(txtASSetupComp1, "");
            UpdateTextBlock(txtASSetupComp2, "");
            UpdateTextBlock(txtASSetupHeating, "");
            UpdateTextBlock(txtASSetupHumi, "");
            UpdateTextBlock(txtASSetupWaterLeak, "");
            UpdateTextBlock(txtASSetupHighTemper, "");
            UpdateTextBlock(txtASSetupLowTemper, "");
            UpdateTextBlock(txtASSetupHighHumid, "");
            UpdateTextBlock(txtASSetupLowHumid, "");

            UpdateTextBlock(txtParamSetupHumidType, "");
            UpdateTextBlock(txtParamSetupCoolingStep, "");
            UpdateTextBlock(txtParamSetupHeatingStep, "");
            UpdateTextBlock(txtParamSetupHumidStep, "");
            UpdateTextBlock(txtParamSetupDehumidStep, "");
            UpdateTextBlock(txtParamSetupDehumidType, "");
            UpdateTextBlock(txtParamSetupCoolingSwitching, "");
            UpdateTextBlock(txtParamSetupHeatingSwitching, "");
            UpdateTextBlock(txtParamSetupHumidSwitching, "");
            UpdateTextBlock(txtParamSetupCoolingHumid, "");
            UpdateTextBlock(txtParamSetupAO1Prop, "");
            UpdateTextBlock(txtParamSetupAO2Prop, "");
            UpdateTextBlock(txtParamSetupAO3Prop, "");

            UpdateTextBlock(txtParamSetupTempLowerLimit, "");
            UpdateTextBlock(txtParamSetupTempUpperLimit, "");
            UpdateTextBlock(txtParamSetupHumiLowerLimit, "");
            UpdateTextBlock(txtParamSetupHumiUpperLimit, "");

            // Zero byte and zero mask, as with the LEDs above, so the power image takes its unset
            // state.
            SetImagePowerButton(imgPower, 0, 0);

        }
    }
}
