/*
 * Shows a refrigeration controller's live state and lets the user change its settings, using the
 * V330 model. Each byte frame passed to UpdateUI is parsed by the model found in the XAML
 * resources, and the model's flags then turn the part animations on or off. Setup handlers send a
 * code from 200 to 215 with a scale, range text and bounds; any current value they read comes from
 * controller.recent_data at the code minus 200, e.g. code 212 reads recent_data[12]. Those
 * handlers dereference controller, so this view needs the Controller constructor before they are
 * clicked.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Facilities;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301V330.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301V330 : BaseDetailView
    {
        /// <summary>
        /// Set by Init from the XAML resources; UpdateUI and InitializeUI both rely on it being
        /// found there.
        /// </summary>
        DV_GARTEVEX3301V330Model model;

        /// <summary>
        /// No controller is assigned here, so the model gets no controller name and handlers
        /// reading controller.recent_data cannot work with this instance.
        /// </summary>
        public DV_GARTEVEX3301V330()
        {
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// controller is set before Init so its Name reaches the model; InitializeComponent runs
        /// first because it creates the resources Init looks up.
        /// </summary>
        public DV_GARTEVEX3301V330(Common.Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;

            Init();
        }


        private void Init()
        {
            // as returns null when the resource is missing or not this model type, so the XAML
            // must declare the resource keyed "model" with this exact class.
            this.model = this.Resources["model"] as DV_GARTEVEX3301V330Model;

            if (this.controller != null)
                this.model.ControllerName = this.controller.Name;

        }

        #region Overrides
        public override void UpdateUI(byte[] data)
        {
            // All flags read below come from this parse of the frame. Defrost animates on Defrost
            // or DefrostHeater, compressor and condenser share the Comp flag, and Pipe runs on SV
            // or Comp; e.g. with Comp set and SV clear, compressor, condenser and pipe animate
            // while the valve does not.
            this.model.Update(data);

            // defrost
            if (this.model.Defrost || this.model.DefrostHeater) this.UpdateAnimation(this.ani, "Defrost", true);
            else this.UpdateAnimation(this.ani, "Defrost", false);


            // 전자밸브
            if (this.model.SV) this.UpdateAnimation(this.ani, "SolenoidValve", true);
            else this.UpdateAnimation(this.ani, "SolenoidValve", false);

            // 압축기/응축기
            if (this.model.Comp)
            {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            // 증발기신호팬
            if (this.model.Fan) this.UpdateAnimation(this.ani, "Evaporator", true);
            else this.UpdateAnimation(this.ani, "Evaporator", false);


            // 파이프라인
            if (this.model.SV || this.model.Comp) this.UpdateAnimation(this.ani, "Pipe", true);
            else this.UpdateAnimation(this.ani, "Pipe", false);

        }
        /// <summary>
        /// Resets only the model; the animations stay as the last UpdateUI call left them.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }
        #endregion

        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tenths-based settings pass 10 and whole-number ones pass 1; the range text and the
            // numeric bounds are separate arguments and must be kept in agreement.
            this.SetupControllerValue(sender,
                "℃",
                200, 10, Range2Str("-45.0~45.0", "℃"), -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue(sender,
                "℃",
                201, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Matched value 0 carries the "unused" label; here the flag needs recent_data[2] to be
            // exactly 0, whereas later handlers use <= comparisons.
            this.SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                202, 1, Range2Str("1~24", Res2Str("hours")), 1, 24, false, 0, Res2Str("unused")
                , this.controller.recent_data[2] == 0 // Matched Value가 0일때 off로 표시하지 않고 0으로 표시되도록 합니다.
                );
        }

        private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue(sender,
                Res2Str("minute"),
                203, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }
        private void btnSetupSensorTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses ParameterSetupControllerValue with no matched value, as with the sensor
            // tolerance code 204.
            this.ParameterSetupControllerValue(sender,
                "℃",
                204, 10, Range2Str("-5.0~5.0", "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Matched value is 4, and the flag is true for any current value up to 4, so a stored
            // 2 is matched and 6 is not; this handler passes false to the boolean that the
            // high-temperature and heating handlers pass as true.
            this.SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                205, 10, Range2Str("0.5~30.0", "℃"), 0.5, 30, false, 4, Res2Str("unused")
                , this.controller.recent_data[5] <= 4); // 만약 4이하인 경우 Matched Value로 비교해서 처리합니다.
        }

        private void btnSetupHiTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                206, 10, Range2Str("0.5~30.0", "℃"), 0.5, 30, true, 4, Res2Str("unused")
                , this.controller.recent_data[6] <= 4); // 만약 4이하인 경우 Matched Value로 비교해서 처리합니다.
        }

        private void btnSetupHeating_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                207, 10, Range2Str("0.5~25.0", "℃"), 0.5, 25, true, 4, Res2Str("unused")
                , this.controller.recent_data[7] <= 4); // 만약 4이하인 경우 Matched Value로 비교해서 처리합니다.
        }

        private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Values 0 and 1 map to the display strings, and the current value comes from
            // recent_data[8] for code 208.
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            // This list call passes a localized title as its first argument, where the other list
            // handlers pass sender.
            this.SetupControllerListValue(
                Res2Str("defrost_type"),
                this.controller.recent_data[8], 208, true, items);
        }
        private void btnSetupAirBlowingOnDefrost_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "OFF");
            items.Add(1, "ON");

            this.SetupControllerListValue(
                sender,
                this.controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Code 210 reads recent_data[10]; any current value of 0 or less sets the matched flag
            // within the 1 to 240 second range.
            this.SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                210, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused")
                , this.controller.recent_data[10] <= 0 // Matced Value가 0이하이면 off로 표시하지 않고 0으로 표시되도록 합니다.
                );
        }
        private void btnSetupAirBlowControl_Cooling_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("continued"));
            items.Add(1, Res2Str("interlock2"));

            this.SetupControllerListValue(
                sender,
                this.controller.recent_data[11], 211, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // When NotUsingLP is set the plain parameter dialog is used; otherwise matched value 0
            // is labelled "LP". Both branches share code 212 and the 1 to 300 second range.
            if (this.model.NotUsingLP)
            {
                this.ParameterSetupControllerValue(sender,
                    Res2Str("sec"),
                    212, 1, Range2Str("1~300", Res2Str("sec")), 1, 300);
                
            }
            else
            {
                this.SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                212, 1, Range2Str("1~300", Res2Str("sec")), 1, 300, true, 0, "LP"
                , this.controller.recent_data[12] <= 0 // Matched Value가 0이하인 경우 off로 표시하지 않고 0으로 표시되도록 합니다.
                );
            }
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller an error box is shown; with one, code 215 is sent along with
            // recent_data[15] cast to ushort.
            if (this.controller == null) System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                 System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else SetupChangePowerValue(215, (ushort)this.controller.recent_data[15], 1);
            // Reg.No (Hex) Data
        }

        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Shares code 215 and the recent_data[15] value with the power toggle; only the helper
            // called and the final argument, 2 instead of 1, differ.
            if (this.controller == null) System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else SetupChangeDefrostValue(215, (ushort)this.controller.recent_data[15], 2);
            // Reg.No (Hex) Data
        }

        private void btnSetupLP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Code 213 reads recent_data[13]; a current value of 0 or less sets the matched flag,
            // with 1 to 60 minutes allowed.
            this.SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("minute"),
                213, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, 0, Res2Str("unused")
                , this.controller.recent_data[13] <= 0 // Matched Value가 0이하인 경우 off로 표시하지 않고 0으로 표시되도록 합니다.
                );
        }
    }
}
