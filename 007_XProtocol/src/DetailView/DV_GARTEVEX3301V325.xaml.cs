/*
 * Displays another controller model's live state and edits its settings through the same base view
 * helpers. UpdateUI feeds each byte array to the model and sets each animation part from its
 * flags; setup handlers pair a setting address such as 206 with recent_data[6]. This view has no
 * blinking timer, and InitializeUI only resets the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Facilities;
using Common;
using Util;
using VIEW = XProtocol.DetailView.Models.DV_GARTEVEX3301V325Model;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301V325.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301V325 : BaseDetailView
    {
        VIEW model;

        public DV_GARTEVEX3301V325()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init because Init copies its name into the model;
        /// swapping the two lines would leave the name unset.
        /// </summary>
        public DV_GARTEVEX3301V325(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            this.model = this.Resources["model"] as VIEW;

            // The parameterless constructor leaves controller null, so the name is only copied
            // when a controller was given.
            if(controller != null)
                this.model.ControllerName = this.controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // Defrost follows only the defrost and defrost heater flags here; each part is set on
            // or off on every call.
            if (model.Defrost || model.DefrostHeater)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if (model.SV)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if (model.Comp)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if (model.Fan)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The pipe runs if either the valve or the compressor flag is set.
            if (model.SV || model.Comp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-45.0~45.0", "℃"), -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            // Tolerance range here is 0.1 to 5.0 degrees with one decimal place.
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 202, 1, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time has no matched value or unused test, only the 1 to 59 minute range.
            SetupControllerValue(sender, Res2Str("minute"), 203, 1, Range2Str("1~59", Res2Str("minute")), 1.0, 59.0);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 204, 10, Range2Str("-5.0~5.0", "℃"), -5.0, 5.0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The unused test uses <= with the 4.0 matched value: a raw byte of 0 through 4 counts
            // as unused, so byte 3 reports unused and byte 5 does not.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, Range2Str("0.5~30.0", "℃"), 0.5, 30.0, false, 4.0, Res2Str("unused"), (controller.recent_data[5] <= 4));
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // The flag argument is true here but false for low temperature, and the unused
            // threshold is a byte of 9 or less with matched value 9.0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, Range2Str("1.0~30.0", "℃"), 1.0, 30, true, 9.0, Res2Str("unused"), (controller.recent_data[6] <= 9));
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            // Heating uses the same threshold as low temperature: byte 4 or less counts as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, Range2Str("0.5~25.0", "℃"), 0.5, 25.0, true, 4.0, Res2Str("unused"), (controller.recent_data[7] <= 4));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("natural"));
            item.Add(1, Res2Str("heater"));
            // A resource title string is passed in place of the sender button, unlike the other
            // list handlers.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, item);
        }

        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, "OFF");
            item.Add(1, "ON");
            // Plain on/off choice read from recent_data[9].
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, item);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // Compared with <= 0, so a stored 0 counts as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[10] <= 0));
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("continued"));
            item.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, item);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Matched value 0 is labelled "LP"; the range here runs to 300 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, Range2Str("1~300", Res2Str("sec")), 1.0, 300.0, true, 0, "LP", (controller.recent_data[12] <= 0));
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Shares address 215 and byte recent_data[15] with forced defrost; only the last
            // argument, 1 here, differs.
            this.SetupChangePowerValue(215, (ushort)this.controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The last argument 2 separates this request from the power toggle on the same
            // address.
            this.SetupChangeDefrostValue(215, (ushort)this.controller.recent_data[15], 2);
        }
    }
}
