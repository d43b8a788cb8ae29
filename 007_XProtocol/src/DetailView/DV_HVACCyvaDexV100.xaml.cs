/*
 * Drives a WPF detail panel for one HVAC controller. A model taken from the view's resources turns
 * each incoming byte array into displayed values, and the click handlers open base-class setup
 * dialogs that write one value to a numbered controller address. Every list-style handler, and the
 * run button, reads the current value from controller.recent_data at the write address minus 200
 * (for example index 178 for address 378), so the dialog starts from the stored setting. Numeric
 * handlers pass a unit, an address, a second number that is 10 wherever the range text shows one
 * decimal place and 1 wherever it shows whole numbers, the range text, and the numeric bounds. The
 * schedule handler is the only path that writes many addresses at once, and it refuses to write
 * while bit 0 of recent_data[44] is set.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCyvaDexV100 : BaseDetailView
    {
        /// <summary>
        /// Filled in Init from the XAML resource keyed "model" rather than created here. Every
        /// UpdateUI, InitializeUI and model-flag read in the handlers goes through this one
        /// instance.
        /// </summary>
        private DetailView.Models.DV_HVACCyvaDexV100Model model;
        private System.Windows.Threading.DispatcherTimer flickerMessage; // 화면 요소 Flicking 처리용 타이머

        #region ---------- Functions ----------

        /// <summary>
        /// Unlike the overload below, this constructor does not assign controller before calling
        /// Init, and Init reads controller.Name.
        /// </summary>
        public DV_HVACCyvaDexV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller has to be assigned before Init runs, because Init copies controller.Name into
        /// the model.
        /// </summary>
        public DV_HVACCyvaDexV100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as-cast gives null if the resource is missing or is of another type. Every later
            // use of model in this class assumes the cast succeeded.
            model = Resources["model"] as DetailView.Models.DV_HVACCyvaDexV100Model;

            //모델에 ctrl_obj 전달
            model.ControllerName = controller.Name;

            // The timer is built once per view. The Loaded and Unloaded hooks below start and stop
            // it, so blinking pauses while the view is off screen and resumes when it is shown
            // again.
            flickerMessage = new System.Windows.Threading.DispatcherTimer();
            // A one-second interval, so stkState spends one second visible and one second hidden,
            // giving a full blink cycle of two seconds.
            flickerMessage.Interval = new TimeSpan(0, 0, 1);
            flickerMessage.Tick += new EventHandler(flickerMessage_Tick);
            flickerMessage.Start();
            // Start is already called above. This handler restarts the timer each time the view is
            // loaded again after an Unloaded stop.
            Loaded += (s, e) => flickerMessage.Start();
            Unloaded += (s, e) => flickerMessage.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread, so it can touch stkState directly without marshalling.
        /// </summary>
        void flickerMessage_Tick(object sender, EventArgs e)
        {
            // Toggles between Visible and Hidden rather than Collapsed. Hidden keeps the panel's
            // layout space, so the surrounding elements do not shift on each tick.
            stkState.Visibility = (stkState.Visibility == System.Windows.Visibility.Visible) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
        }

        #endregion ---------- Functions ----------

        /// <summary>
        /// Passes the raw frame through unchanged. All decoding of the bytes into display values
        /// happens in model.Update.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        /// <summary>
        /// Resets the display through the model's own Init method, which is separate from this
        /// class's private Init that wires up the timer.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region ---------- Run/Stop Function - Schedule excluded ----------

        /// <summary>
        /// When a controller is present, passes address 244, the current value recent_data[44] cast
        /// to ushort, and 1 to the base power routine. Index 44 is the same word the schedule
        /// handler tests with mask 0x01 as the running flag.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller there is no recent_data to read, so a localized stop-icon
            // message box is shown and nothing is sent.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK,
                                MessageBoxImage.Stop);
                return;
            }
            else
            { SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1); }
        }

        #endregion ---------- Run/Stop Function - Schedule excluded ----------

        #region ---------- User Parameter ----------

        /// <summary>
        /// Temperature setpoint at address 259, limited to -20 to 80 ℃ with one decimal place.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue(sender, unit, 259, 10, Range2Str("-20.0~80.0", unit), -20, 80);
        }

        /// <summary>
        /// Humidity setpoint at address 260, directly after the temperature setpoint, limited to 0
        /// to 100 % with one decimal place.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 260, 10, Range2Str("0.0~100.0", unit), 0, 100);
        }

        /// <summary>
        /// The four deviation settings take consecutive addresses 261 to 264, all limited to 0.1 to
        /// 9.9. Cooling and heating are in ℃, humidify and dehumidify in %.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue(sender, unit, 261, 10, Range2Str("0.1~9.9", unit), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue(sender, unit, 262, 10, Range2Str("0.1~9.9", unit), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 263, 10, Range2Str("0.1~9.9", unit), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 264, 10, Range2Str("0.1~9.9", unit), 0.1, 9.9);
        }

        #endregion ---------- User Parameter ----------

        #region ---------- Operation Setup ----------

        /// <summary>
        /// Run mode list with values 0 to 4. The current value comes from recent_data[178] and the
        /// choice is written to 378, following the minus-200 pairing.
        /// </summary>
        private void btnSetupRunMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("air_blow_mode"));
            comboItems.Add(1, Res2Str("cooling_mode"));
            comboItems.Add(2, Res2Str("heating_mode"));
            comboItems.Add(3, Res2Str("constant_temp_mode"));
            comboItems.Add(4, Res2Str("user_mode"));
            SetupControllerListValue(sender, controller.recent_data[178], 378, true, comboItems);
        }

        /// <summary>
        /// Fan output proportion at address 374, whole percent from 0 to 100.
        /// </summary>
        private void btnSetupFanProp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 374, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Address 379 holds four user flags, each selected by a mask: 1 cooling, 2 heating, 4
        /// humidify, 8 dehumidify. Passing the negation of the model's flag proposes the opposite
        /// state. For example, if Setting_UserCooling is true, this call asks to set mask 1 to
        /// false, shown with the ON and OFF labels.
        /// </summary>
        private void btnSetupUserCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupBitControl(Res2Str("user_cooling"), 379, 1, !model.Setting_UserCooling, "ON", "OFF", false);
        }

        /// <summary>
        /// Same register 379 as user cooling, but mask 2, and the proposed state is the inverse of
        /// Setting_UserHeating.
        /// </summary>
        private void btnSetupUserHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupBitControl(Res2Str("user_heating"), 379, 2, !model.Setting_UserHeating, "ON", "OFF", false);
        }

        /// <summary>
        /// Mask 4 in register 379, proposing the inverse of Setting_UserHumi.
        /// </summary>
        private void btnSetupUserHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupBitControl(Res2Str("user_humi"), 379, 4, !model.Setting_UserHumi, "ON", "OFF", false);
        }

        /// <summary>
        /// Mask 8 in register 379, proposing the inverse of Setting_UserDehumi. This is the highest
        /// of the four masks used in this register.
        /// </summary>
        private void btnSetupUserDehumi_Click(object sender, RoutedEventArgs e)
        {
            SetupBitControl(Res2Str("user_dehumi"), 379, 8, !model.Setting_UserDehumi, "ON", "OFF", false);
        }

        /// <summary>
        /// Damper openings in whole percent. OA writes 345, RA 346, EA 347 and SA 348, so the
        /// handler order here does not follow the address order.
        /// </summary>
        private void btnSetupDamperOA_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 345, 1, Range2Str("0~100", unit), 0, 100);
        }

        private void btnSetupDamperEA_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 347, 1, Range2Str("0~100", unit), 0, 100);
        }

        private void btnSetupDamperRA_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 346, 1, Range2Str("0~100", unit), 0, 100);
        }

        private void btnSetupDamperSA_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 348, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// The mix damper sits at 377, apart from the four damper addresses 345 to 348.
        /// </summary>
        private void btnSetupDamperMix_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 377, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// The inverter output (357) and its upper limit (358) share the same 0 to 100 %
        /// whole-number form as the damper handlers.
        /// </summary>
        private void btnSetupDamperInverter_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 357, 1, Range2Str("0~100", unit), 0, 100);
        }

        private void btnSetupDamperInverterUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue(sender, unit, 358, 1, Range2Str("0~100", unit), 0, 100);
        }
        #endregion ---------- Operation Setup ----------

        #region ---------- Parameters ----------

        /// <summary>
        /// The delay parameters 248 to 253 accept 1 to 250 seconds, plus a separately matched value
        /// 0 labelled with the localized "unused" text. That value lies outside the 1 to 250 range,
        /// so it cannot be confused with a real delay.
        /// </summary>
        private void btnSetupParam_OutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 248, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupParam_StopDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 249, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupParam_CoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 250, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupParam_HeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 251, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupParam_HumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 252, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupParam_PumpDown_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 253, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Dehumidify stop uses one decimal place at address 258 with 0.1 to 30.0 ℃. Its matched
        /// value 0 again falls just below the accepted range.
        /// </summary>
        private void btnSetupParam_DehumiStop_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue_SingleMatchedValue(sender, unit, 258, 10, Range2Str("0.1~30.0", unit), 0.1, 30, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// The damper delay at 375 follows the same 1 to 250 second form as 248 to 253, including 0
        /// for "unused".
        /// </summary>
        private void btnSetupParam_DamperDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 375, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Two-entry list (0 unused, 1 used) read from recent_data[180] and written to 380.
        /// </summary>
        private void btnSetupParam_UseRF_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[180], 380, true, comboItems);
        }
        #endregion ---------- Parameters ----------

        #region ---------- Schedule ----------

        /// <summary>
        /// Opens a new schedule window on each click, preloads it from recent_data, and after OK
        /// writes all fifteen schedule words back unless the controller is running.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A fresh window on every click, so each controller value below starts from the
            // window's defaults.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            // Only sets checkboxes to true. A zero value leaves the fresh window's default, so
            // there is no explicit assignment to false.
            if (controller.recent_data[162] > 0) { wnd.chkUseSchedule.IsChecked = true; }

            // Day layout in recent_data runs Sunday to Saturday: enable flags at 85 to 91, start
            // times at 71 to 77, end times at 78 to 84. Each stored value is used directly as the
            // combo's SelectedIndex.
            if (controller.recent_data[85] > 0)  { wnd.chkSundayUse.IsChecked = true; }
            wnd.cmbSundayStartTime.SelectedIndex    = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex      = controller.recent_data[78];

            if (controller.recent_data[86] > 0)  { wnd.chkMondayUse.IsChecked = true; }
            wnd.cmbMondayStartTime.SelectedIndex    = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex      = controller.recent_data[79];

            if (controller.recent_data[87] > 0) { wnd.chkTuesdayUse.IsChecked = true; }
            wnd.cmbTuesdayStartTime.SelectedIndex   = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex     = controller.recent_data[80];

            if (controller.recent_data[88] > 0)  { wnd.chkWednsdayUse.IsChecked = true; }
            wnd.cmbWednsdayStartTime.SelectedIndex  = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex    = controller.recent_data[81];

            if (controller.recent_data[89] > 0) { wnd.chkThursdayUse.IsChecked = true; }
            wnd.cmbThursdayStartTime.SelectedIndex  = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex    = controller.recent_data[82];

            if (controller.recent_data[90] > 0) { wnd.chkFridayUse.IsChecked = true; }
            wnd.cmbFridayStartTime.SelectedIndex    = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex      = controller.recent_data[83];

            if (controller.recent_data[91] > 0)  { wnd.chkSaturdayUse.IsChecked = true; }
            wnd.cmbSaturdayStartTime.SelectedIndex  = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex    = controller.recent_data[84];

            // Writes happen only when the dialog returns true. Cancelling leaves the controller
            // untouched.
            if (wnd.ShowDialog().Value)
            {
                // Word 44 carries the run state, and only bit 0 decides here. For example, a value
                // of 3 gives 3 & 1 = 1, which counts as running, while 2 gives 0, which counts as
                // stopped.
                int control_run_state = controller.recent_data[44];
                bool isRun = (control_run_state & 0x01) > 0;
                if (isRun)
                {
                    // While running, a localized message is shown and the method returns before
                    // any SetValueForController call, so no partial schedule is sent.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                else
                {
                    ushort send_data = 0;

                    // The overall schedule flag goes to 362, matching the read at index 162.
                    SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                    // Start times are written to 271 to 277, end times to 278 to 284 and day flags
                    // to 285 to 291. Each address is its read index plus 200; for example, Sunday
                    // start is read from 71 and written to 271. The writes go as all starts, then
                    // all ends, then all flags, not day by day.
                    send_data = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(271, send_data);
                    send_data = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(272, send_data);
                    send_data = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(273, send_data);
                    send_data = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(274, send_data);
                    send_data = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(275, send_data);
                    send_data = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(276, send_data);
                    send_data = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(277, send_data);
                    send_data = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(278, send_data);
                    send_data = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(279, send_data);
                    send_data = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(280, send_data);
                    send_data = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(281, send_data);
                    send_data = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(282, send_data);
                    send_data = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(283, send_data);
                    send_data = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(284, send_data);
                    send_data = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(285, send_data);
                    send_data = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(286, send_data);
                    send_data = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(287, send_data);
                    send_data = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(288, send_data);
                    send_data = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(289, send_data);
                    send_data = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(290, send_data);
                    send_data = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    // Of all the writes in this handler, only this final one is given the
                    // "changed_schedule" message key.
                    SetValueForController(291, send_data, Res2Str("changed_schedule"));
                }
            }
        }

        #endregion  ---------- Schedule ----------

        #region ---------- Operation Step ----------

        /// <summary>
        /// Cooling step list: 0 unused, 1 to 4 steps, 5 direct proportional, 6 inverse
        /// proportional. It is read from index 65 and written to 265.
        /// </summary>
        private void btnSetupOS_CoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, string.Format("1{0}", Res2Str("step")));
            comboItems.Add(2, string.Format("2{0}", Res2Str("step")));
            comboItems.Add(3, string.Format("3{0}", Res2Str("step")));
            comboItems.Add(4, string.Format("4{0}", Res2Str("step")));
            comboItems.Add(5, Res2Str("direct_prop"));
            comboItems.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, comboItems);
        }

        /// <summary>
        /// Heating allows one more step than cooling, so the proportional entries move to 6 and 7.
        /// It is read from 67 and written to 267.
        /// </summary>
        private void btnSetupOS_HeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, string.Format("1{0}", Res2Str("step")));
            comboItems.Add(2, string.Format("2{0}", Res2Str("step")));
            comboItems.Add(3, string.Format("3{0}", Res2Str("step")));
            comboItems.Add(4, string.Format("4{0}", Res2Str("step")));
            comboItems.Add(5, string.Format("5{0}", Res2Str("step")));
            comboItems.Add(6, Res2Str("direct_prop"));
            comboItems.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, comboItems);
        }

        /// <summary>
        /// Humidify only offers up to 2 steps, putting the proportional entries at 3 and 4. It is
        /// read from 68 and written to 268.
        /// </summary>
        private void btnSetupOS_HumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, string.Format("1{0}", Res2Str("step")));
            comboItems.Add(2, string.Format("2{0}", Res2Str("step")));
            comboItems.Add(3, Res2Str("direct_prop"));
            comboItems.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, comboItems);
        }

        /// <summary>
        /// The list depends on the dehumidify type. If model.OS_DehumiType equals the localized
        /// "cooling" text, the cooling-style list with 4 steps is offered; any other text,
        /// including "unused", gets the heating-style list with 5 steps. Both branches read index
        /// 176 and write 376.
        /// </summary>
        private void btnSetupOS_DehumiStep_Click(object sender, RoutedEventArgs e)
        {
            // The comparison uses localized text, so it holds only if the model produces exactly
            // the same Res2Str("cooling") string.
            if (model.OS_DehumiType.Equals(Res2Str("cooling")))
            {
                ListValueItems comboItems = new ListValueItems();
                comboItems.Add(0, Res2Str("unused"));
                comboItems.Add(1, string.Format("1{0}", Res2Str("step")));
                comboItems.Add(2, string.Format("2{0}", Res2Str("step")));
                comboItems.Add(3, string.Format("3{0}", Res2Str("step")));
                comboItems.Add(4, string.Format("4{0}", Res2Str("step")));
                comboItems.Add(5, Res2Str("direct_prop"));
                comboItems.Add(6, Res2Str("inverse_prop"));
                SetupControllerListValue(sender, controller.recent_data[176], 376, true, comboItems);
            }
            else
            {
                ListValueItems comboItems = new ListValueItems();
                comboItems.Add(0, Res2Str("unused"));
                comboItems.Add(1, string.Format("1{0}", Res2Str("step")));
                comboItems.Add(2, string.Format("2{0}", Res2Str("step")));
                comboItems.Add(3, string.Format("3{0}", Res2Str("step")));
                comboItems.Add(4, string.Format("4{0}", Res2Str("step")));
                comboItems.Add(5, string.Format("5{0}", Res2Str("step")));
                comboItems.Add(6, Res2Str("direct_prop"));
                comboItems.Add(7, Res2Str("inverse_prop"));
                SetupControllerListValue(sender, controller.recent_data[176], 376, true, comboItems);
            }
        }

        /// <summary>
        /// Shared by the three switching handlers. The caller passes both the recent_data index and
        /// the address, and the options are 0 sequential and 1 runtime.
        /// </summary>
        private void SettingSwitching(object sender, int idx_recent_data, ushort address)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("sequencial"));
            comboItems.Add(1, Res2Str("runtime"));
            SetupControllerListValue(sender, controller.recent_data[idx_recent_data], address, true, comboItems);
        }

        /// <summary>
        /// Cooling switching: index 139, address 339.
        /// </summary>
        private void btnSetupOS_CoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SettingSwitching(sender, 139, 339);
        }

        /// <summary>
        /// Heating switching: index 140, address 340.
        /// </summary>
        private void btnSetupOS_HeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SettingSwitching(sender, 140, 340);
        }

        /// <summary>
        /// Humidify switching: index 141, address 341.
        /// </summary>
        private void btnSetupOS_HumiSwitching_Click(object sender, RoutedEventArgs e)
        {
            SettingSwitching(sender, 141, 341);
        }

        /// <summary>
        /// Dehumidify type, with values 0 unused, 1 cooling and 2 heating. It is read from 66 and
        /// written to 266. btnSetupOS_DehumiStep_Click compares model.OS_DehumiType against the
        /// same localized "cooling" text used for value 1.
        /// </summary>
        private void btnSetupOS_DehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("cooling"));
            comboItems.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, comboItems);
        }

        /// <summary>
        /// Humidifying during cooling is an unused/used pair, read from index 69 and written to
        /// 269.
        /// </summary>
        private void btnSetupOS_HumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, comboItems);
        }

        /// <summary>
        /// Selects what digital output 18 carries: 0 shows the localized "wl" text and 1 the
        /// "dehumi" text. It is read from 137 and written to 337.
        /// </summary>
        private void btnSetupOS_DO18_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("wl"));
            comboItems.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, comboItems);
        }

        /// <summary>
        /// The two sensor labels are fixed literals and are not passed through Res2Str, so they are
        /// the same in every language.
        /// </summary>
        private void btnSetupOS_ControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, "STH-CR5N");
            comboItems.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, comboItems);
        }
        #endregion ---------- Operation Step ----------

        #region ---------- Analog Output ----------

        /// <summary>
        /// Builds the twelve-entry source list (0 to 11) shared by all four analog outputs. Output
        /// n reads recent_data[124 + n] and writes 324 + n; for example, AO3 uses 127 and 327.
        /// </summary>
        private void SettingAO(object sender, int idx_recent_data, ushort address)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("cooling"));
            comboItems.Add(1, Res2Str("heating"));
            comboItems.Add(2, Res2Str("humidify"));
            comboItems.Add(3, Res2Str("temper"));
            comboItems.Add(4, Res2Str("humi"));
            comboItems.Add(5, "OA");
            comboItems.Add(6, "EA");
            comboItems.Add(7, "RA");
            comboItems.Add(8, "SA");
            comboItems.Add(9, "FAN");
            comboItems.Add(10, "MIX");
            comboItems.Add(11, Res2Str("inverter"));
            SetupControllerListValue(sender, controller.recent_data[idx_recent_data], address, true, comboItems);
        }

        /// <summary>
        /// AO1 uses index 125 and address 325.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(sender, 125, 325);
        }

        /// <summary>
        /// AO2 uses index 126 and address 326.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(sender, 126, 326);
        }

        /// <summary>
        /// AO3 uses index 127 and address 327.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(sender, 127, 327);
        }

        /// <summary>
        /// AO4 uses index 128 and address 328.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(sender, 128, 328);
        }

        /// <summary>
        /// Correction for each analog output in whole percent, -20 to 20. AO1 to AO4 map to 329 to
        /// 332. These go through ParameterSetupControllerValue rather than SetupControllerValue.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 329, 1, Range2Str("-20~20", unit), -20, 20);
        }

        /// <summary>
        /// AO2 correction is written to 330, one above AO1.
        /// </summary>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 330, 1, Range2Str("-20~20", unit), -20, 20);
        }

        /// <summary>
        /// AO3 correction is written to 331.
        /// </summary>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 331, 1, Range2Str("-20~20", unit), -20, 20);
        }

        /// <summary>
        /// AO4 correction is written to 332, the last of the four consecutive correction addresses.
        /// </summary>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 332, 1, Range2Str("-20~20", unit), -20, 20);
        }

        /// <summary>
        /// Analog limits come in pairs, with the upper limit at the odd address and the lower at
        /// the next even one: cooling 381/382, heating 383/384, humidify 385/386, dehumidify
        /// 387/388.
        /// </summary>
        private void btnSetupAnalog_CoolingUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 381, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Heating upper limit at 383. Its lower partner is 384.
        /// </summary>
        private void btnSetupAnalog_HeatingUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 383, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Humidify upper limit at 385. Its lower partner is 386.
        /// </summary>
        private void btnSetupAnalog_HumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 385, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Dehumidify upper limit at 387. Its lower partner is 388.
        /// </summary>
        private void btnSetupAnalog_DehumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 387, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Cooling lower limit at 382, paired with the upper limit at 381.
        /// </summary>
        private void btnSetupAnalog_CoolingLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 382, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Heating lower limit at 384.
        /// </summary>
        private void btnSetupAnalog_HeatingLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 384, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Humidify lower limit at 386.
        /// </summary>
        private void btnSetupAnalog_HumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 386, 1, Range2Str("0~100", unit), 0, 100);
        }

        /// <summary>
        /// Dehumidify lower limit at 388.
        /// </summary>
        private void btnSetupAnalog_DehumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 388, 1, Range2Str("0~100", unit), 0, 100);
        }

        #endregion ---------- Analog Output ----------

        #region ---------- Trend Log ----------

        /// <summary>
        /// Trend log limits use one decimal place. Here the lower limit comes before the upper:
        /// control temperature 333/334, control humidity 335/336.
        /// </summary>
        private void btnSetupRecord_ControlTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 334, 10, Range2Str("50.0~100.0", unit), -50, 100);
        }

        /// <summary>
        /// Control temperature lower limit at 333, the first of the four control-sensor log
        /// addresses.
        /// </summary>
        private void btnSetupRecord_ControlTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 333, 10, Range2Str("50.0~100.0", unit), -50, 100);
        }

        /// <summary>
        /// Control humidity upper limit at 336 with 0.0 to 100.0 %.
        /// </summary>
        private void btnSetupRecord_ControlHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 336, 10, Range2Str("0.0~100.0", unit), 0, 100);
        }

        /// <summary>
        /// Control humidity lower limit at 335.
        /// </summary>
        private void btnSetupRecord_ControlHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 335, 10, Range2Str("0.0~100.0", unit), 0, 100);
        }

        /// <summary>
        /// The surveillance sensor repeats the same lower/upper order at 365/366 for temperature
        /// and 367/368 for humidity.
        /// </summary>
        private void btnSetupRecord_SurveillanceTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 366, 10, Range2Str("50.0~100.0", unit), -50, 100);
        }

        /// <summary>
        /// Surveillance temperature lower limit at 365.
        /// </summary>
        private void btnSetupRecord_SurveillanceTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 365, 10, Range2Str("50.0~100.0", unit), -50, 100);
        }

        /// <summary>
        /// Surveillance humidity upper limit at 368.
        /// </summary>
        private void btnSetupRecord_SurveillanceHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 368, 10, Range2Str("0.0~100.0", unit), 0, 100);
        }

        /// <summary>
        /// Surveillance humidity lower limit at 367.
        /// </summary>
        private void btnSetupRecord_SurveillanceHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 367, 10, Range2Str("0.0~100.0", unit), 0, 100);
        }

        #endregion ---------- Trend Log ----------

        #region ---------- Sensor ----------

        /// <summary>
        /// Sensor enable lists, each unused/used. Zone A is 153/353 and zone B 154/354, while the
        /// surveillance sensors use 151/351 for temperature and 152/352 for humidity.
        /// </summary>
        private void btnSetupSensor_ZoneA_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, comboItems);
        }

        /// <summary>
        /// Zone B enable: index 154, address 354.
        /// </summary>
        private void btnSetupSensor_ZoneB_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, comboItems);
        }

        /// <summary>
        /// Surveillance temperature enable: index 151, address 351.
        /// </summary>
        private void btnSetupSensor_SurveillanceTemp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, comboItems);
        }

        /// <summary>
        /// Surveillance humidity enable: index 152, address 352.
        /// </summary>
        private void btnSetupSensor_SurveillanceHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems comboItems = new ListValueItems();
            comboItems.Add(0, Res2Str("unused"));
            comboItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, comboItems);
        }

        #endregion ---------- Sensor ----------

        #region --------- Sensor Cal

        /// <summary>
        /// Sensor calibration offsets are -20.0 to 20.0 with one decimal place. Zone A uses
        /// 312/313, zone B 355/356 and surveillance 371/372, with temperature first in each pair.
        /// </summary>
        private void btnSetupSensorCal_ZoneATemp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 312, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        /// <summary>
        /// Zone A humidity offset at 313, right after the zone A temperature offset.
        /// </summary>
        private void btnSetupSensorCal_ZoneAHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 313, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        /// <summary>
        /// Zone B temperature offset at 355.
        /// </summary>
        private void btnSetupSensorCal_ZoneBTemp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 355, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        /// <summary>
        /// Zone B humidity offset at 356.
        /// </summary>
        private void btnSetupSensorCal_ZoneBHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 356, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        /// <summary>
        /// Surveillance temperature offset at 371.
        /// </summary>
        private void btnSetupSensorCal_SurveillanceTemp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, 371, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        /// <summary>
        /// Surveillance humidity offset at 372.
        /// </summary>
        private void btnSetupSensorCal_SurveillanceHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            ParameterSetupControllerValue(sender, unit, 372, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        #endregion

        #region ---------- Interlock Setup ----------

        /// <summary>
        /// Interlock delays accept 1 to 250 seconds, with 0 matched to "unused". The addresses used
        /// are 294 to 296, 300 to 303 and 306 to 309, so 297 to 299 and 304 to 305 are not set from
        /// this view.
        /// </summary>
        private void btnSetupIST_SF_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 294, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 295, after 294.
        /// </summary>
        private void btnSetupIST_RF_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 295, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 296, the last of the first block.
        /// </summary>
        private void btnSetupIST_Comp_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 296, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 300, which starts the second block 300 to 303.
        /// </summary>
        private void btnSetupIST_RH_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 300, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 301.
        /// </summary>
        private void btnSetupIST_HH_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 301, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 302.
        /// </summary>
        private void btnSetupIST_WL_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 302, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 303, the last of the second block.
        /// </summary>
        private void btnSetupIST_DP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 303, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 306, which starts the third block 306 to 309.
        /// </summary>
        private void btnSetupIST_Halon_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 306, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 307.
        /// </summary>
        private void btnSetupIST_Remote_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 307, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 308.
        /// </summary>
        private void btnSetupIST_MediumFilter_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 308, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Interlock delay at 309, the last of the interlock delay addresses.
        /// </summary>
        private void btnSetupIST_HepaFilter_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 309, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// The temperature interlocks use one decimal place with -20.0 to 90.0 ℃: low at 255 and
        /// high at 254. The matched value -201 lies below the -20 lower bound, so it cannot collide
        /// with a real temperature.
        /// </summary>
        private void btnSetupIST_LowTemp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue_SingleMatchedValue(sender, unit, 255, 10, Range2Str("-20.0~90.0", unit), -20, 90, true, -201, Res2Str("unused"));
        }

        /// <summary>
        /// High temperature interlock at 254, one address below the low temperature one, with the
        /// same -201 marker.
        /// </summary>
        private void btnSetupIST_HighTemp_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            SetupControllerValue_SingleMatchedValue(sender, unit, 254, 10, Range2Str("-20.0~90.0", unit), -20, 90, true, -201, Res2Str("unused"));
        }

        /// <summary>
        /// The humidity interlocks use 0.0 to 100.0 %: low at 257 and high at 256. Their matched
        /// value -1 sits just below the 0 lower bound.
        /// </summary>
        private void btnSetupIST_LowHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue_SingleMatchedValue(sender, unit, 257, 10, Range2Str("0.0~100.0", unit), 0, 100, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// High humidity interlock at 256, with the same -1 marker as the low humidity interlock.
        /// </summary>
        private void btnSetupIST_HighHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            SetupControllerValue_SingleMatchedValue(sender, unit, 256, 10, Range2Str("0.0~100.0", unit), 0, 100, true, -1, Res2Str("unused"));
        }

        #endregion ---------- Interlock Setup ----------
    }
}
