/*
 * Runs a WPF detail screen for one controller. A model decoded from raw bytes drives named
 * animation keys on ani, and many buttons open setup dialogs that write single values back to the
 * controller. UpdateUI is the entry point for fresh data: it passes the bytes to the model first
 * and then reads model properties, so the model must be updated before any key is set. Setup
 * handlers read the last cached value from controller.recent_data and hand a write address, unit,
 * scale, range text and numeric limits to base-class helpers. A one-second timer blinks stkStop,
 * and the schedule handler writes twenty-two values only when the controller is not running.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using XProtocol;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

using Facilities;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_FENVARIX_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_FENVARIX_V100 : BaseDetailView
    {

        /// <summary>
        /// Decoded view of the controller data. It is taken from the resource named model in Init,
        /// so it is null until Init has run.
        /// </summary>
        private DV_HVACDDC470_FENVARIX_V100Model model;

        /// <summary>
        /// Blinks stkStop. It is created and started in Init, restarted on Loaded and stopped on
        /// Unloaded.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;


        /// <summary>
        /// Builds the view without a controller. The controller field keeps whatever the base
        /// constructor leaves in it, and btnPower is the only handler here that checks it for null.
        /// </summary>
        public DV_HVACDDC470_FENVARIX_V100() : base()
        {
            // Must run before Init so that the markup-defined elements and resources exist when
            // Init looks up the model resource.
            InitializeComponent();
            // Shared setup for both constructors; nothing that depends on model may come before
            // this call.
            Init();
        }

        /// <summary>
        /// Binds the view to a given controller. Every setup handler reads ctrl.recent_data through
        /// the stored field, and ctrl.Name is copied onto the model.
        /// </summary>
        public DV_HVACDDC470_FENVARIX_V100(Common.Controller ctrl)
            : base()
        {
            // Same order as the parameterless constructor: components first, then the controller,
            // then Init.
            InitializeComponent();
            // The setup, power and schedule handlers all read recent_data from this field.
            this.controller = ctrl;
            Init();
            // Must follow Init, because model is only assigned there; running this line earlier
            // would dereference null.
            model.ControllerName = ctrl.Name;
        }
        /// <summary>
        /// Fetches the model, starts the blink timer and sets the six Show* animation keys to
        /// false.
        /// </summary>
        private void Init()
        {

            // The as cast yields null instead of throwing when the resource is missing or has
            // another type. A mismatch therefore only shows up later, as a NullReferenceException
            // the first time model is used.
            model = (this.Resources["model"] as DV_HVACDDC470_FENVARIX_V100Model);

            // Ticks on the dispatcher thread, so the tick handler can touch stkStop directly.
            stopFlickerTimer = new DispatcherTimer(); //깜박임용
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // Each tick flips visibility once, so stkStop is shown for one second and hidden for
            // the next, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started right away as well as on Loaded, so blinking begins even before the first
            // Loaded event.
            stopFlickerTimer.Start();
            // Pairing Start on Loaded with Stop on Unloaded lets the timer resume when the view is
            // shown again and keeps it idle while the view is detached.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Init Animation
            UpdateAnimation(ani, "ShowEAFan", false);
            // These six keys are set to false again in InitializeUI, so both places must be
            // changed together if a key is renamed.
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);


            

        }

        /// <summary>
        /// Toggles stkStop between Visible and Hidden. Hidden keeps the panel's layout space, so
        /// nearby elements do not shift while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {

            // Collapsed, or any state other than Visible, becomes Visible on the next tick.
            if (this.stkStop.Visibility == Visibility.Visible)
                this.stkStop.Visibility = Visibility.Hidden;
            else
                this.stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Called with each new data block. model.Update runs first so every property read below
        /// reflects the new bytes, and then each animation key is set from those properties.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // All of the animation values that follow are read from the model after this call, not
            // from the raw bytes.
            model.Update(data);


            // Animation
            UpdateAnimation(ani, "Cooling", String.Format("{0}%", model.AO1));
            // AO1 to AO4 map in order to Cooling, Heating, Humidifying and Dehumidifying as
            // percent text; for example, an AO1 of 45 becomes the string 45%.
            UpdateAnimation(ani, "Heating", String.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", String.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", String.Format("{0}%", model.AO4));
            // Step values are passed as their ToString text, without a unit.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());
            // OS_HumiStep is compared with localized strings from Res2Str, so these checks follow
            // the current language. If the text matches none of the four cases, no humidifier key
            // changes on this update.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // Only Humidifier2 is switched off here; Humidifier1 keeps its previous state.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The key is built by appending the whole OS_HumiStep text to Humidifier, so it
                // only names an existing key if that text is exactly the expected suffix. This
                // Contains test runs before the two proportional checks, so any text containing
                // the step word is handled here first.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);

            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Direct proportional mode lights Humidifier1 only.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                // Inverse proportional mode also lights Humidifier1 only; the two modes look the
                // same in the animation.
                UpdateAnimation(ani, "Humidifier1", true);
            }


            // Boolean output flags go straight to the animation keys.
            UpdateAnimation(ani, "SAFan", model.Output_SF);

            // Cooling1 to Cooling4, Heating1 to Heating5 and Steam1 to Steam2 match the four
            // cooling steps, five heating steps and two humidifier steps offered in the step lists
            // below.
            UpdateAnimation(ani, "Cooling1", model.Output_Comp1);
            UpdateAnimation(ani, "Cooling2", model.Output_Comp2);
            UpdateAnimation(ani, "Cooling3", model.Output_Comp3);
            UpdateAnimation(ani, "Cooling4", model.Output_Comp4);
            // Heating uses five outputs where cooling uses four, matching the extra step in the
            // heating list.
            UpdateAnimation(ani, "Heating1", model.Output_RH1);
            UpdateAnimation(ani, "Heating2", model.Output_RH2);
            UpdateAnimation(ani, "Heating3", model.Output_RH3);
            UpdateAnimation(ani, "Heating4", model.Output_RH4);
            UpdateAnimation(ani, "Heating5", model.Output_RH5);
            // Steam1 and Steam2 are the only humidifier outputs driven from flags; Humidifier1 and
            // Humidifier2 are set from OS_HumiStep above.
            UpdateAnimation(ani, "Steam1", model.Output_HH1);
            UpdateAnimation(ani, "Steam2", model.Output_HH2);

        }

        /// <summary>
        /// Each plain setup handler passes unit text, a write address, a scale, the displayed range
        /// and the numeric minimum and maximum. The range appears both as text and as numbers, so
        /// the two must be changed together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 appears wherever the range text has one decimal place, and scale 1 wherever
            // it uses whole numbers.
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as temperature, with a percent unit and one decimal.
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // All four deviation settings share the 0.1 to 9.9 range, so zero cannot be entered.
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation uses the next address after cooling, 262.
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidify and dehumidify deviations use percent at 263 and 264.
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Last of the four deviation settings; addresses 261 to 264 run in order.
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper positions are whole percents, hence scale 1. The OA, RA, EA and SA handlers
            // write 345, 346, 347 and 348, which is not the order in which the handlers appear.
            SetupControllerValue(sender, "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA damper writes 347.
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // RA damper writes 346, between OA and EA.
            SetupControllerValue(sender, "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // SA damper writes 348.
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The SingleMatchedValue helper adds a special value outside the normal range,
            // labelled with the unused text; here 0.0 lies below the 1 to 250 second range. The
            // last argument is true when the cached word already holds that value. In every
            // handler here, the recent_data index equals the write address minus 200; for example,
            // 248 reads index 48.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[48]==0);

        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same delay pattern, at 249 with index 49.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay at 250 reads index 50.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[50]==0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay at 251 reads index 51.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // Humidify delay at 252 reads index 52.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down delay at 253 reads index 53.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // In tenths of a degree with scale 10. A value of 0 lies below the 0.1 minimum, so it
            // cannot clash with a real setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }


        /// <summary>
        /// List handlers pair numbers with labels and pass the cached current value, the write
        /// address and the list. Cooling offers unused, four steps and two proportional modes,
        /// numbered 0 to 6.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems listCooling = new ListValueItems();
            listCooling.Add(0, Res2Str("unused"));
            listCooling.Add(1, Res2Str("step1"));
            listCooling.Add(2, Res2Str("step2"));
            listCooling.Add(3, Res2Str("step3"));
            listCooling.Add(4, Res2Str("step4"));
            listCooling.Add(5, Res2Str("direct_prop"));
            listCooling.Add(6, Res2Str("inverse_prop"));

            // The current choice comes from index 65 and is written to 265.
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, listCooling);

        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {

            // Heating has five steps, so its proportional modes move to 6 and 7. Code reading
            // these values cannot assume the cooling numbering.
            ListValueItems listHeating = new ListValueItems();
            listHeating.Add(0, Res2Str("unused"));
            listHeating.Add(1, Res2Str("step1"));
            listHeating.Add(2, Res2Str("step2"));
            listHeating.Add(3, Res2Str("step3"));
            listHeating.Add(4, Res2Str("step4"));
            listHeating.Add(5, Res2Str("step5"));
            listHeating.Add(6, Res2Str("direct_prop"));
            listHeating.Add(7, Res2Str("inverse_prop"));

            // Heating step is read from index 67 and written to 267.
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, listHeating);

        }


        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {

            // Humidifying has only two steps, which puts the proportional modes at 3 and 4.
            ListValueItems listHumidify = new ListValueItems();
            listHumidify.Add(0, Res2Str("unused"));
            listHumidify.Add(1, Res2Str("step1"));
            listHumidify.Add(2, Res2Str("step2"));
            listHumidify.Add(3, Res2Str("direct_prop"));
            listHumidify.Add(4, Res2Str("inverse_prop"));

            // Humidify step is read from index 68 and written to 268.
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, listHumidify);

        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The cooling, heating and humidifying alternation lists share the same two choices,
            // at 0 and 1.
            ListValueItems coolingAlt = new ListValueItems();
            coolingAlt.Add(0, Res2Str("sequencial_switching"));
            coolingAlt.Add(1, Res2Str("integral_shift"));

            // Cooling alternation is read from index 139 and written to 339.
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, coolingAlt);

        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems heatingAlt = new ListValueItems();

            heatingAlt.Add(0, Res2Str("sequencial_switching"));
            heatingAlt.Add(1, Res2Str("integral_shift"));

            // Heating alternation uses 340 and index 140.
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, heatingAlt);

        }

        
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems humiAlt = new ListValueItems();

            humiAlt.Add(0, Res2Str("sequencial_switching"));
            humiAlt.Add(1, Res2Str("integral_shift"));

            // Humidify alternation uses 341 and index 141.
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, humiAlt);  

        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Offers unused, cooling or heating at 0 to 2, written to 266.
            ListValueItems dehumiAlt = new ListValueItems();
            dehumiAlt.Add(0, Res2Str("unused"));
            dehumiAlt.Add(1, Res2Str("cooling"));
            dehumiAlt.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, dehumiAlt);

        }

        // cool humi on/off setup
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // A two-choice unused/used list written to 269. The sensor and input handlers below
            // reuse the same 0/1 pattern.
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, cmbItems);

        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // Two choices at 0 and 1 for the value at 337.
            ListValueItems cmbItem = new ListValueItems();
            cmbItem.Add(0, Res2Str("wl"));
            cmbItem.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, cmbItem);

        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays use the same 1 to 250 second pattern, with 0 as the unused value.
            // Addresses run 294 to 307 with gaps, so each handler's address and index must stay
            // paired.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay at 295 reads index 95.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);

        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay at 296 reads index 96; the next handler jumps to 300.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);

        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay at 300 reads index 100.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);

        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);

        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay at 302 reads index 102.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);

        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);

        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay at 306 reads index 106, skipping 304 and 305.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);

        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);

        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -201 as the unused value. It lies below the -20.0 minimum
            // whether or not the scale of 10 is applied (-201 is less than -200), so it cannot be
            // mistaken for a valid limit.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);

        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High temperature alarm at 254; the low alarm is at 255.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);

        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1, just below the 0 minimum, as their unused value.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);

        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High humidity alarm at 256; the low alarm is at 257.
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);

        }
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // ParameterSetupControllerValue serves limits and corrections, a different helper from
            // SetupControllerValue. It takes no cached value or special value. The upper limit
            // writes 334 and the lower limit 333.
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0","℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits use 336 for upper and 335 for lower, between 0.0 and 100.0.
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor enable switch, 0 for unused and 1 for used, reading the cached word at its
            // address minus 200.
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, cmbItems);
        }


        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));

            // Exhaust sensor switch at 354, index 154.
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, cmbItems);
        }



        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 355, true, cmbItems);
        }


        private void btnSetupStaticPressSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));

            // Static pressure sensor switch at 349, index 149.
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, cmbItems);
        }


        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));

            // AI3 input switch at 351, index 151.
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, cmbItems);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));

            // AI4 input switch at 352, index 152.
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, cmbItems);

        }


        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Each AO output can be given one of twelve functions, numbered 0 to 11. The four AO
            // handlers build identical lists and differ only in the read index (125 to 128) and
            // write address (325 to 328), so a new function must be added to all four.
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("cooling"));
            cmbItems.Add(1, Res2Str("heating"));
            cmbItems.Add(2, Res2Str("humidify"));
            cmbItems.Add(3, Res2Str("temper"));
            cmbItems.Add(4, Res2Str("humi"));
            // From 5 onward the labels are fixed text rather than localized resources.
            cmbItems.Add(5, "OA");
            cmbItems.Add(6, "EA");
            cmbItems.Add(7, "RA");
            cmbItems.Add(8, "SA");
            cmbItems.Add(9, "Mix");
            cmbItems.Add(10, "S/FAN");
            cmbItems.Add(11, "R/FAN");


            SetupControllerListValue(sender, controller.recent_data[125], 325, true, cmbItems);
        }


        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("cooling"));
            cmbItems.Add(1, Res2Str("heating"));
            cmbItems.Add(2, Res2Str("humidify"));
            cmbItems.Add(3, Res2Str("temper"));
            cmbItems.Add(4, Res2Str("humi"));
            cmbItems.Add(5, "OA");
            cmbItems.Add(6, "EA");
            cmbItems.Add(7, "RA");
            cmbItems.Add(8, "SA");
            cmbItems.Add(9, "Mix");
            cmbItems.Add(10, "S/FAN");
            cmbItems.Add(11, "R/FAN");


            // AO2 uses index 126 and address 326.
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, cmbItems);
        }


        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("cooling"));
            cmbItems.Add(1, Res2Str("heating"));
            cmbItems.Add(2, Res2Str("humidify"));
            cmbItems.Add(3, Res2Str("temper"));
            cmbItems.Add(4, Res2Str("humi"));
            cmbItems.Add(5, "OA");
            cmbItems.Add(6, "EA");
            cmbItems.Add(7, "RA");
            cmbItems.Add(8, "SA");
            cmbItems.Add(9, "Mix");
            cmbItems.Add(10, "S/FAN");
            cmbItems.Add(11, "R/FAN");


            // AO3 uses index 127 and address 327.
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, cmbItems);

        }


        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("cooling"));
            cmbItems.Add(1, Res2Str("heating"));
            cmbItems.Add(2, Res2Str("humidify"));
            cmbItems.Add(3, Res2Str("temper"));
            cmbItems.Add(4, Res2Str("humi"));
            cmbItems.Add(5, "OA");
            cmbItems.Add(6, "EA");
            cmbItems.Add(7, "RA");
            cmbItems.Add(8, "SA");
            cmbItems.Add(9, "Mix");
            cmbItems.Add(10, "S/FAN");
            cmbItems.Add(11, "R/FAN");


            // AO4 uses index 128 and address 328.
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, cmbItems);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output corrections are whole percents from -20 to 20 with scale 1, at addresses 329
            // to 332 for AO1 to AO4.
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
            // Sensor corrections take one decimal and allow up to 20.0 in either direction. Room,
            // outdoor, exhaust and mix readings use 312/313, 356/357, 358/359 and 360/361.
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
            // Static pressure limits are in millimetres of water column, with one decimal between
            // 0.0 and 50.0.
            ParameterSetupControllerValue(sender, "㎜Aq", 365, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }


        private void btnSetupStaticPressInputUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 366, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);

        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Mix humidity correction at 361 completes the mix pair started at 360.
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupStaticPressCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset allows up to 10.0 in either direction, with one decimal.
            ParameterSetupControllerValue(sender, "㎜Aq", 369, 10, Range2Str("-10.0~10.0", "㎜Aq"), -10, 10);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {

            // Source choice between a fixed model label at 0 and AI at 1, written to 373.
            ListValueItems cmbItems = new ListValueItems();
            cmbItems.Add(0, "STH-CR5N");
            cmbItems.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[173], 373, true, cmbItems);

        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Supply fan proportion in whole percent. Unlike the delay and alarm handlers, it has
            // no special unused value.
            SetupControllerValue(sender, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);

        }


        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Return fan proportion at 378, same pattern as the supply fan.
            SetupControllerValue(sender, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);

        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay uses the second-based pattern with 0 as unused, address 375 and cached
            // index 175.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);

        }

        
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch temperature limits in tenths, with scale 10, over -50.0 to 100.0.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);

        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);

        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch humidity limits use 368 for upper and 367 for lower, between 0.0 and 100.0
            // percent.
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);

        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper in whole percent at 377.
            SetupControllerValue(sender, "%", 377, 1, Range2Str("0~100", "%"), 0, 100);

        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Unused is always offered at 0; the remaining choices depend on the model's
            // dehumidify type.
            ListValueItems dehumistepItems = new ListValueItems();
            dehumistepItems.Add(0, Res2Str("unused"));

            // Cooling type mirrors the four-step cooling list, with proportional modes at 5 and 6.
            // Heating type mirrors the five-step heating list, with modes at 6 and 7. For any
            // other type, only unused is offered.
            if(model.OS_EN_DehumiType == DV_HVACDDC470_FENVARIX_V100Model.DEHUMI_TYPE.COOLING)
            {
                dehumistepItems.Add(1, Res2Str("step1_3"));
                dehumistepItems.Add(2, Res2Str("step2_3"));
                dehumistepItems.Add(3, Res2Str("step3_3"));
                dehumistepItems.Add(4, Res2Str("step4_3"));
                dehumistepItems.Add(5, Res2Str("direct_prop"));
                dehumistepItems.Add(6, Res2Str("inverse_prop"));

            }
            else if(model.OS_EN_DehumiType == DV_HVACDDC470_FENVARIX_V100Model.DEHUMI_TYPE.HEATING)
            {
                dehumistepItems.Add(1, Res2Str("step1_3"));
                dehumistepItems.Add(2, Res2Str("step2_3"));
                dehumistepItems.Add(3, Res2Str("step3_3"));
                dehumistepItems.Add(4, Res2Str("step4_3"));
                dehumistepItems.Add(5, Res2Str("step5_3"));
                dehumistepItems.Add(6, Res2Str("direct_prop"));
                dehumistepItems.Add(7, Res2Str("inverse_prop"));
            }
         
         

            // Current value is read from index 176 and written back to 376.
            SetupControllerListValue(sender, controller.recent_data[176], 376, true, dehumistepItems);

        }



        /// <summary>
        /// Power toggle. Passes address 244, the current word 44 and 1; bit 0 of that same word is
        /// read as the running flag by the schedule handler.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // With no controller, an error box is shown and nothing is sent.
            if (this.controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }



        /// <summary>
        /// Fills the schedule dialog from the model. After OK, it writes the settings only if the
        /// controller is not running.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC schDlg = new ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here; a false flag leaves the checkbox at its
            // default in the newly created dialog.
            if (model.Schedule_Use == true)
                schDlg.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday == true)
                schDlg.chkSundayUse.IsChecked = true;
            // Start and end times map directly to combo indices, so the model values must be valid
            // indices for the dialog's lists.
            schDlg.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            schDlg.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.Schedule_Use_Monday == true)
                schDlg.chkMondayUse.IsChecked = true;
            schDlg.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            schDlg.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if (model.Schedule_Use_Tuesday == true)
                schDlg.chkTuesdayUse.IsChecked = true;
            schDlg.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            schDlg.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.Schedule_Use_Wednesday == true)
                schDlg.chkWednsdayUse.IsChecked = true;
            schDlg.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            schDlg.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.Schedule_Use_Thursday == true)
                schDlg.chkThursdayUse.IsChecked = true;
            schDlg.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            schDlg.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.Schedule_Use_Friday == true)
                schDlg.chkFridayUse.IsChecked = true;
            schDlg.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            schDlg.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.Schedule_Use_Saturday == true)
                schDlg.chkSaturdayUse.IsChecked = true;
            schDlg.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            schDlg.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog blocks until the dialog closes, and only a true result goes on to the
            // writes.
            if (schDlg.ShowDialog().Value)
            {
                //현재 운전중인지 확인
                int value = controller.recent_data[44];
                // Bit 0 of word 44 is the running flag; for example, 0x0003 blocks the change
                // while 0x0002 allows it.
                bool en_power = ((value & 0x0001) > 0);

                if (en_power)
                {
                    //운전중이면 스케쥴설정을 할 수 없다.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {

                    // Reused for each of the twenty-one per-day writes.
                    UInt16 Data;

                    //스케쥴 설정
                    //Schedule
                    //스케쥴을 사용하면 1, 사용하지 않으면 0
                    SetValueForController(362, schDlg.chkUseSchedule.IsChecked.Value ? (UInt16)1 : (UInt16)0);

                    //일요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbSundayStartTime.SelectedIndex;
                    // A SelectedIndex of -1, meaning no selection, becomes 65535 after the UInt16
                    // cast.
                    SetValueForController(271, Data);

                    //월요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(272, Data);

                    //화요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(273, Data);

                    //수요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(274, Data);

                    //목요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(275, Data);

                    //금요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(276, Data);

                    //토요일에 대한 동작 시작 시간
                    Data = (UInt16)schDlg.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(277, Data);


                    //일요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbSundayEndTime.SelectedIndex;
                    // End times start at 278, seven addresses after the Sunday start time.
                    SetValueForController(278, Data);

                    //월요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(279, Data);

                    //화요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(280, Data);

                    //수요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(281, Data);

                    //목요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbThursdayEndTime.SelectedIndex; ;
                    SetValueForController(282, Data);

                    //금요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(283, Data);

                    //토요일에 대한 동작 종료 시간
                    Data = (UInt16)schDlg.cmbSaturdayEndTime.SelectedIndex; ;
                    SetValueForController(284, Data);

                    //일요일 사용여부
                    Data = schDlg.chkSundayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    // Day flags are 1 when checked and 0 otherwise.
                    SetValueForController(285, Data);

                    //월요일 사용여부
                    Data = schDlg.chkMondayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    SetValueForController(286, Data);

                    //화요일 사용여부
                    Data = schDlg.chkTuesdayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    SetValueForController(287, Data);

                    //수요일 사용여부
                    Data = schDlg.chkWednsdayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    SetValueForController(288, Data);

                    //목요일 사용여부
                    Data = schDlg.chkThursdayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    SetValueForController(289, Data);

                    //금요일 사용여부
                    Data = schDlg.chkFridayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    SetValueForController(290, Data);

                    //토요일 사용여부
                    Data = schDlg.chkSaturdayUse.IsChecked.Value ? (UInt16)1 : (UInt16)0;
                    // Only this final write passes the changed_schedule message; the earlier
                    // writes pass none.
                    SetValueForController(291, Data, Res2Str("changed_schedule"));

                    
                }
            }
        }

        /// <summary>
        /// Resets the view by reinitialising the model and then setting the Show* keys and every
        /// output key to false. Percent texts, step texts and humidifier keys are left until the
        /// next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {

            // Runs before the animation resets, so the model is cleared first.
            model.Init();
            // Init Animation
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // These eleven keys are the same ones UpdateUI drives from the Output_* flags, so
            // adding an output there needs a matching reset here.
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
