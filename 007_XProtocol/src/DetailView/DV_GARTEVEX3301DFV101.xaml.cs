/*
 * A WPF detail view for a controller that drives a defrost, solenoid valve, compressor, condenser,
 * evaporator and pipe diagram. UpdateUI hands each raw data packet to the model held in the view's
 * resources, then switches named animations on or off from the model's output flags. The button
 * handlers open setup dialogs through BaseDetailView helpers, each passing a numeric code, a range
 * and, where shown, the current value read from controller.recent_data at index code minus 200.
 * Init must run after InitializeComponent, because the model only exists once the XAML resources
 * are loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301DFV101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301DFV101 : BaseDetailView {
        /// <summary>
        /// Taken from the XAML resource "model" with an as-cast, so it is null if that resource is
        /// missing or of another type.
        /// </summary>
        private DV_GARTEVEX3301DFV101Model model;

        /// <summary>
        /// With this constructor no controller is set, so Init leaves the model's ControllerName
        /// unassigned.
        /// </summary>
        public DV_GARTEVEX3301DFV101() {
            InitializeComponent();
            Init();
        }

        public DV_GARTEVEX3301DFV101(Controller ctrl) {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        void Init() {
            model = this.Resources["model"] as DV_GARTEVEX3301DFV101Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Animations follow the flags only after model.Update has parsed the packet. For example,
        /// with Outputsv true and Outputcomp false, SolenoidValve and Pipe turn on while Compressor
        /// and Condensor turn off.
        /// </summary>
        override public void UpdateUI(byte[] data) {
            model.Update(data);
            // Defrost shows whenever any one of the three defrost-related flags is set.
            if (model.Outputdefrost || model.Outputheater || model.SystempDefrost)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if (model.Outputsv)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // The compressor and condenser animations share the single Outputcomp flag.
            if (model.Outputcomp) {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            } else {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if (model.Outputairblower)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Pipe flow is shown if either the valve or the compressor output is on.
            if (model.Outputsv || model.Outputcomp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
        }

        /// <summary>
        /// Resetting the view is delegated entirely to the model.
        /// </summary>
        override public void InitializeUI() {
            model.Init();
        }

        #region Buttons
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
            // The scale argument is 10 wherever the range has one decimal place and 1 for
            // whole-number ranges.
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("-45.0~45.0", "℃"), -45, 45);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 202, 10, Range2Str("0.2~5.0", "℃"), 0.2, 5.0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e) {
            // The current value comes from recent_data[3], matching code 203. When it equals 0,
            // the dialog is told that the value matches "OFF".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 203, 1, Range2Str("0~24", Res2Str("hours")), 0, 24, false, 0, "OFF", controller.recent_data[3] ==0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("minute"), 204, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "℃", 205, 10, Range2Str("-5.0~5.0", "℃"), -5, 5.0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e) {
            // For codes 206 to 208, a stored value of 4 is the one labelled "OFF". The bool before
            // it is false here and true for 206 and 208.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, Range2Str("0.4~30.0", "℃"), 0.4, 30, false, 4, "OFF", controller.recent_data[7] == 4);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, Range2Str("0.4~30.0", "℃"), 0.4, 30, true, 4, "OFF", controller.recent_data[6] == 4);
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 208, 10, Range2Str("0.4~25.0", "℃"), 0.4, 25, true, 4, "OFF", controller.recent_data[8] == 4);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e) {
            // List items pair the stored number with its label, so 0 is FAN and 1 is HEATER.
            SetupWindows.ListValueItems itms = new SetupWindows.ListValueItems();
            itms.Add(0, "FAN"); itms.Add(1, "HEATER");
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, itms);            
        }

        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e) {
            SetupWindows.ListValueItems itms = new SetupWindows.ListValueItems();
            itms.Add(0, "OFF"); itms.Add(1, "ON");
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, itms);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 211, 1, Range2Str("0~240", Res2Str("sec")), 0, 240, true, 0, "OFF", controller.recent_data[11] == 0);
        }
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e) {
            SetupWindows.ListValueItems itms = new SetupWindows.ListValueItems();
            itms.Add(0, "ON"); itms.Add(1, "SYNC");
            SetupControllerListValue(sender, controller.recent_data[12], 212, true, itms);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e) {
            // For pump-down, the matched value 0 is labelled "LP" rather than "OFF".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, Range2Str("0~300", Res2Str("sec")), 0, 300, true, 0, "LP", controller.recent_data[13] == 0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Power and forced defrost both use code 220 and the same current value
            // recent_data[20]. They differ only in the last argument, 0x1 here and 0x2 for
            // defrost.
            SetupChangePowerValue(220, (ushort)controller.recent_data[20], 0x1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(220, (ushort)controller.recent_data[20], 0x2);            
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e) {
            // The matched-value test is "<= 0" here and for code 217, where other handlers compare
            // with "==".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 218, 1, Range2Str("0~60", Res2Str("minute")), 0, 60, true, 0, "OFF",(controller.recent_data[18]<=0));
        }

        private void btnCompAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, Range2Str("0~300", Res2Str("sec")), 0, 300, true, 0, "OFF", (controller.recent_data[17]<=0));
        }
        #endregion
    }
}
