/*
 * Shows the live state of one HVAC controller and lets the operator change its settings. UpdateUI
 * passes each received data block to the model declared in the XAML resources, then pushes the
 * model's outputs into named animation states; InitializeUI resets the model and switches those
 * states off. Each button handler builds a prompt from a unit, a write address, a scale, a range
 * and, for options, a ListValueItems table. The current value comes from controller.recent_data at
 * an index exactly 200 below the write address, so recent_data[50] pairs with 250 and
 * recent_data[47] with 0xf7. A one-second DispatcherTimer blinks the stop indicator while the view
 * is loaded.
 */
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_PELLARIX_BRIMENIX_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_PELLARIX_BRIMENIX_V110 : BaseDetailView
    {
        /// <summary>
        /// Filled from the XAML resource dictionary in Init. UpdateUI, InitializeUI, the schedule
        /// dialog and the dehumidify step list all read it, so Init must run before any of them or
        /// they dereference null.
        /// </summary>
        DV_HVACDDC470_PELLARIX_BRIMENIX_V110Model model;
        /// <summary>
        /// This form never assigns controller and leaves model.ControllerName unset, so every
        /// handler that reads controller.recent_data needs the other constructor; only
        /// btnPower_Click checks for a null controller.
        /// </summary>
        public DV_HVACDDC470_PELLARIX_BRIMENIX_V110() : base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must come first because Init looks up the "model" resource and uses
        /// the ani element it creates. ControllerName is set after Init because model is null until
        /// Init assigns it.
        /// </summary>
        public DV_HVACDDC470_PELLARIX_BRIMENIX_V110(Common.Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            Init();

            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Shared setup for both constructors: bind the model, start the blink timer and hide the
        /// exhaust fan graphic. It relies on InitializeComponent having already run.
        /// </summary>
        void Init()
        {
            // The as-cast yields null if the resource is missing or has another type, and every
            // later model access would then throw.
            this.model = this.Resources["model"] as DV_HVACDDC470_PELLARIX_BRIMENIX_V110Model;

            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer starts at construction. Loaded starts it again and Unloaded stops it, so
            // the blink pauses while the view is out of the visual tree and resumes when it
            // returns.
            stopFlickerTimer.Start();
            this.Loaded += (s, e) => stopFlickerTimer.Start();
            this.Unloaded += (s, e) => stopFlickerTimer.Stop();

            // The exhaust fan graphic starts hidden. InitializeUI repeats this after a reset, and
            // nothing in this class turns it on.
            UpdateAnimation(ani, "ShowEAFan", false);
        }
        /// <summary>
        /// Fires once per second (TimeSpan 0,0,1) and drives stopFlickerTimer_Tick. It is created
        /// in Init, so it stays null until Init runs.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Flips stkStop between Visible and Hidden to make it blink. Hidden keeps its layout slot,
        /// so nearby elements do not shift on each tick. If something else sets it to Collapsed,
        /// the next tick makes it Visible.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs for each received data block. model.Update must come first because every value
        /// pushed below is read from the freshly parsed model.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // AO1 to AO4 are shown as percent text: a model value of 45 becomes "45%".
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());
            // OS_HumiStep is localized display text, so the branches compare it against Res2Str
            // results rather than numeric codes. Text that matches none of the four cases leaves
            // the humidifier animations as they were.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // For "unused" only Humidifier2 is switched off; Humidifier1 keeps whatever state
                // it last had.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The animation name is "Humidifier" followed by the whole step text, so the
                // animation names in the XAML must match the localized step strings exactly.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Both proportional modes light only Humidifier1, the same as the inverse case
                // below.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }
            // Each remaining boolean output of the model drives one animation of the same name
            // family. This gives five Heating animations against four Cooling ones, matching the
            // step counts offered in the step lists further down.
            UpdateAnimation(ani, "SAFan", model.Output_SF);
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

        /// <summary>
        /// Resets the model, then forces the exhaust fan, cooling, heating and steam animations
        /// off. SAFan and the Humidifier animations are not touched here and keep their last state
        /// until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
            UpdateAnimation(ani, "ShowEAFan", false);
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

        /// <summary>
        /// Setpoint handlers pass unit, write address, scale, display range text and numeric
        /// bounds. Scale 10 goes with ranges written to one decimal and scale 1 with whole-number
        /// ranges; here 261 takes -20.0 to 100.0 in tenths.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("-20.0~100.0", "℃"), -20D, 100D);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 262, 10, Range2Str("0.0~100.0", "%"), 0D, 100D);
        }

        /// <summary>
        /// The four deviation settings (263 to 266) share the 0.1 to 9.9 range. Cooling and heating
        /// use ℃, humidify and dehumidify use %.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 263, 10, Range2Str("0.1~9.9", "℃"), 0.1D, 9.9D);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 264, 10, Range2Str("0.1~9.9", "℃"), 0.1D, 9.9D);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 265, 10, Range2Str("0.1~9.9", "%"), 0.1D, 9.9D);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 266, 10, Range2Str("0.1~9.9", "%"), 0.1D, 9.9D);
        }

        /// <summary>
        /// Damper positions are whole percentages at scale 1. The addresses run 347 OA, 348 RA, 349
        /// EA, 350 SA, which is not the order of the buttons in this file.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0D, 100D);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 349, 1, Range2Str("0~100", "%"), 0D, 100D);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0D, 100D);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 350, 1, Range2Str("0~100", "%"), 0D, 100D);
        }

        /// <summary>
        /// The SingleMatchedValue variant adds one special choice outside the 1 to 250 range: value
        /// 0, shown as the "unused" text. The last argument tells whether the stored value,
        /// recent_data[50] for address 250, currently equals that special value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern in tenths. The 0.1 to 30.0 range excludes 0, which stays reserved for
            // "unused"; the current value is checked at recent_data[60] for address 260.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 260, 10, Range2Str("0.1~30.0", "℃"), 0.1D, 30D, true, 0D, Res2Str("unused"), controller.recent_data[60] == 0);
        }
        /// <summary>
        /// Option handlers build a code-to-text table and pass the current code from recent_data
        /// together with the write address. Here codes 0 to 6 cover unused, four steps and the two
        /// proportional modes.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, list);
        }
        /// <summary>
        /// Heating has a fifth step, so the proportional modes move to codes 6 and 7. The same code
        /// therefore means different things in the cooling and heating lists.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, list);
        }
        /// <summary>
        /// Humidify offers only two steps, so the proportional modes sit at codes 3 and 4 (address
        /// 270).
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, list);
        }

        /// <summary>
        /// The cooling, heating and humidify alternation lists share the same two codes and differ
        /// only in address: 341, 342 and 343.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, list);
        }
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[142], 342, true, list);
        }
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[143], 343, true, list);
        }

        /// <summary>
        /// Chooses whether cooling or heating does the dehumidifying. btnSetupDehumidStep_Click
        /// reads the parsed result through model.OS_EN_DehumiType to decide which step list to
        /// offer.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, list);
        }

        /// <summary>
        /// Three possible uses for the DO18 output, stored at address 339 with the current code at
        /// recent_data[139].
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));
            list.Add(2, Res2Str("damper"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, list);
        }

        /// <summary>
        /// Alarm delays follow the same 1 to 250 second pattern with 0 as "unused", each reading
        /// recent_data at the address minus 200: 296 reads 96, 298 reads 98.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1D, 250D, true, 0D, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Temperature alarm limits use -201 as the "unused" marker. With scale 10, -20.0
        /// corresponds to -200, so -201 sits one step below the allowed range.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 257, 10, Range2Str("-20.0~90.0", "℃"), -20D, 90D, true, -201, Res2Str("unused"), controller.recent_data[57] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 256, 10, Range2Str("-20.0~90.0", "℃"), -20D, 90D, true, -201, Res2Str("unused"), controller.recent_data[56] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm limits use -1 instead, one tenth below 0.0, the bottom of their
            // range.
            SetupControllerValue_SingleMatchedValue(sender, "%", 259, 10, Range2Str("0.0~100.0", "%"), 0, 100D, true, -1, Res2Str("unused"), controller.recent_data[59] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 258, 10, Range2Str("0.0~100.0", "%"), 0, 100D, true, -1, Res2Str("unused"), controller.recent_data[58] == -1);
        }

        /// <summary>
        /// Limits and calibration offsets go through ParameterSetupControllerValue, which takes the
        /// same argument layout as SetupControllerValue. Upper and lower temperature limits are 336
        /// and 335, both within -50.0 to 100.0.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336, 10, Range2Str("-50.0~100.0", "℃"), -50D, 100D);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 335, 10, Range2Str("-50.0~100.0", "℃"), -50D, 100D);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 338, 10, Range2Str("0.0~100.0", "%"), 0, 100D);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 337, 10, Range2Str("0.0~100.0", "%"), 0, 100D);
        }

        /// <summary>
        /// Input offsets for AI3 (371, ℃) and AI4 (372, %) both allow ±20.0 in tenths.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20D, 20D);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20D, 20D);
        }

        /// <summary>
        /// Three sensor choices for control, written to 355 with the current code at
        /// recent_data[155].
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("ra_sensor"));
            list.Add(1, Res2Str("indoor_upper_sensor"));
            list.Add(2, Res2Str("indoor_lower_sensor"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, list);
        }

        /// <summary>
        /// The four AO output handlers build the same eleven-entry table and differ only in
        /// address, 327 to 330. Codes 5 to 10 use fixed labels instead of Res2Str text, so those
        /// entries read the same in every language.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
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
            list.Add(9, "FAN");
            list.Add(10, "MIX");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, list);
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
            list.Add(9, "FAN");
            list.Add(10, "MIX");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, list);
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
            list.Add(9, "FAN");
            list.Add(10, "MIX");
            SetupControllerListValue(sender, controller.recent_data[129], 329, true, list);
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
            list.Add(9, "FAN");
            list.Add(10, "MIX");
            SetupControllerListValue(sender, controller.recent_data[130], 330, true, list);
        }

        /// <summary>
        /// AO corrections are whole percentages within ±20 at scale 1, unlike the sensor offsets
        /// below, which use tenths.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-20~20", "%"), -20D, 20D);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-20~20", "%"), -20D, 20D);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 333, 1, Range2Str("-20~20", "%"), -20D, 20D);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 334, 1, Range2Str("-20~20", "%"), -20D, 20D);
        }

        /// <summary>
        /// Watch calibration offsets: humidity at 363, temperature at 362, each ±20.0 in tenths.
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 363, 10, Range2Str("-20.0~20.0", "%"), -20D, 20D);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 362, 10, Range2Str("-20.0~20.0", "℃"), -20D, 20D);
        }

        /// <summary>
        /// Per-sensor temperature offsets sit at 356 to 358 and humidity offsets at 359 to 361, all
        /// ±20.0 at scale 10.
        /// </summary>
        private void btnSetupSensor1Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20D, 20D);
        }

        private void btnSetupSensor2Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 357, 10, Range2Str("-20.0~20.0", "℃"), -20D, 20D);
        }

        private void btnSetupSensor3Temper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20D, 20D);
        }

        private void btnSetupSensor1Humid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20D, 20D);
        }

        private void btnSetupSensor2Humid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 360, 10, Range2Str("-20.0~20.0", "%"), -20D, 20D);
        }

        private void btnSetupSensor3Humid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20D, 20D);
        }

        /// <summary>
        /// Sensor use switches are plain unused/used pairs at 367 to 369, with current codes at
        /// recent_data[167] to [169].
        /// </summary>
        private void btnSetupSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[167], 367, true, list);
        }

        private void btnSetupSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[168], 368, true, list);
        }

        private void btnSetupSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[169], 369, true, list);
        }

        private void btnSetupWatchTemperUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[170], 370, true, list);
        }

        private void btnSetupWatchHumiUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, list);
        }
        /// <summary>
        /// Fan proportion is a whole percentage from 0 to 100 at address 376.
        /// </summary>
        private void btnSetupFanProp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 376, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Clears the alarm latch (recent_data[47], address 0xf7) and the pending alarm
        /// (recent_data[48], address 0xf8) by writing 0 to both.
        /// </summary>
        private void btnAlarmReset_Click(object sender, RoutedEventArgs e)
        {
            ushort CTRL_ALARM_LATCH = (ushort)controller.recent_data[47];
            ushort CTRL_ALARM_PENDING = (ushort)controller.recent_data[48];
            // bShow is computed before any write, so it reflects the alarm state at the moment the
            // button was pressed.
            bool bShow = ((CTRL_ALARM_LATCH > 0) || (CTRL_ALARM_PENDING > 0));

            // Nothing is written unless at least one of the two words is nonzero; when both are
            // zero an error box is shown instead.
            if ((controller.recent_data[47] > 0) || (controller.recent_data[48] > 0) || ((controller.recent_data[47] > 0) && (controller.recent_data[48] > 0)))
            {
                // Because && short-circuits, 0xf8 is written only after the 0xf7 write succeeds.
                // If either write fails, XProtocolManager's DisplayErrMsg is shown and nothing is
                // logged.
                if (SetValueForController(0xf7, 0) && SetValueForController(0xf8, 0))
                {
                    string strMessage = string.Format(Res2Str("changed_message2"), "경보상태", bShow ? "해제" : "설정");
                    // The same message is logged twice, once per address, keyed by converter ID
                    // and controller ID.
                    InsertControllingData(controller.ConverterID, controller.ID, 0xf7, strMessage);
                    InsertControllingData(controller.ConverterID, controller.ID, 0xf8, strMessage);
                    MessageBox.Show("경보를 해제했습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            else
            {
                // Here DisplayErrMsg goes in the message body and the fixed Korean text in the
                // caption, the reverse of the failure box above.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, "경보상태가 아닙니다.", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// The damper delay allows 0 within its normal range, so unlike the other second delays it
        /// needs no special "unused" value.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 377, 1, Range2Str("0~250", Res2Str("sec")), 0D, 250D);
        }

        /// <summary>
        /// Watch limits: temperature lower and upper at 365 and 366, humidity lower and upper at
        /// 367 and 368.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50D, 100D);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50D, 100D);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100D);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100D);
        }

        /// <summary>
        /// Mix damper position is a whole percentage at address 379.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 379, 1, Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// The list depends on model.OS_EN_DehumiType from the last update. Cooling mode mirrors
        /// the cooling step list (four steps, proportional at 5 and 6) and heating mode mirrors the
        /// heating list (five steps, proportional at 6 and 7). Any other type offers only code 0.
        /// The current code comes from recent_data[178] and is written to 378.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));

            if (model.OS_EN_DehumiType == DV_HVACDDC470_PELLARIX_BRIMENIX_V110Model.DEHUMI_TYPE.COOLING)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("direct_prop"));
                list.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == DV_HVACDDC470_PELLARIX_BRIMENIX_V110Model.DEHUMI_TYPE.HEATING)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("step5_3"));
                list.Add(6, Res2Str("direct_prop"));
                list.Add(7, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(sender, controller.recent_data[178], 378, true, list);
        }

        /// <summary>
        /// The null guard matters because the parameterless constructor never assigns controller.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes address 0xf6 with the current word from recent_data[46], which follows the
            // same minus-200 pairing (0xf6 is 246).
            SetupChangePowerValue(0xf6, (ushort)controller.recent_data[46], 1);
        }

        /// <summary>
        /// Prefills the schedule dialog from the model. On OK, and only while the unit is stopped,
        /// it writes every schedule field back one by one.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC dlg = new SetupWindows.ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here, so when a model flag is false the box
            // keeps the dialog's own initial state.
            if (model.Schedule_Use)
                dlg.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday)
                dlg.chkSundayUse.IsChecked = true;
            // Model values go straight into SelectedIndex, so each stored start or finish value is
            // a position in the dialog's time list, and the same index is written back on OK.
            dlg.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            dlg.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.Schedule_Use_Monday)
                dlg.chkMondayUse.IsChecked = true;
            dlg.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            dlg.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if (model.Schedule_Use_Tuesday)
                dlg.chkTuesdayUse.IsChecked = true;
            dlg.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            dlg.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.Schedule_Use_Wednesday)
                dlg.chkWednsdayUse.IsChecked = true;
            dlg.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            dlg.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.Schedule_Use_Thursday)
                dlg.chkThursdayUse.IsChecked = true;
            dlg.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            dlg.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.Schedule_Use_Friday)
                dlg.chkFridayUse.IsChecked = true;
            dlg.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            dlg.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.Schedule_Use_Saturday)
                dlg.chkSaturdayUse.IsChecked = true;
            dlg.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            dlg.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog returns true only when the dialog sets DialogResult to true; cancelling
            // writes nothing.
            if (dlg.ShowDialog().Value)
            {
                var onoff = controller.recent_data[44];
                // Bit 0 of recent_data[44] marks the unit as running. While it is set, a message
                // is shown and no schedule write is made.
                var bOnoff = (onoff & 0x0001) > 0 ? true : false;
                if (bOnoff)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    ushort data = 0;

                    // Writes go in this order: the enable flag at 0x16a, start indices 0x10f to
                    // 0x115 from Sunday to Saturday, end indices 0x116 to 0x11c, then day use
                    // flags 0x11d to 0x123.
                    SetValueForController(0x16a, dlg.chkUseSchedule.IsChecked.Value ? 1 : 0);

                    data = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(0x10f, data);
                    data = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(0x110, data);
                    data = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(0x111, data);
                    data = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(0x112, data);
                    data = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(0x113, data);
                    data = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(0x114, data);
                    data = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(0x115, data);

                    data = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(0x116, data);
                    data = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(0x117, data);
                    data = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(0x118, data);
                    data = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(0x119, data);
                    data = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(0x11a, data);
                    data = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(0x11b, data);
                    data = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(0x11c, data);

                    data = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x11d, data);
                    data = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x11e, data);
                    data = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x11f, data);
                    data = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x120, data);
                    data = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x121, data);
                    data = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(0x122, data);
                    data = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    // Only this last write carries the changed_schedule text, so the whole batch
                    // is reported once.
                    SetValueForController(0x123, data, Res2Str("changed_schedule"));
                }
            }
        }
    }
}
