/*
 * Shows a refrigeration controller's live state and lets the user change its settings. UpdateUI
 * passes each received byte array to the model taken from the window's resources, then switches
 * the named parts of the ani animation on or off from the model's flags. Each setup handler hands
 * the edit to a base view helper, pairing a setting address in the 200s with the byte at that
 * address minus 200 in controller.recent_data, for example 205 with recent_data[5]. A one-second
 * timer flips the model's warning flag, and InitializeUI resets the model and the animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Facilities;
using Common;
using Util;
using VIEW = XProtocol.DetailView.Models.DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24Model;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24 : BaseDetailView
    {
        /// <summary>
        /// The model instance is declared as a resource in the XAML and fetched in Init, so every
        /// other member relies on Init having run first.
        /// </summary>
        VIEW model;

        public DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Init runs before the controller is stored, so the controller name is copied into the
        /// model here instead of inside Init.
        /// </summary>
        public DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24(Controller ctrl)
        {
            InitializeComponent();
            Init();
            model.ControllerName = ctrl.Name;
            controller = ctrl;
        }

        DispatcherTimer timer;
        private void Init()
        {
            this.model = this.Resources["model"] as VIEW;

            // The timer is started in both constructors and runs while the view is loaded.
            timer = new DispatcherTimer();
            // One-second ticks toggle the warning flag, so a warning is shown for one second and
            // hidden for the next: a two-second blink cycle.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            model.ShowWarning = !model.ShowWarning;
        }

        /// <summary>
        /// Every branch below sets its part explicitly to true or false, so a part stops on the
        /// first update after its flag clears instead of keeping its last state.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // Any of the three heating flags drives the single Defrost part.
            if (model.System_Defrost || model.System_DefrostHeater || model.System_RoomHeater)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if (model.System_Sol)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // The compressor and condensor parts share the compressor flag.
            if (model.System_Comp)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if (model.System_Fan)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The pipe runs when either the valve or the compressor is on; valve on with
            // compressor off still animates it.
            if (model.System_Sol || model.System_Comp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = string.Format("{0} : -45.0~45.0℃", Res2Str("range"));
            // The fourth argument is 10 for settings with one decimal place and 1 for whole-number
            // settings, throughout both views.
            SetupControllerValue(sender, "℃", 200, 10, valueRange, -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10, valueRange, 0.2, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Matched value 0 is paired with the "unused" label, and the last argument is true
            // when the stored byte recent_data[2] is 0; later settings repeat this with their own
            // byte index.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 202, 1, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));

        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 203, 1, Range2Str("1~59", Res2Str("minute")), 1.0, 59.0, false, 0, Res2Str("unused"), (controller.recent_data[3] == 0));
        }

        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 209, 1, Range2Str("1~120", Res2Str("minute")), 1.0, 120.0, false, 0, Res2Str("unused"), (controller.recent_data[9] == 0));
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 210, 1, Range2Str("1~120", Res2Str("minute")), 1.0, 120.0, false, 0, Res2Str("unused"), (controller.recent_data[10] == 0));
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Here the matched value is 1 and the unused test checks recent_data[14] == 1, not 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 214, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9, false, 1, Res2Str("unused"), (controller.recent_data[14] == 1));
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = string.Format("{0} : -5.0~5.0℃", Res2Str("range"));
            // Sensor tolerance goes through ParameterSetupControllerValue instead of
            // SetupControllerValue, and its range runs into negative values.
            ParameterSetupControllerValue(sender, "℃", 204, 10, valueRange, -5.0, 5.0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, valueRange, 0.1, 30.0, true, 0.0, Res2Str("unused"), (controller.recent_data[5] == 0));

        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            // High temperature uses 0.0 as the matched value, like low temperature;
            // both count as unused only when the raw byte is 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, valueRange, 0.1, 30.0, true, 0.0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // List settings map each raw value to a label, here 0 natural and 1 heater, with
            // recent_data[8] as the current value.
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("natural"));
            item.Add(1, Res2Str("heater"));
            SetupControllerListValue(sender, controller.recent_data[8], 208, true, item);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("manual"));
            item.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, item);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Matched value 0 is labelled "LP" instead of "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, valueRange, 1.0, 250.0, true, 0, "LP", (controller.recent_data[12] == 0));
        }

        private void btnSetupIN1_Click(object sender, RoutedEventArgs e)
        {
            // Three options, 0 to 2, with recent_data[13] as the current choice.
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, "LP");
            item.Add(1, Res2Str("defrost"));
            item.Add(2, Res2Str("remote"));
            SetupControllerListValue(sender, controller.recent_data[13], 213, true, item);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown and
            // nothing is sent.
            if(this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power and forced defrost both target address 215 with the current byte
            // recent_data[15]; only the last argument differs, 1 here and 2 for defrost.
            this.SetupChangePowerValue(215, (ushort)this.controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.SetupChangeDefrostValue(215, (ushort)this.controller.recent_data[15], 2);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("minute"));
            // Alarm delay of 1 to 250 minutes, with a stored byte of 0 reported as unused; the
            // high alarm below uses address 224 and byte 24 the same way.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 223, 1, valueRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 224, 1, valueRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[24] == 0));
        }

        public override void InitializeUI()
        {
            model.Init();

            // Called with false after the model reset, so the animation matches the cleared model
            // until UpdateUI sets each part again.
            RunAnimation(this.ani, false);
        }
    }
}
