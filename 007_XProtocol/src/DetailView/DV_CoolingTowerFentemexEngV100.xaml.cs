/*
 * Code-behind for a WPF detail view of a cooling tower controller. It takes its model from the
 * XAML resources, refreshes that model and the pump, heater and pipe animations from raw
 * controller data, and opens setup dialogs that write single controller parameters. Both
 * constructors call InitializeComponent before Init, because Init reads the "model" resource. A
 * one-second DispatcherTimer makes a warning sign flicker while the view is loaded. Many handlers
 * read the current value from controller.recent_data at the parameter number minus 200; for
 * example, parameter 217 reads index 17.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Facilities;
using Common;
using XProtocol.SetupWindows;
using XControls;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CoolingTowerFentemexEngV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CoolingTowerFentemexEngV100 : BaseDetailView
    {
        /// <summary>
        /// View model looked up in Init from the "model" resource; every later method dereferences
        /// it without a null check.
        /// </summary>
        DV_CoolingTowerFentemexEngV100Model model;

        /// <summary>
        /// Drives the flicker of stkFlickerSign; it is created and wired once in Init.
        /// </summary>
        DispatcherTimer timer_message_flicker;

        #region Constructor(s)
        /// <summary>
        /// Leaves controller unassigned here, so Init skips copying the controller name; only
        /// btnPower_Click checks controller for null before use.
        /// </summary>
        public DV_CoolingTowerFentemexEngV100()
        {
            InitializeComponent();

            Init();
        }

        public DV_CoolingTowerFentemexEngV100(Controller ctrl)
        {
            InitializeComponent();

            // Assigned before Init so that Init can copy controller.Name into the model.
            controller = ctrl;

            Init();
        }

        void Init()
        {
            // The "as" cast yields null if the resource is missing or of another type, and the
            // next statements assume it succeeded.
            model = this.Resources["model"] as DV_CoolingTowerFentemexEngV100Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            // 깜빡임 애니메이션을 위한 Timer
            timer_message_flicker = new DispatcherTimer();
            // With a one-second interval each tick flips visibility, so the sign is shown for one
            // second and hidden for one second, a two-second cycle.
            timer_message_flicker.Interval = new TimeSpan(0, 0, 1);
            timer_message_flicker.Tick += timer_message_flicker_Tick;
            // Starting here makes the sign flicker at once; the Loaded handler starts it again
            // after an Unloaded stop, so a view removed and re-added resumes flickering.
            timer_message_flicker.Start();
            Loaded += (s, e) => timer_message_flicker.Start();
            Unloaded += (s, e) => timer_message_flicker.Stop();
        }

        private void timer_message_flicker_Tick(object sender, EventArgs e)
        {
            // Any state other than Visible, including Hidden, becomes Visible; Collapsed also
            // frees the sign's layout space while it is off.
            stkFlickerSign.Visibility = (stkFlickerSign.Visibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// model.Update must run first, because every animation call below reads Output_ flags that
        /// Update refreshes from the new data.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateAnimation(ani, "BrineMainPump", model.Output_BrineMainPump);
            UpdateAnimation(ani, "BrineSubPump", model.Output_BrineSubPump);
            UpdateAnimation(ani, "CoolMainPump", model.Output_CoolantMainPump);
            UpdateAnimation(ani, "CoolSubPump", model.Output_CoolantSubPump);
            UpdateAnimation(ani, "AirBlower", model.Output_Airblower);
            UpdateAnimation(ani, "Heater1", model.Output_Heater);
            UpdateAnimation(ani, "Heater2", model.Output_FreezeHeater);
            // Both pipes animate when any coolant pump or the air blower is on; for example, with
            // only Output_Airblower true both pipes run. The brine pumps never affect the pipes.
            UpdateAnimation(ani, "Pipe1", model.Output_CoolantMainPump || model.Output_CoolantSubPump || model.Output_Airblower);
            UpdateAnimation(ani, "Pipe2", model.Output_CoolantMainPump || model.Output_CoolantSubPump || model.Output_Airblower);
        }

        /// <summary>
        /// Resets the view by reinitialising the model; the animations change only on the next
        /// UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 200 is the temperature setting; the scale of 10 matches the one-decimal
            // range -60.0 to 99.0 shown to the user.
            int parameter = 200;

            double multipleValue = 10;
            string unit = "℃";
            SetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("-60.0~99.0", unit), -60.0, 99.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The cooling tolerance uses the same scale of 10 over 0.1 to 9.9 and has no special
            // "unused" value, unlike the heating tolerance.
            int parameter = 201;

            double multipleValue = 10;
            string unit = "℃";
            SetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("0.1~9.9", unit), 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 202;

            double multipleValue = 10;
            string unit = "℃";
            // Unlike the delay settings, this passes false, so it may be changed while the tower runs;
            // the value 0 still shows as "unused".
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("0.1~9.9", unit), 0.1, 9.9,
                false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        /// <summary>
        /// Power-cut return time: whole seconds, scale 1, range 1 to 250, with the last argument
        /// telling the dialog whether the stored value at recent_data[3] is currently 0.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 203;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[3] == 0));    // [0 = unused, 1~250 = 초]
        }

        /// <summary>
        /// Same shape as the power-cut setting; true is passed, as for every delay and warn-sensing
        /// handler, and recent_data[4] decides whether "unused" is the current choice.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 204;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 205;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 207;
            // Each list item maps a raw controller value to its label; the dialog is given the
            // current raw value from recent_data[7].
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("inlet_temper_sensor"));
            listValueItems.Add(1, Res2Str("outlet_temper_sensor"));

            // This overload receives a title string, while most other list handlers pass the
            // clicked sender instead.
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[7], (ushort)parameter, true, listValueItems);
        }

        private void btnSetupControlPemp_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 208;
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("brine"));
            listValueItems.Add(1, Res2Str("cold_water"));

            SetupControllerListValue(Res2Str("control_pump"), controller.recent_data[8], (ushort)parameter, true, listValueItems);
        }

        private void btnSetupHeatStep_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 209;
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("step1"));
            listValueItems.Add(1, Res2Str("step2"));

            // Heat step offers raw 0 and 1, labelled step1 and step2, with the current value taken
            // from recent_data[9].
            SetupControllerListValue(sender, controller.recent_data[9], (ushort)parameter, true, listValueItems);
        }

        private void btnSetupBMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            // Parameters 212 to 219 are warn-sensing times that all share the 1 to 250 seconds
            // range, with 0 shown as "unused", each reading its own recent_data index.
            int parameter = 212;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[12] == 0));
        }

        private void btnSetupBSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 213;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[13] == 0));
        }

        private void btnSetupCMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 214;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }

        private void btnSetupCSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 215;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }

        private void btnSetupAirBlowWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 216;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        private void btnSetupHeaterOverWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 217;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        private void btnSetupWatercourseWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 218;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[18] == 0));
        }

        private void btnSetupRemoteStopSensing_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 219;

            double multipleValue = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("1~250", unit), 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        private void btnSetupInSensorUse_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 220;
            // When the model reports the inlet temperature as the control source, only "used" is
            // offered, so the inlet sensor cannot be switched off while it controls. The test
            // compares display text, so it depends on Param_ControlTemp holding the same localized
            // string.
            if (model.Param_ControlTemp.Equals(Res2Str("inlet_temper")))
            {
                ListValueItems listValueItems1 = new ListValueItems();
                listValueItems1.Add(1, Res2Str("used"));

                SetupControllerListValue(sender, controller.recent_data[20], (ushort)parameter, true, listValueItems1);
            }
            else
            {
                ListValueItems listValueItems2 = new ListValueItems();
                listValueItems2.Add(0, Res2Str("unused"));
                listValueItems2.Add(1, Res2Str("used"));

                SetupControllerListValue(sender, controller.recent_data[20], (ushort)parameter, true, listValueItems2);
            }
        }

        private void btnSetupOutSensorUse_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 221;
            // The outlet sensor mirrors the inlet case: it is locked to "used" only while the
            // outlet temperature is the control source.
            if (model.Param_ControlTemp.Equals(Res2Str("outlet_temper")))
            {
                ListValueItems listValueItems1 = new ListValueItems();
                listValueItems1.Add(1, Res2Str("used"));

                SetupControllerListValue(sender, controller.recent_data[21], (ushort)parameter, true, listValueItems1);
            }
            else
            {
                ListValueItems listValueItems2 = new ListValueItems();
                listValueItems2.Add(0, Res2Str("unused"));
                listValueItems2.Add(1, Res2Str("used"));

                SetupControllerListValue(sender, controller.recent_data[21], (ushort)parameter, true, listValueItems2);
            }
        }

        private void btnSetupInSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 222;

            double multipleValue = 10;
            string unit = "℃";
            // The sensor corrections (222 and 223) and the freeze-proof temperature (234) go
            // through ParameterSetupControllerValue rather than SetupControllerValue, with signed
            // one-decimal ranges and a scale of 10.
            ParameterSetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("-9.9~9.9", unit), -9.9, 9.9);
        }

        private void btnSetupOutSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 223;

            double multipleValue = 10;
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("-9.9~9.9", unit), -9.9, 9.9);
        }

        private void btnSetupMinSpeed_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 253 lies outside the 2xx sequence used above; it is a percentage from 10
            // to 100 with a scale of 1.
            int parameter = 253;

            double multipleValue = 1;
            string unit = "%";
            SetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("10~100", unit), 10, 100);
        }

        private void btnSetupOperatingDev_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 254;

            double multipleValue = 10;
            string unit = "℃";
            // Operating deviation allows up to 20.0, a wider range than the 9.9 limit of the
            // tolerance settings, and still uses a scale of 10.
            SetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("0.1~20.0", unit), 0.1, 20.0);
        }

        private void btnSetupFreezeProofUse_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 233;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Freeze-proof use is a plain 0/1 choice read from recent_data[33], with no lock based
            // on the control source, unlike the sensor use handlers.
            SetupControllerListValue(sender, controller.recent_data[33], (ushort)parameter, true, list);
        }

        private void btnSetupFreezeProofTemp_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 234;

            double multipleValue = 10;
            string unit = "℃";
            ParameterSetupControllerValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("-50.0~50.0", unit), -50.0, 50.0);
        }

        private void btnSetupFreezeProofHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            int parameter = 235;

            double multipleValue = 10;
            string unit = "℃";
            // Here the value 0 is labelled "simultaneous" rather than "unused"; any other value
            // must lie in 0.1 to 9.9.
            SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)parameter, multipleValue, Range2Str("0.1~9.9", unit), 0.1, 9.9,
                true, 0, Res2Str("simultaneous"), (controller.recent_data[35] == 0));
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // This is the only handler that guards against a missing controller; it reports the
            // problem in a message box and returns before touching recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
                SetupChangePowerValue(238, (ushort)controller.recent_data[38], 1);
        }
    }
}
