/*
 * Shows one cooling unit's live state and lets the user change its settings from a WPF detail
 * view. Each UpdateUI call passes the raw bytes to the resource-held model, then turns the model's
 * system and output flags into named animations on the ani element. The setup buttons read the
 * cached controller.recent_data and hand a numeric range, or a list of labelled choices, to
 * base-class setup helpers. The number given to each helper pairs with the recent_data index it
 * reads: 202 goes with index 2, and 218 with index 18. A one-second timer, active while the view
 * is loaded, flips the model's system-message flag to make it blink.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleQuariVikOEMV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleQuariVikOEMV10 : BaseDetailView
    {
        /// <summary>
        /// Comes from the XAML resources, not from new, so the bindings and this code share one
        /// instance; every handler below assumes it is set.
        /// </summary>
        DV_UC1CycleQuariVikOEMV10Model model;

        /// <summary>
        /// Drives the blinking of the system message; it only lives on this view.
        /// </summary>
        DispatcherTimer timer;

        #region 생성자
        /// <summary>
        /// DV_UC1CycleQuariVikOEMV10 생성자
        /// </summary>
        public DV_UC1CycleQuariVikOEMV10()
        {
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// 사용자 정의 생성자
        /// </summary>
        /// <param name="ctrl">장치 객체</param>
        public DV_UC1CycleQuariVikOEMV10(Controller ctrl)
        {
            InitializeComponent();

            // Set before Init so the handlers can reach recent_data; the parameterless constructor
            // leaves controller at whatever the base class holds.
            this.controller = ctrl;

            Init();
        }
        #endregion

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // The as-cast yields null if the XAML has no "model" resource of this type, and the
            // timer tick and UpdateUI would then throw on first use.
            model = this.Resources["model"] as DV_UC1CycleQuariVikOEMV10Model;

            timer = new DispatcherTimer();
            // One second per tick, so the message shows for one second and hides for the next.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += timer_Tick;
            // Starts at construction; the Loaded and Unloaded handlers then restart and stop it as
            // the view enters and leaves the visual tree.
            timer.Start();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        /// <summary>
        /// 타이머
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick inverts the flag, so it alternates true and false for as long as the timer
            // runs.
            model.IsShowSystemMessage = !model.IsShowSystemMessage;
        }

        #region [ 인터페이스 ]

        /// <summary>
        /// UI를 갱신
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Must come first, since the animation flags below are read from the model this call
            // has just refreshed.
            model.Update(data);

            // Defrost shows if any one of three sources is on: the system defrost state, the
            // defrost output or the room heater output.
            UpdateAnimation(ani, "Defrost", model.System_Defrost || model.Output_Defrost || model.Output_RoomHeater);
            UpdateAnimation(ani, "SolenoidValve", model.Output_SV);
            UpdateAnimation(ani, "Compressor", model.Output_Comp);
            // The condenser has no flag of its own and follows the compressor output, so both
            // animate together.
            UpdateAnimation(ani, "Condensor", model.Output_Comp);
            // The pipe animates when either the solenoid valve or the compressor is on.
            UpdateAnimation(ani, "Pipe", model.Output_SV || model.Output_Comp);
            UpdateAnimation(ani, "Evaporator", model.Output_Fan);
            UpdateAnimation(ani, "Door", model.System_DoorOpen);

        }

        #endregion

        #region [ 설정 버튼 Click ]
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Range2Str builds only the display text; the numeric limits are passed on their own
            // as the last two arguments.
            string range = Range2Str("-45~80", "℃");
            // The scale argument is 10 wherever the range has one decimal place, such as -45~80
            // and 0.1~9.9, and 1 for whole-number ranges such as hours or seconds.
            SetupControllerValue(sender, "℃", 200, 10, range, -45.0, 80.0);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~9.9", "℃");
            SetupControllerValue(sender, "℃", 201, 10, range, 0.1, 9.9);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~9.9", "℃");
            // The last argument is true when the cached value at index 2 is 0, the value paired
            // here with the "unused" label; for example recent_data[2] == 0 passes true.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 202, 10, range, 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~24", Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 203, 1, range, 1.0, 24.0, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~59", Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 204, 1, range, 1.0, 59.0);
        }
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~240", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, range, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~240", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, range, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }
        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~80.0", "℃");
            // Unlike the tolerance and delay buttons, this passes true for the boolean after the
            // limits, and so do the high-temperature and compressor-warning buttons.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, range, 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }
        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~80.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 208, 10, range, 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("natural"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("comp_run_time"));
            // The current value recent_data[9] is passed so the list can start on the matching
            // choice: 0 natural, 1 heater, 2 compressor run time.
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, list);
        }
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, list);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // These settings use ParameterSetupControllerValue rather than SetupControllerValue
            // and take no "unused" option.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 211, 1, range, 1, 250);
        }
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(sender, "℃", 212, 10, range, -9.9, 9.9);
        }
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, range, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[13]==0);
        }
        private void btnSetupCompStart_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 214, 1, range, 1, 250);
        }
        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // Reads index 15 with number 215, the same offset of 200 as the other buttons.
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, list);
        }
        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-45.0~80.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 216, 10, range, -45.0, 80.0);
        }
        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(sender, "℃", 217, 10, range, -9.9, 9.9);
        }
        #endregion

        #region [ 운전 & 제상 버튼 Click ]
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // Run and defrost check for a missing controller before reading recent_data and show
            // an error instead of acting.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Run and defrost both use 218 with the cached value at index 18; run passes 1 as its
            // extra argument.
            SetupChangePowerValue(218, (ushort)controller.recent_data[18], 1);
        }
        private void btnDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Asks for defrost with the heater method from the base enum, cast to a byte.
            SetupChangeDefrostValue(218, (ushort)controller.recent_data[18], (byte)BaseUserControl.eDefrostMethod.Heater);
        }
        #endregion

        /// <summary>
        /// UI 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Clears the animation state before the model is reset, so no element keeps animating
            // from old data.
            RunAnimation(ani, false);

            model.Init();
        }
    }
}
