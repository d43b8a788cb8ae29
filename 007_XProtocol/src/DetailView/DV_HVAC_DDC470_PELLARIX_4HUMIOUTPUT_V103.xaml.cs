/*
 * Shows the live state of one HVAC controller in a WPF detail view and lets the user change its
 * settings. UpdateUI loads each received data block into the model, then sends the model's output
 * percentages, stage counts and on/off outputs to the animation layer by key name. Each setup
 * button opens an editor through a BaseDetailView helper, passing a write address, a unit, a scale
 * factor and an allowed range. Many also pass the current value from controller.recent_data, and
 * in every such call the index read is the write address minus 200. A one-second DispatcherTimer
 * blinks the stop panel while the view is loaded, and the schedule button fills a dialog from the
 * model and writes 22 addresses back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103 : BaseDetailView
    {
        /// <summary>
        /// Holds the object stored under the "model" key in the view's resources; Init takes that
        /// object rather than creating one, so UpdateUI fills the same instance that other users of
        /// that resource see.
        /// </summary>
        private Models.DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103Model model;
        /// <summary>
        /// Created and started in Init. Each tick toggles stkStop, so the panel spends one second
        /// shown and one hidden, which makes a two-second blink cycle.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// This constructor does not assign controller. btnPower_Click checks for null before using
        /// it, but the other setup handlers index controller.recent_data without any check.
        /// </summary>
        public DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// ControllerName can only be set after Init has run, because model is first assigned
        /// inside Init; swapping the two calls would dereference a null model.
        /// </summary>
        public DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }
        /// <summary>
        /// Both constructors call this. It binds the model field, arms the blink timer and hides
        /// the six fan and damper elements.
        /// </summary>
        private void Init()
        {
            // The `as` cast yields null if the resource is missing or of another type, and the
            // first later use of model then throws NullReferenceException.
            model = this.Resources["model"] as Models.DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103Model;

            // The timer runs while the view is loaded and is started here, not on data
            // arrival, so the stop panel blinks even before the first UpdateUI.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);//시간 간격: 1초
            stopFlickerTimer.Start();
            // Unloaded stops the timer, so the view no longer toggles stkStop once it leaves the
            // visual tree; Loaded starts it again when the view is shown anew.
            this.Loaded += (s, e) => stopFlickerTimer.Start();
            this.Unloaded += (s, e) => stopFlickerTimer.Stop();

            // InitializeUI sends these same six keys false again, and nothing in this file ever
            // sends them true.
            UpdateAnimation(this.ani, "ShowEAFan", false);
            UpdateAnimation(this.ani, "ShowRAFan", false);
            UpdateAnimation(this.ani, "ShowOADamper", false);
            UpdateAnimation(this.ani, "ShowRADamper", false);
            UpdateAnimation(this.ani, "ShowEADamper", false);
            UpdateAnimation(this.ani, "ShowSADamper", false);

        }
        /// <summary>
        /// Hidden is used rather than Collapsed, so the panel keeps its layout space and the
        /// surrounding controls do not shift on every tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// The model must be updated first, because every value sent below is read back from the
        /// model, not from data. Analog outputs are formatted as percentages, so an AO1 of 45
        /// becomes the text "45%". Stage counts are sent as plain ToString text with no unit.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateAnimation(this.ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(this.ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(this.ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(this.ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            UpdateAnimation(this.ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(this.ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(this.ani, "HumiStep", model.Step_Humi.ToString());

            // OS_HumiStep is compared with localized strings from Res2Str, not with a numeric
            // code. The tests run in order and stop at the first match, so a value equal to
            // "unused" never reaches the Contains test for "step". If no test matches, no
            // Humidifier key is sent for this block.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // Only the Humidifier2 key is sent in this case; Humidifier1 is not touched.
                UpdateAnimation(this.ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The key is "Humidifier" followed by the whole OS_HumiStep text, so it reaches
                // only an animation element whose key spells that localized text exactly.
                UpdateAnimation(this.ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Direct and inverse proportional modes both light the same Humidifier1 element,
                // so the key does not show the direction.
                UpdateAnimation(this.ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(this.ani, "Humidifier1", true);
            }

            // Each output flag goes straight through as the on/off state of its element:
            // compressor outputs drive the Cooling keys, RH outputs drive the Heating keys and HH
            // outputs drive the Steam keys.
            UpdateAnimation(this.ani, "SAFan", model.Output_SF);
            UpdateAnimation(this.ani, "Cooling1", model.Output_Comp1);
            UpdateAnimation(this.ani, "Cooling2", model.Output_Comp2);
            UpdateAnimation(this.ani, "Cooling3", model.Output_Comp3);
            UpdateAnimation(this.ani, "Cooling4", model.Output_Comp4);
            UpdateAnimation(this.ani, "Heating1", model.Output_RH1);
            UpdateAnimation(this.ani, "Heating2", model.Output_RH2);
            UpdateAnimation(this.ani, "Heating3", model.Output_RH3);
            UpdateAnimation(this.ani, "Heating4", model.Output_RH4);
            UpdateAnimation(this.ani, "Heating5", model.Output_RH5);
            UpdateAnimation(this.ani, "Steam1", model.Output_HH1);
            UpdateAnimation(this.ani, "Steam2", model.Output_HH2);

        }

        /// <summary>
        /// Writes address 259 with an allowed range of -20.0 to 80.0 ℃. Across this file, a factor
        /// of 10 always goes with one-decimal ranges and a factor of 1 with whole-number ranges.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 259, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);

        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same editor as the temperature setpoint, but at address 260 with a 0.0 to
            // 100.0 % range.
            SetupControllerValue(sender, "%", 260, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }




        /// <summary>
        /// The four deviation handlers write 261 to 264 and share the 0.1 to 9.9 range. Cooling and
        /// heating use ℃, while humidify and dehumidify use %.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 261, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 262, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 263, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 264, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }



        /// <summary>
        /// The damper addresses are OA 347, RA 348, EA 349 and SA 350, which is not the order in
        /// which the handlers appear. Each uses factor 1 and a whole-number range of 0 to 100 %.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 349, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 350, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        #region Timer Delay
        /// <summary>
        /// Each delay handler passes 0.0 with the localized "unused" label, plus a flag that is
        /// true when the current reading equals 0. Because 0 lies below the 1 to 250 second range,
        /// it cannot be mistaken for a real delay. For example, recent_data[48] == 0 passes true as
        /// the final argument.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        #endregion
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Combines the factor 10 used by the setpoints with the unused-value pattern used by
            // the delays, testing the current reading recent_data[58] against 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Each Add pairs a stored code with its localized label. With four cooling stages, the
        /// proportional modes take codes 5 and 6, and the current code is read from
        /// recent_data[65].
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
        /// Heating has a fifth stage, so its direct and inverse proportional codes move up to 6 and
        /// 7, one higher than in the cooling and humidity lists.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// The three alternation handlers write 341 to 343 and read recent_data[141] to [143]. All
        /// three offer the same two codes, 0 and 1.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[142], 342, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[143], 343, true, items);
        }

        /// <summary>
        /// Writes address 266, which btnSetupDehumidStep_Click also writes. Here the codes are 0
        /// for unused, 1 for cooling and 2 for heating.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        /// <summary>
        /// Offers a two-code choice, 0 unused and 1 used, stored at 269.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, items);
        }
        #region DO
        /// <summary>
        /// Selects the function of this digital output: code 0 or 1, read from recent_data[139] and
        /// written to 339.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delays follow the same pattern as the timer delays. Their addresses skip
            // 297 to 299 and 304 to 305, so each handler keeps its own pairing, for example 300
            // with recent_data[100].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        #endregion

        #region AI
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarm limits (low at 255, high at 254) use -201 as the unused value.
            // It falls outside the -20.0 to 90.0 range whether read as -201 or divided by the
            // factor 10 as -20.1.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201.0, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201.0, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarm limits (low at 257, high at 256) use -1 as the unused value, just
            // below the 0.0 to 100.0 range.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // ParameterSetupControllerValue takes the same arguments as SetupControllerValue:
            // unit, address, factor, range text, minimum and maximum. The temperature limits here
            // span -50.0 to 100.0 ℃.
            ParameterSetupControllerValue(sender, "℃", 336, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 335, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 338, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 337, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        #endregion

        #region AI input
        /// <summary>
        /// The sensor enable lists write 355 to 357 from recent_data[155] to [157], with codes 0
        /// for unused and 1 for used.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[156], 356, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[157], 357, true, items);
        }

        /// <summary>
        /// btnSetupEADamper_Click also writes address 349, as a damper percentage.
        /// </summary>
        private void btnSetupStaticPressSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
        }

        /// <summary>
        /// Writes 351 and reads recent_data[151], the same as btnSetupAI1SensorUse_Click, but
        /// offers only codes 0 and 1, while that handler also offers 2.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, items);
        }
        #endregion


        #region AO ouput
        /// <summary>
        /// AO1 to AO4 write 327 to 330 and read recent_data[127] to [130], using identical lists.
        /// Codes 0 to 4 take localized labels. Codes 5 to 8 are the fixed air-path abbreviations
        /// OA, EA, RA and SA, which do not pass through Res2Str.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA"); // 아우터
            items.Add(6, "EA");
            items.Add(7, "RA");   // 리턴
            items.Add(8, "SA");  // 서플라이
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA"); // 아우터
            items.Add(6, "EA");
            items.Add(7, "RA");   // 리턴
            items.Add(8, "SA");  // 서플라이
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA"); // 아우터
            items.Add(6, "EA");
            items.Add(7, "RA");   // 리턴
            items.Add(8, "SA");  // 서플라이
            SetupControllerListValue(sender, controller.recent_data[129], 329, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA"); // 아우터
            items.Add(6, "EA");
            items.Add(7, "RA");   // 리턴
            items.Add(8, "SA");  // 서플라이
            SetupControllerListValue(sender, controller.recent_data[130], 330, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The output corrections at 331 to 334 use factor 1 and a whole-number range of -5 to
            // 5 %.
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-5~5", "%"), -5.0, 5.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-5~5", "%"), -5.0, 5.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 333, 1, Range2Str("-5~5", "%"), -5.0, 5.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 334, 1, Range2Str("-5~5", "%"), -5.0, 5.0);
        }
        #endregion
        #region A2
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The calibration offsets use factor 10: ±9.9 ℃ for temperatures and ±20.0 % for
            // humidities, at 312, 313 and 358 to 363.
            ParameterSetupControllerValue(sender, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 362, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupStaticPressInputLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The static pressure input limits are the lower at 365 and the upper at 366, each
            // from 0.0 to 50.0 ㎜Aq.
            ParameterSetupControllerValue(sender, "㎜Aq", 365, 10, Range2Str("0.0~50.0", "㎜Aq"), 0.0, 50.0);
        }

        private void btnSetupStaticPressInputUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 366, 10, Range2Str("0.0~50.0", "㎜Aq"), 0.0, 50.0);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 363, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupStaticPressCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 369, 10, Range2Str("-10.0~10.0", "㎜Aq"), -10.0, 10.0);
        }

        /// <summary>
        /// Writes the sensor type to 373. Both labels are literal strings rather than Res2Str
        /// lookups.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, items);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // The supply and return fan proportions (367, 368) go through SetupControllerValue
            // with factor 1 and 0 to 100 %.
            SetupControllerValue(sender, "%", 367, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 368, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Follows the timer-delay pattern, with 0 as the unused value, reading
            // recent_data[175] for address 375.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // btnSetupStaticPressInputUpperLimit_Click also writes address 366, with ㎜Aq.
            // Addresses 365, 367 and 368 are likewise each written by two handlers with different
            // units and ranges.
            ParameterSetupControllerValue(sender, "℃", 366, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper setpoint is at 377, with factor 1 and a range of 0 to 100 %.
            SetupControllerValue(sender, "%", 377, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// The offered list depends on model.OS_EN_DehumiType as left by the last UpdateUI. Cooling
        /// gives codes 0 to 6 and heating gives 0 to 7 with five stages. For any other type, only
        /// code 0 (unused) is listed.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            if (model.OS_EN_DehumiType == Models.DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103Model.DEHUMI_TYPE.COOLING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == Models.DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103Model.DEHUMI_TYPE.HEATING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
            }
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }
        #endregion




        /// <summary>
        /// Only this handler checks controller for null. It passes address 244 and the current
        /// power word, converted to UInt16, to SetupChangePowerValue.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }


        /// <summary>
        /// The dialog's selections are filled from the model, except the enable flag, which is read
        /// from register 364 (the model reads 362, the mix temperature calibration here). A
        /// selection index is the value the controller stores for that time. Checkboxes are only
        /// set, never cleared, because a new dialog starts unchecked.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new dialog is built on every click, so nothing chosen in an earlier, cancelled
            // dialog carries over.
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();

            // Only the exact value 1 at recent_data[164] checks the box; any other value leaves it
            // unchecked.
            if (controller.recent_data[164] == 1) wnd.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday) wnd.chkSundayUse.IsChecked = true;
            // SelectedIndex takes the stored time code directly, so the combo box items must be in
            // code order starting at 0.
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

            // ShowDialog returns a nullable bool, and only an explicit true from the dialog leads
            // to the writes below.
            if (true == wnd.ShowDialog().Value)
            {
                int power = controller.recent_data[44];
                // Bit 0 of the power word is taken as the running flag. A word of 0x0003 has bit 0
                // set and blocks the change, while 0x0002 does not. The check runs after the
                // dialog closes, so edits made while the unit runs are discarded.
                bool isRunning = (power & 0x0001) > 0 ? true : false;

                if (isRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // tmp is reused for every write, and each SelectedIndex is cast to ushort before
                // it is sent.
                ushort tmp = 0;


                // Write order is the enable flag (364), then start times Sunday to Saturday
                // (271 to 277), then end times (278 to 284), then per-day use flags (285 to 291).
                SetValueForController(364, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);
                tmp = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, tmp);
                tmp = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, tmp);
                tmp = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, tmp);
                tmp = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, tmp);
                tmp = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, tmp);
                tmp = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, tmp);
                tmp = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, tmp);
                tmp = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, tmp);
                tmp = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, tmp);
                tmp = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, tmp);
                tmp = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, tmp);
                tmp = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, tmp);
                tmp = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, tmp);
                tmp = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, tmp);

                // Each use flag is sent as 1 when its box is checked and 0 otherwise.
                tmp = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, tmp);
                tmp = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, tmp);
                tmp = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, tmp);
                tmp = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, tmp);
                tmp = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, tmp);
                tmp = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, tmp);
                tmp = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the changed_schedule text; none of the 21 earlier
                // writes pass any.
                SetValueForController(291, tmp, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Resets the model, then sends false for the fan and damper display keys and for every
        /// compressor, heater and steam stage. SAFan, the Humidifier keys and the percentage and
        /// stage text keys are not sent here, so their animation state stays as the last UpdateUI
        /// left it.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            UpdateAnimation(this.ani, "ShowEAFan", false);
            UpdateAnimation(this.ani, "ShowRAFan", false);
            UpdateAnimation(this.ani, "ShowOADamper", false);
            UpdateAnimation(this.ani, "ShowRADamper", false);
            UpdateAnimation(this.ani, "ShowEADamper", false);
            UpdateAnimation(this.ani, "ShowSADamper", false);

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

        /// <summary>
        /// The AI sensor use lists write 351 to 354 from recent_data[151] to [154], with 0 for
        /// unused, 1 for temperature and 2 for pressure.
        /// </summary>
        private void btnSetupAI1SensorUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temp_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI2SensorUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temp_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
        }

        private void btnSetupAI3SensorUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temp_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, items);
        }

        private void btnSetupAI4SensorUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temp_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, items);
        }

        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // The AI calibrations write 369 to 372 at ±9.9 ℃. btnSetupStaticPressCal_Click also
            // writes 369 and btnSetupWatchHumiCal_Click also writes 372, each with other units and
            // ranges.
            ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 372, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
    }
}
