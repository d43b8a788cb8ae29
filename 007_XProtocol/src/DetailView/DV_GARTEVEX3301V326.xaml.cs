/*
 * Shows one refrigeration controller's live readings and edits its settings through base-class
 * dialogs. Each call to UpdateUI feeds a raw frame into the model taken from the XAML resources,
 * then maps its Defrost, DefrostHeater, SV, Comp and Fan flags onto the named parts of the ani
 * animation. The click handlers each take the current raw value from controller.recent_data, and
 * each passes a code 200 higher than that index. The mouse-up handlers on the power and defrost
 * images both build a command from recent_data[15] under code 215.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_GARTEVEX3301V326.xaml
    /// </summary>
    public partial class DV_GARTEVEX3301V326 : BaseDetailView
    {
        /// <summary>
        /// Comes from the loaded resources, so Init must run after InitializeComponent; a missing
        /// "model" resource leaves it null.
        /// </summary>
        DV_GARTEVEX3301V326Model model = null;
        
        /// <summary>
        /// Here controller stays unset, so the model never receives a ControllerName.
        /// </summary>
        public DV_GARTEVEX3301V326()
        {
            InitializeComponent();
            Init();
        }

        public DV_GARTEVEX3301V326(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_GARTEVEX3301V326Model;

            if(controller != null)
                model.ControllerName = controller.Name;
        }
        
        /// <summary>
        /// Defrost shows whenever either defrost flag is set, so the heater flag alone is enough to
        /// animate it.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            //
            // update data
            //
            model.Update(data);

            //
            //  Update Animation
            //  - 2012-09-12 : Defrost & Heater (means defrost)
            //
            if(model.Defrost || model.DefrostHeater)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if(model.SV)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if(model.Comp)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if(model.Fan)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Pipe depends on two flags: it stops only when both the valve and the compressor are
            // off.
            if(model.SV || model.Comp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
        }

        /// <summary>
        /// Only the model is reset here; the animations keep whatever the last UpdateUI set.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        //
        // button click event handler
        //
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, 
                Range2Str("-45.0~45.0", "℃"), -45.0, 45.0);
        }
        
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 201, 10,
                Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 202, 1, 
                Range2Str("1~24", Res2Str("hours")), 1, 24, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), 203, 1,
                Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Goes through ParameterSetupControllerValue instead of SetupControllerValue and gives
            // the limits as whole numbers, while the range text shows one decimal place.
            ParameterSetupControllerValue(sender, "℃", 204, 10,
                Range2Str("-5.0~5.0", "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The test against 4 uses the raw stored value. A stored 3 or 4 sets the flag true and
            // 5 sets it false. The false before 4.0 differs from the true passed by 206 and 207.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10,
                Range2Str("0.5~30.0", "℃"), 0.5, 30.0, false, 4.0, Res2Str("unused"), (controller.recent_data[5] <= 4));
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // This handler and 207 share the match value 4.0 and the <= 4 test, and differ only in
            // their upper limit and their code.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10,
                Range2Str("0.5~30.0", "℃"), 0.5, 30.0, true, 4.0, Res2Str("unused"), (controller.recent_data[6] <= 4));
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10,
                Range2Str("0.5~25.0", "℃"), .5, 25.0, true, 4.0, Res2Str("unused"), (controller.recent_data[7] <= 4));
        }
        
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // Keys 0x00 and 0x01 are the raw values offered, and recent_data[8] is passed as the
            // current selection.
            items.Add(0x00, Res2Str("natural"));
            items.Add(0x01, Res2Str("heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0x00, "OFF");
            items.Add(0x01, "ON");

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // Because the test is <= 0, a stored 0 is treated as matching the value 0 shown as
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[10] <= 0));
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("continued"));
            items.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }
        
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the others, the match label here is the fixed text "LP" and not a localized
            // string.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1,
                Range2Str("1~300", Res2Str("sec")), 1, 300, true, 0, "LP", (controller.recent_data[12] <= 0));
        }
        
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The check keeps a missing controller from reaching recent_data; the user sees an
            // error box and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The cast widens the current recent_data[15] value to UInt16, and the trailing 1 is
            // the only argument that differs from the forced-defrost call.
            SetupChangePowerValue(215, (UInt16)controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same code 215 and same source word as the power toggle, but sent through
            // SetupChangeDefrostValue with 0x02.
            SetupChangeDefrostValue(215, (UInt16)controller.recent_data[15], 0x02);
        }
    }
}
