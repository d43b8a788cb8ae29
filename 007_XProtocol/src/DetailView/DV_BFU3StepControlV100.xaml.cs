/*
 * Code-behind for a WPF detail view that shows one controller's state and turns user clicks into
 * register writes on that controller. Incoming data goes through UpdateUI into the model declared
 * in the XAML resources and, while the schedule dialog is open, on into that dialog's model so its
 * times follow the device. Click and fan-state handlers choose a register address, bit mask or
 * value for one of six BFU groups or the Halon and remote-stop inputs, then hand it to base-class
 * setup helpers; for all six speeds at once they build a raw block-write frame. Run and stop
 * requests go to one of two registers, depending on whether the schedule is in use. A one-second
 * timer blinks a panel and a model flag while the view is loaded.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

using Common;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows.BFU3StepControl_V100;
using System.Windows.Threading;
using System.Windows;

namespace XProtocol.DetailView
{
	public partial class DV_BFU3StepControlV100 : BaseDetailView
	{
		/// <summary>
		/// Taken from the "model" resource in Init, so it must already be declared in the XAML
		/// before Init runs.
		/// </summary>
		DV_BFU3StepControlV100Model model;
		/// <summary>
		/// Non-null only while the schedule dialog is open. UpdateUI uses this to decide whether to
		/// copy live schedule values into the dialog.
		/// </summary>
		Schedule_7W_3step_BeginEndPerStepModel scheduleModel = null;
		/// <summary>
		/// Drives the one-second blink. Loaded and Unloaded start and stop it.
		/// </summary>
		private DispatcherTimer flickerTimer;

		public DV_BFU3StepControlV100()
		{
			InitializeComponent();
			Init();
		}

		public DV_BFU3StepControlV100(Controller ctrl)
		{
			InitializeComponent();

			controller = ctrl;

			Init();
		}

		void Init()
		{
			// The cast gives null if the resource is missing or of another type, and the next line
			// would then throw.
			model = this.Resources["model"] as DV_BFU3StepControlV100Model;
			model.ControllerName = controller.Name;

			flickerTimer = new DispatcherTimer();
			// One second per toggle, so a full visible-hidden blink takes two seconds.
			flickerTimer.Interval = new TimeSpan(0, 0, 1);
			flickerTimer.Tick += new EventHandler(flickerTimer_Tick);
			flickerTimer.Start();
			// Unloaded stops the timer, so it must be restarted here for the blink to resume when
			// the view is shown again.
			Loaded += (s, e) => flickerTimer.Start();
			Unloaded += (s, e) => flickerTimer.Stop();
		}

		void flickerTimer_Tick(object sender, EventArgs e)
		{
			// Hidden rather than Collapsed keeps the panel's layout space, so nearby controls
			// don't shift on each blink.
			stk.Visibility = stk.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
			model.FlickerMessage = !model.FlickerMessage;
		}

		public override void UpdateUI(byte[] data)
		{
			// The model is refreshed first so the copy below reads this frame's values, not the
			// previous ones.
			model.Update(data);

			// Only while the dialog opened by btnSetupSchedule_Click is showing. Without this,
			// device changes made elsewhere would not appear in the open dialog.
			if (scheduleModel != null)
			{
				// Copies the use flag plus start and finish hour and minute for three schedules
				// across seven days: 1 + 3 × 4 × 7 = 85 assignments, followed by one Update call.
				scheduleModel.Setting_Schedule_Use = model.Setting_Schedule_Use;

				scheduleModel.Setting_Schedule1_StartHour_Sunday = model.Setting_Schedule1_StartHour_Sunday;
				scheduleModel.Setting_Schedule1_StartHour_Monday = model.Setting_Schedule1_StartHour_Monday;
				scheduleModel.Setting_Schedule1_StartHour_Tuesday = model.Setting_Schedule1_StartHour_Tuesday;
				scheduleModel.Setting_Schedule1_StartHour_Wednesday = model.Setting_Schedule1_StartHour_Wednesday;
				scheduleModel.Setting_Schedule1_StartHour_Thursday = model.Setting_Schedule1_StartHour_Thursday;
				scheduleModel.Setting_Schedule1_StartHour_Friday = model.Setting_Schedule1_StartHour_Friday;
				scheduleModel.Setting_Schedule1_StartHour_Saturday = model.Setting_Schedule1_StartHour_Saturday;

				scheduleModel.Setting_Schedule1_StartMin_Sunday = model.Setting_Schedule1_StartMin_Sunday;
				scheduleModel.Setting_Schedule1_StartMin_Monday = model.Setting_Schedule1_StartMin_Monday;
				scheduleModel.Setting_Schedule1_StartMin_Tuesday = model.Setting_Schedule1_StartMin_Tuesday;
				scheduleModel.Setting_Schedule1_StartMin_Wednesday = model.Setting_Schedule1_StartMin_Wednesday;
				scheduleModel.Setting_Schedule1_StartMin_Thursday = model.Setting_Schedule1_StartMin_Thursday;
				scheduleModel.Setting_Schedule1_StartMin_Friday = model.Setting_Schedule1_StartMin_Friday;
				scheduleModel.Setting_Schedule1_StartMin_Saturday = model.Setting_Schedule1_StartMin_Saturday;

				scheduleModel.Setting_Schedule1_FinishHour_Sunday = model.Setting_Schedule1_FinishHour_Sunday;
				scheduleModel.Setting_Schedule1_FinishHour_Monday = model.Setting_Schedule1_FinishHour_Monday;
				scheduleModel.Setting_Schedule1_FinishHour_Tuesday = model.Setting_Schedule1_FinishHour_Tuesday;
				scheduleModel.Setting_Schedule1_FinishHour_Wednesday = model.Setting_Schedule1_FinishHour_Wednesday;
				scheduleModel.Setting_Schedule1_FinishHour_Thursday = model.Setting_Schedule1_FinishHour_Thursday;
				scheduleModel.Setting_Schedule1_FinishHour_Friday = model.Setting_Schedule1_FinishHour_Friday;
				scheduleModel.Setting_Schedule1_FinishHour_Saturday = model.Setting_Schedule1_FinishHour_Saturday;

				scheduleModel.Setting_Schedule1_FinishMin_Sunday = model.Setting_Schedule1_FinishMin_Sunday;
				scheduleModel.Setting_Schedule1_FinishMin_Monday = model.Setting_Schedule1_FinishMin_Monday;
				scheduleModel.Setting_Schedule1_FinishMin_Tuesday = model.Setting_Schedule1_FinishMin_Tuesday;
				scheduleModel.Setting_Schedule1_FinishMin_Wednesday = model.Setting_Schedule1_FinishMin_Wednesday;
				scheduleModel.Setting_Schedule1_FinishMin_Thursday = model.Setting_Schedule1_FinishMin_Thursday;
				scheduleModel.Setting_Schedule1_FinishMin_Friday = model.Setting_Schedule1_FinishMin_Friday;
				scheduleModel.Setting_Schedule1_FinishMin_Saturday = model.Setting_Schedule1_FinishMin_Saturday;

				scheduleModel.Setting_Schedule2_StartHour_Sunday = model.Setting_Schedule2_StartHour_Sunday;
				scheduleModel.Setting_Schedule2_StartHour_Monday = model.Setting_Schedule2_StartHour_Monday;
				scheduleModel.Setting_Schedule2_StartHour_Tuesday = model.Setting_Schedule2_StartHour_Tuesday;
				scheduleModel.Setting_Schedule2_StartHour_Wednesday = model.Setting_Schedule2_StartHour_Wednesday;
				scheduleModel.Setting_Schedule2_StartHour_Thursday = model.Setting_Schedule2_StartHour_Thursday;
				scheduleModel.Setting_Schedule2_StartHour_Friday = model.Setting_Schedule2_StartHour_Friday;
				scheduleModel.Setting_Schedule2_StartHour_Saturday = model.Setting_Schedule2_StartHour_Saturday;

				scheduleModel.Setting_Schedule2_StartMin_Sunday = model.Setting_Schedule2_StartMin_Sunday;
				scheduleModel.Setting_Schedule2_StartMin_Monday = model.Setting_Schedule2_StartMin_Monday;
				scheduleModel.Setting_Schedule2_StartMin_Tuesday = model.Setting_Schedule2_StartMin_Tuesday;
				scheduleModel.Setting_Schedule2_StartMin_Wednesday = model.Setting_Schedule2_StartMin_Wednesday;
				scheduleModel.Setting_Schedule2_StartMin_Thursday = model.Setting_Schedule2_StartMin_Thursday;
				scheduleModel.Setting_Schedule2_StartMin_Friday = model.Setting_Schedule2_StartMin_Friday;
				scheduleModel.Setting_Schedule2_StartMin_Saturday = model.Setting_Schedule2_StartMin_Saturday;

				scheduleModel.Setting_Schedule2_FinishHour_Sunday = model.Setting_Schedule2_FinishHour_Sunday;
				scheduleModel.Setting_Schedule2_FinishHour_Monday = model.Setting_Schedule2_FinishHour_Monday;
				scheduleModel.Setting_Schedule2_FinishHour_Tuesday = model.Setting_Schedule2_FinishHour_Tuesday;
				scheduleModel.Setting_Schedule2_FinishHour_Wednesday = model.Setting_Schedule2_FinishHour_Wednesday;
				scheduleModel.Setting_Schedule2_FinishHour_Thursday = model.Setting_Schedule2_FinishHour_Thursday;
				scheduleModel.Setting_Schedule2_FinishHour_Friday = model.Setting_Schedule2_FinishHour_Friday;
				scheduleModel.Setting_Schedule2_FinishHour_Saturday = model.Setting_Schedule2_FinishHour_Saturday;

				scheduleModel.Setting_Schedule2_FinishMin_Sunday = model.Setting_Schedule2_FinishMin_Sunday;
				scheduleModel.Setting_Schedule2_FinishMin_Monday = model.Setting_Schedule2_FinishMin_Monday;
				scheduleModel.Setting_Schedule2_FinishMin_Tuesday = model.Setting_Schedule2_FinishMin_Tuesday;
				scheduleModel.Setting_Schedule2_FinishMin_Wednesday = model.Setting_Schedule2_FinishMin_Wednesday;
				scheduleModel.Setting_Schedule2_FinishMin_Thursday = model.Setting_Schedule2_FinishMin_Thursday;
				scheduleModel.Setting_Schedule2_FinishMin_Friday = model.Setting_Schedule2_FinishMin_Friday;
				scheduleModel.Setting_Schedule2_FinishMin_Saturday = model.Setting_Schedule2_FinishMin_Saturday;

				scheduleModel.Setting_Schedule3_StartHour_Sunday = model.Setting_Schedule3_StartHour_Sunday;
				scheduleModel.Setting_Schedule3_StartHour_Monday = model.Setting_Schedule3_StartHour_Monday;
				scheduleModel.Setting_Schedule3_StartHour_Tuesday = model.Setting_Schedule3_StartHour_Tuesday;
				scheduleModel.Setting_Schedule3_StartHour_Wednesday = model.Setting_Schedule3_StartHour_Wednesday;
				scheduleModel.Setting_Schedule3_StartHour_Thursday = model.Setting_Schedule3_StartHour_Thursday;
				scheduleModel.Setting_Schedule3_StartHour_Friday = model.Setting_Schedule3_StartHour_Friday;
				scheduleModel.Setting_Schedule3_StartHour_Saturday = model.Setting_Schedule3_StartHour_Saturday;

				scheduleModel.Setting_Schedule3_StartMin_Sunday = model.Setting_Schedule3_StartMin_Sunday;
				scheduleModel.Setting_Schedule3_StartMin_Monday = model.Setting_Schedule3_StartMin_Monday;
				scheduleModel.Setting_Schedule3_StartMin_Tuesday = model.Setting_Schedule3_StartMin_Tuesday;
				scheduleModel.Setting_Schedule3_StartMin_Wednesday = model.Setting_Schedule3_StartMin_Wednesday;
				scheduleModel.Setting_Schedule3_StartMin_Thursday = model.Setting_Schedule3_StartMin_Thursday;
				scheduleModel.Setting_Schedule3_StartMin_Friday = model.Setting_Schedule3_StartMin_Friday;
				scheduleModel.Setting_Schedule3_StartMin_Saturday = model.Setting_Schedule3_StartMin_Saturday;

				scheduleModel.Setting_Schedule3_FinishHour_Sunday = model.Setting_Schedule3_FinishHour_Sunday;
				scheduleModel.Setting_Schedule3_FinishHour_Monday = model.Setting_Schedule3_FinishHour_Monday;
				scheduleModel.Setting_Schedule3_FinishHour_Tuesday = model.Setting_Schedule3_FinishHour_Tuesday;
				scheduleModel.Setting_Schedule3_FinishHour_Wednesday = model.Setting_Schedule3_FinishHour_Wednesday;
				scheduleModel.Setting_Schedule3_FinishHour_Thursday = model.Setting_Schedule3_FinishHour_Thursday;
				scheduleModel.Setting_Schedule3_FinishHour_Friday = model.Setting_Schedule3_FinishHour_Friday;
				scheduleModel.Setting_Schedule3_FinishHour_Saturday = model.Setting_Schedule3_FinishHour_Saturday;

				scheduleModel.Setting_Schedule3_FinishMin_Sunday = model.Setting_Schedule3_FinishMin_Sunday;
				scheduleModel.Setting_Schedule3_FinishMin_Monday = model.Setting_Schedule3_FinishMin_Monday;
				scheduleModel.Setting_Schedule3_FinishMin_Tuesday = model.Setting_Schedule3_FinishMin_Tuesday;
				scheduleModel.Setting_Schedule3_FinishMin_Wednesday = model.Setting_Schedule3_FinishMin_Wednesday;
				scheduleModel.Setting_Schedule3_FinishMin_Thursday = model.Setting_Schedule3_FinishMin_Thursday;
				scheduleModel.Setting_Schedule3_FinishMin_Friday = model.Setting_Schedule3_FinishMin_Friday;
				scheduleModel.Setting_Schedule3_FinishMin_Saturday = model.Setting_Schedule3_FinishMin_Saturday;

				// Called after all fields are set, so the dialog refreshes once per frame from a
				// full set of values.
				scheduleModel.Update();
			}
		}

		public override void InitializeUI()
		{
			// Resets the model's state through its own Init. The timer and scheduleModel are left
			// unchanged.
			model.Init();
		}

		#region Click Control
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so the user gets a localized
			// error and nothing is sent.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// The current value comes from byte 48 of the controller's latest received data. The
			// address 0xF8 and the trailing 2 and 1 are passed unchanged to the base helper.
			SetupChangePowerValue(0xF8, (ushort)controller.recent_data[48], 2, 1);
		}

		private void btnSetupSchedule_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// A new dialog is made on every click, so the handlers below are attached to a fresh
			// window each time and are not added up across clicks.
			Schedule_7W_3step_BeginEndPerStep wnd = new Schedule_7W_3step_BeginEndPerStep();
			// Set before ShowDialog so that UpdateUI calls made while the dialog is open can push
			// live values into it.
			scheduleModel = wnd.GetModel();

			wnd.OnTimeChangeEventHandler += new Schedule_7W_3step_BeginEndPerStep.TimeChangeEventHandler(wnd_OnTimeChangeEventHandler);
			wnd.OnUseSchedule += new Schedule_7W_3step_BeginEndPerStep.UseScheduleEventHandler(wnd_OnUseSchedule);

			// ShowDialog blocks until the dialog closes, and the dispatcher keeps running
			// meanwhile, so UpdateUI and the handlers below still run during this call.
			wnd.ShowDialog();

			// Cleared once the dialog closes, so UpdateUI stops writing into a model that is no
			// longer shown.
			scheduleModel = null;
		}

		void wnd_OnUseSchedule(bool bUse)
		{
			// Register 257 (0x0101) holds the schedule use flag: 1 when used, 0 when unused.
			const ushort address = 257;
			int value = bUse ? 1 : 0;
			// Builds a log message of the form "<use schedule> <changed>: <used|unused>", using
			// localized text.
			string strMessage = string.Format("{0} {1}: {2}", Res2Str("use_schedule"), Res2Str("changed"), bUse ? Res2Str("used") : Res2Str("unused"));

			// The result decides which box is shown. On failure the error text comes from the
			// protocol manager's DisplayErrMsg.
			bool bResult = SetValueForController(address, value, strMessage, 1, 1);
			if (bResult)
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// The dialog supplies the address, value and comment for each edited time, and they are
		/// forwarded unchanged. This view doesn't map days or steps to addresses itself.
		/// </summary>
		void wnd_OnTimeChangeEventHandler(ushort address, ushort value, string comment)
		{
			bool bResult = SetValueForController(address, value, comment, 1, 1);
			if (bResult)
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void btnSetupOutageRecovery_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string sec = Res2Str("sec");
			// Register 0x0131 takes 1–250 seconds. The trailing true, 0 and "unused" pass 0 as a
			// single extra value with the localized "unused" label.
			SetupControllerValue_SingleMatchedValue(sender, sec, 0x0131, 1, Range2Str("1~250", sec), 1, 250, true, 0, Res2Str("unused"));
		}

		// CP
		private void SetCP(string name, ushort address, byte bit_mask, bool bOn)
		{
			// The label becomes "<name> <cp>". bOn is the state to write to the masked bit, and
			// "N.C"/"N.O" are the captions passed for its two states.
			SetupBitControl(string.Format("{0} {1}", name, Res2Str("cp")), address, bit_mask, bOn, "N.C", "N.O", true);
		}

		private void btnSetupCPBFU1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Each CP button passes the negation of the current setting, so a click toggles the
			// bit. BFU1–BFU6 use bits 0x01–0x20 of register 0x0132.
			SetCP("BFU1", 0x0132, 0x01, !model.Setting_CP_BFU1);
		}

		private void btnSetupCPBFU2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP("BFU2", 0x0132, 0x02, !model.Setting_CP_BFU2);
		}

		private void btnSetupCPBFU3_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP("BFU3", 0x0132, 0x04, !model.Setting_CP_BFU3);
		}

		private void btnSetupCPBFU4_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP("BFU4", 0x0132, 0x08, !model.Setting_CP_BFU4);
		}

		private void btnSetupCPBFU5_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP("BFU5", 0x0132, 0x10, !model.Setting_CP_BFU5);
		}

		private void btnSetupCPBFU6_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP("BFU6", 0x0132, 0x20, !model.Setting_CP_BFU6);
		}

		private void btnSetupCPHalon_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Halon and remote stop use bits 0x01 and 0x02 of register 0x0133, not 0x0132.
			SetCP(Res2Str("halon"), 0x0133, 0x01, !model.Setting_CP_Halon);
		}

		private void btnSetupCPRemoteStop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetCP(Res2Str("remote_stop"), 0x0133, 0x02, !model.Setting_CP_RemoteStop);
		}

		// IST
		private void SetIST(object sender, ushort address)
		{
			string sec = Res2Str("sec");
			// Same pattern as outage recovery, but with a range of 1–600 seconds and 0 shown as
			// "unused".
			SetupControllerValue_SingleMatchedValue(sender, sec, address, 1, Range2Str("1~600", sec), 1, 600, true, 0, Res2Str("unused"));
		}

		private void btnSetupISTBFU1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// BFU1–BFU6 use consecutive registers 0x0134–0x0139. Halon and remote stop below jump
			// to 0x0144 and 0x0145.
			SetIST(sender, 0x0134);
		}

		private void btnSetupISTBFU2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0135);
		}

		private void btnSetupISTBFU3_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0136);
		}

		private void btnSetupISTBFU4_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0137);
		}

		private void btnSetupISTBFU5_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0138);
		}

		private void btnSetupISTBFU6_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0139);
		}

		private void btnSetupISTHalon_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0144);
		}

		private void btnSetupISTRemoteStop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetIST(sender, 0x0145);
		}

		private void ControlRun(int idx_group, FAN_STATE state)
		{
			// Any group outside 1–6 returns in the default branch, so nothing is sent for an
			// unknown group.
			FAN_STATE recent_state = default(FAN_STATE);
			switch (idx_group)
			{
				case 1:
					recent_state = model.BFU1;
					break;
				case 2:
					recent_state = model.BFU2;
					break;
				case 3:
					recent_state = model.BFU3;
					break;
				case 4:
					recent_state = model.BFU4;
					break;
				case 5:
					recent_state = model.BFU5;
					break;
				case 6:
					recent_state = model.BFU6;
					break;
				default:
					return;
			}

			// A group counts as running in any of the three speed states. Any other FAN_STATE
			// value counts as stopped.
			bool bRunning = (recent_state == FAN_STATE.HIGH || recent_state == FAN_STATE.MEDIUM || recent_state == FAN_STATE.LOW) ? true : false;

			// When the schedule is in use, run bits go to register 0x012F; otherwise they go to
			// 0x00FA. btnRunAllBFU_Click and btnStopAllBFU_Click choose the same way.
			if (model.Setting_Schedule_Use)
			{
				// While a schedule stop is active, only stopping is allowed: a running group gets
				// its bit cleared, and a stopped group gets nothing.
				if (model.System_ScheduleStop)
				{
					if (bRunning)
					{
						string name = string.Format("BFU{0}", idx_group);
						// Group n maps to bit n−1. For group 3, 0x01 << 2 = 0x04.
						byte bMask = (byte)(0x01 << (idx_group - 1));
						SetupBitControl(name, 0x012F, bMask, false, Res2Str("run"), Res2Str("stop"), false);
					}
				}
				else
				{
					string name = string.Format("BFU{0}", idx_group);
					byte bMask = (byte)(0x01 << (idx_group - 1));
					// Writes the opposite of the current run state, so the click toggles the
					// group.
					SetupBitControl(name, 0x012F, bMask, !bRunning, Res2Str("run"), Res2Str("stop"), false);
				}
			}
			else
			{
				string name = string.Format("BFU{0}", idx_group);
				byte bMask = (byte)(0x01 << (idx_group - 1));
				SetupBitControl(name, 0x00FA, bMask, !bRunning, Res2Str("run"), Res2Str("stop"), false);
			}
		}

		void FanState_OnControlFanRun(object sender, EventArgs e)
		{
			FanState state = sender as FanState;
			if (state == null)
				return;

			// Only names "GROUP 1" to "GROUP 6" are handled. Any other FanName is ignored without
			// a message.
			switch (state.FanName)
			{
				case "GROUP 1":
					ControlRun(1, state.State);
					break;
				case "GROUP 2":
					ControlRun(2, state.State);
					break;
				case "GROUP 3":
					ControlRun(3, state.State);
					break;
				case "GROUP 4":
					ControlRun(4, state.State);
					break;
				case "GROUP 5":
					ControlRun(5, state.State);
					break;
				case "GROUP 6":
					ControlRun(6, state.State);
					break;
			}
		}

		private void ControlSpeed(int idx_group, ushort address, FAN_STATE state, ushort speed)
		{
			// Returns early when the requested speed already matches the current state (0 = LOW, 1
			// = MEDIUM, 2 = HIGH), so no write or message box is produced.
			if (speed == 0 && state == FAN_STATE.LOW)
				return;
			if (speed == 1 && state == FAN_STATE.MEDIUM)
				return;
			if (speed == 2 && state == FAN_STATE.HIGH)
				return;

			string group = string.Format("BFU{0}", idx_group);
			// The label maps 0 to low and 1 to mid; any other speed is labelled high.
			string strMessage = string.Format("BFU{0} {1}: {2}", idx_group, Res2Str("speed_control"),
				speed == 0 ? Res2Str("low") :
				speed == 1 ? Res2Str("mid") :
				Res2Str("high"));

			// Writes the speed number itself (0, 1 or 2) to the group's own speed register.
			bool bResult = SetValueForController(address, speed, strMessage, 1, 1);
			if (bResult)
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		void FanState_OnControlLow(object sender, EventArgs e)
		{
			FanState state = sender as FanState;
			if (state == null)
				return;

			// Group n uses speed register 0x00FA + n, so group 1 is 0x00FB and group 6 is 0x0100.
			// The low, mid and high handlers share this mapping and differ only in the speed
			// value.
			switch (state.FanName)
			{
				case "GROUP 1":
					ControlSpeed(1, 0x00FB, state.State, 0);
					break;
				case "GROUP 2":
					ControlSpeed(2, 0x00FC, state.State, 0);
					break;
				case "GROUP 3":
					ControlSpeed(3, 0x00FD, state.State, 0);
					break;
				case "GROUP 4":
					ControlSpeed(4, 0x00FE, state.State, 0);
					break;
				case "GROUP 5":
					ControlSpeed(5, 0x00FF, state.State, 0);
					break;
				case "GROUP 6":
					ControlSpeed(6, 0x0100, state.State, 0);
					break;
			}
		}

		void FanState_OnControlMid(object sender, EventArgs e)
		{
			FanState state = sender as FanState;
			if (state == null)
				return;

			switch (state.FanName)
			{
				case "GROUP 1":
					ControlSpeed(1, 0x00FB, state.State, 1);
					break;
				case "GROUP 2":
					ControlSpeed(2, 0x00FC, state.State, 1);
					break;
				case "GROUP 3":
					ControlSpeed(3, 0x00FD, state.State, 1);
					break;
				case "GROUP 4":
					ControlSpeed(4, 0x00FE, state.State, 1);
					break;
				case "GROUP 5":
					ControlSpeed(5, 0x00FF, state.State, 1);
					break;
				case "GROUP 6":
					ControlSpeed(6, 0x0100, state.State, 1);
					break;
			}
		}

		void FanState_OnControlHigh(object sender, EventArgs e)
		{
			FanState state = sender as FanState;
			if (state == null)
				return;

			switch (state.FanName)
			{
				case "GROUP 1":
					ControlSpeed(1, 0x00FB, state.State, 2);
					break;
				case "GROUP 2":
					ControlSpeed(2, 0x00FC, state.State, 2);
					break;
				case "GROUP 3":
					ControlSpeed(3, 0x00FD, state.State, 2);
					break;
				case "GROUP 4":
					ControlSpeed(4, 0x00FE, state.State, 2);
					break;
				case "GROUP 5":
					ControlSpeed(5, 0x00FF, state.State, 2);
					break;
				case "GROUP 6":
					ControlSpeed(6, 0x0100, state.State, 2);
					break;
			}
		}

		private void BFUSpeed(object sender, int idx_recen_data, ushort address)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("low"));
			items.Add(1, Res2Str("mid"));
			items.Add(2, Res2Str("high"));

			// The current value shown in the list is read from recent_data at the given index.
			// Each button passes index 50 + n and address 0x00FA + n for BFU n; for BFU4 that is
			// 54 and 0x00FE.
			SetupControllerListValue(sender, controller.recent_data[idx_recen_data], address, true, items);
		}

		private void btnSetupBFU1Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 51, 0x00FB);
		}

		private void btnSetupBFU2Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 52, 0x00FC);
		}

		private void btnSetupBFU3Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 53, 0x00FD);
		}

		private void btnSetupBFU4Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 54, 0x00FE);
		}

		private void btnSetupBFU5Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 55, 0x00FF);
		}

		private void btnSetupBFU6Speed_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			BFUSpeed(sender, 56, 0x0100);
		}

		private void btnSetupBFUQty_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Register 0x00F9 holds how many BFU groups are set up, from 1 to 6, with no unit
			// text.
			SetupControllerValue(sender, "", 0x00F9, 1, Range2Str("1~6", ""), 1, 6);
		}

		private void SetAllBFUSpeed(byte speed, string comment)
		{
			DateTime now = DateTime.Now;
			// Frame layout: byte 0 is the controller ID, byte 1 is 0x10, bytes 2–3 are the start
			// address, 4–5 the register count, 6 the data byte count, 7–18 six 16-bit values, and
			// 19–20 the CRC. That makes 21 bytes.
			byte[] tx = new byte[21];
			tx[0] = controller.ID;
			tx[1] = 0x10;
			ushort shrAddress = 0xFB; // 251
			byte[] b = BitConverter.GetBytes(shrAddress);
			// On a little-endian machine, GetBytes puts the low byte first, so taking b[1] before
			// b[0] writes the high byte first.
			tx[2] = b[1];
			tx[3] = b[0];

			// Six registers starting at 0xFB cover 0x00FB–0x0100, the same per-group speed
			// registers that ControlSpeed writes one at a time.
			shrAddress = 6; // 0x0006
			b = BitConverter.GetBytes(shrAddress);
			tx[4] = b[1];
			tx[5] = b[0];

			// Six registers × 2 bytes each = 12 data bytes.
			tx[6] = 12; // length

			int idx = 7;
			for (int i = 0; i < 6; i++)
			{
				// Each register gets a high byte of 0 and the speed (0–2) as its low byte, so all
				// six groups get the same speed.
				tx[idx] = 0x00;
				tx[idx + 1] = speed;
				idx += 2;
			}

			// The loop leaves idx at 7 + 6 × 2 = 19. The CRC covers bytes 0–18 and is stored in
			// the last two bytes, 19 and 20, high byte first.
			shrAddress = Util.CRC.GetCRC16(tx, tx.Length - 2);
			b = BitConverter.GetBytes(shrAddress);
			tx[idx] = b[1];
			tx[idx + 1] = b[0];

			// The raw frame is sent with 0x00FB as the address and the localized comment passed
			// for the log.
			SetCommandForController(tx, tx.Length, 0x00FB, comment);
		}

		private void btnHigh_Click(object sender, RoutedEventArgs e)
		{
			// Skips the write when all groups already run at this speed. The mid and low buttons
			// below follow the same rule.
			if (model.SpeedAllBFU == FAN_STATE.HIGH) return;
			SetAllBFUSpeed(0x02, Res2Str("high_all_bfu"));
		}

		private void btnMid_Click(object sender, RoutedEventArgs e)
		{
			if (model.SpeedAllBFU == FAN_STATE.MEDIUM) return;
			SetAllBFUSpeed(0x01, Res2Str("mid_all_bfu"));
		}

		private void btnLow_Click(object sender, RoutedEventArgs e)
		{
			if (model.SpeedAllBFU == FAN_STATE.LOW) return;
			SetAllBFUSpeed(0x00, Res2Str("low_all_bfu"));
		}

		private void btnRunAllBFU_Click(object sender, RoutedEventArgs e)
		{
			// Nothing is sent if everything is already running.
			if (model.RunAllBFU == RUN_STATE.RUN) return;

			// 63 is 0x3F, which sets bits 0–5 at once: the same bits ControlRun masks for groups
			// 1–6, in the same register it would use.
			if (model.Setting_Schedule_Use)
				XProtocolManager.Instance().DirectlyChangeValue(controller, 0x012F, 63, Res2Str("run_all_bfu"));
			else
				XProtocolManager.Instance().DirectlyChangeValue(controller, 0x00FA, 63, Res2Str("run_all_bfu"));
		}

		private void btnStopAllBFU_Click(object sender, RoutedEventArgs e)
		{
			// Writing 0 clears all six run bits, in the register chosen by the same schedule rule
			// as ControlRun.
			if (model.RunAllBFU == RUN_STATE.STOP) return;

			if (model.Setting_Schedule_Use)
				XProtocolManager.Instance().DirectlyChangeValue(controller, 0x012F, 0, Res2Str("stop_all_bfu"));
			else
				XProtocolManager.Instance().DirectlyChangeValue(controller, 0x00FA, 0, Res2Str("stop_all_bfu"));
		}
		#endregion
	}
}
