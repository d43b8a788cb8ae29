/*
 * Shows one controller's live state and lets the user change its settings. UpdateUI hands each
 * received byte array to the model declared in the XAML resources, then switches named animations
 * on the ani element from the model's flags. Each setup handler sends a value for a numbered
 * address through base-class helpers, and reads the current value from controller.recent_data at
 * the index equal to the address minus 200. A one-second DispatcherTimer toggles the model's
 * warning flag, independently of incoming data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources in Init. It holds the state the view shows and the blink
        /// flag, so Init must run before anything else touches it.
        /// </summary>
        XProtocol.DetailView.Models.DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250Model model;
        System.Windows.Threading.DispatcherTimer timer;

        /// <summary>
        /// This form leaves controller and the model's ControllerName unset.
        /// </summary>
        public DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250() :
            base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent has to run before Init, because Init looks up the "model" resource
        /// that the XAML defines; only then can the controller name be copied into the model.
        /// </summary>
        public DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250(Common.Controller ctrl)
            : base()
        {
            InitializeComponent();
            Init();
            model.ControllerName = ctrl.Name;
            controller = ctrl;
        }
        

        private void Init()
        {
            // The as cast leaves model null if the resource is missing or has another type.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250Model;
            timer = new System.Windows.Threading.DispatcherTimer();
            // Flipping ShowWarning every second makes warning indicators blink with a two-second
            // period. The timer starts at construction and runs while the view is loaded.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        /// <summary>
        /// DispatcherTimer ticks arrive on the UI thread, so the model can be changed here
        /// directly.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            model.ShowWarning = !model.ShowWarning;
        }

        /// <summary>
        /// The model parses the frame first, so every flag below reflects this frame. Each branch
        /// then turns one named animation on or off, so every call sets all six names.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            //. 해동
            if (model.System_Defrost || model.System_DefrostHeater || model.System_RoomHeater)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            //. 전자밸브
            if (model.System_Sol)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            //. 압축기, 응축기
            if (model.System_Comp)
            {
                // The compressor and condenser animations always follow the same compressor flag.
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            //. 증발기 
            if (model.System_Fan)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            //. 파이프
            if ( model.System_Sol || model.System_Comp )
            {
                // Either flag is enough: Sol true with Comp false still starts the pipe animation.
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
            }

        }

        #region btnEvent
        /// <summary>
        /// Address 200, with factor 10.0 and limits -45.0 to 45.0. The one-decimal limits are
        /// passed as shown, and the helper applies the factor.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -45.0~45.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", (ushort)200, 10.0, range, -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", (ushort)201, 10.0, range, 0.2, 9.9);
        }

        /// <summary>
        /// From here on, the recent_data index is the address minus 200; for example, 202 reads
        /// recent_data[2]. The last argument is true when that stored value equals the matched
        /// value, here 0.0, which is labeled "unused".
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"),
                         (ushort)202, 1, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0, false, 0.0, Res2Str("unused"), controller.recent_data[2] == 0 );
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
                         (ushort)203, 1, Range2Str("1~59", Res2Str("minute")), 1.0, 59.0, false, 0.0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
                         (ushort)209, 1, Range2Str("1~120", Res2Str("minute")), 1.0, 120.0, false, 0.0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
                         (ushort)210, 1, Range2Str("1~120", Res2Str("minute")), 1.0, 120.0, false, 0.0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// This setting compares the stored value with 1 rather than 0, which matches the 1.0
        /// passed as its matched value; its factor is 10.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                         (ushort)214, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9, false, 1.0, Res2Str("unused"), controller.recent_data[14] == 1 );
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue instead of SetupControllerValue, with the same factor
        /// 10.0 and limits of -5.0 to 5.0.
        /// </summary>
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -5.0~5.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (ushort)204, 10.0, range, -5.0, 5.0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                         (ushort)205, 10, range, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[5] == 0 );
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)206, 
                         10, range, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[6] == 0 );
        }

        /// <summary>
        /// Keys 0 and 1 pair with text labels. recent_data[8] is passed as the current value for
        /// address 208.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            SetupControllerListValue(sender, controller.recent_data[8], (ushort)208, true, items);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[11], (ushort)211, true, items);
        }

        /// <summary>
        /// For a stored value of 0, pump-down shows the label "LP" instead of "unused".
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)212,
                         1, range, 1.0, 250.0, true, 0.0, "LP", controller.recent_data[12] == 0 );
        }

        /// <summary>
        /// Three choices, keyed 0 to 2, for address 213, with recent_data[13] as the current value.
        /// </summary>
        private void btnSetupIN1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "LP");
            items.Add(1, Res2Str("defrost"));
            items.Add(2, Res2Str("remote"));
            SetupControllerListValue(sender, controller.recent_data[13], (ushort)213, true, items);
        }

        /// <summary>
        /// Power and forced defrost both target address 215 with the current recent_data[15]. They
        /// differ only in the helper they call and the last argument, 1 here and 2 below. With no
        /// controller, an error box is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {

            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangePowerValue((ushort)215, (ushort)controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangeDefrostValue((ushort)215, (ushort)controller.recent_data[15], 2);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)223,
                         1, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0 );
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)224,
                         1, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[24] == 0 );
        }

        /// <summary>
        /// The matched value -451.0 is the lower limit -45.1 times the factor 10. So the flag is
        /// true when recent_data[26] holds -451, and that raw value is labeled "unused" rather than
        /// read as -45.1℃.
        /// </summary>
        private void btnSetupFanstop_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -45.1~45.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)226,
                         10.0, range, -45.1, 45.0, true, -451.0, Res2Str("unused"), controller.recent_data[26] == -451 );
        }

        #endregion

        /// <summary>
        /// Resets the model and passes false to RunAnimation for the same ani element that UpdateUI
        /// drives.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            RunAnimation(ani, false);
        }
    }
}
