/*
 * Code-behind for a WPF detail view of one controller: it shows live values, starts animations,
 * and opens setup dialogs that write parameters back to the controller. The view model comes from
 * the XAML resources and is refreshed by UpdateUI with raw bytes. A one-second timer toggles the
 * model's warning flag so that bound warnings blink. Setup handlers read the controller's cached
 * recent_data to pre-select list items or mark "unused". They then pass a parameter number, a
 * divisor or step, a range label and numeric limits to base-class setup helpers.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240 : BaseDetailView
    {
        /// <summary>
        /// Set once in Init from the XAML resource; every later member dereferences it without a
        /// null check.
        /// </summary>
        private DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240Model model = null;
        /// <summary>
        /// Drives the blinking; it runs while the view is loaded and stops on Unloaded.
        /// </summary>
        private DispatcherTimer timer = null;

        public DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Init must come before the ControllerName assignment, because Init is what assigns model.
        /// A null ctrl throws at ctrl.Name before controller is set.
        /// </summary>
        public DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240(Controller ctrl)
        {
            InitializeComponent();
            Init();
            model.ControllerName = ctrl.Name;
            controller = ctrl;
        }
        private void Init()
        {
            // The "as" cast yields null if the resource key "model" is missing or holds another
            // type, and later calls would then throw.
            this.model = this.Resources["model"] as DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240Model;


            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            // Starts the timer at construction, before Loaded fires; the Loaded handler restarts
            // it after an Unload.
            timer.Start();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Flips the flag each second, so a warning bound to it shows for one second and hides
            // for the next.
            model.ShowWarning = !model.ShowWarning;
        }

        #region UI Event

        #region Setup
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {

            // The text label and the numeric limits -45.0 and 45.0 are given separately, so a
            // range change must update both.
            string Range = string.Format("{0} : -45.0~45.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 200, 10, Range, -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            string Range = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10, Range, 0.2, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {

            // The parameter number minus 200 is the recent_data index that is checked: 202 reads
            // recent_data[2], and a cached 0 marks the value as "unused". The same pairing holds
            // for the handlers below.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 202, 1.0, Range2Str("1~24", Res2Str("hours")), 1, 24, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 203, 1, Range2Str("1~59", Res2Str("minute")), 1, 59, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }
        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 209, 1, Range2Str("1~120", Res2Str("minute")), 1, 120, false, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 210, 1, Range2Str("1~120", Res2Str("minute")), 1, 120, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {

            // Unlike the others, this one uses matched value 1.0 and an "unused" test of
            // recent_data[14] == 1. Both must change together.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 214, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9, false, 1.0, Res2Str("unused"), controller.recent_data[14] == 1);
        }
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            string Range = string.Format("{0} : -5.0~5.0℃", Res2Str("range"));
            // Goes through ParameterSetupControllerValue rather than SetupControllerValue, with a
            // -5.0 to 5.0 limit.
            ParameterSetupControllerValue(sender, "℃", 204, 10, Range, -5.0, 5.0);
        }
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {

            string Range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, Range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            string Range = Range2Str("0.1~30.0", "℃");
            // High temperature uses 0 as its matched value, matching its "unused" check
            // recent_data[6] == 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, Range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// The list keys 0 and 1 are the stored values. recent_data[8] gives the item that is
        /// current when the dialog opens.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            SetupControllerListValue(sender, controller.recent_data[8], 208, true, items);
        }
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string Range = Range2Str("1~250", Res2Str("sec"));
            // Here the matched value 0 shows as the literal "LP" rather than the localized
            // "unused" text.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, Range, 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupIN1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "LP");
            items.Add(1, Res2Str("defrost"));
            items.Add(2, Res2Str("remote"));
            SetupControllerListValue(sender, controller.recent_data[13], 213, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the power and forced-defrost handlers check for a null controller; the setup
            // handlers read controller.recent_data directly.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                // Power and forced defrost both write parameter 215, starting from the current
                // recent_data[15]. They differ only in the last argument: 1 for power, 2 for
                // defrost.
                SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
            }
        }
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
            }
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {

            string Range = Range2Str("1~250", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 223, 1, Range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string Range = Range2Str("1~250", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 224, 1, Range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }
        private void btnSetupFanstop_Click(object sender, RoutedEventArgs e)
        {

            string Range = string.Format("{0} : -45.0~45.0℃", Res2Str("range"));
            // Uses the same -45.0 to 45.0 limits as btnSetupTemper, but through
            // ParameterSetupControllerValue with parameter 226.
            ParameterSetupControllerValue(sender, "℃", 226, 10, Range, -45.0, 45.0);
        }

        #endregion Setup
        #endregion UI Event

        public override void UpdateUI(byte[] data)
        {
            // The model is updated first so that every flag tested below reflects this data
            // packet.
            model.Update(data);
            // Defrost animates if any one of the three flags is set, for example a room heater
            // running without a defrost.
            if (model.System_Defrost || model.System_DefrostHeater || model.System_RoomHeater)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if (model.System_Sol)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condenser share one flag, so they always start and stop together.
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

            // The pipe runs if either the solenoid or the compressor is on. With Sol false and
            // Comp true, it still animates.
            if (model.System_Sol || model.System_Comp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
        }

        public override void InitializeUI()
        {
            // Resets the model, then stops every animation in ani so the view starts idle until
            // the next UpdateUI.
            model.Init();
            RunAnimation(ani, false);
        }
    }
}
