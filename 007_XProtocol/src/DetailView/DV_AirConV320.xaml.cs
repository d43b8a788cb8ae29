/*
 * Shows one air-conditioning controller as a WPF detail view and lets the user change its
 * settings. UpdateUI takes the controller's register block as bytes and reads setpoints, counters
 * and sensor values through the CalAddress helpers, scaling most of them by 0.1. It also turns bit
 * flags into the power, mode, warning and output indicators and into named animations. Each setup
 * button opens a dialog through a base-class helper, passing the register number, a scale factor
 * and limits, and reads the current raw value from controller.recent_data at the register number
 * minus 200. InitializeUI blanks every display, and two one-second timers blink the remote-stop
 * and Haron-stop texts while their flags are set.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Common;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_AirConV320 : BaseDetailView
    {
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Signature used to queue SetAirConStateCall on a border's dispatcher.
        /// </summary>
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Toggles txtRemoteStop each second while bit 0x4 of the first byte of register 236 is
        /// set; UpdateUI is the only place that starts or stops it.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop = null;
        /// <summary>
        /// Same blink for txtHaronStop, driven by bit 0x8 of that byte.
        /// </summary>
        private DispatcherTimer tFlickerHaronStop = null;
        /// <summary>
        /// Read from the view's resources with 'as', so each is null if its key is missing or does
        /// not hold a Style.
        /// </summary>
        private Style AirConOnStyle = null;
        private Style AirConOffStyle = null;

        /// <summary>
        /// Builds the view without a controller, so the controller name header is not filled in.
        /// </summary>
        public DV_AirConV320()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init so the click handlers can read its recent_data, and
        /// its name goes into the header text.
        /// </summary>
        public DV_AirConV320(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        /// <summary>
        /// Both constructors call this after InitializeComponent so the styles can be found in
        /// Resources. Each timer is created stopped, as a DispatcherTimer is until enabled, and is
        /// stopped on Unloaded so no tick touches a view that has been removed.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new System.TimeSpan(0,0,1); // 1 seconds
            tFlickerRemoteStop.Tick += new System.EventHandler(tFlickerRemoteStop_Tick);
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new System.TimeSpan(0, 0, 1); // 1 seconds
            tFlickerHaronStop.Tick += new System.EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            // From another thread the change is queued with BeginInvoke, so the caller does not
            // wait for it.
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Sets the humidifier-current row to 45 when shown and to 0 when hidden; UpdateUI shows it
        /// only when register 215 reads 1, the electrode type.
        /// </summary>
        void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(0);
        }

        /// <summary>
        /// Registers are named by number, 200 and up, and CalAddress finds their place in data.
        /// Only null and empty arrays are rejected, so data must reach every position read here, or
        /// the direct indexing below throws.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // temper holds signed readings and value holds unsigned ones; s is reused for every
            // text choice.
            short temper = 0;
            ushort value = 0;
            string s;

            // Signed and scaled by 0.1: a raw 235 shows as 23.5℃, and a raw -45 as -4.5℃.
            temper = CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", temper * 0.1));
            temper = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", temper * 0.1));
            // Plain second counts are shown unscaled, followed by the localized unit.
            value = CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", value, Res2Str("sec")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value, Res2Str("sec")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 204);
            UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", value, Res2Str("sec")));
            // Correction offsets come through the sbyte helper but use the same 0.1 scale, so a
            // result of -12 shows as -1.2℃.
            sbyte diff = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 206);
            UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", diff*0.1));
            diff = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", diff * 0.1));
            diff = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
            UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", diff * 0.1));
            value = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Codes 0 to 4 pick a voltage label; any other code shows the fixed text 'unknown',
            // which does not go through Res2Str.
            switch (value)
            {
                case 0: s = "220V"; break;
                case 1: s = "380V"; break;
                case 2: s = "440V"; break;
                case 3: s = "460V"; break;
                case 4: s = "480V"; break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupVoltage, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 210);
            UpdateTextBlock(txtSetupCapacity, string.Format("{0}㎏/h", value));
            value = CalAddress.mGetConverterAddrToUInt16(data, 211);
            UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", value, Res2Str("count")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Zero means the delay is off, so it shows as 'unused' instead of '0' seconds.
            // Registers 213 and 214 follow the same rule, which matches the SingleMatchedValue
            // dialogs below.
            if (value == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (value == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (value == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Humidifier type; its raw code also decides whether the current row is shown.
            switch (value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1: s = Res2Str("electrode"); break;
                case 2: s = Res2Str("heat_type"); break;
                case 3: s = Res2Str("proportion"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidType, s);

            // This must run before value is overwritten at 216. The humidifier-current row appears
            // only for code 1.
            ShowHumidCurrentInCurValuesPanel(value == 1);

            value = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Codes 1 and 2 show as the number followed by the 'step' text, so 2 shows as '2' plus
            // the localized word; 3 means proportional control.
            switch (value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1:
                case 2: s = string.Format("{0}{1}", value, Res2Str("step")); break;
                case 3: s = Res2Str("proportion"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingStep, s);

            value = CalAddress.mGetConverterAddrToUInt16(data, 217);
            switch (value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1:
                case 2: s = string.Format("{0}{1}", value, Res2Str("step")); break;
                case 3: s = Res2Str("proportion"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupDehumidStep, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Heating has five step codes, so proportional control moves to code 6 here.
            switch (value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: s = string.Format("{0}{1}", value, Res2Str("step")); break;
                case 6: s = Res2Str("proportion"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHeatingStep, s);
            value = CalAddress.mGetConverterAddrToUInt16(data, 219);
            switch (value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1:
                case 2: s = string.Format("{0}{1}", value, Res2Str("step")); break;
                case 3: s = Res2Str("proportion"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidStep, s);

            // Deviation bands are signed and scaled by 0.1, like the setpoints.
            temper = CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", temper * 0.1));
            temper = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", temper * 0.1));
            temper = CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", temper * 0.1));
            temper = CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", temper * 0.1));

            // Running-hour counters, unscaled; they come back as ushort, so the largest value
            // shown is 65535.
            value = CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 231);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));
            value = CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", value, Res2Str("hours")));

            temper = CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", temper * 0.1));
            value = CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Contact type of the Haron input: 0 shows as N.O and 1 as N.C.
            switch (value)
            {
                case 0: s = "N.O"; break;
                case 1: s = "N.C"; break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHaron, s);

            // power
            int address = CalAddress.mGetConverterAddressPos(236);
            // Register 236 is read as two bytes. The byte after the returned position holds the
            // power state, handed whole to SetImagePowerButton, and the cooling, heating, humidify
            // and dehumidify bits 0x4 to 0x20. The byte at the position holds the remote-stop bit
            // (0x4) and the Haron-stop bit (0x8).
            SetImagePowerButton(imgPower, data[address+1], 1);
            if((data[address+1]&0x4) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);
            if ((data[address + 1] & 0x8) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);
            if ((data[address + 1] & 0x10) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);
            if ((data[address + 1] & 0x20) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);
            // While the flag stays set, the timer is enabled only if it is not already running, so
            // repeated updates leave the blink alone. Clearing the flag stops the timer and hides
            // the text, so it cannot stay visible halfway through a blink.
            if ((data[address] & 0x4) > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }
            // Same pattern for the Haron-stop flag at bit 0x8.
            if ((data[address] & 0x8) > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // warning
            address = CalAddress.mGetConverterAddressPos(237) + 1;
            // Register 237 warnings come from its second byte, bits 0x1 to 0x40, one LED each; bit
            // 0x80 is not read.
            SetLEDForWarning(data[address], 0x1, imgWarnHeater);
            SetLEDForWarning(data[address], 0x2, imgWarnCurrentSensor);
            SetLEDForWarning(data[address], 0x4, imgWarnDrainCheck);
            SetLEDForWarning(data[address], 0x8, imgWarnOverCurrent);
            SetLEDForWarning(data[address], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[address], 0x20, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[address], 0x40, imgWarnWaterShortage);
            address = CalAddress.mGetConverterAddressPos(238);
            // For register 238, address is kept without the +1 so the first byte can also be read
            // for the high-temperature bit below.
            SetLEDForWarning(data[address+1], 0x1, imgWarnAirBlower);
            SetLEDForWarning(data[address+1], 0x2, imgWarnComp1);
            SetLEDForWarning(data[address+1], 0x4, imgWarnComp2);
            SetLEDForWarning(data[address+1], 0x8, imgWarnTemperSensor);
            SetLEDForWarning(data[address+1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[address+1], 0x20, imgWarnHumidifier);
            SetLEDForWarning(data[address+1], 0x40, imgWarnWaterLeak);
            // The high-temperature warning is the only one read from the first byte of 238, at bit
            // 0x2.
            SetLEDForWarning(data[address], 0x2, imgWarnHighTemper);

            // Proportional outputs are shown as raw percentages, with no scaling.
            value = CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtCoolingProp, string.Format("{0}%", value));
            value = CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtHeatingProp, string.Format("{0}%", value));
            value = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHumiProp, string.Format("{0}%", value));
            value = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtDehumiProp, string.Format("{0}%", value));
            // Humidifier current in steps of 0.1 A; its row is visible only for the electrode
            // type.
            temper = CalAddress.mGetConverterAddrToInt16(data, 246);
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", temper * 0.1));
            
            // Output register 254, second byte: bits 0x1 to 0x80 map in order to blower, solenoid
            // 1, compressor 1, solenoid 2, compressor 2 and heaters 1 to 3.
            address = CalAddress.mGetConverterAddressPos(254) + 1;
            SetLEDForSystem(data[address], 0x1, imgOutputAirBlower);
            SetLEDForSystem(data[address], 0x2, imgOutputSol1);
            SetLEDForSystem(data[address], 0x4, imgOutputComp1);
            SetLEDForSystem(data[address], 0x8, imgOutputSol2);
            SetLEDForSystem(data[address], 0x10, imgOutputComp2);
            SetLEDForSystem(data[address], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[address], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[address], 0x80, imgOutputHeater3);
            // The blower bit drives the three air-flow animations together.
            if ((data[address] & 0x1) > 0)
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
            // The evaporator runs when any of bits 0x2 to 0x10 is set, meaning either solenoid or
            // either compressor.
            if ((data[address] & 0x2) > 0 || (data[address] & 0x4) > 0 || (data[address] & 0x8) > 0 || (data[address] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // Each cycle's pipe runs when that cycle's solenoid or compressor is on: bits 0x2 and
            // 0x4 for cycle 1, and 0x8 and 0x10 for cycle 2.
            if ((data[address] & 0x2) > 0 || (data[address] & 0x4) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[address] & 0x8) > 0 || (data[address] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            if ((data[address] & 0x2) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[address] & 0x8) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // A compressor bit also drives that cycle's condenser and fan. With a value of 0x24
            // (compressor 1 and heater 1), Evaporator, Cycle1Pipe, the Cycle1 compressor group and
            // Heater turn on, but Cycle1SolenoidValve does not.
            if ((data[address] & 0x4) > 0)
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
            if ((data[address] & 0x10) > 0)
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

            // Register 255, second byte: heaters 4 and 5, humidifiers 1 and 2, water supply, drain
            // and alarm. It gets its own variable because the heater check below needs both bytes.
            int address2 = CalAddress.mGetConverterAddressPos(255) + 1;
            SetLEDForSystem(data[address2], 0x1, imgOutputHeater4);
            SetLEDForSystem(data[address2], 0x2, imgOutputHeater5);
            SetLEDForSystem(data[address2], 0x4, imgOutputHumid1);
            SetLEDForSystem(data[address2], 0x8, imgOutputHumid2);
            SetLEDForSystem(data[address2], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[address2], 0x20, imgOutputDrain);
            SetLEDForSystem(data[address2], 0x40, imgOutputAlarm);
            // Stream runs when either humidifier output is on.
            if ((data[address2] & 0x4) > 0 || (data[address2] & 0x8) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            // The heater animation combines heaters 1 to 3 from register 254 with heaters 4 and 5
            // from 255, so address must still point at the 254 byte here.
            if ((data[address] & 0x20) > 0 || (data[address] & 0x40) > 0 || (data[address] & 0x80) > 0 || 
                (data[address2] & 0x1) > 0 || (data[address2] & 0x2) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // Measured temperature and humidity, scaled by 0.1 like the setpoints.
            temper = CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temper * 0.1));
            temper = CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", temper * 0.1));

            // Only codes 0 and 1 have labels; any other code shows 'unknown'.
            value = CalAddress.mGetConverterAddrToUInt16(data, 262);
            switch(value)
            {
                case 0: s = Res2Str("unused"); break;
                case 1: s = Res2Str("used"); break;
                default: s = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingHumid, s);
            temper = CalAddress.mGetConverterAddrToInt16(data, 263);
            // Zero means unused. Any other value is a temperature scaled by 0.1, so a raw 25 shows
            // as 2.5℃.
            if(temper == 0)
                s = Res2Str("unused");
            else
                s = string.Format("{0:F1}℃", temper * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, s);
        }

        /// <summary>
        /// Without a controller the click only shows an error. Otherwise it passes register 236 and
        /// its last raw value from recent_data[36] to the base helper, with the same 1 used when
        /// the power image is drawn.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Setpoint dialog for register 200. The factor 10 pairs with the 0.1 display scale of the
        /// same register, and -40 and 70 are passed as the limits.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~70.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, range, -40, 70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, range, 0.1, 99.9);
        }

        /// <summary>
        /// Plain second counts use factor 1, with limits 1 and 255.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1, range, 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1, range, 1, 255);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~250", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1, range, 0, 250);
        }

        /// <summary>
        /// Correction offsets use factor 10 with limits of -9.9 and 9.9, matching their 0.1 display
        /// scale.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 206, 10 ,range, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 207, 10, range, -9.9, 9.9);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 208, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// List dialog for register 209. Its codes and labels mirror the voltage switch in
        /// UpdateUI, and the current raw code comes from recent_data[9].
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");
            SetupControllerListValue(Res2Str("set_volt"), (ushort)controller.recent_data[9], 209, true, items);
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("2~45", "㎏/h");
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "㎏/h", 210, 1, range, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("7~15", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1, range, 7, 15);
        }

        /// <summary>
        /// Zero is offered as a separate 'unused' choice next to the 1 to 250 range. The last
        /// argument tells the helper whether the stored raw value is 0, which matches how UpdateUI
        /// shows these delays.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1, range, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[12]==0);
        }
        
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1, range, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[13]==0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1, range, 1, 250, 
                true, 0, Res2Str("unused"), controller.recent_data[14]==0);
        }

        /// <summary>
        /// Codes 0 to 3 match the humidifier-type switch in UpdateUI; once new data arrives, code 1
        /// opens the humidifier-current row.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humidifier_type"), (ushort)controller.recent_data[15], 215, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), (ushort)controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), (ushort)controller.recent_data[17], 217, true, items);
        }

        /// <summary>
        /// The heating list has seven codes, 0 to 6, as in UpdateUI.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), (ushort)controller.recent_data[18], 218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), (ushort)controller.recent_data[19], 219, true, items);
        }

        /// <summary>
        /// Deviation bands use factor 10, to match their 0.1 display scale.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~20.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10, range, 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10, range, 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10, range, 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10, range, 1, 20);
        }

        /// <summary>
        /// High-temperature alarm for register 234, with factor 10 and limits -45 and 99.9.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-45.0~99.9", "℃");
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 234, 10, range, -45, 99.9);
        }

        /// <summary>
        /// Haron contact list, 0 for N.O and 1 for N.C, with the current code from recent_data[35].
        /// </summary>
        private void btnSetupHaron_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "N.O");
            items.Add(1, "N.C");
            SetupControllerListValue(Res2Str("halon_cp"), (ushort)controller.recent_data[35], 235, true, items);
        }

        /// <summary>
        /// Register 262 switches between unused and used; recent_data[62] supplies the current
        /// code.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), (ushort)controller.recent_data[62], 262, true, items);
        }

        /// <summary>
        /// As in the delay dialogs, zero is the separate 'unused' choice; other values use factor
        /// 10.
        /// </summary>
        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~10.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_high_temper"), txtSetupDehumidTemper.Text, "℃", 263, 10, range, 0.1, 10,
                true, 0, Res2Str("unused"), controller.recent_data[63]==0);
        }

        /// <summary>
        /// The style change is always queued with BeginInvoke, even on the UI thread, so it happens
        /// after the dispatcher's current work rather than at once.
        /// </summary>
        void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }
        /// <summary>
        /// Applies the cached on or off style to the given mode border.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        //
        // internal functions
        //
        private void tFlickerRemoteStop_Tick(object sender, System.EventArgs e)
        {
            // Each tick flips the remote-stop text, so it shows for one second and hides for the
            // next.
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, System.EventArgs e)
        {
            // Blinks the Haron-stop text the same way.
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Puts the view back in its no-data state: animations stopped, mode borders off, texts
        /// empty, LEDs dark and the power image reset. The blink timers and the humidifier-current
        /// row are left as they are until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Called with zero value and zero mask, so no output bit is set for the helper to
            // light.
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
            SetLEDForSystem(0, 0, imgOutputAlarm);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            // setup informations
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupHaron, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupDehumidTemper, "");

            // Warning LEDs are reset through SetLEDForSystem rather than SetLEDForWarning, with
            // the same zero arguments.
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnCurrentSensor);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverCurrent);
            SetLEDForSystem(0, 0, imgWarnWaterSupply);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterShortage);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);
            SetLEDForSystem(0, 0, imgWarnHighTemper);

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtDehumiProp, "");
            // A zero state and a zero flag reset the power button image.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
