/*
 * Shows a controller's outputs, run state, warnings, settings and run hours from a raw byte
 * snapshot, and lets the user change its settings. UpdateUI reads register addresses through
 * CalAddress and drives LEDs, named animations, bordered state styles and text. It also sets the
 * two remote-stop flags, which the one-second timer turns into blinking labels. Click handlers
 * take the current value from controller.recent_data, where index n pairs with address 200 + n in
 * UpdateUI, and pass that address, a scale and limits to the base-class setup helpers.
 * InitializeUI blanks the displays.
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
    public partial class DV_TIC4M_V18 : BaseDetailView
    {
        /// <summary>
        /// Written only by UpdateUI and read only by the timer tick. While true, txtRemoteStop
        /// toggles every tick; while false, the label is forced hidden on the next tick.
        /// </summary>
        private bool bRemoteStop = false;
        private bool bRemoteStop2 = false;
        /// <summary>
        /// Runs for the view's lifetime and is driven by Loaded/Unloaded, so blinking follows the
        /// latest UpdateUI result within about one second.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Cached once in Init. If the resource is missing or is not a Style, this stays null and
        /// SetHVACStateCall assigns null, clearing the border's style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Matches SetHVACStateCall so it can be posted through Dispatcher.BeginInvoke with the
        /// border and state as arguments.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        public DV_TIC4M_V18()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller stored here is what the click handlers and power/defrost handlers read
        /// recent_data from. The name is shown in txtDetailController before Init runs.
        /// </summary>
        public DV_TIC4M_V18(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Styles are looked up once from this view's resources and reused for every state change.
        /// The flicker timer starts at construction and ticks while the view is loaded.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // A one-second interval gives a blink period of two seconds: one tick visible, one
            // tick hidden.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Start is called again on Loaded because Unloaded stops the timer. A view that is
            // removed and re-added would otherwise stop blinking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// The flags are read fresh on every tick, so no extra signalling is needed from UpdateUI.
        /// Example: bRemoteStop true toggles Visible→Hidden→Visible each second. Once it turns
        /// false, the label stays hidden.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
                txtRemoteStop.Visibility = txtRemoteStop.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
            else
                txtRemoteStop.Visibility = Visibility.Hidden;

            if (bRemoteStop2)
                txtRemoteStop2.Visibility = txtRemoteStop2.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
            else
                txtRemoteStop2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// UpdateUI calls this for four borders. Posting to the border's own dispatcher lets the
        /// style change happen on that element's thread even when UpdateUI runs elsewhere.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            // BeginInvoke is asynchronous, so the style is applied after the current dispatcher
            // work. Several updates for the same border apply in posting order.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            bd.Style = bHVACState ? hvacOnStyle : hvacOffStyle;
        }

        /// <summary>
        /// Registers hold tenths of a degree. Example: 253 → 25.3 → "25.3℃", and -35 → "-3.5℃".
        /// </summary>
        private static string TemperText(short value)
        {
            return string.Format("{0:F1}℃", value * 0.1);
        }

        /// <summary>
        /// Zero is the controller's "not used" value for these delay registers and is shown through
        /// the localized "unused" resource. Any other value is shown as a plain number with a unit
        /// suffix.
        /// </summary>
        private string SecondsOrUnused(ushort value)
        {
            return value == 0 ? Res2Str("unused") : string.Format("{0}초", value);
        }

        private string MinutesOrUnused(ushort value)
        {
            return value == 0 ? Res2Str("unused") : string.Format("{0}분", value);
        }

        /// <summary>
        /// Alarm registers use -501 as their off marker, one tenth below the -50.0℃ lower limit.
        /// Example: -501 shows as unused, while -500 shows "-50.0℃". The matching setup handlers
        /// send -501 for unused.
        /// </summary>
        private string AlarmTemperText(short value)
        {
            return value <= -501 ? Res2Str("unused") : TemperText(value);
        }

        /// <summary>
        /// The mask picks one input bit. Logic 0 means the input is active-low, and any other logic
        /// value means active-high. Example: inputs 0x02, mask 2 gives active = true. With logic 0
        /// the result is false; with logic 1 it is true.
        /// </summary>
        private static bool IsRemoteStop(byte inputs, int mask, short logic)
        {
            bool active = (inputs & mask) > 0;
            return logic == 0 ? !active : active;
        }

        /// <summary>
        /// Each display is refreshed from fixed register addresses in one pass. Addresses are
        /// resolved by CalAddress, which returns signed or unsigned 16-bit values or a byte
        /// position. For bit registers, data[pos + 1] carries flags 1..128 and data[pos] the
        /// following flags.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves every display and both remote-stop flags unchanged.
            if (data == null) return;
            if (data.Length == 0) return;

            short value;
            ushort uvalue;
            string s;
            int pos;

            // Input 1 / input 2 configured as remote stop (type 4); the logic register selects the active level
            int input1Type = CalAddress.mGetConverterAddrToInt16(data, 248);
            // Type code 4 is the "remote" entry in CreateInputTypeItems. For any other type the
            // flag is cleared, so the blinking label hides on the next tick.
            if (input1Type == 4)
            {
                short input1Logic = CalAddress.mGetConverterAddrToInt16(data, 250);
                // Both inputs share the input-state register 208. Input 1 uses bit 2 and input 2
                // uses bit 4 of its low flag byte.
                pos = CalAddress.mGetConverterAddressPos(208);
                bRemoteStop = IsRemoteStop(data[pos + 1], 2, input1Logic);
            }
            else
            {
                bRemoteStop = false;
            }

            int input2Type = CalAddress.mGetConverterAddrToInt16(data, 249);
            if (input2Type == 4)
            {
                short input2Logic = CalAddress.mGetConverterAddrToInt16(data, 251);
                pos = CalAddress.mGetConverterAddressPos(208);
                bRemoteStop2 = IsRemoteStop(data[pos + 1], 4, input2Logic);
            }
            else
            {
                bRemoteStop2 = false;
            }

            // Outputs
            pos = CalAddress.mGetConverterAddressPos(207);
            // Bits: 1 fan, 2 compressor, 4 heating, 8 defrosting. The same masks drive both the
            // LEDs and the animations below.
            byte outputs = data[pos + 1];
            SetLEDForSystem(outputs, 1, imgOutputFan);
            SetLEDForSystem(outputs, 2, imgOutputComp);
            SetLEDForSystem(outputs, 4, imgOutputHeating);
            SetLEDForSystem(outputs, 8, imgOutputDefrosting);

            // The defrost animation runs when either output 3 or output 4 is energized. Both
            // outputs can be relabelled by registers 246/247.
            UpdateAnimation(ani, "Defrost", (outputs & 4) > 0 || (outputs & 8) > 0);

            // One compressor bit drives four animation parts, so they always start and stop
            // together.
            bool compressorOn = (outputs & 2) > 0;
            UpdateAnimation(ani, "Compressor", compressorOn);
            UpdateAnimation(ani, "Condensor", compressorOn);
            UpdateAnimation(ani, "SolenoidValve", compressorOn);
            UpdateAnimation(ani, "Pipe", compressorOn);

            UpdateAnimation(ani, "Evaporator", (outputs & 1) > 0);

            // Address 209 holds the main temperature reading in tenths of a degree.
            value = CalAddress.mGetConverterAddrToInt16(data, 209);
            s = TemperText(value);
            UpdateTextBlock(txtKeyValue1, s);

            // Run state
            pos = CalAddress.mGetConverterAddressPos(224);
            // Bit 1 of the run-state word is power and bit 2 is forced defrost. The same word and
            // masks are sent back by imgPower_MouseUp and imgForcedDefrost_MouseUp.
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[pos + 1], 2);
            // Bits 64 and 128 of the low byte select cooling and fan. Bits 1 and 2 of the high
            // byte select defrost heater and heating. Each border gets the ON or OFF style through
            // the dispatcher.
            SetHVACState(bdCooing, (data[pos + 1] & 64) > 0);
            SetHVACState(bdFan, (data[pos + 1] & 128) > 0);
            SetHVACState(bdDefrostHeater, (data[pos] & 1) > 0);
            SetHVACState(bdHeating, (data[pos] & 2) > 0);

            // Warnings
            pos = CalAddress.mGetConverterAddressPos(225);
            // Register 225 has ten warning flags: eight in data[pos + 1] and two in data[pos].
            SetLEDForWarning(data[pos + 1], 1, imgWarnFan);
            SetLEDForWarning(data[pos + 1], 2, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 4, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 8, imgWarnDefrosting);
            SetLEDForWarning(data[pos + 1], 16, imgWarnIndoorTemperSensor);
            SetLEDForWarning(data[pos + 1], 32, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[pos + 1], 64, imgWarnTemporaryTemperSensor);
            SetLEDForWarning(data[pos + 1], 128, imgWarnHighTemperSensor);
            SetLEDForWarning(data[pos], 1, imgWarnLowTemperSensor);
            SetLEDForWarning(data[pos], 2, imgWarnBeConfined);

            // Settings
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 228));
            // Addresses 228–230 are in tenths of a degree; the setup handlers use scale 10 for
            // them.
            UpdateTextBlock(txtSetupTemper, s);
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 229));
            UpdateTextBlock(txtSetupCoolingDeviation, s);
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 230));
            UpdateTextBlock(txtSetupHeatingDeviation, s);

            // Addresses 231–237 are second counts, where 0 means unused.
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 231));
            UpdateTextBlock(txtSetupOutageRecovery, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 232));
            UpdateTextBlock(txtSetupStopDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 233));
            UpdateTextBlock(txtSetupCoolingDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 234));
            UpdateTextBlock(txtSetupHeatingDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 235));
            UpdateTextBlock(txtSetupCompDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 236));
            UpdateTextBlock(txtSetupCompAlarmDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 237));
            UpdateTextBlock(txtSetupHeaterAlarmDelay, s);

            // Addresses 238/239 use -501 as the unused marker, unlike the zero marker used by the
            // delay fields.
            s = AlarmTemperText(CalAddress.mGetConverterAddrToInt16(data, 238));
            UpdateTextBlock(txtSetupLowTemperAlarm, s);
            s = AlarmTemperText(CalAddress.mGetConverterAddrToInt16(data, 239));
            UpdateTextBlock(txtSetupHighTemperAlarm, s);

            // Codes 0–2 match the list offered by btnSetupDefrostType_Click. Any other value is
            // shown as "Unknown".
            value = CalAddress.mGetConverterAddrToInt16(data, 240);
            if (value == 0) s = "OFF";
            else if (value == 1) s = Res2Str("heater");
            else if (value == 2) s = Res2Str("natural");
            else s = "Unknown";
            UpdateTextBlock(txtSetupDefrostType, s);

            // Cycle and duration are shown as raw counts with a unit suffix. Unlike the delay
            // fields, zero is not treated as unused here.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 241);
            s = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtSetupDefrostCycle, s);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 242);
            s = string.Format("{0}분", uvalue);
            UpdateTextBlock(txtSetupDefrostTime, s);

            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 243));
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, s);
            s = SecondsOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 244));
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, s);
            s = MinutesOrUnused(CalAddress.mGetConverterAddrToUInt16(data, 245));
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, s);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 246);
            // The chosen label is written to both the output-3 LED caption and its setup field, so
            // the two always agree.
            string output3 = uvalue == 0 ? "난방" : Res2Str("defrost");
            UpdateTextBlock(txtOutputHeating, output3);
            UpdateTextBlock(txtSetupOutput3, output3);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 247);
            string output4 = uvalue == 0 ? "제상" : "알람";
            UpdateTextBlock(txtOutputDefrosting, output4);
            UpdateTextBlock(txtSetupOutput4, output4);

            // Codes 0–5 match CreateInputTypeItems. Address 248 is read again here as an unsigned
            // value, after the signed read used for the remote-stop check.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (uvalue == 0) s = Res2Str("fan");
            else if (uvalue == 1) s = Res2Str("comp");
            else if (uvalue == 2) s = Res2Str("heater");
            else if (uvalue == 3) s = Res2Str("defrost");
            else if (uvalue == 4) s = Res2Str("remote");
            else if (uvalue == 5) s = Res2Str("be_confined");
            UpdateTextBlock(txtSetupIutput1, s);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (uvalue == 0) s = Res2Str("fan");
            else if (uvalue == 1) s = Res2Str("comp");
            else if (uvalue == 2) s = Res2Str("heater");
            else if (uvalue == 3) s = Res2Str("defrost");
            else if (uvalue == 4) s = Res2Str("remote");
            else if (uvalue == 5) s = Res2Str("be_confined");
            UpdateTextBlock(txtSetupIutput2, s);

            // Code 0 is manual and code 1 is auto, in the same order as
            // btnSetupCompAlarmRecovery_Click.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (uvalue == 0) s = Res2Str("manual");
            else if (uvalue == 1) s = Res2Str("auto");
            UpdateTextBlock(txtSetupCompAlarmRecovery, s);

            // Sensor calibration and the temperature maximum and minimum are tenths of a degree.
            // Addresses 258/259 also bound the set-temperature dialog.
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 255));
            UpdateTextBlock(txtSetupSensorCal1, s);
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 258));
            UpdateTextBlock(txtSetupTemperMax, s);
            s = TemperText(CalAddress.mGetConverterAddrToInt16(data, 259));
            UpdateTextBlock(txtSetupTemperMin, s);

            // Code 0 or 1 matches the list in btnSetupFanType_Click. Any other value is shown as
            // "Unknown".
            value = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (value == 0) s = "항시";
            else if (value == 1) s = Res2Str("auto");
            else s = "Unknown";
            UpdateTextBlock(txtSetupFanType, s);

            // Accumulated run hours
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Addresses 261–264 are hour counters shown unscaled.
            UpdateTextBlock(txtFanAccumTime, string.Format("{0}시간", uvalue));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 262);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}시간", uvalue));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 263);
            UpdateTextBlock(txtHeaterAccumTime, string.Format("{0}시간", uvalue));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 264);
            UpdateTextBlock(txtReservedAccumTime, string.Format("{0}시간", uvalue));
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The allowed set-temperature range comes from the last-received minimum (address 259)
            // and maximum (address 258), both in tenths. Example: recent_data[59] = -200 and
            // recent_data[58] = 300 give the range -20.0~30.0℃.
            double min = controller.recent_data[59] * 0.1;
            double max = controller.recent_data[58] * 0.1;
            string range = string.Format("범위:{0:F1}~{1:F1}℃", min, max);
            // Scale 10 converts the entered degrees back to register tenths, the inverse of
            // TemperText. Example: 25.3 → 253.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 228, 10d, range, min, max);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The range 0.1–9.9 with scale 10 stores register values from 1 to 99.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 229, 10d, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 230, 10d, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments offer 0 as a single special value labelled unused, outside the
            // 1–250 range. The last argument tells the helper whether the current register already
            // holds that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 231, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 232, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses the plain parameter helper, so no unused option is offered here, although
            // UpdateUI still shows 0 as unused.
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 233, 1d, "범위:1~250초", 1d, 250d);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 234, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 235, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프알람지연", txtSetupCompAlarmDelay.Text, Res2Str("sec"), 236, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("히터알람지연", txtSetupHeaterAlarmDelay.Text, Res2Str("sec"), 237, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The special value -501 matches AlarmTemperText's marker. The current-value check
            // compares the raw register against -501 rather than the scaled value.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperAlarm.Text, "℃", 238, 10d, "범위:-50.0~50.0℃", -50d, 50d, true, -501d, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlarm.Text, "℃", 239, 10d, "범위:-50.0~50.0℃", -50d, 50d, true, -501d, Res2Str("unused"), controller.recent_data[39] == -501);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            // The current code is read from recent_data[40], which pairs with address 240. The
            // item codes are the values written to that address.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[40], 240, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Hours and minutes use scale 1, so the entered number is written unchanged.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 241, 1d, "범위:1~24시간", 1d, 24d);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 242, 1d, "범위:1~60분", 1d, 60d);
        }

        private void btnSetupDefrostAndAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAndAirBlowDelay.Text, Res2Str("sec"), 243, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        private void btnSetupDefrostAndCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAndCoolingDelay.Text, Res2Str("sec"), 244, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnSetupDefrostAndHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 후 고온경보", txtSetupDefrostAndHighTemperAlarm.Text, Res2Str("minute"), 245, 1d, "범위:1~60분", 1d, 60d, true, 0d, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "항시");
            items.Add(1, Res2Str("auto"));
            // Codes 0 and 1 are the values UpdateUI decodes from address 260.
            SetupControllerListValue("팬 방식", controller.recent_data[60], 260, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Sends the current run-state word together with mask 1 to the base helper, which
                // handles changing that bit. The null check must come first because recent_data is
                // read through controller.
                SetupChangePowerValue(224, (ushort)controller.recent_data[24], 1);
            }
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Same run-state word as power, but with mask 2, the forced-defrost bit that
                // UpdateUI reads into imgForcedDefrost.
                SetupChangeDefrostValue(224, (ushort)controller.recent_data[24], 2);
            }
        }

        /// <summary>
        /// Resets the displays to an empty state, with all LEDs off and text blank. It does not
        /// touch the remote-stop flags, so any blinking continues until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, 1, imgOutputFan);
            SetLEDForSystem(0, 2, imgOutputComp);
            SetLEDForSystem(0, 4, imgOutputHeating);
            SetLEDForSystem(0, 8, imgOutputDefrosting);

            UpdateTextBlock(txtKeyValue1, "");

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Mask 0 is used, so these warning LEDs get their off state through the system-LED
            // helper.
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
            // This overload takes the sender instead of a title and current text. The range text
            // is built from the localized "range" resource.
            ParameterSetupControllerValue(sender, "℃", 255, 10d, Res2Str("range") + ":-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10d, Res2Str("range") + ":-50.0~50.0℃", -50d, 50d);
        }

        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 259, 10d, Res2Str("range") + ":-50.0~50.0℃", -50d, 50d);
        }

        private void btnSetupCompAlarmRecovery_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            // recent_data[52] is the current value of address 252, and it preselects the
            // manual/auto choice.
            SetupControllerListValue(sender, controller.recent_data[52], 252, true, items);
        }

        private void btnSetupOutput3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("heating"));
            items.Add(1, Res2Str("defrost"));
            // The items use the localized heating/defrost resources. UpdateUI builds the same
            // label from a literal string for code 0.
            SetupControllerListValue(sender, controller.recent_data[46], 246, true, items);
        }

        private void btnSetupOutput4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("defrost"));
            items.Add(1, Res2Str("alarm"));
            SetupControllerListValue(sender, controller.recent_data[47], 247, true, items);
        }

        /// <summary>
        /// Defines the shared code-to-label table for both input-type registers. UpdateUI's
        /// if-chains for 248/249 must stay in step with it, and code 4 is what enables the
        /// remote-stop flags.
        /// </summary>
        private ListValueItems CreateInputTypeItems()
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("fan"));
            items.Add(1, Res2Str("comp"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("defrost"));
            items.Add(4, Res2Str("remote"));
            items.Add(5, Res2Str("be_confined"));
            return items;
        }

        private void btnSetupIutput1_Click(object sender, RoutedEventArgs e)
        {
            // Input 1 pairs recent_data[48] with address 248, and input 2 pairs recent_data[49]
            // with address 249.
            SetupControllerListValue(sender, controller.recent_data[48], 248, true, CreateInputTypeItems());
        }

        private void btnSetupIutput2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerListValue(sender, controller.recent_data[49], 249, true, CreateInputTypeItems());
        }
    }
}
