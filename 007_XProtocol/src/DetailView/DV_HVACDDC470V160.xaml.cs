/*
 * Shows the live state of one HVAC controller and lets the user change its settings. UpdateUI
 * passes each received byte array to the model declared in the XAML, then sends the model's analog
 * percentages, step counts and stage outputs to named animations on ani. InitializeUI resets the
 * model and switches those animations off. Each setup button handler gives a base-class helper a
 * fixed write address, a unit, a factor and a range. Most also pass the current value, read from
 * controller.recent_data at an index exactly 200 below that address. The schedule dialog is filled
 * from the model and, once accepted while bit 0 of word 44 is clear, is written back as twenty-two
 * separate values, while a dispatcher timer flashes the STOP banner for as long as the view is
 * loaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACDDC470V160.xaml
    /// </summary>
    public partial class DV_HVACDDC470V160 : BaseDetailView
    {
        /// <summary>
        /// Object bound to the XAML and fetched from its resources in Init. UpdateUI, InitializeUI,
        /// the schedule handler and the dehumidification step handler all read it, so it has to be
        /// set before any of them runs.
        /// </summary>
        DV_HVACDDC470V160Model model;
        /// <summary>
        /// Flashes stkStop. It is created and started in Init, started again on Loaded and stopped
        /// on Unloaded.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        #region constructors
        /// <summary>
        /// Builds the view without a controller: controller is not assigned here and ControllerName
        /// is left unset.
        /// </summary>
        public DV_HVACDDC470V160()
        {
            // InitializeComponent loads the XAML, including the resource that Init looks up, so it
            // has to run before Init.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for one controller. The controller's name is shown through the model.
        /// </summary>
        public DV_HVACDDC470V160(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();

            // This can only come after Init, because model stays null until Init fetches it from
            // the resources.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// 초기화한다.
        /// </summary>
        void Init()
        {
            // The as cast gives null instead of throwing when the resource is missing or of
            // another type, so such a problem only shows up at the first later use of model.
            model = this.Resources["model"] as DV_HVACDDC470V160Model;

            // A one-second timer toggles the STOP banner's visibility to make it flash. It is
            // started here and runs while the view is loaded.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded restarts the timer after an earlier Unloaded has stopped it, so showing the
            // view again resumes the flashing.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // 시작할때는 Off상태...
            UpdateAnimation(ani, "ShowEAFan", false);
            // The constructor passes false to these six Show* animations, and InitializeUI repeats
            // exactly the same six calls, so a change here should be mirrored there.
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Each tick swaps Visible and Hidden, so with the one-second interval the banner shows for
        /// one second and hides for the next. Hidden keeps its layout space, so nearby elements do
        /// not shift. Any other state, such as Collapsed, turns into Visible on the next tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }
        #endregion


        /// <summary>
        /// Called with each raw data block. The model parses the block first, and only then are its
        /// derived values pushed to the animations, so every UpdateAnimation call below sees this
        /// block's values and not the previous one's.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // The four analog outputs are shown as percent text; for example, an AO1 of 45 becomes
            // the string 45%.
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            // Step counts are sent as their plain ToString text, with no unit added.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString()); 
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString()); 
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());
            
            // Humidifier는 따로 처리.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // An OS_HumiStep equal to the localized unused text passes false only to
                // Humidifier2; Humidifier1 keeps whatever state it had before.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // Any text that contains the localized step word is appended whole to Humidifier
                // to form the animation name, so the resulting name depends entirely on that
                // localized text. The exact unused test runs first, so the unused text never
                // reaches this branch.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Direct and inverse proportional modes both switch on the single Humidifier1
                // animation. A text that matches none of the four tests leaves the humidifier
                // animations unchanged.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }

            // The supply fan and the stage outputs are passed straight from the model with no
            // conversion.
            UpdateAnimation(ani, "SAFan", model.Output_SF);

            // Compressor outputs drive Cooling1 to 4, RH outputs drive Heating1 to 5 and HH
            // outputs drive Steam1 and 2. InitializeUI clears these same eleven names.
            UpdateAnimation(ani, "Cooling1", model.Output_Comp1);
            UpdateAnimation(ani, "Cooling2", model.Output_Comp2);
            UpdateAnimation(ani, "Cooling3", model.Output_Comp3);
            UpdateAnimation(ani, "Cooling4", model.Output_Comp4);
            UpdateAnimation(ani, "Heating1", model.Output_RH1);
            UpdateAnimation(ani, "Heating2", model.Output_RH2);
            UpdateAnimation(ani, "Heating3", model.Output_RH3);
            UpdateAnimation(ani, "Heating4", model.Output_RH4);
            UpdateAnimation(ani, "Heating5", model.Output_RH5);
            UpdateAnimation(ani, "Steam1", model.Output_HH1);
            UpdateAnimation(ani, "Steam2", model.Output_HH2);
        }

        #region 이벤트 핸들러

        /// <summary>
        /// The setpoint and deviation handlers pass a unit, a write address, a factor, a range text
        /// and lower and upper bounds. The factor is 10 wherever the range text has one decimal
        /// place, and 1 for whole-number ranges such as the dampers further down.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The bounds are given in display units (-20 and 80), while the factor of 10 is passed
            // separately. Changing the range therefore means updating both the text and the two
            // numbers.
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The four deviation settings share the 0.1 to 9.9 range and use consecutive addresses 261
        /// to 264, in the order cooling, heating, humidify, dehumidify.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Damper openings are whole percents with factor 1. Their addresses do not follow button
        /// order: OA is 345, RA 346, EA 347 and SA 348.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Delay handlers read the current raw value from recent_data at the address minus 200
        /// (address 248 reads index 48). They compare it with 0, the same sentinel passed for the
        /// unused label, so the last argument is true when the setting is currently unused.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Same delay pattern but with one decimal place: address 258, factor 10, range 0.1 to
        /// 30.0, and 0 again marks unused.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// List codes start at 0. The current choice comes from recent_data[65] and the new one is
        /// written to 265, again 200 apart. Cooling offers four steps before the proportional
        /// modes, so direct is code 5 and inverse is code 6.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[65], 265, true, items);
        }

        /// <summary>
        /// Heating has a fifth step, which moves direct to 7 minus 1 (code 6) and inverse to code
        /// 7. Reordering these entries would change the number sent for each label.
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
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        /// <summary>
        /// Humidifying has only two steps, so direct is code 3 and inverse is code 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// The cooling, heating and humidifying alternation lists share the same two choices and
        /// use addresses 339 to 341, read from indexes 139 to 141.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], 341, true, items);
        }

        /// <summary>
        /// Offers unused, cooling and heating at address 266, which sits between the cooling step
        /// setting (265) and the heating step setting (267).
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The current value is read from index 69 and the new one is written to 269, next to
            // the step settings.
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            // Two-way choice for the DO18 output, read from index 137 and written to 337.
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, items);
        }

        /// <summary>
        /// Alarm delay handlers follow the delay pattern: 1 to 250 seconds, with 0 marking unused.
        /// The index read is the address minus 200 (294 reads 94). In this view the addresses skip
        /// 297 to 299 and 304 to 305.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm thresholds use -201 instead of 0 as the unused sentinel, because
            // 0.0 lies inside their -20.0 to 90.0 range; -201 is one below -20 times the factor of
            // 10. The low alarm is at 255 and the high alarm at 254.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm thresholds use -1 as the unused sentinel, since 0.0 is a valid value
            // in their range. The low alarm is at 257 and the high alarm at 256.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// Limit and correction settings go through ParameterSetupControllerValue instead of
        /// SetupControllerValue and pass no current value. Each lower limit uses the address just
        /// below its upper limit (333 lower, 334 upper).
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The sensor enable lists share the unused/used pair. Addresses 351 to 355 hold AI3,
            // AI4, outdoor, exhaust and mix in that order, each read from the index 200 below.
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            // All four analog output assignment lists offer the same twelve codes, 0 to 11, and
            // differ only in address (325 to 328). A new choice therefore has to be added to all
            // four lists to stay consistent.
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        { 
            // Analog output corrections are whole percents from -20 to 20, at addresses 329 to 332
            // in AO order.
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor corrections use one decimal place and a range of -20.0 to 20.0. The main pair
            // sits at 312 and 313; the outdoor, exhaust and mix pairs sit at 356 to 361, with
            // temperature before humidity in each pair.
            ParameterSetupControllerValue(sender, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // The watch corrections do not follow button order: humidity is at 372 and temperature
            // at 371.
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {            
            ListValueItems items = new ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            // Sensor type choice with two codes, read from index 173 and written to 373.
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, items);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Supply and return fan proportions are whole percents at 374 and 378. The mix damper
            // at 377 uses the same form further down.
            SetupControllerValue(sender, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay reuses the seconds pattern with 0 as unused, at address 375, read
            // from index 175.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch limits mirror the main limits, with each lower limit one below its upper
            // limit: 365 and 366 for temperature, 367 and 368 for humidity.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The choices depend on OS_EN_DehumiType as last parsed by UpdateUI. With cooling,
            // step codes 1 to 4 are followed by direct 5 and inverse 6, matching the cooling step
            // list. With heating, a fifth step is added, moving direct to 6 and inverse to 7. Any
            // other type leaves only unused at code 0.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));

            if (model.OS_EN_DehumiType == DV_HVACDDC470V160Model.DEHUMI_TYPE.COOLING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == DV_HVACDDC470V160Model.DEHUMI_TYPE.HEATING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
            }
            // The current value is read from index 176 and the choice is written to 376.
            SetupControllerListValue(sender, controller.recent_data[176], 376, true, items);
        }
        #endregion

        #region 기본적인 컨트롤 이벤트 핸들러

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // A null controller stops here with an error box, before recent_data is read.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 244, the current word from index 44, and 1. Bit 0 of that same word
            // is what the schedule handler treats as running.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Fills the schedule window from the model, shows it modally, and writes the result
            // only if the user confirms.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            // Checkboxes are only ever set to checked here; a false flag leaves the window's
            // default. The stored start and end values are used directly as combo box indexes.
            if (model.Schedule_Use) wnd.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.Schedule_Use_Monday) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if (model.Schedule_Use_Tuesday) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.Schedule_Use_Wednesday) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.Schedule_Use_Thursday) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.Schedule_Use_Friday) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.Schedule_Use_Saturday) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog returns true only when the window reports acceptance; cancelling or
            // closing skips all writes.
            if (wnd.ShowDialog().Value)
            {
                // Bit 0 of word 44 blocks the change. For example, a stored 3 gives 3 & 1 = 1, so
                // bOn is true and nothing is written; a stored 2 gives 0 and the writes go ahead.
                // In the blocked case the user's edits are discarded.
                int recent_data_state = controller.recent_data[44];
                bool bOn = (recent_data_state & (1 << 0)) > 0;
                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort use;
                use = 0;

                // The master flag goes to 362, then start indexes for Sunday to Saturday go to 271
                // to 277, end indexes to 278 to 284 and day flags to 285 to 291. For example, a
                // Thursday end index of 12 is written as 12 to 282.
                SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? (ushort)1 : (ushort)0);
                use = (ushort)wnd.cmbSundayStartTime.SelectedIndex; SetValueForController(271, use);
                use = (ushort)wnd.cmbMondayStartTime.SelectedIndex; SetValueForController(272, use);
                use = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex; SetValueForController(273, use);
                use = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex; SetValueForController(274, use);
                use = (ushort)wnd.cmbThursdayStartTime.SelectedIndex; SetValueForController(275, use);
                use = (ushort)wnd.cmbFridayStartTime.SelectedIndex; SetValueForController(276, use);
                use = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex; SetValueForController(277, use);
                use = (ushort)wnd.cmbSundayEndTime.SelectedIndex; SetValueForController(278, use);
                use = (ushort)wnd.cmbMondayEndTime.SelectedIndex; SetValueForController(279, use);
                use = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex; SetValueForController(280, use);
                use = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex; SetValueForController(281, use);
                use = (ushort)wnd.cmbThursdayEndTime.SelectedIndex; SetValueForController(282, use);
                use = (ushort)wnd.cmbFridayEndTime.SelectedIndex; SetValueForController(283, use);
                use = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex; SetValueForController(284, use);
                use = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0); SetValueForController(285, use);
                use = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0); SetValueForController(286, use);
                use = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0); SetValueForController(287, use);
                use = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0); SetValueForController(288, use);
                use = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0); SetValueForController(289, use);
                use = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0); SetValueForController(290, use);
                // Only this final write passes the changed_schedule text, so that text is tied to
                // the last of the twenty-two writes.
                use = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0); SetValueForController(291, use, Res2Str("changed_schedule"));
            }
        }
        #endregion


        /// <summary>
        /// Resets the model and turns off the six Show* animations plus the eleven stage outputs
        /// that UpdateUI drives. SAFan and the humidifier animations are not part of this reset and
        /// keep their last state.
        /// </summary>
        public override void InitializeUI()
        {
            // The model is cleared before the animations, so its state is reset even if a later
            // animation call fails.
            model.Init();

            // 시작할때는 Off상태...
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // These eleven names match the stage output calls in UpdateUI exactly; a stage added
            // there needs a matching reset here.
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
