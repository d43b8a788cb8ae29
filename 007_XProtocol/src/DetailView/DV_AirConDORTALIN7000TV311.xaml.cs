/*
 * Shows a live detail view of one air-conditioning controller and lets the operator change its
 * settings. Incoming data arrays go through UpdateUI into a model taken from the XAML resources,
 * and the model's output flags then switch named animations on or off. A one-second timer blinks a
 * stop-state panel while the view is loaded. Each settings button opens a value or list dialog
 * through base-class helpers and passes a setting code. List and single-match settings also pass a
 * byte from controller.recent_data, and in the shown calls the code is 200 plus that byte's index,
 * so 215 pairs with recent_data[15].
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Facilities;
using Util;
using XProtocol.DetailView.Models;
using SetupWindows = XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConDORTALIN7000TV311.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConDORTALIN7000TV311 : BaseDetailView
    {
        /// <summary>
        /// Shared with the XAML bindings, because Init takes it from the page resources rather than
        /// creating a new one.
        /// </summary>
        DV_AirConDORTALIN7000TV311Model model;
        /// <summary>
        /// Drives the blinking of stkStopState. It is owned by this view and is started and stopped
        /// with the view's Loaded and Unloaded events.
        /// </summary>
        DispatcherTimer timer;

        /// <summary>
        /// Leaves controller null, so ControllerName is not set and the power button reports an
        /// invalid controller.
        /// </summary>
        public DV_AirConDORTALIN7000TV311()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller must be assigned before Init runs, so that Init can copy its name into the
        /// model.
        /// </summary>
        public DV_AirConDORTALIN7000TV311(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        void Init()
        {
            // Has to run after InitializeComponent, which loads the resources dictionary that
            // holds "model".
            model = this.Resources["model"] as DV_AirConDORTALIN7000TV311Model;
            if (controller != null)
                model.ControllerName = controller.Name;
            // A DispatcherTimer raises Tick on the UI thread, so timer_Tick can change
            // stkStopState directly.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += timer_Tick;
            timer.Start();
            // Loaded starts the blinking again when the view is put back into the visual tree, and
            // Unloaded stops the ticks while it is out.
            this.Loaded += (s, e) => timer.Start();
            this.Unloaded += (s, e) => timer.Stop();
        }

        /// <summary>
        /// Flips stkStopState once per second, so one full on-and-off blink takes two seconds.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // Hidden rather than Collapsed keeps the panel's layout space, so neighbouring
            // elements do not shift on each tick.
            if (stkStopState.Visibility == Visibility.Visible)
                stkStopState.Visibility = Visibility.Hidden;
            else
                stkStopState.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Called with each new data array. It decodes the array and then sets every animation from
        /// the decoded outputs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must come before the animation calls, because they read output flags that Update
            // derives from data.
            model.Update(data);
            // Blower, exhaust and intake all follow the single Output_Airblower flag.
            UpdateAnimation(ani, "AirBlower", model.Output_Airblower);
            UpdateAnimation(ani, "AirExhaust", model.Output_Airblower);
            UpdateAnimation(ani, "AirIntake", model.Output_Airblower);
            // The evaporator runs if any compressor or solenoid valve is on, while each cycle's
            // parts follow only that cycle's outputs. For example, Comp1 on with everything else
            // off animates only Evaporator, Cycle1Pipe, Cycle1Compressor, Cycle1Condensor and
            // Cycle1CondFan.
            UpdateAnimation(ani, "Evaporator", model.Output_Comp1 || model.Output_Comp2 || model.Output_SV1 || model.Output_SV2);
            UpdateAnimation(ani, "Cycle1Pipe", model.Output_Comp1 || model.Output_SV1);
            UpdateAnimation(ani, "Cycle2Pipe", model.Output_Comp2 || model.Output_SV2);
            UpdateAnimation(ani, "Cycle1SolenoidValve", model.Output_SV1);
            UpdateAnimation(ani, "Cycle2SolenoidValve", model.Output_SV2);
            UpdateAnimation(ani, "Cycle1Compressor", model.Output_Comp1);
            UpdateAnimation(ani, "Cycle1Condensor", model.Output_Comp1);
            UpdateAnimation(ani, "Cycle1CondFan", model.Output_Comp1);
            UpdateAnimation(ani, "Cycle2Compressor", model.Output_Comp2);
            UpdateAnimation(ani, "Cycle2Condensor", model.Output_Comp2);
            UpdateAnimation(ani, "Cycle2CondFan", model.Output_Comp2);
            // Heater animates when any of the five heater outputs is on, and Stream animates when
            // either humidifier output is on.
            UpdateAnimation(ani, "Heater", model.Output_Heater1 || model.Output_Heater2 || model.Output_Heater3 || model.Output_Heater4 || model.Output_Heater5);
            UpdateAnimation(ani, "Stream", model.Output_Humidifier1 || model.Output_Humidifier2);
        }

        /// <summary>
        /// Resets the view's displayed state by calling model.Init.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown
            // instead. Otherwise the current value of byte 43 is passed to SetupChangePowerValue
            // with code 243.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(243, (ushort)controller.recent_data[43], 1);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The fourth argument is 10 for settings whose range has one decimal place and 1 for
            // whole-number ranges, matching the range text built by Range2Str. Here the range is
            // -30.0 to 70.0 degrees.
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-30.0~70.0", "℃"), -30, 70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 201, 10, Range2Str("0.1~99.9", "%"), 0.1, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 220, 10, Range2Str("0.3~20.0", "℃"), 0.3, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 221, 10, Range2Str("0.3~20.0", "℃"), 0.3, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 222, 10, Range2Str("0.3~20.0", "%"), 0.3, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 223, 10, Range2Str("0.3~20.0", "%"), 0.3, 20);
        }

        /// <summary>
        /// Keys 0 to 3 are the values offered for setting 215, each shown with a localized label.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("proportion"));
            // Passes the current byte 15 together with setting 215, following the 200-plus-index
            // pairing used throughout.
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The cooling, dehumidify and humidify step lists share the same four entries: unused,
            // one step, two steps and proportional.
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, string.Format("{0}{1}", 1, Res2Str("step")));
            items.Add(2, string.Format("{0}{1}", 2, Res2Str("step")));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, string.Format("{0}{1}", 1, Res2Str("step")));
            items.Add(2, string.Format("{0}{1}", 2, Res2Str("step")));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[17], 217, true, items);
        }

        /// <summary>
        /// Heating offers more steps than the other step lists: key 0 is unused, keys 1 to 5 are
        /// steps and key 6 is proportional control.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, string.Format("{0}{1}", 1, Res2Str("step")));
            items.Add(2, string.Format("{0}{1}", 2, Res2Str("step")));
            items.Add(3, string.Format("{0}{1}", 3, Res2Str("step")));
            items.Add(4, string.Format("{0}{1}", 4, Res2Str("step")));
            items.Add(5, string.Format("{0}{1}", 5, Res2Str("step")));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[18], 218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, string.Format("{0}{1}", 1, Res2Str("step")));
            items.Add(2, string.Format("{0}{1}", 2, Res2Str("step")));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[19], 219, true, items);
        }

        /// <summary>
        /// Offers two choices, keys 0 and 1, for setting 240, with the current value read from byte
        /// 40.
        /// </summary>
        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("always"));
            items.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(sender, controller.recent_data[40], 240, true, items);
        }

        /// <summary>
        /// These second-based settings take a range of 1 to 250, and 0 is offered separately with
        /// the "unused" label. The final argument is true when the cached byte is already 0.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 214, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        /// <summary>
        /// The voltage labels are literal text rather than resource strings, and they map to keys 0
        /// to 2.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue rather than SetupControllerValue and passes no
        /// current byte. The range is whole numbers from 2 to 45 kg/h.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("2~45", "㎏/h");
            ParameterSetupControllerValue(sender, "㎏/h", 210, 1, rangestr, 2, 45);
        }

        /// <summary>
        /// Also a parameter setting, taking a count from 7 to 12.
        /// </summary>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 211, 1, Range2Str("7~12", Res2Str("count")), 7, 12);
        }

        private void btnSetupHumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[37], 237, true, items);
        }

        private void btnSetupDehumiTemp_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("0.1~10.0", "℃");
            // Follows the same single-match pattern as the second-based delays but with one
            // decimal place: 0.1 to 10.0 degrees, or 0 shown as unused when byte 36 is 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 236, 10, rangestr, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        /// <summary>
        /// Both contact settings, 235 and 238, choose between N.O at key 0 and N.C at key 1.
        /// </summary>
        private void btnSetupHaronCP_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "N.O");
            items.Add(1, "N.C");
            SetupControllerListValue(sender, controller.recent_data[35], 235, true, items);
        }

        private void btnSetupCompCP_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "N.O");
            items.Add(1, "N.C");
            SetupControllerListValue(sender, controller.recent_data[38], 238, true, items);
        }

        /// <summary>
        /// Uses the same 1 to 250 second range with 0 as unused, for setting 204 and byte 4.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            var rangestr = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 204, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }
        
        /// <summary>
        /// Allows a lower limit than the temperature set point, going down to -45.0 instead of
        /// -30.0.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 234, 10, Range2Str("-45.0~70.0", "℃"), -45, 70);
        }

        /// <summary>
        /// The three calibration settings, 206 to 208, share a symmetric one-decimal range of -9.9
        /// to 9.9, each in its own unit.
        /// </summary>
        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 206, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 207, 10, Range2Str("-9.9~9.9", "%"), -9.9, 9.9);
        }

        private void btnSetupCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", 208, 10, Range2Str("-9.9~9.9", "A"), -9.9, 9.9);
        }
    }
}
