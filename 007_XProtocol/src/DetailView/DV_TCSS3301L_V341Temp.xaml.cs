/*
 * Shows a two-compressor temperature controller in a detail view, animates its equipment from the
 * latest status, and opens setup dialogs for its settings. UpdateUI passes each non-empty block to
 * the model resource, then turns named animations on or off from the model's heater, compressor
 * and blower flags. InitializeUI stops the animation and resets the model. Setup handlers each
 * target one controller address, and list settings read their current value from
 * controller.recent_data at index address minus 200. Init must fetch the model after
 * InitializeComponent, since the resource comes from the XAML.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_TCSS3301L_V341Temp : BaseDetailView
    {
        /// <summary>
        /// Set in Init from the "model" resource, and its ControllerName is filled only when a
        /// controller was given.
        /// </summary>
        DV_TCSS3301L_V341TempModel model;

        /// <summary>
        /// Without a controller, UpdateUI ignores every block and the power click reports an error.
        /// </summary>
        public DV_TCSS3301L_V341Temp()
        {
            InitializeComponent();
            Init();
        }

        public DV_TCSS3301L_V341Temp(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        void Init()
        {
            // Both constructors call Init after InitializeComponent because the resource
            // dictionary is loaded there. The second constructor assigns controller first so that
            // the name can be copied here.
            model = this.Resources["model"] as DV_TCSS3301L_V341TempModel;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Unlike the null and empty checks above, this also stops updates when the view was
            // built without a controller.
            if (controller == null)
                return;

            // The model is updated before its flags are read, so the animations reflect this same
            // block. Defrost runs when either heater flag is set, and the evaporator animation
            // follows the air blower flag.
            model.Update(data);


            // Defrost
            if (model.System_Heater1 || model.System_Heater2)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Comp1
            if (model.System_Comp1)
            {
                // Each compressor drives its own compressor, condenser, solenoid valve and pipe
                // animations, so all four switch on or off as one group.
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "Pipe1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "Pipe1", false);
            }

            // Comp2
            if (model.System_Comp2)
            {
                // Same grouping for the second compressor, using the names ending in 2.
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            // Fan            
            if (model.System_Airblower)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is written out by hand and must be kept in step with the 1.0 and 75.0
            // limits passed below.
            string range = string.Format("{0} : 1.0~75.0℃", Res2Str("range"));
            // Temperature settings pass 10 where the seconds settings pass 1.
            SetupControllerValue(sender, "℃", 201, 10, range, 1.0, 75.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 202, 10, range, 0.1, 5);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 203, 10, range, 0.1, 5);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Seconds settings take their unit from the "sec" resource, and here both the shown
            // range and the limits are 1 to 240.
            SetupControllerValue(sender, Res2Str("sec"), 205, 1, range, 1.0, 240.0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 206, 1, range, 1.0, 240.0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 207, 1, range, 1.0, 240.0);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1.0~70.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 208, 10, range, 1.0, 70.0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Values 0, 1 and 2 are shown as unused, step 1 and step 2, and the current choice is
            // read from recent_data[10] for address 210.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[210 - 200], 210, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[211 - 200], 211, true, items);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            // Calibration is the only temperature setting here whose range goes below zero, -10.0
            // to 10.0.
            SetupControllerValue(sender, "℃", 212, 10, range, -10.0, 10.0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 213, 1, range, 1.0, 240.0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 214, 1, range, 1.0, 240.0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 215, 1, range, 1.0, 240.0);
        }

        private void btnSetupCompContactPoint_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // Value 0 maps to the "a_cp" label and 1 to the "b_cp" label.
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));
            SetupControllerListValue(sender, controller.recent_data[217 - 200], 217, true, items);
        }

        private void btnSetupAlarmClear_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto_recovery"));
            items.Add(1, Res2Str("manual_recovery"));
            SetupControllerListValue(sender, controller.recent_data[218 - 200], 218, true, items);
        }

        private void btnSetupFanControlRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[219 - 200], 219, true, items);
        }

        private void btnSetupFanControlStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The fan stop delay allows up to 600 seconds, longer than the 240-second limit of the
            // other delay settings.
            SetupControllerValue(sender, Res2Str("sec"), 220, 1, range, 1.0, 600.0);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("switching"));
            SetupControllerListValue(sender, controller.recent_data[226 - 200], 226, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("switching"));
            SetupControllerListValue(sender, controller.recent_data[227 - 200], 227, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), 
                    MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            // Address 231 is written using its current value from recent_data[31].
            SetupChangePowerValue(231, (ushort)controller.recent_data[231 - 200], 1);
        }

        /// <summary>
        /// 컨트롤러 선표시 상황으로 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Animations are stopped here because UpdateUI only changes them when a new block
            // arrives.
            RunAnimation(ani, false);
            model.Init();
        }
    }
}
