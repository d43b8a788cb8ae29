/*
 * Drives a detail screen for one HVAC controller. It feeds raw controller data into a view model
 * declared in XAML, blinks four stop/off text labels from a once-a-second timer, and turns button
 * and image clicks into writes back to the controller. Each setting read from
 * controller.recent_data[i] is written back to address i + 200; for example, the schedule switch
 * is read at 166 and written to 366, and run/stop is read at 48 and written to 0xF8 = 248. Most
 * handlers only choose an address, unit, scale and range and pass them to helpers of the base
 * view. The run/stop toggle and the weekly schedule dialog build their own writes. For NORMAL
 * users, the first data update hides every tab after the second.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470_TELTEZA_NS_V100 : BaseDetailView
    {
        /// <summary>
        /// Created by the XAML resources, not by this class. Init looks it up under the key
        /// "model", and both UpdateUI and InitializeUI forward to it, so they depend on Init having
        /// run.
        /// </summary>
        DV_HVACDDC470_TELTEZA_NS_V100Model model;

        /// <summary>
        /// Makes the tab-hiding check in UpdateUI run once. It is set only after the check has run
        /// for a NORMAL user, so for any other authority the check is evaluated again on every
        /// update.
        /// </summary>
        bool bCheckUserAuth = false;

        /// <summary>
        /// Constructor used without a controller. Init then leaves the model's ControllerName
        /// untouched, and the power handler reports an invalid controller if it is clicked.
        /// </summary>
        public DV_HVACDDC470_TELTEZA_NS_V100()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Init reads the model from the resources
            // that InitializeComponent loads.
            Init();
        }

        public DV_HVACDDC470_TELTEZA_NS_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init so that Init can copy the controller's name into the model.
            this.controller = ctrl;
            Init();
        }

        void Init()
        {
            // The "as" cast yields null instead of throwing if the resource is of another type, so
            // every later use of model relies on the XAML declaring it with this type.
            model = this.Resources["model"] as DV_HVACDDC470_TELTEZA_NS_V100Model;
            // Skipped when the view is built by the parameterless constructor, where controller is
            // still null.
            if (controller != null) model.ControllerName = controller.Name;

            // A DispatcherTimer raises Tick on the UI thread, so the tick handler can change
            // control visibility directly.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // One-second interval. A flagged label flips on each tick, so it is shown for one
            // second and hidden for the next, giving a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded starts and Unloaded stops the timer, so no ticks run while the view is off
            // screen.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Blink flags read by stopFlickerTimer_Tick, one per label. While a flag is true its label
        /// blinks; while it is false the label is forced hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        bool bTrackEnvRoomOff = false;
        bool bShootingTestRoomOff = false;

        /// <summary>
        /// Created in Init and tied to Loaded and Unloaded; it is null until Init runs.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Runs every second on the UI thread and treats each of the four labels the same way. If
        /// the label's flag is set, the label toggles between Visible and Hidden; otherwise it is
        /// set to Hidden. Hidden, unlike Collapsed, keeps the label's layout space, so blinking
        /// does not shift the surrounding controls.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop == true)
            {
                // The toggle is based on the label's current visibility, so the blink phase
                // carries over from one tick to the next.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden here means a label that was visible when its flag cleared does
                // not stay on screen.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle-or-hide pattern for the remote stop label.
            if (bRemoteStop == true)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            // Same pattern for the track environment room label.
            if (bTrackEnvRoomOff == true)
            {
                if (txtTrackEnvRoomOff.Visibility == Visibility.Visible)
                    txtTrackEnvRoomOff.Visibility = Visibility.Hidden;
                else
                    txtTrackEnvRoomOff.Visibility = Visibility.Visible;
            }
            else
            {
                txtTrackEnvRoomOff.Visibility = Visibility.Hidden;
            }

            // Same pattern for the shooting test room label.
            if (bShootingTestRoomOff == true)
            {
                if (txtShootingTestRoomOff.Visibility == Visibility.Visible)
                    txtShootingTestRoomOff.Visibility = Visibility.Hidden;
                else
                    txtShootingTestRoomOff.Visibility = Visibility.Visible;
            }
            else
            {
                txtShootingTestRoomOff.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Called with each raw data block for this controller. The model decodes the block for the
        /// bindings first, and then the one-time authority check may hide tabs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // The model is updated before the tab check, so the view shows fresh values even on
            // the update that hides tabs.
            this.model.Update(data);

            // Only NORMAL users lose tabs, and only once. Any other authority keeps every tab.
            if (this.bCheckUserAuth == false && this.OwnerAuthority == UserAuthority.NORMAL)
            {
                int i = 0;
                // The foreach casts each item to TabItem, so the tab control's items must be
                // declared as TabItem objects.
                foreach (System.Windows.Controls.TabItem item in tabControl.Items)
                {
                    // i is incremented before the test, which makes it 1-based. With five tabs,
                    // the first two (i = 1 and 2) stay and the third to fifth (i = 3, 4 and 5) are
                    // hidden.
                    i++;
                    if (i > 2)
                    {
                        // ShowControl receives false for each tab after the second.
                        ShowControl(item, false);
                    }
                }
                // Marks the check as done so that later updates skip the loop.
                this.bCheckUserAuth = true;
            }
        }

        /// <summary>
        /// Resets the model through its own Init; no other state in this view is touched.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }

        #region Button Events

        /// <summary>
        /// Toggles run and stop. It reads the current state from bit 0 of recent_data[48], asks the
        /// user to confirm the opposite action, writes 1 (run) or 0 (stop) to the address held in
        /// dic[0], and reports the result.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Needed because the parameterless constructor leaves controller null, and the next
            // lines index into its data.
            if (this.controller == null) { MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            // dic[0] is passed as the address to SetValueForController. dic[1] is filled in below
            // with the new state.
            byte[] dic = new byte[2] {  // 운전/정지
                0xF8, 0x0 };

            ushort val = (ushort)controller.recent_data[48];
            byte p = 1; // 0000 0001

            // Example: val = 6 gives 6 & 1 = 0, so nowStatus is false and the dialog asks to
            // start. val = 5 gives 1, the unit counts as running, and the dialog asks to stop.
            bool nowStatus = (val & p) > 0;

            MessageBoxResult result;
            if (nowStatus == true)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Any answer other than No goes on to the write.
            if (result == MessageBoxResult.No) return;

            // The requested state is always the opposite of the state read, so each click acts as
            // a toggle.
            bool status = !nowStatus;

            // The written value is bit 0 alone: 1 to run, 0 to stop. No other bits of the read
            // word are carried over.
            dic[1] = 0;
            if (status)
            {
                // p is 1, so the written value equals the bit that was tested.
                dic[1] = p;
            }

            // The message names the new state as the localized "operation" text, a colon, and the
            // localized run or stop text.
            string msg = string.Format("{0} : {1}", Res2Str("operation"), status ? Res2Str("run") : Res2Str("stop"));

            // Besides the address, value and message, the call receives 1 and the new state as 1.0
            // or 0.0. Its bool result decides between the success notice and the error text.
            if (SetValueForController(dic[0], dic[1], msg, 1, status == true ? 1.0 : 0.0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // On failure the error text comes from the XProtocolManager singleton, not from
                // the return value of the call.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Edits the weekly schedule. It fills a ScheduleWndForHVAC from the current data and keeps
        /// copies of the values shown. After OK, it writes only the values that changed, and only
        /// if the unit is not running.
        /// </summary>
        private void imgSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A new window is created on each click, so no dialog state carries over between
            // clicks.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            bool bUpdated = false;

            // Snapshot of the dialog's starting state. beforeDataUse[0] is the schedule switch and
            // [1] to [7] are the Sunday to Saturday switches; the time arrays use [0] to [6] for
            // Sunday to Saturday.
            bool[] beforeDataUse = new bool[8];
            int[] beforeStartTime = new int[7];
            int[] beforeEndTime = new int[7];

            // use schedule
            if (this.controller.recent_data[166] > 0)
            {
                // Any nonzero value counts as enabled. Otherwise the checkbox is not touched and
                // the snapshot entry stays false.
                wnd.chkUseSchedule.IsChecked = true;

                beforeDataUse[0] = true;
            }

            // sunday
            if (this.controller.recent_data[89] > 0)
            {
                wnd.chkSundayUse.IsChecked = true;
                beforeDataUse[1] = true;
            }

            // Raw bytes become combo indexes directly. Sunday's start is read from index 75 and
            // its end from 82, and each later day adds one to both (Monday 76/83 through Saturday
            // 81/88). Day switches are read from 89 to 95.
            wnd.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[75];
            wnd.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[82];

            // The snapshot is read back from the combo rather than from the raw byte, so the later
            // comparison is against what the dialog actually showed.
            beforeStartTime[0] = wnd.cmbSundayStartTime.SelectedIndex;
            beforeEndTime[0] = wnd.cmbSundayEndTime.SelectedIndex;

            // monday
            if (this.controller.recent_data[90] > 0)
            {
                wnd.chkMondayUse.IsChecked = true;
                beforeDataUse[2] = true;
            }

            wnd.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[76];
            wnd.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[83];

            beforeStartTime[1] = wnd.cmbMondayStartTime.SelectedIndex;
            beforeEndTime[1] = wnd.cmbMondayEndTime.SelectedIndex;

            // tuesday
            if (this.controller.recent_data[91] > 0)
            {
                wnd.chkTuesdayUse.IsChecked = true;
                beforeDataUse[3] = true;
            }

            wnd.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[77];
            wnd.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[84];

            beforeStartTime[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            beforeEndTime[2] = wnd.cmbTuesdayEndTime.SelectedIndex;

            // wednesday
            if (this.controller.recent_data[92] > 0)
            {
                wnd.chkWednsdayUse.IsChecked = true;
                beforeDataUse[4] = true;
            }

            wnd.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[78];
            wnd.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[85];

            beforeStartTime[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            beforeEndTime[3] = wnd.cmbWednsdayEndTime.SelectedIndex;

            // thursday
            if (this.controller.recent_data[93] > 0)
            {
                wnd.chkThursdayUse.IsChecked = true;
                beforeDataUse[5] = true;
            }

            wnd.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[79];
            wnd.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[86];

            beforeStartTime[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            beforeEndTime[4] = wnd.cmbThursdayEndTime.SelectedIndex;

            // friday
            if (this.controller.recent_data[94] > 0)
            {
                wnd.chkFridayUse.IsChecked = true;
                beforeDataUse[6] = true;
            }

            wnd.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[80];
            wnd.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[87];

            beforeStartTime[5] = wnd.cmbFridayStartTime.SelectedIndex;
            beforeEndTime[5] = wnd.cmbFridayEndTime.SelectedIndex;

            // saturday
            if (this.controller.recent_data[95] > 0)
            {
                wnd.chkSaturdayUse.IsChecked = true;
                beforeDataUse[7] = true;
            }

            wnd.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[81];
            wnd.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[88];

            beforeStartTime[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            beforeEndTime[6] = wnd.cmbSaturdayEndTime.SelectedIndex;

            // Everything below runs only when the dialog returns true; cancelling writes nothing.
            if (wnd.ShowDialog().Value == true)
            {
                // The run check comes after the dialog closes, so a user can edit while the unit
                // runs, but the edits are then dropped.
                int val = this.controller.recent_data[48];

                bool status = (val & 1) > 0;

                if (status == true)
                {
                    // Returns before any write, so no part of the schedule is sent.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort changeVal = 0;

                // Writes go out in a fixed order: the schedule switch at 366, start times at 275
                // to 281, end times at 282 to 288, then day switches at 289 to 295. Each address
                // is its read index plus 200, for example Sunday start 75 → 275.
                ushort address = 366;
                // Only the first changed value is sent with this message; bUpdated makes every
                // later write use the overload without it. Example: if only Monday's end time and
                // Friday's switch changed, 283 is written with the message and 294 without it.
                string msg = Res2Str("changed_schedule");

                if (beforeDataUse[0] != wnd.chkUseSchedule.IsChecked.Value)
                {
                    // This write always carries the message, because it is the first one
                    // attempted.
                    SetValueForController(address, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0, msg);
                    bUpdated = true;
                }

                address = 275;
                // Each start time is compared between the snapshot and the combo's current index.
                // A day whose time did not change is skipped and sends nothing.
                if (beforeStartTime[0] != wnd.cmbSundayStartTime.SelectedIndex)
                {
                    // The combo index is written as the value, mirroring how it was read.
                    changeVal = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 276;
                if (beforeStartTime[1] != wnd.cmbMondayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 277;
                if (beforeStartTime[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 278;
                if (beforeStartTime[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 279;
                if (beforeStartTime[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 280;
                if (beforeStartTime[5] != wnd.cmbFridayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 281;
                if (beforeStartTime[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }




                // End times sit seven addresses above the matching start times, for example Sunday
                // start 275 and Sunday end 282.
                address = 282;
                if (beforeEndTime[0] != wnd.cmbSundayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 283;
                if (beforeEndTime[1] != wnd.cmbMondayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 284;
                if (beforeEndTime[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 285;
                if (beforeEndTime[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 286;
                if (beforeEndTime[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 287;
                if (beforeEndTime[5] != wnd.cmbFridayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 288;
                if (beforeEndTime[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    changeVal = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }



                // Day switches compare beforeDataUse[1] to [7], offset by one from the time arrays
                // because [0] holds the schedule switch.
                address = 289;
                if (beforeDataUse[1] != wnd.chkSundayUse.IsChecked.Value)
                {
                    // The checkbox state becomes 1 or 0.
                    changeVal = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 290;
                if (beforeDataUse[2] != wnd.chkMondayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }
                address = 291;
                if (beforeDataUse[3] != wnd.chkTuesdayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 292;
                if (beforeDataUse[4] != wnd.chkWednsdayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 293;
                if (beforeDataUse[5] != wnd.chkThursdayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 294;
                if (beforeDataUse[6] != wnd.chkFridayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);

                    bUpdated = true;
                }

                address = 295;
                if (beforeDataUse[7] != wnd.chkSaturdayUse.IsChecked.Value)
                {
                    changeVal = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    if (bUpdated == true)
                        SetValueForController(address, changeVal);
                    else
                        SetValueForController(address, changeVal, msg);
                }
            }
        }

        /// <summary>
        /// Each setpoint handler passes the sender, a unit, an address, a scale, the range text and
        /// the numeric bounds to SetupControllerValue. Scale 10 goes with the one-decimal ranges
        /// (temperature, humidity, deviations) and scale 1 with the whole-number ranges (air
        /// volume).
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature setpoint at address 263, -20.0 to 80.0 ℃ with scale 10.
            this.SetupControllerValue(sender, "℃", 263, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 264, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The cooling, heating, humidify and dehumidify deviations use addresses 265 to 268, each
        /// 0.1 to 9.9 with scale 10.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 265, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 266, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 267, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 268, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Air volume and its deviation use scale 1 and addresses 390 and 391.
        /// </summary>
        private void btnSetupAirVolume_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "㎥/h", 390, 1, Range2Str("0~999", "㎥/h"), 0, 999);
        }

        private void btnSetupAirVolumeDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "㎥/h", 391, 1, Range2Str("1~100", "㎥/h"), 0, 100);
        }

        /// <summary>
        /// Offers two choices, 0 and 1, for address 392, with the current value taken from
        /// recent_data[192]. Unlike the other list handlers, it passes the sender and false where
        /// they pass a title and true.
        /// </summary>
        private void btnSetupFanProp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, this.controller.recent_data[192], 392, false, values);
        }

        /// <summary>
        /// Damper handlers take whole percent values from 0 to 100 at scale 1. The addresses do not
        /// follow button order: OA 349, RA 350, EA 351, SA 352, SF 378, MIX 388, EF 389.
        /// </summary>
        private void btnDamperSettingOA_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 349, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingEA_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 351, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingRA_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 350, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingSA_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 352, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingMix_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 388, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingSF_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnDamperSettingEF_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "%", 389, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Parameter delays go through SetupControllerValue_SingleMatchedValue. Besides the normal
        /// range of 1 to 250 s, the value 0 is offered with the "unused" label. The last argument
        /// tells whether the current reading, recent_data[52] here, is 0; address 252 is that index
        /// plus 200.
        /// </summary>
        private void btnParamSettingOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[52] == 0);
        }

        private void btnParamSettingStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[53] == 0);
        }

        private void btnParamSettingCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[54] == 0);
        }

        private void btnParamSettingHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[55] == 0);
        }

        private void btnParamSettingHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[56] == 0);
        }

        /// <summary>
        /// The only parameter here at scale 10: 0.1 to 30.0 ℃ at address 262, read from index 62,
        /// with 0 again meaning unused.
        /// </summary>
        private void btnParamSettingDehumiStopTemp_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 262, 10,
                Range2Str("0.1~30.0", "℃"), 0.1, 30,
                true, 0, Res2Str("unused"), this.controller.recent_data[62] == 0);
        }

        /// <summary>
        /// The damper delay sits apart from the other delays, at 379 with its reading at 179.
        /// </summary>
        private void btnParamSettingDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 379, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[179] == 0);
        }

        /// <summary>
        /// List handlers build a table from value to label and pass a title, the current raw value,
        /// the address and true. Cooling has 0 for unused, 1 to 4 for steps, and 5 and 6 for the
        /// proportional modes; it is read at 69 and written to 269.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("direct_prop"));
            values.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), this.controller.recent_data[69], 269, true, values);
        }

        /// <summary>
        /// Heating has one more step than cooling, so its proportional modes move to 6 and 7. A
        /// controller value of 6 therefore means something different here than it does for cooling.
        /// </summary>
        private void btnOSHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("step5"));
            values.Add(6, Res2Str("direct_prop"));
            values.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[71], 271, true, values);
        }

        /// <summary>
        /// Humidify allows only the values 0 to 2.
        /// </summary>
        private void btnOSHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("humi_step"), this.controller.recent_data[72], 272, true, values);
        }

        /// <summary>
        /// Cooling, heating and humidify alternation share the same two choices and sit at
        /// addresses 343 to 345, read from 143 to 145.
        /// </summary>
        private void btnOSCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), this.controller.recent_data[143], 343, true, values);
        }

        private void btnOSHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), this.controller.recent_data[144], 344, true, values);
        }

        private void btnOSHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), this.controller.recent_data[145], 345, true, values);
        }

        /// <summary>
        /// Dehumidify type: 0 is unused, and 1 and 2 select the defrost mode. It is read at 70 and
        /// written to 270.
        /// </summary>
        private void btnOSDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("cooling_defrost"));
            values.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), this.controller.recent_data[70], 270, true, values);
        }

        private void btnOSCoolingHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), this.controller.recent_data[73], 273, true, values);
        }

        /// <summary>
        /// DO14 chooses between two output uses, 0 or 1, at address 341.
        /// </summary>
        private void btnOSDO14_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("wl"));
            values.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO14", this.controller.recent_data[141], 341, true, values);
        }

        /// <summary>
        /// These two labels are fixed strings, not resource lookups, so they appear the same in
        /// every language.
        /// </summary>
        private void btnOSControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, "STH-CR5N");
            values.Add(1, "AI");

            SetupControllerListValue(Res2Str("control_sensor"), this.controller.recent_data[177], 377, true, values);
        }

        /// <summary>
        /// Alarm delays all use 1 to 250 s with 0 as unused. Addresses 298 to 309 follow the button
        /// order SF, RF, Comp1 to Comp4, WL, Heater, Halon, track environment room, shooting test
        /// room, remote, and each is read at its address minus 200.
        /// </summary>
        private void btnAlarmSetupSF_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 298, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[98] == 0);
        }

        private void btnAlarmSetupRF_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 299, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[99] == 0);
        }

        private void btnAlarmSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[100] == 0);
        }

        private void btnAlarmSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[101] == 0);
        }

        private void btnAlarmSetupComp3_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[102] == 0);
        }

        private void btnAlarmSetupComp4_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[103] == 0);
        }

        private void btnAlarmSetupWL_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 304, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[104] == 0);
        }

        private void btnAlarmSetupHeater_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 305, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[105] == 0);
        }

        private void btnAlarmSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[106] == 0);
        }

        private void btnAlarmSetupTrackEnvRoomOff_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[107] == 0);
        }

        private void btnAlarmSetupShootingTestRoom_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[108] == 0);
        }

        private void btnAlarmSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 309, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), this.controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Record limits go through ParameterSetupControllerValue with the same argument shape as
        /// SetupControllerValue. Each lower limit takes the address just below its upper limit:
        /// control temperature 337/338, control humidity 339/340, monitor temperature 369/370,
        /// monitor humidity 371/372.
        /// </summary>
        private void btnRecordSetupControlTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecordSetupControlTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 337, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecordSetupControlHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 340, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecordSetupControlHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 339, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecordSetupMonitorTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecordSetupMonitorTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecordSetupMonitorHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecordSetupMonitorHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 371, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Sensor use switches: 0 means unused and 1 means used. OA 357, EA 358, MIX 359,
        /// monitoring temperature 355, monitoring humidity 356.
        /// </summary>
        private void btnSensorSetupUseOA_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oa_sensor"), this.controller.recent_data[157], 357, true, values);
        }

        private void btnSensorSetupUseEA_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"), this.controller.recent_data[158], 358, true, values);
        }

        private void btnSensorSetupUseMix_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"), this.controller.recent_data[159], 359, true, values);
        }

        private void btnSensorSetupUseMonitorTemp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("monitoring_temper_sensor"), this.controller.recent_data[155], 355, true, values);
        }

        private void btnSensorSetupUseMonitorHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("monitoring_humi_sensor"), this.controller.recent_data[156], 356, true, values);
        }

        /// <summary>
        /// Air volume limits: lower at 393, upper at 394, whole numbers from 0 to 999.
        /// </summary>
        private void btnSensorSetupAirVolumeLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "㎥/h", 393, 1, Range2Str("0~999", "㎥/h"), 0, 999);
        }

        private void btnSensorSetupAirVolumeUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "㎥/h", 394, 1, Range2Str("0~999", "㎥/h"), 0, 999);
        }

        /// <summary>
        /// Calibration offsets are signed and at scale 10, from -20.0 to 20.0. The main sensor uses
        /// 316/317, the OA, EA and MIX temperature and humidity pairs use 360 to 365, and the
        /// monitoring sensor uses 375/376.
        /// </summary>
        private void btnSensorCalSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 316, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorCalSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 317, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorCalSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorCalSetupOAHumi_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorCalSetupEATemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 362, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorCalSetupEAHumi_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 363, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorCalSetupMixTemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 364, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorCalSetupMixHumi_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 365, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorCalSetupMonitorTemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 375, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorCalSetupMonitorHumi_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 376, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The air volume offset is the only whole-number calibration, -200 to 200 at address 395.
        /// </summary>
        private void btnSensorCalSetupAirVolume_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "㎥/h", 395, 1, Range2Str("-200~200", "㎥/h"), -200, 200);
        }

        /// <summary>
        /// Shared by the eight AO buttons. It offers the same 13 choices, 0 to 12, reads the
        /// current value from recent_data[recent_data_index], and writes the chosen value to
        /// address.
        /// </summary>
        private void AOSetting(string name, int recent_data_index, ushort address)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, Res2Str("sa_fan"));
            values.Add(10, "MIX");
            values.Add(11, Res2Str("ra_fan"));
            values.Add(12, "BYPASS");

            // name becomes the dialog title, just as the other list handlers pass their resource
            // text.
            SetupControllerListValue(name, this.controller.recent_data[recent_data_index], address, true, values);
        }

        /// <summary>
        /// AO1 to AO4 use indexes 129 to 132 and addresses 329 to 332.
        /// </summary>
        private void btnAOSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO1", 129, 329);
        }

        private void btnAOSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO2", 130, 330);
        }

        private void btnAOSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO3", 131, 331);
        }

        private void btnAOSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO4", 132, 332);
        }

        /// <summary>
        /// AO5 to AO8 jump to indexes 180 to 183 and addresses 380 to 383.
        /// </summary>
        private void btnAOSetupAO5_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO5", 180, 380);
        }

        private void btnAOSetupAO6_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO6", 181, 381);
        }

        private void btnAOSetupAO7_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO7", 182, 382);
        }

        private void btnAOSetupAO8_Click(object sender, RoutedEventArgs e)
        {
            AOSetting("AO8", 183, 383);
        }

        /// <summary>
        /// AO calibration takes whole percent values from -20 to 20 at scale 1. AO1 to AO4 use 333
        /// to 336 and AO5 to AO8 use 384 to 387.
        /// </summary>
        private void btnAOSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 333, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 334, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 335, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 336, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO5Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 384, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO6Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 385, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO7Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 386, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAOSetupAO8Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 387, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        #endregion
    }
}
