/*
 * Code-behind for a WPF detail view that shows one HVAC controller's live state and lets the user
 * change its settings. UpdateUI passes each incoming byte block to the model declared in the XAML
 * resources, then pushes the model's values into the named elements of the `ani` animation through
 * UpdateAnimation. The many click handlers each open a base-class setup dialog with a fixed
 * numeric code, unit, range text, numeric bounds and, where shown, the current value from
 * controller.recent_data. A one-second DispatcherTimer blinks the stop-status panel while the view
 * is loaded, and InitializeUI resets the model and turns the output indicators off.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using XProtocol.DetailView.Models;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_V178.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_V178 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource dictionary in Init. UpdateUI, InitializeUI and
        /// btnSetupDehumidStep_Click all read it, so Init must run before any of them.
        /// </summary>
        DV_HVACDDC470_V178Model model;

        /// <summary>
        /// A one-second timer that blinks the stop-status panel. It is created and started in Init,
        /// stopped when the view is unloaded and started again when it is loaded.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// The parameterless constructor does not assign controller or ControllerName. Handlers
        /// that read controller.recent_data assume a controller has been set some other way.
        /// </summary>
        public DV_HVACDDC470_V178()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must come first, because Init reads the "model" resource and uses
        /// the `ani` and `stkStop` elements that the XAML creates.
        /// </summary>
        public DV_HVACDDC470_V178(Common.Controller ctrl)
        {
            InitializeComponent();
            
            this.controller = ctrl;

            // Init assigns model, so it has to run before model.ControllerName is set on the next
            // line.
            Init();

            model.ControllerName = ctrl.Name;
        }
        
        /// <summary>
        /// Wires up the model and the blink timer, and hides the exhaust/return fan and four damper
        /// elements in the animation. InitializeUI hides the same six elements again when the view
        /// is reset.
        /// </summary>
        void Init()
        {
            // The `as` cast yields null if the resource is missing or has another type; every
            // later use of model would then throw.
            model = this.Resources["model"] as DV_HVACDDC470_V178Model;

            // control 표시 타이머 초기화 
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // The tick runs on the dispatcher (UI) thread, so the handler can change Visibility
            // directly without marshalling.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One tick per second flips visibility once, so a full on/off blink cycle of stkStop
            // takes two seconds.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started here and again on every Loaded event. Unloaded stops it, so the panel does
            // not keep blinking while the view is off screen. Reloading the view restarts it.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Animation에서 FAN 숨김 
            UpdateAnimation(ani, "ShowEAFan", false);
            // Each call sets a named animation element to false. These names must exist in the
            // `ani` element.
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }
        /// <summary>
        /// Toggles between Visible and Hidden rather than Collapsed. Hidden keeps the panel's
        /// layout space, so nearby elements do not shift on every tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Animation 상단에 Stop Status를 Flickering 하게 표시한다 
            if (this.stkStop.Visibility == Visibility.Visible)
                this.stkStop.Visibility = Visibility.Hidden;
            else
                this.stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Order matters: model.Update(data) must run first, because every following
        /// UpdateAnimation call reads model properties that it refreshes from the new bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            #region UpdateAnimation       

            //텍스트  표시
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            // The four analog outputs are shown as their raw model value with a percent sign
            // appended, e.g. AO2 = 35 gives the text "35%".
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            // Step counts are shown as plain text. Compare the cooling, heating and humidifier
            // step choices offered in the step setup handlers below.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());

            // OS_HumiStep is compared with localized resource strings, not numeric codes, so these
            // branches depend on the model producing exactly the same Res2Str text. The "unused"
            // branch only turns Humidifier2 off and leaves Humidifier1 as it was.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The element name is built by appending the step text as it stands to
                // "Humidifier". The animation therefore needs an element whose name matches that
                // concatenation for every step text the model can produce; otherwise nothing is
                // shown for that step.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // The two proportional modes both light only Humidifier1, the same as a
                // single-stage humidifier. If OS_HumiStep matches none of the four cases, no
                // humidifier element is changed.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }

            //팬
            UpdateAnimation(ani, "SAFan", model.Output_SF);

            //냉각
            UpdateAnimation(ani, "Cooling1", model.Output_Comp1);
            // Compressor outputs 1 to 4 map one-to-one onto the Cooling1..Cooling4 indicators. The
            // five reheater outputs and two steam outputs below follow the same pattern.
            UpdateAnimation(ani, "Cooling2", model.Output_Comp2);
            UpdateAnimation(ani, "Cooling3", model.Output_Comp3);
            UpdateAnimation(ani, "Cooling4", model.Output_Comp4);

            //난방
            UpdateAnimation(ani, "Heating1", model.Output_RH1);
            UpdateAnimation(ani, "Heating2", model.Output_RH2);
            UpdateAnimation(ani, "Heating3", model.Output_RH3);
            UpdateAnimation(ani, "Heating4", model.Output_RH4);
            UpdateAnimation(ani, "Heating5", model.Output_RH5);

            //증기
            UpdateAnimation(ani, "Steam1", model.Output_HH1);
            UpdateAnimation(ani, "Steam2", model.Output_HH2);

            #endregion UpdateAnimation
        }

        /// <summary>
        /// Each setup handler passes a numeric code to a base helper. Where a handler also reads
        /// the current value, it reads controller.recent_data at that code minus 200, e.g. 248
        /// pairs with recent_data[48]. The factor after the code is 10 wherever the range text has
        /// one decimal place, and 1 where it has whole numbers.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric bounds are given separately. Changing the allowed
            // range means editing both the Range2Str text and the min/max arguments.
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation settings (codes 261 to 264) share the range 0.1 to 9.9. Cooling
            // and heating use ℃; humidify and dehumidify use %.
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

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper openings are whole percentages with factor 1. The codes are 345 for OA, 346
            // for RA, 347 for EA and 348 for SA, so RA and EA are not in button order.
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

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The single-matched-value variant adds a special value, 0, labelled "unused", plus a
            // flag for whether the current value equals it. Here recent_data[48] == 0 means the
            // setting is currently unused. Because 0 lies outside the 1 to 250 second range, it
            // cannot be confused with a real delay.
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

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the delays, but with factor 10 and a lower bound of 0.1. The
            // "unused" value 0 is again below the allowed range.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The list position is the value sent to the controller: 0 is unused, 1 to 4 are step
            // counts and 5/6 are the proportional modes. btnSetupDehumidStep_Click offers the same
            // numbering when the dehumidifying type is cooling.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));

            // recent_data[65] supplies the currently selected entry, which pairs with code 265.
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating allows one more step than cooling, so the proportional modes move to 6 and
            // 7. The heating branch of the dehumidify step list mirrors this numbering.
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
            // Only two steps are offered here. The same four kinds of choice (unused, step,
            // direct, inverse) are matched as text against OS_HumiStep in UpdateUI.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Cooling, heating and humidify alternation (codes 339 to 341) share the same
            // two-entry list, with values 0 and 1.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], 341, true, items);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other alternation lists, this one starts with an "unused" entry, and its
            // code (266) sits with the step settings rather than 339 to 341.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // On/off choice, with 0 for unused and 1 for used. The sensor and input handlers
            // further down build the same two-entry list.
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, items);

        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            // Selects between two functions for digital output 18, with values 0 and 1.
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, items);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays follow the same 1 to 250 second pattern, with 0 meaning unused. The
            // codes are not consecutive (294 to 296, 300 to 303, 306, 307), and each one still
            // pairs with recent_data at the code minus 200.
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
            // Temperature alarms use -201 as the "unused" value, which is below the -20.0 to 90.0
            // range. With factor 10, -201 may sit just under the scaled lower bound of -200; only
            // the bounds and the -201 comparison are shown here.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the "unused" value, just below the 0 to 100 range, so any
            // real threshold differs from it.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limits and calibrations use ParameterSetupControllerValue instead of
            // SetupControllerValue. These calls pass no current value and no "unused" option.
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Sensor enable flags for outdoor, exhaust and mix sensors use codes 353 to 355.
            // Static pressure is 349, and the AI3/AI4 inputs are 351/352.
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 355, true, items);
        }

        private void btnSetupStaticPressSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The same twelve-entry function list is built for each analog output. Entries 0 to 4
            // are localized through Res2Str, while 5 to 11 are literal labels that stay the same
            // in every language. AO1 to AO4 use codes 325 to 328.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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

            SetupControllerListValue(sender, controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            // Analog output corrections are whole percentages from -20 to 20 with factor 1. Sensor
            // corrections below use factor 10 and one decimal place.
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
            // Temperature and humidity sensor corrections (codes 312, 313 and 356 to 361) share
            // the range -20.0 to 20.0. The unit follows the measured quantity.
            ParameterSetupControllerValue(sender, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupStaticPressInputLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Static pressure limits use the unit ㎜Aq and run from 0.0 to 50.0 with factor 10.
            ParameterSetupControllerValue(sender, "㎜Aq", 365, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        private void btnSetupStaticPressInputUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 366, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupStaticPressCal_Click(object sender, RoutedEventArgs e)
        {
            // The static pressure calibration range is narrower than the other calibrations: -10.0
            // to 10.0.
            ParameterSetupControllerValue(sender, "㎜Aq", 369, 10, Range2Str("-10.0~10.0", "㎜Aq"), -10, 10);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Selects the sensor source: 0 is the named sensor model and 1 is the analog input.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[173], 373, true, items);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Supply and return fan proportions are whole percentages from 0 to 100, with codes
            // 374 and 378.
            SetupControllerValue(sender, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay uses the same "0 = unused" pattern as the other delays and reads
            // recent_data[175] for code 375.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The watch temperature limits send codes 366 and 365, the same numbers passed by the
            // static pressure input upper and lower limit handlers, with a different unit and
            // range.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {

            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100.0);

        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper opening uses code 377 and a whole-percent range from 0 to 100.
            SetupControllerValue(sender, "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The offered steps depend on the dehumidifying type the model currently holds. For
            // cooling the list has values 0 to 6, matching the cooling step list; for heating it
            // has 0 to 7, matching the heating step list. For any other type only "unused" (0) is
            // offered.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));

            if (model.OS_EN_DehumiType == DV_HVACDDC470_V178Model.DEHUMI_TYPE.COOLING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == DV_HVACDDC470_V178Model.DEHUMI_TYPE.HEATING)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(sender, controller.recent_data[176], 376, true, items);
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the handler shows an error
            // box and returns without sending anything.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes code 244 and the current power value from recent_data[44], cast to ushort, to
            // SetupChangePowerValue.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void btnSetupUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            // These two labels are literal strings rather than Res2Str lookups, so they do not
            // change with the resource language. Values 0 and 1 match the unused/used lists
            // elsewhere.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, items);
        }

        private void btnScheduleRuntime_Click(object sender, RoutedEventArgs e)
        {
            // Schedule run time and stop time (codes 271 and 272) are whole numbers from 1 to 250,
            // with a literal unit string.
            SetupControllerValue(sender, "분", 271, 1, Range2Str("1~250", "분"), 1, 250);
        }

        private void btnScheduleStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "분", 272, 1, Range2Str("1~250", "분"), 1, 250);
        }

        public override void InitializeUI()
        {
            // Resets the model and returns the animation to its idle look: it hides the same six
            // elements as Init and turns off the compressor, reheater and steam indicators. SAFan,
            // the humidifier elements and the text values are not reset here, so they keep their
            // last state until the next UpdateUI.
            model.Init();

            // Animation에서 FAN 숨김 
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
            // Animation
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
