/*
 * Code-behind for a WPF detail view of one HVAC controller. It shows the controller's latest state
 * and lets the user write single setting registers. Each data buffer goes to UpdateUI, which fills
 * the view model taken from the XAML resources and then drives named elements of the ani animation
 * with percent texts, step counts and on/off flags. Nearly every button handler follows one
 * pattern: it picks a register address, a unit, a scale and bounds (or a list of coded choices),
 * reads the current value from controller.recent_data and hands both to a base-class setup helper.
 * The schedule button sends the weekly schedule through a dialog and writes it register by
 * register.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using XProtocol.DetailView.Models;
using Facilities;
using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_MIDENIX_V104.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_MIDENIX_V104 : BaseDetailView
    {
        /// <summary>
        /// View model instance declared in the XAML resources and fetched in Init. UpdateUI fills
        /// it from each buffer, and the humidifier logic, the dehumidify-step list and the schedule
        /// dialog read its parsed fields. It is null until Init has run.
        /// </summary>
        DV_HVACDDC470_MIDENIX_V104Model model;

        // timer for stop ani
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Builds the visual tree and the model without a controller, so ControllerName is left
        /// unset on this path.
        /// </summary>
        public DV_HVACDDC470_MIDENIX_V104() : base()
        {
            // InitializeComponent must run before Init, because Init looks up the "model" resource
            // and the ani element that the XAML creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Runtime path: the view is bound to one controller. The handlers read that controller's
        /// recent_data, and its Name is passed to the model.
        /// </summary>
        public DV_HVACDDC470_MIDENIX_V104(Common.Controller ctrl) : base(ctrl)
        {
            InitializeComponent();
            // The handlers read controller.recent_data for current values. btnPower_Click is the
            // only one that checks it for null.
            controller = ctrl;
            Init();

            // This must come after Init because model is only assigned inside Init; placed earlier
            // it would dereference a null model.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Setup shared by both constructors: it fetches the model, starts the blink timer and
        /// hides the optional fan and damper elements.
        /// </summary>
        private void Init()
        {
            // The as-cast yields null when the resource is missing or of another type, and the
            // later model calls then throw NullReferenceException instead of failing here.
            model = Resources["model"] as DV_HVACDDC470_MIDENIX_V104Model;

           // The blink timer starts here and runs while the view is loaded. It only toggles the
           // stop panel's visibility and reads no controller data.
           stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // DispatcherTimer raises Tick on the dispatcher thread, so the handler can change
            // stkStop.Visibility directly without Invoke.
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // With a one-second interval the stop panel is shown for one second and hidden for the
            // next, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);

            stopFlickerTimer.Start();
            // Loaded and Unloaded start and stop the timer, so blinking resumes when the view is
            // attached again and no ticks run while it is unloaded.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Hides the six optional fan and damper elements from the start. InitializeUI hides
            // the same six again on reset, and UpdateUI never switches them on.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
            
        }

        #region stopFlickerTimer_Tick
        /// <summary>
        /// Any state other than Visible, including Collapsed, becomes Visible on the next tick.
        /// Hidden keeps the panel's layout slot, unlike Collapsed, so nearby elements do not move
        /// while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
               
        }
        #endregion

        /// <summary>
        /// Called with each raw data buffer. It refreshes the model and then pushes text values and
        /// on/off states into keys of the ani animation through UpdateAnimation.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Parses the buffer into the model first. Every UpdateAnimation call below reads model
            // fields, so moving this later would display the previous buffer's values.
            model.Update(data);
            
            // Analog outputs AO1 to AO4 are shown as percent text; for example AO1 = 45 gives
            // "45%". The animation key each AO feeds is fixed here.
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));
            
            // Step counts are written as their plain ToString text, with no unit.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());


            // OS_HumiStep is tested in order against localized texts, so "unused" is matched
            // before the Contains("step") test. If none of the four texts match, no humidifier
            // animation changes on this update.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // In the unused case only Humidifier2 is switched off.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The element key is "Humidifier" followed by the whole OS_HumiStep text. Which
                // element gets driven therefore depends on the text the model holds in the current
                // language.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Both proportional modes, direct and inverse, switch on Humidifier1 alone.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }
            
            // Digital outputs drive on/off animations directly: the supply fan, four compressor
            // stages, five heater stages and two steam stages. InitializeUI switches all of these
            // except SAFan back off.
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
        /// Each SetupControllerValue call passes a unit, the register address, a scale, the range
        /// text and the numeric bounds. The scale is 10 where the range text has one decimal place
        /// and 1 where it has whole numbers. The range text and the bounds are separate arguments,
        /// so a changed limit must be edited in both.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0103, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0104, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupDP_Click(object sender, RoutedEventArgs e)
        {
            // The DP set point takes a signed range, -5 to 5 mmaq, at scale 10.
            SetupControllerValue(sender, "mmaq", 0x017D, 10, Range2Str("-5.0~5.0", "mmaq"), -5, 5);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation handlers share the 0.1~9.9 range and differ only in unit and
            // register, 0x0105 to 0x0108.
            SetupControllerValue(sender, "℃", 0x0105, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0106, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0107, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0108, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDPDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The DP deviation range is much narrower: 0.1 to 0.3 mmaq.
            SetupControllerValue(sender, "mmaq", 0x017E, 10, Range2Str("0.1~0.3", "mmaq"), 0.1, 0.3);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper set points use scale 1 and whole-percent bounds. EA, RA and SA write 0x015B,
            // 0x015A and 0x015C.
            SetupControllerValue(sender, "%", 0x015B, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x015A, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x015C, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // SetupControllerValue_SingleMatchedValue adds a marker value that means "unused"
            // alongside the normal range. Here the marker is 0 with the unused label, which lies
            // outside the 1~250 second range. The last argument tells the helper whether the
            // controller holds the marker now. In every handler of this class the recent_data
            // index is the register address minus 200; for example 0x00F8 = 248 reads index 48.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00F8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00F9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FA, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FB, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FC, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FD, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // This limit uses scale 10 with a 0.1~30.0 range. The unused marker is still 0,
            // checked against the value at index 58.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0102, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // List setups pass coded choices: the integer key is what gets written and the label
            // is what the user sees. The current selection comes from recent_data[65], the value
            // behind register 0x0109.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("step4"));
            lvi.Add(5, Res2Str("direct_prop"));
            lvi.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[65], 0x0109, true, lvi);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // The heating list has a fifth step, so direct_prop is code 6 and inverse_prop code 7,
            // one higher than in the cooling list. Codes therefore cannot be carried from one list
            // to the other.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("step4"));
            lvi.Add(5, Res2Str("step5"));
            lvi.Add(6, Res2Str("direct_prop"));
            lvi.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67], 0x010B, true, lvi);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying list stops at two steps, so its proportional modes are codes 3 and
            // 4.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("direct_prop"));
            lvi.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 0x010C, true, lvi);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Alternation has two codes, 0 and 1. Cooling, heating and humidifying use the
            // consecutive registers 0x0153 to 0x0155.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[139], 0x0153, true, lvi);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[140], 0x0154, true, lvi);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], 0x0155, true, lvi);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0, 1 and 2 carry the unused, cooling and heating labels and are written to
            // 0x010A.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cooling"));
            lvi.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], 0x010A, true, lvi);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[69], 0x010D, true, lvi);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // Two codes with the wl and dehumi labels, written to 0x0151 and read back from index
            // 137.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("wl"));
            lvi.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, controller.recent_data[137], 0x0151, true, lvi);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // The labels are Res2Str lookups keyed by the sensor names. btnSetupSensor_Click
            // writes the same register 0x0175 but shows the names as literal text.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("STH-CR5N"));
            lvi.Add(1, Res2Str("AI"));

            SetupControllerListValue(sender, controller.recent_data[173], 0x0175, true, lvi);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay handlers follow the same 1~250 second pattern with 0 as the unused
            // marker, and each reads recent_data at its register minus 200 (0x0126 = 294 reads
            // index 94).
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0126, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0127, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0128, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012D, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012E, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012F, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0132, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0133, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm limits use -201 as the unused marker. The current-value test
            // compares index 55 against the same -201, so the two values must change together.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00FF, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00FE, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm limits use -1 as the marker instead, compared against index 57 the
            // same way.
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x0101, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x0100, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limit, correction and calibration values go through ParameterSetupControllerValue
            // rather than SetupControllerValue, with the same argument layout.
            ParameterSetupControllerValue(sender, "℃", 0x014E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x014D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0150, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014F, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            // Sensor enable lists are two-code choices, 0 for unused and 1 for used, each on its
            // own register in the 0x015D to 0x0163 span.
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[153], 0x0161, true, lvi);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[154], 0x0162, true, lvi);
        }


        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 0x0163, true, lvi);
        }
        private void btnSetupMonitorTempSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], 0x015F, true, lvi);
        }
        private void btnSetupMonitorHumiSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], 0x0160, true, lvi);
        }
        private void btnSetupStaticPressSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[149], 0x015D, true, lvi);
        }
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], 0x015F, true, lvi);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], 0x0160, true, lvi);
        }
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Each AO role list has twelve codes, 0 to 11. Codes 0 to 4 are localized labels and 5
            // to 11 are fixed texts. AO1 to AO4 build the same list, with registers 0x0145 to
            // 0x0148 and current values at recent_data[125] to [128].
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, Res2Str("humi"));
            lvi.Add(5, "OA");
            lvi.Add(6, "EA");
            lvi.Add(7, "RA");
            lvi.Add(8, "SA");
            lvi.Add(9, "Mix");
            lvi.Add(10, "S/FAN");
            lvi.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[125], 0x0145, true, lvi);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, Res2Str("humi"));
            lvi.Add(5, "OA");
            lvi.Add(6, "EA");
            lvi.Add(7, "RA");
            lvi.Add(8, "SA");
            lvi.Add(9, "Mix");
            lvi.Add(10, "S/FAN");
            lvi.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[126], 0x0146, true, lvi);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, Res2Str("humi"));
            lvi.Add(5, "OA");
            lvi.Add(6, "EA");
            lvi.Add(7, "RA");
            lvi.Add(8, "SA");
            lvi.Add(9, "Mix");
            lvi.Add(10, "S/FAN");
            lvi.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[127], 0x0147, true, lvi);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, Res2Str("humi"));
            lvi.Add(5, "OA");
            lvi.Add(6, "EA");
            lvi.Add(7, "RA");
            lvi.Add(8, "SA");
            lvi.Add(9, "Mix");
            lvi.Add(10, "S/FAN");
            lvi.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[128], 0x0148, true, lvi);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections are whole-percent offsets from -20 to 20 at scale 1, on registers
            // 0x0149 to 0x014C.
            ParameterSetupControllerValue(sender, "%", 0x0149, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014A, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014B, 1, Range2Str("-20~20", "%"), -20, 20);
        }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014C, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor corrections use scale 10 and a signed range of -20.0 to 20.0. Each sensor's
            // temperature and humidity sit on adjacent registers: outdoor 0x0164/0x0165, exhaust
            // 0x0166/0x0167, mix 0x0168/0x0169.
            ParameterSetupControllerValue(sender, "℃", 0x0138, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0139, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0164, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0165, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0166, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0167, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0168, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupStaticPressInputLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Static pressure input limits span 0.0 to 50.0 ㎜Aq at scale 10, with the lower limit
            // on 0x016D and the upper on 0x016E.
            ParameterSetupControllerValue(sender, "㎜Aq", 0x016D, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        private void btnSetupStaticPressInputUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 0x016E, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0169, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMonitorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0173, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMonitorHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0174, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnSetupStaticPressCal_Click(object sender, RoutedEventArgs e)
        {
            // The static pressure calibration offset is signed, -10.0 to 10.0 ㎜Aq.
            ParameterSetupControllerValue(sender, "㎜Aq", 0x0171, 10, Range2Str("-10.0~10.0", "㎜Aq"), -10, 10);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "STH-CR5N");
            lvi.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[173], 0x0175, true, lvi);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportions are plain percent set points, scale 1, 0 to 100.
            SetupControllerValue(sender, "%", 0x0176, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x017A, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupOAMin_Click(object sender, RoutedEventArgs e)
        {
            // OA min and max are separate registers, 0x017F and 0x0180, and this code does not
            // check one against the other.
            SetupControllerValue(sender, "%", 0x017F, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupOAMax_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0180, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay repeats the 1~250 second pattern with 0 as unused; register 0x0177 is
            // read at index 175.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0177, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch temperature limits take -50.0 to 100.0 ℃ at scale 10, and the watch humidity
            // limits below take 0.0 to 100.0 %.
            ParameterSetupControllerValue(sender, "℃", 0x016E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x016D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0170, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x016F, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper is a plain 0 to 100 percent set point on 0x0179.
            SetupControllerValue(sender, "%", 0x0179, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            // The choice list depends on OS_EN_DehumiType from the last model update. The HEATING
            // list has a fifth step, so its proportional codes are 6 and 7, against 5 and 6 for
            // COOLING. For any other type the list stays empty and is still passed to
            // SetupControllerListValue.
            if (model.OS_EN_DehumiType == DV_HVACDDC470_MIDENIX_V104Model.DEHUMI_TYPE.COOLING)
            {
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(1,Res2Str("step1_3"));
                lvi.Add(2,Res2Str("step2_3"));
                lvi.Add(3,Res2Str("step3_3"));
                lvi.Add(4,Res2Str("step4_3"));
                lvi.Add(5, Res2Str("direct_prop"));
                lvi.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == DV_HVACDDC470_MIDENIX_V104Model.DEHUMI_TYPE.HEATING)
            {
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(1,Res2Str("step1_3"));
                lvi.Add(2,Res2Str("step2_3"));
                lvi.Add(3,Res2Str("step3_3"));
                lvi.Add(4,Res2Str("step4_3"));
                lvi.Add(5,Res2Str("step5_3"));
                lvi.Add(6, Res2Str("direct_prop"));
                lvi.Add(7, Res2Str("inverse_prop"));
            }
            // Whichever list was built, the current selection comes from recent_data[176], which
            // is register 0x0178 minus 200.
            SetupControllerListValue(sender, controller.recent_data[176], 0x0178, true, lvi);
        }
        /// <summary>
        /// Sends a power change through SetupChangePowerValue, using the controller's current
        /// status word.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // Guards the recent_data read below. With no controller an error box is shown and
            // nothing is sent.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Address 244 pairs with recent_data[44] by the same minus-200 rule. Mask 1 selects
            // bit 0, the bit that btnSchedule_Click treats as the running flag.
            ushort regAddr = 244;
            ushort regValue = (ushort)this.controller.recent_data[44];
            ushort mask = 1;
            SetupChangePowerValue(regAddr, regValue, mask);
        }

        /// <summary>
        /// Opens the schedule dialog. If the user confirms while the unit is stopped, it writes
        /// every schedule register.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            
            // A new dialog is pre-filled from the model's parsed schedule. Check boxes are only
            // ever set to true here, so a day whose flag is off keeps the window's initial state.
            // Start and end combo indices are copied unchanged, so an index in the dialog is the
            // same number the controller stores.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            if (model.Schedule_Use)
                wnd.chkUseSchedule.IsChecked = true;
            if (model.Schedule_Use_Sunday)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;
            if (model.Schedule_Use_Monday)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;
            if (model.Schedule_Use_Tuesday)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;
            if (model.Schedule_Use_Wednesday)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;
            if (model.Schedule_Use_Thursday)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;
            if (model.Schedule_Use_Friday)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;
            if (model.Schedule_Use_Saturday)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // Nothing is written unless the dialog returns true; cancelling or closing it leaves
            // the controller unchanged.
            if (wnd.ShowDialog() == true)
            {
                ushort regValue = 0;
                // Bit 0 of recent_data[44] is the running flag. While it is set, the whole write
                // is refused after the dialog closes and the user's edits are dropped.
                int onOffStatus = controller.recent_data[44];
                bool bOn = (onOffStatus & 0x01) > 0;

                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                
                // Write order: the schedule-enable flag at 362, start indices for Sunday to
                // Saturday at 271 to 277, end indices at 278 to 284, then day flags at 285 to 291.
                // For example, Wednesday's end time goes to 281. A combo box with no selection has
                // SelectedIndex -1, which the ushort cast turns into 65535.
                SetValueForController(362, Convert.ToDouble(wnd.chkUseSchedule.IsChecked == true ? 1 : 0));
                
                regValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, regValue);
                regValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, regValue);
                regValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, regValue);
                regValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, regValue);
                regValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, regValue);
                regValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, regValue);
                regValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, regValue);
                regValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, regValue);
                regValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, regValue);
                regValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, regValue);
                regValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, regValue);
                regValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, regValue);
                regValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, regValue);
                regValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, regValue);

                regValue = (ushort)(wnd.chkSundayUse.IsChecked == true ? 1 : 0);
                SetValueForController(285, regValue);
                regValue = (ushort)(wnd.chkMondayUse.IsChecked == true ? 1 : 0);
                SetValueForController(286, regValue);
                regValue = (ushort)(wnd.chkTuesdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(287, regValue);
                regValue = (ushort)(wnd.chkWednsdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(288, regValue);
                regValue = (ushort)(wnd.chkThursdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(289, regValue);
                regValue = (ushort)(wnd.chkFridayUse.IsChecked == true ? 1 : 0);
                SetValueForController(290, regValue);
                regValue = (ushort)(wnd.chkSaturdayUse.IsChecked == true ? 1 : 0);
                // Only this final write passes the changed_schedule text, so that text belongs to
                // the last register of the batch.
                SetValueForController(291, regValue, Res2Str("changed_schedule"));

            }
        }

        /// <summary>
        /// Returns the view to its idle look: model.Init() runs first, then the animation elements
        /// are reset.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Turns off the compressor, heater and steam stages that UpdateUI drives from the
            // output flags, so a reset does not leave them shown running until the next buffer
            // arrives.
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
