/*
 * Drives a WPF detail view for one HVAC controller. Each received data block goes to the model
 * resource, and the view then copies analogue percentages, step counts and digital outputs onto
 * named animation states. Setup-button clicks become value prompts or list choices for controller
 * settings. Wherever a handler reads controller.recent_data, the number it passes next to that
 * value is the same index plus 200, e.g. recent_data[48] with 248. Init must fetch the model
 * before any update runs; InitializeUI resets the model and turns every equipment animation off,
 * while a one-second timer blinks the stop indicator.
 */
using Common;
using Facilities;
using System.Windows;
using System.Windows.Controls;
using System;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470_FENVARIX_V110 : BaseDetailView
    {
        /// <summary>
        /// One model instance is shared by the XAML bindings and this code. It is null until Init
        /// runs, and stays null if the resource named "model" is missing or of another type,
        /// because of the as-cast.
        /// </summary>
        DV_HVACDDC470_FENVARIX_V110Model model;

        /// <summary>
        /// Only the Controller overload below assigns controller and sets ControllerName; this one
        /// runs the same XAML and Init steps without them.
        /// </summary>
        public DV_HVACDDC470_FENVARIX_V110()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Init has to run before ControllerName is assigned, because Init is what fetches model;
        /// reversing the two lines would dereference null.
        /// </summary>
        public DV_HVACDDC470_FENVARIX_V110(Controller ctrl) 
        {
            InitializeComponent();

            this.controller = ctrl;

            Init();

            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Created in Init and kept for the view's lifetime, so the Loaded and Unloaded handlers
        /// can restart and stop the same timer.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;

        private void Init()
        {
            // Resources declared in the XAML exist only after InitializeComponent, which is why
            // both constructors call it before Init.
            model = this.Resources["model"] as DV_HVACDDC470_FENVARIX_V110Model;

            // A one-second timer drives the blinking stop indicator while the view is loaded. It
            // is started here and again on Loaded, and stopped on Unloaded.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // init workaround
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Flips stkStop on every tick, so with the one-second interval it shows for one second and
        /// hides for the next. Hidden keeps the panel's layout slot, so nothing around it shifts;
        /// any state other than Visible, including Collapsed, turns Visible on the next tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, System.EventArgs e)
        {
            if (stkStop.Visibility == System.Windows.Visibility.Visible)
                stkStop.Visibility = System.Windows.Visibility.Hidden;
            else
                stkStop.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Handles each received data block. The model decodes the whole block first, so every
        /// value read below comes from the same snapshot. AO1 to AO4 are shown as percent text,
        /// e.g. AO1 = 45 becomes "45%", and the three step counts go through ToString.
        /// </summary>
        override public void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());

            // OS_HumiStep holds localized text, so it is matched against Res2Str strings rather
            // than numbers. "unused" turns Humidifier2 off. Text containing the localized "step"
            // word is appended to "Humidifier" to form the state name, so that name depends on the
            // current language's wording. Both proportional modes light Humidifier1, and any other
            // text leaves the humidifier states as they were.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if(model.OS_HumiStep.Contains(Res2Str("step")))
            {
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }

            // Digital outputs map one to one onto equipment states: four compressor outputs onto
            // Cooling1–4, five RH outputs onto Heating1–5 and two HH outputs onto Steam1–2.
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

        /****************************************************
		 * 운전설정
		 ****************************************************/
        #region 운전설정 
        
        /**
         * 설정온도
         */
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The factor 10 goes with one-decimal range text, while the last two arguments repeat
            // the limits as plain numbers, here -20 and 80; handlers that pass factor 1 use
            // whole-number range text instead.
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /**
         * 설정습도
         */
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Same form as the temperature setpoint, with 0 to 100 percent limits and factor 10.
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /**
         * 냉방편차
         */
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation settings, 261 to 264, share the 0.1–9.9 span, so zero cannot be
            // entered for any of them.
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /**
         * 난방편차
         */
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation uses 262 and the same span as cooling.
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /**
         * 가습편차
         */
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying deviation uses 263 with percent units.
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /**
         * 감습편차
         */
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidifying deviation uses 264, closing the run of deviation settings.
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
  
        /**
         * 외기댐퍼개도
         */
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper openings use factor 1 and whole-number range text. The numbers run OA 345, RA
            // 346, EA 347, SA 348, so the EA handler below passes 347 and the RA handler 346,
            // which is not their order in this file.
            SetupControllerValue(sender, "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /**
         *  배기댐퍼개도
         */
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // Exhaust damper uses 347.
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0, 100);

        }

        /**
         *  환기댐퍼개도
         */
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // Return damper uses 346.
            SetupControllerValue(sender, "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /**
         * 급기댐퍼개도
         */
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // Supply damper uses 348.
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /**
         * 전원복귀시간 
         */
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {            
            // Delays of 1–250 seconds also carry 0 with the "unused" label. The last argument is
            // true when the stored value, here recent_data[48], already holds that 0. Units and
            // range text come from Res2Str, so they follow the UI language.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /**
         * 운전종료지연
         */
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the power-return delay, checking recent_data[49] for the stored
            // zero.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);

        }
        
        /**
         * 냉방지연시간
         */
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay reads recent_data[50] and passes 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /**
         * 난방지연시간
         */
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay reads recent_data[51] and passes 251.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /**
         * 가습지연시간
         */
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying delay reads recent_data[52] and passes 252.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /**
         * 펌프download타이머
         */
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down timer reads recent_data[53] and passes 253, the last of the consecutive
            // delay settings.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }


        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Uses factor 10 with a 0.1–30.0 span but still matches a raw 0 as "unused". Because 0
            // lies outside the span, it can only stand for the unused state.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /**
         * 냉방단수
         */
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Item keys are the values offered for the setting: 0 unused, 1–4 steps, 5 direct and
            // 6 inverse proportional. recent_data[65] is passed as the current value, together
            // with 265.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("step1"));
            lvitems.Add(2, Res2Str("step2"));
            lvitems.Add(3, Res2Str("step3"));
            lvitems.Add(4, Res2Str("step4"));
            lvitems.Add(5, Res2Str("direct_prop"));
            lvitems.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, lvitems);
        }

        /**
         * 난방단수 
         */
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating has five steps, which pushes the proportional keys to 6 and 7. The same
            // label therefore maps to a different number in each list.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("step1"));
            lvitems.Add(2, Res2Str("step2"));
            lvitems.Add(3, Res2Str("step3"));
            lvitems.Add(4, Res2Str("step4"));
            lvitems.Add(5, Res2Str("step5"));
            lvitems.Add(6, Res2Str("direct_prop"));
            lvitems.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, lvitems);
        }

        /**
         * 가습단수
         */
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying has only two steps, so the proportional keys drop to 3 and 4.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("step1"));
            lvitems.Add(2, Res2Str("step2"));
            lvitems.Add(3, Res2Str("direct_prop"));
            lvitems.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, lvitems);
        }

        /**
         *  냉방교번
         */
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The three alternation settings share a two-item list keyed 0 and 1. They read
            // recent_data 139, 140 and 141 and pass 339, 340 and 341.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("sequencial_switching"));
            lvitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, lvitems);
        }

        /**
         * 난방교번
         */
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Heating alternation uses index 140.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("sequencial_switching"));
            lvitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, lvitems);
        }

        /**
         * 가습교번
         */
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying alternation uses index 141.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("sequencial_switching"));
            lvitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, lvitems);
        }

        /**
         *  감습운전
         */
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Selects how dehumidifying runs: 0 unused, 1 by cooling, 2 by heating.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("cooling"));
            lvitems.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, lvitems);
        }

        /**
         * 감습단수 
         */
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The list depends on OS_EN_DehumiType as decoded by the latest UpdateUI call. A mode
            // chosen in the handler above shows up here only after the model has been updated from
            // new data.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));

            // COOLING mirrors the cooling list, with four steps and proportional modes at 5 and 6.
            // HEATING mirrors the heating list, with five steps and proportional modes at 6 and 7.
            // Any other type leaves only the "unused" entry.
            if (model.OS_EN_DehumiType == DV_HVACDDC470_FENVARIX_V110Model.DEHUMI_TYPE.COOLING)
            {
                lvitems.Add(1, Res2Str("step1_3"));
                lvitems.Add(2, Res2Str("step2_3"));
                lvitems.Add(3, Res2Str("step3_3"));
                lvitems.Add(4, Res2Str("step4_3"));
                lvitems.Add(5, Res2Str("direct_prop"));
                lvitems.Add(6, Res2Str("inverse_prop"));
            }
            else if(model.OS_EN_DehumiType == DV_HVACDDC470_FENVARIX_V110Model.DEHUMI_TYPE.HEATING)
            {
                lvitems.Add(1, Res2Str("step1_3"));
                lvitems.Add(2, Res2Str("step2_3"));
                lvitems.Add(3, Res2Str("step3_3"));
                lvitems.Add(4, Res2Str("step4_3"));
                lvitems.Add(5, Res2Str("step5_3"));
                lvitems.Add(6, Res2Str("direct_prop"));
                lvitems.Add(7, Res2Str("inverse_prop"));
            }

            // The current value comes from recent_data[176] and is passed with 376.
            SetupControllerListValue(sender, controller.recent_data[176], 376, true, lvitems);
        }

        /**
         * 냉방가습
         */
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // Two-state choice keyed 0 unused and 1 used, read from recent_data[69].
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, lvitems);
        }

        /**
         * DO18출력
         */
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // Chooses what the DO18 output carries: key 0 "wl" or key 1 "dehumi".
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("wl"));
            lvitems.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, lvitems);
        }

        /// <summary>
        /// Unlike the other handlers, this one checks for a missing controller first.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller it shows the localized error and returns before touching
            // recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The current power word recent_data[44] is passed with 244 and 1; the schedule
            // handler reads bit 0 of this same word as the running flag. The ushort cast wraps
            // negative values, e.g. -1 becomes 65535.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Fills the schedule dialog from the model, shows it, and on confirmation writes every
        /// schedule value back one by one.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e) //setting Btn clicked
        {
            SetupWindows.ScheduleWndForHVAC dlg = new SetupWindows.ScheduleWndForHVAC();

            // Check boxes are set only when the model flag is true; otherwise they keep the
            // dialog's own default state.
            if (model.Schedule_Use)
                dlg.chkUseSchedule.IsChecked = true;

            if (model.Schedule_Use_Sunday)
                dlg.chkSundayUse.IsChecked = true;
            // Start and end times are stored as list positions, so the model value goes straight
            // into SelectedIndex and is read back the same way.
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

            // ShowDialog returns a nullable bool, and only true, i.e. confirmation, leads to any
            // write.
            if (dlg.ShowDialog().Value)
            {
                // Bit 0 of recent_data[44] marks the unit as running. For example, 0x03 blocks the
                // change with a message and writes nothing, while 0x02 lets the writes go ahead.
                // The check runs after the dialog closes, so edits made while the unit runs are
                // dropped.
                int ctrl_data = controller.recent_data[44];
                bool bOn = (ctrl_data & 0x01) > 0;
                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }


                ushort val = 0;


                // Write order is the overall use flag to 362, then Sunday–Saturday starts to
                // 271–277, ends to 278–284, and day flags to 285–291. Only the final call passes
                // the "changed_schedule" message, so it comes once, after every value has been
                // sent.
                SetValueForController((ushort)362, dlg.chkUseSchedule.IsChecked.Value ? 1 : 0);
                val = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                SetValueForController((ushort)271, val);
                val = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                SetValueForController((ushort)272, val);
                val = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController((ushort)273, val);
                val = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController((ushort)274, val);
                val = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                SetValueForController((ushort)275, val);
                val = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                SetValueForController((ushort)276, val);
                val = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController((ushort)277, val);
                val = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                SetValueForController((ushort)278, val);
                val = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                SetValueForController((ushort)279, val);
                val = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController((ushort)280, val);
                val = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController((ushort)281, val);
                val = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                SetValueForController((ushort)282, val);
                val = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                SetValueForController((ushort)283, val);
                val = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController((ushort)284, val);
                val = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)285, val);
                val = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)286, val);
                val = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)287, val);
                val = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)288, val);
                val = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)289, val);
                val = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)290, val);
                val = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController((ushort)291, val, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Resets the model, then turns off the optional fan and damper elements plus every
        /// cooling, heating and steam state. Unlike Init, this also clears the output animations;
        /// the humidifier states are not touched here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            // init workaround
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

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

        #endregion

        /****************************************************
		 * 경보설정
		 ****************************************************/
        #region 경보설정 
        
        /**
         * SF이상
         */
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays follow the same 1–250 second plus "unused" 0 form as the run delays.
            // Here recent_data[94] pairs with 294.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        /**
         * RF이상
         */
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Return-fan alarm uses index 95 and 295.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        /**
         * Comp이상
         */
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm uses index 96 and 296.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        /**
         * 난방이상
         */
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Heating alarm uses index 100 and 300; the numbers 297 to 299 are not used in this
            // view.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        /**
         *  가습이상 
         */
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying alarm uses index 101 and 301.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        /**
         * 누수감지
         */
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Leak alarm uses index 102 and 302.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        /**
         * 차압이상
         */
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Differential-pressure alarm uses index 103 and 303.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /**
         * 소화확인
         */
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Fire-suppression check uses index 106 and 306.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /**
         * 원격알람
         */
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm uses index 107 and 307.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /**
         * 저온이상
         */
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -201 as the "unused" marker and compare it with the raw
            // recent_data[55]. -201 lies below both the plain minimum -20 and that minimum times
            // the factor 10, -200, so it cannot be a real limit.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        /**
         * 고온이상
         */
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High-temperature alarm reads recent_data[54] with the same -201 marker.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /**
         *  저습이상 
         */
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the "unused" marker, which is below the 0 minimum whether
            // or not the factor is applied.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        /**
         * 고습이상
         */
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High-humidity alarm reads recent_data[56] with the same -1 marker.
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        #endregion

        /****************************************************
		 * 파라미터설정
		 ****************************************************/
        #region 파라미터설정
        
        /**
        * 온도상한경보설정
        */
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Parameter settings go through ParameterSetupControllerValue rather than
            // SetupControllerValue. Temperature limits here span -50.0 to 100.0 at factor 10.
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /**
        * 온도하한경보설정
        */
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower temperature limit uses 333; the upper limit above uses 334.
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /**
        * 습도상한경보설정
        */
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits use 336 for the upper bound and 335 for the lower, each spanning 0.0
            // to 100.0.
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /**
        * 습도하한경보설정
        */
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower humidity limit uses 335.
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /**
         * 외기온도센서 
         */
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor enable settings are two-item lists, 0 unused and 1 used, read from
            // recent_data 153 and passed with 353.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, lvitems);
        }

        /**
         * 배기센서 
         */
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            // Exhaust sensor uses index 154.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, lvitems);
        }

        /**
         * 혼합센서 
         */
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            // Mix sensor uses index 155.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, lvitems);
        }

        /**
         * 정압센서 
         */
        private void btnSetupStaticPressSensor_Click(object sender, RoutedEventArgs e)
        {
            // Static-pressure sensor uses index 149, which falls outside the run 151 to 155 used
            // by the other inputs.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, lvitems);
        }

        /**
         * 예비3입력 
         */
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            // Spare input 3 uses index 151.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, lvitems);
        }

        /**
         * 예비4입력
         */
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            // Spare input 4 uses index 152.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused"));
            lvitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, lvitems);
        }

        /**
         * 아날로그1출력 
         */
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Each analogue output can carry one of twelve functions keyed 0–11. The first five
            // labels are localized; the rest are fixed abbreviations that do not change with the
            // language. The four AO handlers read 125 to 128 and pass 325 to 328.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("cooling"));
            lvitems.Add(1, Res2Str("heating"));
            lvitems.Add(2, Res2Str("humidify"));
            lvitems.Add(3, Res2Str("temper"));
            lvitems.Add(4, Res2Str("humi"));
            lvitems.Add(5, "OA");
            lvitems.Add(6, "EA");
            lvitems.Add(7, "RA");
            lvitems.Add(8, "SA");
            lvitems.Add(9, "Mix");
            lvitems.Add(10, "S/FAN");
            lvitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, lvitems);
        }

        /**
         * 아날로그2출력
         */
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // Same twelve choices for output 2, index 126.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("cooling"));
            lvitems.Add(1, Res2Str("heating"));
            lvitems.Add(2, Res2Str("humidify"));
            lvitems.Add(3, Res2Str("temper"));
            lvitems.Add(4, Res2Str("humi"));
            lvitems.Add(5, "OA");
            lvitems.Add(6, "EA");
            lvitems.Add(7, "RA");
            lvitems.Add(8, "SA");
            lvitems.Add(9, "Mix");
            lvitems.Add(10, "S/FAN");
            lvitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, lvitems);
        }

        /**
         * 아날로그3출력
         */
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            // Same twelve choices for output 3, index 127.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("cooling"));
            lvitems.Add(1, Res2Str("heating"));
            lvitems.Add(2, Res2Str("humidify"));
            lvitems.Add(3, Res2Str("temper"));
            lvitems.Add(4, Res2Str("humi"));
            lvitems.Add(5, "OA");
            lvitems.Add(6, "EA");
            lvitems.Add(7, "RA");
            lvitems.Add(8, "SA");
            lvitems.Add(9, "Mix");
            lvitems.Add(10, "S/FAN");
            lvitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, lvitems);
        }

        /**
         * 아날로그4출력 
         */
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            // Same twelve choices for output 4, index 128.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("cooling"));
            lvitems.Add(1, Res2Str("heating"));
            lvitems.Add(2, Res2Str("humidify"));
            lvitems.Add(3, Res2Str("temper"));
            lvitems.Add(4, Res2Str("humi"));
            lvitems.Add(5, "OA");
            lvitems.Add(6, "EA");
            lvitems.Add(7, "RA");
            lvitems.Add(8, "SA");
            lvitems.Add(9, "Mix");
            lvitems.Add(10, "S/FAN");
            lvitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, lvitems);
        }

        /**
         * 아날로그1보정
         */
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Analogue output corrections use factor 1 and a whole-percent span of -20 to 20,
            // numbered 329 to 332.
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /**
         * 아날로그2보정 
         */
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output 2 correction uses 330.
            ParameterSetupControllerValue(sender, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /**
         * 아날로그3보정
         */
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output 3 correction uses 331.
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /**
         * 아날로그4보정
         */
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output 4 correction uses 332.
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }
        /**
         * 온도입력은온도보정
         */
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor corrections use factor 10 and a -20.0 to 20.0 span, so offsets go in tenths.
            ParameterSetupControllerValue(sender, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /**
         * 온도입력습도보정 
         */
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Humidity correction uses 313, next to the temperature correction at 312.
            ParameterSetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /**
         * 외기온도보정
         */
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor corrections use 356 for temperature and 357 for humidity.
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /**
         * 외기습도보정 
         */
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor humidity correction uses 357.
            ParameterSetupControllerValue(sender, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /**
         * 배기온도보정
         */
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Exhaust corrections use 358 and 359.
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /**
         * 배기습도보정 
         */
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Exhaust humidity correction uses 359.
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /**
         * 혼합온도보성 
         */
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Mix temperature correction uses 360, and the mix humidity handler below uses 361.
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /**
         * 정압입력하한
         */
        private void btnSetupStaticPressInputLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Static-pressure input limits span 0.0 to 50.0 mmAq at factor 10.
            ParameterSetupControllerValue(sender, "㎜Aq", 365, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        /**
         * 정압입력상한
         */
        private void btnSetupStaticPressInputUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Upper static-pressure input limit uses 366.
            ParameterSetupControllerValue(sender, "㎜Aq", 366, 10, Range2Str("0.0~50.0", "㎜Aq"), 0, 50);
        }

        /**
         * 혼합습도보정
         */
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Mix humidity correction uses 361.
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }
        /// <summary>
        /// Uses 372 with the same -20.0 to 20.0 percent span as the other humidity corrections.
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /**
         * 정압보정
         */
        private void btnSetupStaticPressCal_Click(object sender, RoutedEventArgs e)
        {
            // The static-pressure correction span is narrower than the input span: -10.0 to 10.0
            // mmAq.
            ParameterSetupControllerValue(sender, "㎜Aq", 369, 10, Range2Str("-10.0~10.0", "㎜Aq"), -10, 10);
        }

        /**
         * 센서설정 
         */
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Selects the sensor source, key 0 for the named sensor model and key 1 for analogue
            // input, from recent_data[173].
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, "STH-CR5N");
            lvitems.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, lvitems);
        }
        
        /**
         * SF비례
         */
        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportions use SetupControllerValue with factor 1, like the damper openings,
            // rather than the parameter variant.
            SetupControllerValue(sender, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /**
         * RF비례 
         */
        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Return-fan proportion uses 378, one above the mix damper's 377.
            SetupControllerValue(sender, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /**
         * 댐퍼지연시간
         */
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay follows the 1–250 second plus "unused" 0 form, checking
            // recent_data[175].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /**
         * 감시온도상한
         */
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch-temperature limits span -50.0 to 100.0 at factor 10.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /**
         * 감시온도하한 
         */
        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower watch-temperature limit uses 365.
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /**
         * 감시습도상한
         */
        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Watch-humidity limits use 368 for the upper bound and 367 for the lower, spanning
            // 0.0 to 100.0.
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /**
         * 감시습도하한
         */
        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower watch-humidity limit uses 367.
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /**
         * 혼합댐퍼개도 
         */
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper opening uses the same 0–100 whole-percent form as the other damper
            // handlers, with 377.
            SetupControllerValue(sender, "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        #endregion
    }
}
