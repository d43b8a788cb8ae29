/*
 * Shows a controller's live state as animations and lets the user change its settings, in two
 * views that differ only in the ranges and matched values of their low and high temperature
 * handlers. Each view takes its model from its XAML resources in Init. UpdateUI hands incoming
 * bytes to that model, then turns named animations on or off from the model's flags. The handlers
 * read the latest values from controller.recent_data and call base-class setup dialogs with a
 * numeric code, a scale, range text and numeric limits. In every handler that reads recent_data,
 * the index is the code minus 200: 205 reads recent_data[5], and 215 reads recent_data[15].
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;

namespace XProtocol.DetailView
{
    using Models;

    #region { ---- DV_GARTEVEX3301V321 Class }

    public partial class DV_GARTEVEX3301V321 : BaseDetailView
    {
        #region Properties

        /// <summary>
        /// Holds the instance declared as the "model" resource in the XAML. UpdateUI and
        /// InitializeUI both work through it, so it has to be in place before any data arrives.
        /// </summary>
        DV_GARTEVEX3301V321Model model;

        #endregion

        #region Constructors

        /// <summary>
        /// The controller is not assigned in this class, so Init leaves the model's ControllerName
        /// untouched.
        /// </summary>
        public DV_GARTEVEX3301V321()
        {
            // InitializeComponent loads the XAML resources, so it must run before Init looks up
            // the model.
            this.InitializeComponent();
            this.Init();
        }

        public DV_GARTEVEX3301V321(Controller ctrl)
        {
            this.InitializeComponent();
            // This is set before Init because Init copies the controller's name into the model.
            this.controller = ctrl;
            this.Init();
        }

        private void Init()
        {
            // The as cast yields null if the resource is missing or has another type. In that case
            // the later calls on model throw.
            this.model = this.Resources["model"] as DV_GARTEVEX3301V321Model;

            if (this.controller != null) {
                this.model.ControllerName = this.controller.Name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update runs first because each animation choice below reads flags that this update
        /// derives from data.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            this.model.Update(data);

            // Defrost animates when either the defrost flag or the defrost-heater flag is set.
            if (this.model.Defrost || this.model.DefrostHeater) {
                this.UpdateAnimation(this.ani, "Defrost", true);
            } else {
                this.UpdateAnimation(this.ani, "Defrost", false);
            }

            if (this.model.SV) {
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            } else {
                this.UpdateAnimation(this.ani, "SolenoidValve", false);
            }

            // Compressor and Condensor are driven together by the single Comp flag.
            if (this.model.Comp) {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            } else {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            if (this.model.Fan) {
                this.UpdateAnimation(this.ani, "Evaporator", true);
            } else {
                this.UpdateAnimation(this.ani, "Evaporator", false);
            }

            // Pipe animates while either flag is set; with SV false and Comp true it still runs,
            // and only both false stops it.
            if (this.model.SV || this.model.Comp) {
                this.UpdateAnimation(this.ani, "Pipe", true);
            } else {
                this.UpdateAnimation(this.ani, "Pipe", false);
            }
        }

        /// <summary>
        /// Only the model is reset here; the animations stay as the last UpdateUI left them.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }
        #endregion

        #region Events

        //‥‥------------------------------------------------------
        //   온도 설정값 변경
        //‥‥------------------------------------------------------
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric limits -45 and 45 are passed separately, so change
            // both together. The scale of 10 appears with every setting whose range text has one
            // decimal, while whole-unit settings pass 1.
            this.SetupControllerValue(sender, "℃", 200, 10, this.Range2Str("-45.0~45.0", "℃"), -45, 45);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 201, 10, this.Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Besides the 1 to 24 range, this pairs 0 with the "unused" label. The last argument
            // is true only when recent_data[2] is exactly 0. This is the only matched-value
            // handler that tests with == instead of <=, and one of two that pass false before the
            // matched value.
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("hours"), 202, 1, this.Range2Str("1~24", this.Res2Str("hours")), 1, 24, false, 0, this.Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // This is a plain range setting with no matched value, so the dialog gets only the 1
            // to 59 limits.
            this.SetupControllerValue(sender, this.Res2Str("minute"), 203, 1, this.Range2Str("1~59", this.Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // This goes through ParameterSetupControllerValue instead of SetupControllerValue,
            // with limits of -5 to 5 at scale 10.
            this.ParameterSetupControllerValue(sender, "℃", 204, 10, this.Range2Str("-5.0~5.0", "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The matched value is 4. If recent_data[5] reads 3, then 3 <= 4 and the flag is true;
            // if it reads 5, the flag is false.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, this.Range2Str("0.5~30.0", "℃"), 0.5, 30, false, 4, this.Res2Str("unused"), controller.recent_data[5] <= 4);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same range and matched value as the low setting, but passes true
            // instead of false and reads recent_data[6].
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, this.Range2Str("0.5~30.0", "℃"), 0.5, 30, true, 4, this.Res2Str("unused"), controller.recent_data[6] <= 4);
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 19 is compared against recent_data[7]; a reading of 19 or less
            // sets the flag.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, this.Range2Str("2.0~25.0", "℃"), 2, 25, true, 19, this.Res2Str("unused"), controller.recent_data[7] <= 19);
        }

        //‥‥------------------------------------------------------
        //   단일 설정값 변경
        //‥‥------------------------------------------------------
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("natural"));
            items.Add(1, this.Res2Str("heater"));
            // This list handler passes the resource title string where the other list handlers
            // pass sender. The items map 0 and 1 to labels, and recent_data[8] is given as the
            // current value.
            this.SetupControllerListValue(this.Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");
            // The OFF and ON labels are literal text, not Res2Str lookups, so they appear the same
            // in every resource set.
            this.SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // The matched value is 0 with <=, so any reading at or below 0 sets the flag.
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("sec"), 210, 1, this.Range2Str("1~240", this.Res2Str("sec")), 1, 240, true, 0, this.Res2Str("unused"), controller.recent_data[10] <= 0);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("continued"));
            items.Add(1, this.Res2Str("interlock2"));
            // Like the other list handlers, this sends code 211 and passes the reading at index
            // 11.
            this.SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 0 is labeled with the literal "LP" instead of the "unused"
            // resource.
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("sec"), 212, 1, this.Range2Str("1~300", this.Res2Str("sec")), 1, 300, true, 0, "LP", controller.recent_data[12] <= 0);
        }

        //‥‥------------------------------------------------------
        //   기기 Power
        //‥‥------------------------------------------------------
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the two image handlers check for a missing controller. They show an error and
            // return before recent_data is read.
            if (this.controller == null) {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // This reads recent_data[15] as a ushort. Forced defrost shares code 215 and the same
            // reading, so the last argument, 1 here and 2 there, is what separates the two
            // requests.
            this.SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }
        //‥‥------------------------------------------------------
        //   강제 제상
        //‥‥------------------------------------------------------
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null) {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Like the power handler, this uses code 215 and recent_data[15], but passes 2 as its
            // last argument.
            this.SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }

        #endregion
    }

    #endregion

    #region { ---- DV_GARTEVEX3301V322 Class }

    public partial class DV_GARTEVEX3301V322 : BaseDetailView
    {
        #region Properties

        /// <summary>
        /// This plays the same role as the model field in DV_GARTEVEX3301V321, with its own model
        /// type.
        /// </summary>
        DV_GARTEVEX3301V322Model model;

        #endregion

        #region Constructors

        public DV_GARTEVEX3301V322()
        {
            this.InitializeComponent();
            this.Init();
        }

        public DV_GARTEVEX3301V322(Controller ctrl)
        {
            this.InitializeComponent();
            this.controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// Init matches the first view's Init: the resource lookup and the ControllerName copy
        /// depend on the same order of steps in the constructors.
        /// </summary>
        private void Init()
        {
            this.model = this.Resources["model"] as DV_GARTEVEX3301V322Model;

            if (this.controller != null) {
                this.model.ControllerName = this.controller.Name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This is the same flag-to-animation mapping as the first view, so a change to one
        /// normally needs the same change in the other.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            this.model.Update(data);

            if (this.model.Defrost || this.model.DefrostHeater) {
                this.UpdateAnimation(this.ani, "Defrost", true);
            } else {
                this.UpdateAnimation(this.ani, "Defrost", false);
            }

            if (this.model.SV) {
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            } else {
                this.UpdateAnimation(this.ani, "SolenoidValve", false);
            }

            if (this.model.Comp) {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            } else {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            if (this.model.Fan) {
                this.UpdateAnimation(this.ani, "Evaporator", true);
            } else {
                this.UpdateAnimation(this.ani, "Evaporator", false);
            }

            if (this.model.SV || this.model.Comp) {
                this.UpdateAnimation(this.ani, "Pipe", true);
            } else {
                this.UpdateAnimation(this.ani, "Pipe", false);
            }
        }

        public override void InitializeUI()
        {
            this.model.Init();
        }
        #endregion

        #region Events

        //‥‥------------------------------------------------------
        //   온도 설정값 변경
        //‥‥------------------------------------------------------
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // From here on, every handler except the low and high temperature ones matches the
            // first view argument for argument.
            this.SetupControllerValue(sender, "℃", 200, 10, this.Range2Str("-45.0~45.0", "℃"), -45, 45);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 201, 10, this.Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("hours"), 202, 1, this.Range2Str("1~24", this.Res2Str("hours")), 1, 24, false, 0, this.Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, this.Res2Str("minute"), 203, 1, this.Range2Str("1~59", this.Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 204, 10, this.Range2Str("-5.0~5.0", "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // This differs from the first view: the range is 2.0 to 30.0 and the matched value is
            // 19. A reading of 15 sets the flag, and 20 clears it.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, this.Range2Str("2.0~30.0", "℃"), 2, 30, false, 19, this.Res2Str("unused"), controller.recent_data[5] <= 19);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // This differs from the first view: the range is 1.0 to 30.0 and the matched value is
            // 9, against 0.5 to 30.0 and 4 in the other view.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, this.Range2Str("1.0~30.0", "℃"), 1, 30, true, 9, this.Res2Str("unused"), controller.recent_data[6] <= 9);
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, this.Range2Str("2.0~25.0", "℃"), 2, 25, true, 19, this.Res2Str("unused"), controller.recent_data[7] <= 19);
        }

        //‥‥------------------------------------------------------
        //   단일 설정값 변경
        //‥‥------------------------------------------------------
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("natural"));
            items.Add(1, this.Res2Str("heater"));
            // As in the first view, this passes the title string instead of sender, with code 208
            // and the reading at index 8.
            this.SetupControllerListValue(this.Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");
            this.SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("sec"), 210, 1, this.Range2Str("1~240", this.Res2Str("sec")), 1, 240, true, 0, this.Res2Str("unused"), controller.recent_data[10] <= 0);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("continued"));
            items.Add(1, this.Res2Str("interlock2"));
            this.SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 0 carries the literal "LP" label, as in the first view.
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("sec"), 212, 1, this.Range2Str("1~300", this.Res2Str("sec")), 1, 300, true, 0, "LP", controller.recent_data[12] <= 0);
        }

        //‥‥------------------------------------------------------
        //   기기 Power
        //‥‥------------------------------------------------------
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This guard stops a missing controller before controller.recent_data is dereferenced.
            if (this.controller == null) {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this.SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }
        //‥‥------------------------------------------------------
        //   강제 제상
        //‥‥------------------------------------------------------
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null) {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // This shares code 215 and recent_data[15] with the power handler and is told apart
            // from it only by the final 2.
            this.SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }

        #endregion
    }

    #endregion
}
