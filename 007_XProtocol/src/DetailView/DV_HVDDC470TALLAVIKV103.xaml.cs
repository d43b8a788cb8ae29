/*
 * Shows one controller's state in a WPF view and sends setup values to it. Init takes the model
 * from the XAML resources, starts a timer that blinks the stop indicator, and sets every named
 * animation to off. Each call to UpdateUI passes the raw bytes to the model and then turns
 * animations on or off from its output flags. The setup handlers read the current raw value from
 * controller.recent_data and pass it, with an address, limits and labels, to helpers in the base
 * class. The schedule handler fills a dialog from the model and writes every schedule register
 * back, but only while the unit is stopped.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVDDC470TALLAVIKV103 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources in Init rather than created here. UpdateUI, the schedule
        /// and dehumidify handlers and InitializeUI all read it, so Init must run before any of
        /// them.
        /// </summary>
        DV_HVDDC470TALLAVIKV103Model model;

        /// <summary>
        /// Blinks stkStop. It is created in Init and then follows the view's Loaded and Unloaded
        /// events.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        // Initialize Components
        public DV_HVDDC470TALLAVIKV103()
        {
            // Builds the view without assigning controller. Of the handlers that use controller,
            // only btnPower_Click checks it for null first.
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Builds the view for a given controller. controller is set before Init, and
        /// ControllerName is set after it.
        /// </summary>
        public DV_HVDDC470TALLAVIKV103(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();

            // This must come after Init, because model stays null until Init fetches it from the
            // resources.
            this.model.ControllerName = ctrl.Name;
        }

        // Initialize Details
        private void Init()
        {
            // The as cast gives null if the resource is missing or of another type, and every
            // later use of model would then throw.
            model = this.Resources["model"] as DV_HVDDC470TALLAVIKV103Model;
            // A one-second timer that runs while the view is loaded and toggles the stop
            // indicator, so the indicator blinks with a two-second period.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new System.TimeSpan(0, 0, 1);
            // Runs at once, even before the view is loaded. The Loaded handler starts it again
            // after any stop from Unloaded, so the blinking resumes when the view comes back.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            // While unloaded the timer stops ticking, but both lambdas stay attached for the next
            // load.
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Blower
            UpdateAnimation(ani, "AirBlower", false);
            // Every animation starts off, so the picture shows idle equipment until the first
            // UpdateUI. The same names appear here, in UpdateUI and in InitializeUI, so a new
            // animation must be added in all three places.
            UpdateAnimation(ani, "AirExhaust", false);

            UpdateAnimation(ani, "AirIntake", false);
            UpdateAnimation(ani, "Evaporator", false);
            UpdateAnimation(ani, "Cycle1Pipe", false);
            UpdateAnimation(ani, "Cycle2Pipe", false);
            UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            UpdateAnimation(ani, "Cycle1Compressor", false);
            UpdateAnimation(ani, "Cycle1Condensor", false);
            UpdateAnimation(ani, "Cycle1CondFan", false);
            UpdateAnimation(ani, "Cycle2Compressor", false);
            UpdateAnimation(ani, "Cycle2Condensor", false);
            UpdateAnimation(ani, "Cycle2CondFan", false);
            UpdateAnimation(ani, "Stream", false);
            UpdateAnimation(ani, "Heater", false);
        }

        /// <summary>
        /// Each tick flips stkStop between Visible and Hidden. Hidden keeps its layout space, so
        /// nearby elements don't move. Any other state, such as Collapsed, becomes Visible on the
        /// next tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, System.EventArgs e)
        {
            if (this.stkStop.Visibility == Visibility.Visible)
                this.stkStop.Visibility = Visibility.Hidden;
            else
                this.stkStop.Visibility = Visibility.Visible;
        }

        // Updating Details
        public override void UpdateUI(byte[] data)
        {
            // The model decodes the bytes first. Every Output_ flag read below comes from this
            // call, so it must stay first.
            model.Update(data);

            // Animations
            // Blower
            UpdateAnimation(ani, "AirBlower", model.Output_SF);
            UpdateAnimation(ani, "AirExhaust", model.Output_SF);

            UpdateAnimation(ani, "AirIntake", model.Output_RF);
            // Animates when any of the two valves or two compressors is on. For example,
            // Output_Comp2 alone is enough.
            UpdateAnimation(ani, "Evaporator", model.Output_SV1 || model.Output_SV2 || model.Output_Comp1 || model.Output_Comp2);
            // Each cycle's pipe follows only its own valve or compressor, so the two cycles
            // animate independently.
            UpdateAnimation(ani, "Cycle1Pipe", model.Output_SV1 || model.Output_Comp1);
            UpdateAnimation(ani, "Cycle2Pipe", model.Output_SV2 || model.Output_Comp2);
            UpdateAnimation(ani, "Cycle1SolenoidValve", model.Output_SV1);
            UpdateAnimation(ani, "Cycle2SolenoidValve", model.Output_SV2);
            UpdateAnimation(ani, "Cycle1Compressor", model.Output_Comp1);
            // The condenser and condenser fan of a cycle follow that cycle's compressor flag
            // alone, not its valve.
            UpdateAnimation(ani, "Cycle1Condensor", model.Output_Comp1);
            UpdateAnimation(ani, "Cycle1CondFan", model.Output_Comp1);
            UpdateAnimation(ani, "Cycle2Compressor", model.Output_Comp2);
            UpdateAnimation(ani, "Cycle2Condensor", model.Output_Comp2);
            UpdateAnimation(ani, "Cycle2CondFan", model.Output_Comp2);
            // The stream follows Output_HH1 only.
            UpdateAnimation(ani, "Stream", model.Output_HH1);
            // The heater animates when any one of the five RH outputs is on.
            UpdateAnimation(ani, "Heater", model.Output_RH1 || model.Output_RH2 || model.Output_RH3 || model.Output_RH4 || model.Output_RH5);
        }

        #region Event Handlers
        // Setup Handlers
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range label text and the numeric limits are separate arguments, so a change to
            // one must be repeated in the other. The scale here is 10.0, and the min limit is
            // written as the int -20.
            SetupControllerValue(sender, "℃", CeAddr._259_SetupTemper, 10.0, Range2Str("-20.0~80.0", "℃"), -20, 80.0);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint: 0..100 % with the same 10.0 scale as the temperature setpoint.
            SetupControllerValue(sender, "%", CeAddr._260_SetupHumid, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation handlers share limits of 0.1..9.9 and a scale of 10.0. They
            // differ only in unit and address.
            SetupControllerValue(sender, "℃", CeAddr._261_SetupCoolingStartTemperDev, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", CeAddr._262_SetupHeatingStartTemperDev, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._263_SetupHumidifyStartHumidDev, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._264_SetupDehumiStartHumidDev, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper setpoints use a scale of 1.0 and a whole-number range of 0..100. Each button
            // writes its own address: EA goes to _347 and RA to _346.
            SetupControllerValue(sender, "%", CeAddr._345_SetupOADamper, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._347_SetupEADamper, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._346_SetupRADamper, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._348_SetupSADamper, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // For second-based timers, the matched value 0.0 is labelled "unused", and the last
            // argument tells whether the raw slot currently equals 0. Each literal recent_data
            // index in this file is the number in its CeAddr name less 200, such as 48 with _248
            // and 173 with _373. Keep that pairing when adding a setting.
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._248_SetupPowerReturnDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._249_SetupStopDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._250_SetupCoolingApplyDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[50] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._251_SetupHeatingApplyDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._252_SetupHumidifyApplyDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._253_SetupPumpDown, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same matched-value pattern, but with a scale of 10.0 and 0.1..30.0 ℃. The unused
            // check still compares raw slot 58 with 0.
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                CeAddr._258_SetupDeHumidStopTemp, 10.0,
                Range2Str("0.1~30.0", "℃"), 0.1, 30.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Keys are the raw values the controller stores, and labels are what the list shows.
            // The current raw value from slot 65 is passed with the address _265.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("direct_prop"));
            item.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[65], CeAddr._265_SetupCoolingStepTodo, true, item);
        }
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // The heating list adds step5, so direct_prop and inverse_prop sit at 6 and 7 here,
            // not at 5 and 6 as in the cooling list.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("step5"));
            item.Add(6, Res2Str("direct_prop"));
            item.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67], CeAddr._267_SetupHeatingStepTodo, true, item);
        }
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidify list has a single step entry, so its proportional entries sit at 2 and
            // 3.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step"));
            item.Add(2, Res2Str("direct_prop"));
            item.Add(3, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], CeAddr._268_SetupHumidifyTodo, true, item);
        }
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            // The three alternation handlers build the same two-entry list (0 and 1). They differ
            // only in slot (139, 140, 141) and address.
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[139], CeAddr._339_SetupCoolingAlternation, true, item);
        }
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[140], CeAddr._340_SetupHeatingAlternation, true, item);
        }
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], CeAddr._341_SetupHumidifyAlternation, true, item);
        }
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            // The dehumidify option is read from slot 66 and written to _266, with unused, cooling
            // or heating as 0, 1 and 2.
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("cooling"));
            item.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], CeAddr._266_SetupDehumidTodoOption, true, item);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[69], CeAddr._269_SetupCoolingHumid, true, item);
        }
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            // DO18 output choice: raw 0 or 1, current value from slot 137.
            item.Add(0, Res2Str("wl"));
            item.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, controller.recent_data[137], CeAddr._337_SetupDO18Output, true, item);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm sensing timers reuse the 1..250 second pattern, with raw 0 shown as "unused".
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._294_SetupSFAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._295_SetupRFAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);
        }
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._296_SetupCompAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);
        }
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._300_SetupHeatingAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);
        }
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._301_SetupHumidifyAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);
        }
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._302_SetupLeakAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._303_SetupDPAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._306_SetupHalonAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._307_SetupRemoteAlarmSensingTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm with a scale of 10.0 and -20.0..90.0 ℃. The matched value is -201,
            // and the current check compares raw slot 55 with that same number -201.
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                CeAddr._255_SetupLowTempAlarmSensingTimer, 10.0,
                Range2Str("-20.0~90.0", "℃"), -20.0, 90.0,
                true, -201.0, Res2Str("unused"), controller.recent_data[55] == -201);
        }
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                CeAddr._254_SetupHighTempAlarmSensingTimer, 10.0,
                Range2Str("-20.0~90.0", "℃"), -20.0, 90.0,
                true, -201.0, Res2Str("unused"), controller.recent_data[54] == -201);
        }
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the "unused" match, compared raw against slot 57; the high
            // alarm below uses slot 56.
            SetupControllerValue_SingleMatchedValue(
                sender, "%",
                CeAddr._257_SetupLowHumidAlarmSensingTimer, 10.0,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                true, -1.0, Res2Str("unused"), controller.recent_data[57] == -1);
        }
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, "%",
                CeAddr._256_SetupHighHumidAlarmSensingTimer, 10.0,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                true, -1.0, Res2Str("unused"), controller.recent_data[56] == -1);
        }
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limits go through ParameterSetupControllerValue, which takes unit, address, scale,
            // label and limits in the same order as SetupControllerValue.
            ParameterSetupControllerValue(sender, "℃", CeAddr._334_SetupTemperHighLimit, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", CeAddr._333_SetupTemperLowLimit, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._336_SetupHumidHighLimit, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._335_SetupHumidLowLimit, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // The outdoor sensor and the AI3 and AI4 inputs are plain unused/used switches, at
            // slots 153, 151 and 152 respectively.
            SetupControllerListValue(sender, controller.recent_data[153], CeAddr._353_SetupOutdoorSensor, true, item);
        }
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], CeAddr._351_SetupAI3Input, true, item);
        }
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], CeAddr._352_SetupAI4Input, true, item);
        }


        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Eleven entries, 0..10. The first five labels are translated through Res2Str and the
            // rest are fixed text. All four AO handlers build this same list, so an edit must be
            // repeated in each.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("humidify"));
            item.Add(3, Res2Str("temper"));
            item.Add(4, Res2Str("humi"));
            item.Add(5, "OA");
            item.Add(6, "EA");
            item.Add(7, "RA");
            item.Add(8, "SA");
            item.Add(9, "Fan");
            item.Add(10, "Mix");

            SetupControllerListValue(sender, controller.recent_data[125], CeAddr._325_SetupAO1Output, true, item);
        }
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("humidify"));
            item.Add(3, Res2Str("temper"));
            item.Add(4, Res2Str("humi"));
            item.Add(5, "OA");
            item.Add(6, "EA");
            item.Add(7, "RA");
            item.Add(8, "SA");
            item.Add(9, "Fan");
            item.Add(10, "Mix");

            SetupControllerListValue(sender, controller.recent_data[126], CeAddr._326_SetupAO2Output, true, item);
        }
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("humidify"));
            item.Add(3, Res2Str("temper"));
            item.Add(4, Res2Str("humi"));
            item.Add(5, "OA");
            item.Add(6, "EA");
            item.Add(7, "RA");
            item.Add(8, "SA");
            item.Add(9, "Fan");
            item.Add(10, "Mix");

            SetupControllerListValue(sender, controller.recent_data[127], CeAddr._327_SetupAO3Output, true, item);
        }
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("humidify"));
            item.Add(3, Res2Str("temper"));
            item.Add(4, Res2Str("humi"));
            item.Add(5, "OA");
            item.Add(6, "EA");
            item.Add(7, "RA");
            item.Add(8, "SA");
            item.Add(9, "Fan");
            item.Add(10, "Mix");

            SetupControllerListValue(sender, controller.recent_data[128], CeAddr._328_SetupAO4Output, true, item);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections are whole percent (scale 1.0) within -20..20.
            ParameterSetupControllerValue(sender, "%", CeAddr._329_SetupAO1Correction, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._330_SetupAO2Correction, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._331_SetupAO3Correction, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._332_SetupAO4Correction, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Temperature and humidity corrections use a scale of 10.0 and -20.0..20.0. The two
            // watch corrections below use the same limits.
            ParameterSetupControllerValue(sender, "℃", CeAddr._312_SetupTemperCorrection, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._313_SetupHumidCorrection, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._372_SetupWatchHumidCorrection, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", CeAddr._371_SetupWatchTemperCorrection, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Two fixed, untranslated labels for raw 0 and 1, with the current value from slot
            // 173.
            ListValueItems item = new ListValueItems();
            item.Add(0, "STH-CR5N");
            item.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[173], CeAddr._373_SetupSensor, true, item);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion, like the mix damper below, uses SetupControllerValue with a scale of
            // 1.0 and 0..100 %.
            SetupControllerValue(sender, "%", CeAddr._374_SetupFanProportion, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Slot 175 pairs with _375 under the same less-200 rule.
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._375_SetupDamperDelay, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);
        }
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", CeAddr._366_SetupWatchTemperHighLimit, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", CeAddr._365_SetupWatchTemperLowLimit, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._368_SetupWatchHumidHighLimit, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", CeAddr._367_SetupWatchHumidLowLimit, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", CeAddr._377_SetupMixDamper, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            // OA temperature command is 0.0..100.0 ℃. The deviation handler below shares 0.1..9.9
            // with the other deviations.
            SetupControllerValue(sender, "℃", CeAddr._378_SetupOATempCommand, 10.0, Range2Str("0.0~100.0", "℃"), 0.0, 100.0);
        }
        private void btnSetupOATempDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", CeAddr._379_SetupOATempDeviation, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupOAEnterMinTemp_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound comes live from the slot indexed by _181_OAEnterApplyTemp, read as
            // tenths. For example, raw 250 gives the label "-20~25" and a max of 25.0, so this
            // limit depends on the latest data received.
            int enter_max = controller.recent_data[(int)CeAddr._181_OAEnterApplyTemp];
            ParameterSetupControllerValue(
                sender,
                "℃",
                CeAddr._380_OAEnterMinTemper,
                10.0,
                Range2Str($"-20~{enter_max * 0.1}", "℃"), -20.0, enter_max * 0.1);
        }
        private void btnSetupOAEnterMaxTemp_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound comes from the slot indexed by _180_OAEnterStopTemp. For example,
            // raw -50 gives the label "-5~100" and a min of -5.0.
            int enter_min = controller.recent_data[(int)CeAddr._180_OAEnterStopTemp];
            ParameterSetupControllerValue(
                sender,
                "℃",
                CeAddr._381_OAEnterMaxTemper,
                10.0,
                Range2Str($"{enter_min * 0.1}~100", "℃"), enter_min * 0.1, 100.0);
        }

        private void btnSetupFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Slot 182 pairs with _382. Raw 0 counts as "unused".
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                CeAddr._382_SetupFanDelayTimer, 1.0,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true, 0.0, Res2Str("unused"), controller.recent_data[182] == 0);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            // Which list is built depends on the decoded dehumidify type. COOLING gives four steps
            // with proportionals at 5 and 6, HEATING adds a fifth step, and any other type leaves
            // only "unused" at 0.
            if (model.OS_EN_DehumiType == DV_HVDDC470TALLAVIKV103Model.DEHUMI_TYPE.COOLING)
            {
                item.Add(1, Res2Str("step1_3"));
                item.Add(2, Res2Str("step2_3"));
                item.Add(3, Res2Str("step3_3"));
                item.Add(4, Res2Str("step4_3"));
                item.Add(5, Res2Str("direct_prop"));
                item.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == DV_HVDDC470TALLAVIKV103Model.DEHUMI_TYPE.HEATING)
            {
                item.Add(1, Res2Str("step1_3"));
                item.Add(2, Res2Str("step2_3"));
                item.Add(3, Res2Str("step3_3"));
                item.Add(4, Res2Str("step4_3"));
                item.Add(5, Res2Str("step5_3"));
                item.Add(6, Res2Str("direct_prop"));
                item.Add(7, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(sender, controller.recent_data[176], CeAddr._376_SetupDehumidTodoStep, true, item);
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // When the view was built without a controller, this shows an error and sends nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the raw power word, read from the slot indexed by _44_Power, together with 1
            // to the base helper, which decides what to write.
            SetupChangePowerValue(CeAddr._244_SetupPower, (ushort)controller.recent_data[(int)CeAddr._44_Power], (ushort)1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Checkboxes are only set when a model flag is true, so other days keep the new
            // dialog's initial state. Combo indices come straight from the model.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            if (model.Schedule_Use == true)
                wnd.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday == true)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.Schedule_Use_Monday == true)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if (model.Schedule_Use_Tuesday == true)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.Schedule_Use_Wednesday == true)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.Schedule_Use_Thursday == true)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.Schedule_Use_Friday == true)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.Schedule_Use_Saturday == true)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // Nothing is written unless the dialog returns true, so cancelling leaves the
            // controller unchanged.
            if (wnd.ShowDialog() == true)
            {
                int power = controller.recent_data[(int)CeAddr._44_Power];
                // Bit 0 of the power word means running. For example, power 3 has bit 0 set, so
                // the handler warns and writes nothing; power 2 has it clear, so the writes go
                // ahead.
                bool status = (power & 1) > 0;
                if (status == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                // Save Settings
                ushort value = 0;
                // Write order is activation, the seven start times, the seven end times, then the
                // seven on/off flags. Each combo's SelectedIndex is stored directly, so the item
                // order of the combos is the encoding.
                SetValueForController(CeAddr._362_SetupScheduleActivation, (double)(wnd.chkUseSchedule.IsChecked == true ? 1 : 0));
                value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(CeAddr._271_SetupSundayStart, value);
                value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(CeAddr._272_SetupMondayStart, value);
                value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(CeAddr._273_SetupTuesdayStart, value);
                value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(CeAddr._274_SetupWednesdayStart, value);
                value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(CeAddr._275_SetupThursdayStart, value);
                value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(CeAddr._276_SetupFridayStart, value);
                value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(CeAddr._277_SetupSaturdayStart, value);

                value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(CeAddr._278_SetupSundayEnd, value);
                value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(CeAddr._279_SetupMondayEnd, value);
                value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(CeAddr._280_SetupTuesdayEnd, value);
                value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(CeAddr._281_SetupWednesdayEnd, value);
                value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(CeAddr._282_SetupThursdayEnd, value);
                value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(CeAddr._283_SetupFridayEnd, value);
                value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(CeAddr._284_SetupSaturdayEnd, value);

                value = (ushort)(wnd.chkSundayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._285_SetupSundayOnOff, value);
                value = (ushort)(wnd.chkMondayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._286_SetupMondayOnOff, value);
                value = (ushort)(wnd.chkTuesdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._287_SetupTuesdayOnOff, value);
                value = (ushort)(wnd.chkWednsdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._288_SetupWednesdayOnOff, value);
                value = (ushort)(wnd.chkThursdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._289_SetupThursdayOnOff, value);
                value = (ushort)(wnd.chkFridayUse.IsChecked == true ? 1 : 0);
                SetValueForController(CeAddr._290_SetupFridayOnOff, value);
                value = (ushort)(wnd.chkSaturdayUse.IsChecked == true ? 1 : 0);
                // Only this last write passes the "changed_schedule" message, so it closes the
                // batch. Moving another write after it changes which write carries the message.
                SetValueForController(CeAddr._291_SetupSaturdayOnOff, value, Res2Str("changed_schedule"));
            }
        }
        #endregion


        #region Override method for the initialization by Controller Object

        public override void InitializeUI()
        {
            // The model is reset before the animations, leaving the view as after construction,
            // with every animation off until the next UpdateUI. The blink timer is not touched.
            model.Init();

            // Animations
            // Blower
            UpdateAnimation(ani, "AirBlower", false);
            UpdateAnimation(ani, "AirExhaust", false);

            UpdateAnimation(ani, "AirIntake", false);
            UpdateAnimation(ani, "Evaporator", false);
            UpdateAnimation(ani, "Cycle1Pipe", false);
            UpdateAnimation(ani, "Cycle2Pipe", false);
            UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            UpdateAnimation(ani, "Cycle1Compressor", false);
            UpdateAnimation(ani, "Cycle1Condensor", false);
            UpdateAnimation(ani, "Cycle1CondFan", false);
            UpdateAnimation(ani, "Cycle2Compressor", false);
            UpdateAnimation(ani, "Cycle2Condensor", false);
            UpdateAnimation(ani, "Cycle2CondFan", false);
            UpdateAnimation(ani, "Stream", false);
            UpdateAnimation(ani, "Heater", false);
        }

        #endregion
    }
}
