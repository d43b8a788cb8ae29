/*
 * Shows the live state of a two-cycle air-conditioning unit and opens dialogs that change its
 * settings. It takes its view model from the XAML resources, hands each received byte array to
 * that model, and turns named animations on or off from the model's output flags. Click handlers
 * call base-class setup helpers, each with a register address from 200 upward, a unit, a factor
 * and an allowed range. List-valued settings read their current value from the controller's
 * recent_data at the address minus 200. The power and forced-defrost clicks both act on the word
 * at address 236.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_AirCon_DORTALIN_Defrost_Out_V303.xaml 的互動邏輯
    /// </summary>
    public partial class DV_AirCon_DORTALIN_Defrost_Out_V303 : BaseDetailView {
        /// <summary>
        /// View model found in the XAML resources by Init; it stays null when only the
        /// parameterless constructor runs, so UpdateUI and InitializeUI need the controller
        /// constructor to have run.
        /// </summary>
        XProtocol.DetailView.Models.DV_AirCon_DORTALIN_Defrost_Out_V303Model model;

        /// <summary>
        /// Loads the XAML, which also creates the "model" resource that Init looks up.
        /// </summary>
        public DV_AirCon_DORTALIN_Defrost_Out_V303() {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the resources exist before Init reads
        /// them; the controller is stored before Init because Init copies its name.
        /// </summary>
        public DV_AirCon_DORTALIN_Defrost_Out_V303(Common.Controller ctrl)
            : this() {
            controller = ctrl;
            Init();
        }

        private void Init() {
            // The "as" cast yields null if the resource is missing or of another type, and later
            // uses of model then throw.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_AirCon_DORTALIN_Defrost_Out_V303Model;
            // With no controller, the name is simply not set.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// 更新畫面
        /// </summary>
        public override void UpdateUI(byte[] data) {
            // Must run first: every animation below reads output flags that the model has just
            // taken from this data.
            model.Update(data);

            // Blower, exhaust and intake all follow the first blower output, so the three animate
            // together.
            UpdateAnimation(ani, "AirBlower", model.Output_AirBlower1);
            UpdateAnimation(ani, "AirExhaust", model.Output_AirBlower1);
            UpdateAnimation(ani, "AirIntake", model.Output_AirBlower1);
            // The evaporator runs when any compressor or solenoid valve of either cycle is on;
            // with only SV2 on, for example, it still animates.
            UpdateAnimation(ani, "Evaporator", model.Output_Comp1 || model.Output_Comp2 || model.Output_SV1 || model.Output_SV2);
            // Each cycle's pipe lights when that cycle's compressor or valve is on, while that
            // cycle's compressor, condenser and condenser fan below follow the compressor flag
            // alone.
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
            // Any one of the five heating outputs is enough to show the heater.
            UpdateAnimation(ani, "Heater", model.Output_Heating1 || model.Output_Heating2 || model.Output_Heating3 || model.Output_Heating4 || model.Output_Heating5);
            // The steam animation follows the humidifier output only.
            UpdateAnimation(ani, "Stream", model.Output_Humi);
        }

        /// <summary>
        /// 初始化顯示
        /// </summary>
        public override void InitializeUI() {
            // Hands the reset of the displayed values to the model.
            model.Init();
        }

        /// <summary>
        /// Without a controller the user gets an error box; otherwise the power change targets
        /// address 236, starting from the current word recent_data[36], which is that address minus
        /// 200.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand
                );
            } else
                SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Uses the same address 236 and current word as the power toggle, passing 0x0400 and
        /// 0x0800 to the base helper.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand
                );
            } else
                SetupChangeDefrostValue(236, (ushort)controller.recent_data[36], 0x0400, 0x0800);
        }

        /// <summary>
        /// Setpoint handlers pass the clicked button, unit, register address, a factor, the range
        /// text and the numeric limits. Ranges shown with one decimal use a factor of 10, and the
        /// whole-number ranges further down use 1. The temperature setpoint at 200 allows -40 to
        /// 70.
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-40.0~70.0", "℃"), -40, 70);
        }

        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 201, 10, Range2Str("0.1~99.9", "%"), 0.1, 99.9);
        }

        /// <summary>
        /// The cooling, heating, humidify and dehumidify deviations sit at consecutive addresses
        /// 220 to 223.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 220, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 221, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 222, 10, Range2Str("1.0~20.0", "%"), 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 223, 10, Range2Str("1.0~20.0", "%"), 1, 20);
        }

        /// <summary>
        /// Timing and calibration settings go through ParameterSetupControllerValue instead of
        /// SetupControllerValue, with the unit text taken from resources.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 202, 1, Range2Str("1~255", Res2Str("sec")), 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 203, 1, Range2Str("1~255", Res2Str("sec")), 1, 255);
        }

        private void btnSetupCompDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 212, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHeatingDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 213, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 214, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        /// <summary>
        /// Offset settings allow negative values, here -9.9 to 9.9 degrees with a factor of 10.
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "℃", 206, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "%", 207, 10, Range2Str("-12.0~12.0", "%"), -12, 12);
        }

        private void btnSetupAmpereDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "A", 208, 10, Range2Str("-9.9~9.9", "A"), -9.9, 9.9);
        }

        /// <summary>
        /// List settings map each stored code to a label. The current value is read from
        /// recent_data at the address minus 200, so address 215 reads index 15.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[215 - 200], 215, true, items);
        }

        /// <summary>
        /// Codes 1 and 2 get their labels by putting the count in front of the "step" text, and
        /// code 3 stands for proportional.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "Off");
            items.Add(1, string.Format("1{0}", Res2Str("step")));
            items.Add(2, string.Format("2{0}", Res2Str("step")));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[216 - 200], 216, true, items);
        }

        /// <summary>
        /// Heating offers five steps, so proportional moves to code 6 here.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "Off");
            items.Add(1, string.Format("1{0}", Res2Str("step")));
            items.Add(2, string.Format("2{0}", Res2Str("step")));
            items.Add(3, string.Format("3{0}", Res2Str("step")));
            items.Add(4, string.Format("4{0}", Res2Str("step")));
            items.Add(5, string.Format("5{0}", Res2Str("step")));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[218 - 200], 218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "Off");
            items.Add(1, string.Format("1{0}", Res2Str("step")));
            items.Add(2, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[219 - 200], 219, true, items);
        }

        /// <summary>
        /// The dehumidify step lives at 217, between cooling at 216 and heating at 218.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "Off");
            items.Add(1, string.Format("1{0}", Res2Str("step")));
            items.Add(2, string.Format("2{0}", Res2Str("step")));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[217 - 200], 217, true, items);
        }

        /// <summary>
        /// Voltage is stored as a code from 0 to 2, not as a number of volts.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[209 - 200], 209, true, items);
        }

        /// <summary>
        /// Capacity takes whole numbers from 2 to 45 in kg/h.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "㎏/h", 210, 1, Range2Str("2~45", "㎏/h"), 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("count"), 211, 1, Range2Str("7~12", Res2Str("count")), 7, 12);
        }

        private void btnSetupCompAlarm_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 204, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHighTempAlarm_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The high-temperature alarm at 234 allows -45.0 to 99.9 with a factor of 10.
            ParameterSetupControllerValue(sender, "℃", 234, 10, Range2Str("-45.0~99.9", "℃"), -45, 99.9);
        }

        /// <summary>
        /// Defrost settings occupy addresses 261 to 265; the cycle takes 0 to 24 hours and the time
        /// below takes 1 to 59 minutes.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 261, 1, Range2Str("0~24", Res2Str("hours")), 0, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 262, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        /// <summary>
        /// Builds the range text by hand, e.g. the "range" text, then ":1~240", then the unit, and
        /// passes 0 with the "unused" label as a single matched value. The last argument is true
        /// when the register's current word, recent_data[63], is zero.
        /// </summary>
        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, System.Windows.RoutedEventArgs e) {
            ushort addr = 263;
            double min = 1, max = 240;
            string unit = Res2Str("sec");
            string str_range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, str_range, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0x0000);
        }

        /// <summary>
        /// Follows the same pattern as the blower delay, at address 264 with a range of 1 to 360
        /// seconds, and checks recent_data[64] for zero.
        /// </summary>
        private void btnSetupCoolingDelayAfterDefrost_Click(object sender, System.Windows.RoutedEventArgs e) {
            ushort addr = 264;
            double min = 1, max = 360;
            string unit = Res2Str("sec");
            string str_range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, str_range, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0x0000);
        }

        /// <summary>
        /// The defrost type is a two-code list at address 265, where 0 is natural and 1 is heater.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e) {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[265 - 200], 265, true, items);
        }
    }
}
