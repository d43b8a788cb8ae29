/*
 * Code-behind for a WPF detail view that shows and edits the settings of one HVAC controller. Init
 * takes the view model from the XAML resources and binds one command per button, grouped by index,
 * each to a handler here. Each handler reads the controller's current value from
 * controller.recent_data and passes it, with the register address, a scale, a unit and the allowed
 * range, to a setup helper from BaseDetailView. A one-second DispatcherTimer makes two stop labels
 * blink while the matching model flags are set. Incoming data reaches the model only through
 * UpdateUI.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 : BaseDetailView
	{
		/// <summary>
		/// View model found under the "model" key in this view's resources. It is null until Init
		/// runs, and UpdateUI, InitializeUI, the timer tick and SetSchedule all read it.
		/// </summary>
		private Models.DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100Model model;
		/// <summary>
		/// Blink timer created in Init. It runs while the view is loaded and is stopped on
		/// Unloaded.
		/// </summary>
		System.Windows.Threading.DispatcherTimer flickerTimer = null;

		/// <summary>
		/// Builds only the XAML visuals. It sets neither controller nor model, so the handlers and
		/// UpdateUI need the controller overload below.
		/// </summary>
		public DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Sets the controller before Init, because Init reads controller.Name and later handlers
		/// read controller.recent_data.
		/// </summary>
		public DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100(Common.Controller ctrl)
            : this()
        {
            controller = ctrl;
            // Called once per instance. Calling it again would add a second Tick handler to a new
            // timer and rebind every command.
            Init();
        }

		private void Init()
		{
			// The "as" cast yields null if the resource is missing or of another type. The next
			// statements would then fail on model.
			model = this.Resources["model"] as XProtocol.DetailView.Models.DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100Model;

			// A null controller only skips the name. The command handlers below still dereference
			// controller when invoked.
			if (controller != null)
				model.ControllerName = controller.Name;


			#region Flicker Timer

			// The Tick interval is one second. Since each tick flips the labels, a label is shown
			// for one second and hidden for the next.
			flickerTimer = new System.Windows.Threading.DispatcherTimer();
			flickerTimer.Tick += new EventHandler(flickerTimer_Tick);
			flickerTimer.Interval = new TimeSpan(0, 0, 1);
			flickerTimer.Start();
			// Loaded restarts the timer when the view is shown again after Unloaded stopped it.
			Loaded += (s, e) => flickerTimer.Start();
			// Stopping on Unloaded keeps the tick from touching the labels while the view is off
			// screen.
			Unloaded += (s, e) => flickerTimer.Stop();

			#endregion

			#region 기본 제어

			// Each SetCommand_* index below must match the Command_* index the matching button binds
			// in the XAML. Reordering one side without the other sends an edit to the wrong
			// register.
			model.SetCommand_Run(
				new Action<object>(Run),
				new Predicate<object>(CanExecutedCommand));

			// Run and ReservationRun are single commands with no index. Both act on register 248.
			model.SetCommand_ReservationRun(
				new Action<object>(ReservationRun),
				new Predicate<object>(CanExecutedCommand));

			// Setting indices 0 to 5 cover temperature, humidity and the four deviation values, at
			// registers 263 to 268 in the same order.
			model.SetCommand_Setting(0,
				new Action<object>(Setting_Temp),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Setting(1,
				new Action<object>(Setting_Humi),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Setting(2,
				new Action<object>(Setting_CoolingDev),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Setting(3,
				new Action<object>(Setting_HeatingDev),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Setting(4,
				new Action<object>(Setting_HumiDev),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Setting(5,
				new Action<object>(Setting_DehumiDev),
				new Predicate<object>(CanExecutedCommand));

			// Damper indices 0 to 6 do not follow register order. RA (index 2) is 350 and EA
			// (index 1) is 351, and the fan entries use 378, 389 and 388.
			model.SetCommand_DamperSetting(0,
				new Action<object>(DamperSetting_OA),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_DamperSetting(1,
				new Action<object>(DamperSetting_EA),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_DamperSetting(2,
				new Action<object>(DamperSetting_RA),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_DamperSetting(3,
				new Action<object>(DamperSetting_SA),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_DamperSetting(4,
				new Action<object>(DamperSetting_SF),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_DamperSetting(5,
				new Action<object>(DamperSetting_RF),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_DamperSetting(6,
				new Action<object>(DamperSetting_MF),
				new Predicate<object>(CanExecutedCommand));

			#endregion

			#region 기능 설정

			// Parameter indices 0 to 10. Index 8 is a list choice, and indices 9 and 10 write
			// without reading back a current value.
			model.SetCommand_Parameter(0,
				new Action<object>(Param_OutageRecovery),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Parameter(1,
				new Action<object>(Param_StopDelay),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(2,
				new Action<object>(Param_CoolingDelay),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_Parameter(3,
				new Action<object>(Param_HeatingDelay),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(4,
				new Action<object>(Param_HumiDelay),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(5,
				new Action<object>(Param_PumpDown),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(6,
				new Action<object>(Param_DehumiStopTemp),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(7,
				new Action<object>(Param_DamperDelay),
				new Predicate<object>(CanExecutedCommand));


			model.SetCommand_Parameter(8,
				new Action<object>(Param_RFUse),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(9,
				new Action<object>(Param_ReservedRunHour),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Parameter(10,
				new Action<object>(Param_ReservedRunMinute),
				new Predicate<object>(CanExecutedCommand));

			#endregion
			#region 출력 형태 선택

			// Output-style indices 0 to 12. Every handler in this group opens a fixed choice list
			// rather than a numeric entry.
			model.SetCommand_OS(0,
				new Action<object>(OS_Comp1),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_OS(1,
				new Action<object>(OS_Comp2),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_OS(2,
				new Action<object>(OS_Comp3),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(3,
				new Action<object>(OS_CoolingStep),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(4,
				new Action<object>(OS_HeatingStep),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_OS(5,
				new Action<object>(OS_HumiStep),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_OS(6,
				new Action<object>(OS_CoolingRotation),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(7,
				new Action<object>(OS_HeatingRotation),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(8,
				new Action<object>(OS_HumiRotation),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(9,
				new Action<object>(OS_DehumiType),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(10,
				new Action<object>(OS_HumiOnCooling),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(11,
				new Action<object>(OS_DO14),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_OS(12,
				new Action<object>(OS_ControlSensor),
				new Predicate<object>(CanExecutedCommand));


			#endregion

			#region 경보 설정

			// Alarm indices 0 to 14 are listed here as 0 to 13. Indices 0 to 9 are delays in
			// seconds, and 10 to 13 are temperature and humidity limits with their own "unused"
			// values.
			model.SetCommand_AlarmSetting(0,
				new Action<object>(AlarmSetting_SF),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_AlarmSetting(1,
				new Action<object>(AlarmSetting_RF),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(2,
				new Action<object>(AlarmSetting_Comp1),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(3,
				new Action<object>(AlarmSetting_Comp2),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_AlarmSetting(4,
				new Action<object>(AlarmSetting_Comp3),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(5,
				new Action<object>(AlarmSetting_Heating),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(6,
				new Action<object>(AlarmSetting_Humi),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_AlarmSetting(7,
				new Action<object>(AlarmSetting_DP),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_AlarmSetting(8,
				new Action<object>(AlarmSetting_WL),
				new Predicate<object>(CanExecutedCommand));

            model.SetCommand_AlarmSetting(9,
				new Action<object>(AlarmSetting_Halon),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(10,
				new Action<object>(AlarmSetting_LowTemp),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(11,
				new Action<object>(AlarmSetting_HighTemp),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(12,
				new Action<object>(AlarmSetting_LowHumi),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AlarmSetting(13,
				new Action<object>(AlarmSetting_HighHumi),
				new Predicate<object>(CanExecutedCommand));

			#endregion

			#region 데이터로깅범위

			// Logging-range indices alternate upper and lower, while the registers run
			// lower-then-upper: temperature upper is 338 and lower is 337.
			model.SetCommand_Record(0,
				new Action<object>(Record_ControlTempUpper),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Record(1,
				new Action<object>(Record_ControlTempLower),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Record(2,
				new Action<object>(Record_ControlHumiUpper),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_Record(3,
				new Action<object>(Record_ControlHumiLower),
				new Predicate<object>(CanExecutedCommand));

            #endregion

            #region 센서 사용

            // Index 0 is the RA sensor at register 357 and index 1 the SA sensor at 358.
            model.SetCommand_SensorUse(0,
				new Action<object>(SensorUse_RA),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_SensorUse(1,
				new Action<object>(SensorUse_SA),
				new Predicate<object>(CanExecutedCommand));

			#endregion

			#region 센서 보정

			// Calibration offsets: RA temperature and humidity at 316 and 317, SA temperature and
			// humidity at 360 and 361.
			model.SetCommand_SensorCal(0,
				new Action<object>(SensorCal_RATemp),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_SensorCal(1,
				new Action<object>(SensorCal_RAHumi),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_SensorCal(2,
				new Action<object>(SensorCal_SATemp),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_SensorCal(3,
				new Action<object>(SensorCal_SAHumi),
				new Predicate<object>(CanExecutedCommand));

			#endregion

			#region AO 설정 / AO 보정

			// AnalogSetting indices 0 to 7 choose what each of the eight analog outputs follows.
			// Indices 8 to 15 are their calibrations, so the calibration index is the output index
			// plus 8.
			model.SetCommand_AnalogSetting(0,
				new Action<object>(AnalogSetting_AO1),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(1,
				new Action<object>(AnalogSetting_AO2),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(2,
				new Action<object>(AnalogSetting_AO3),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(3,
				new Action<object>(AnalogSetting_AO4),
				new Predicate<object>(CanExecutedCommand));


			model.SetCommand_AnalogSetting(4,
				new Action<object>(AnalogSetting_AO5),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(5,
				new Action<object>(AnalogSetting_AO6),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(6,
				new Action<object>(AnalogSetting_AO7),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(7,
				new Action<object>(AnalogSetting_AO8),
				new Predicate<object>(CanExecutedCommand));


			// The calibration entries start at index 8. AO1Cal is index 8 and AO8Cal is index 15.
			model.SetCommand_AnalogSetting(8,
				new Action<object>(AnalogSetting_AO1Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(9,
				new Action<object>(AnalogSetting_AO2Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(10,
				new Action<object>(AnalogSetting_AO3Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(11,
				new Action<object>(AnalogSetting_AO4Cal),
				new Predicate<object>(CanExecutedCommand));


			model.SetCommand_AnalogSetting(12,
				new Action<object>(AnalogSetting_AO5Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(13,
				new Action<object>(AnalogSetting_AO6Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(14,
				new Action<object>(AnalogSetting_AO7Cal),
				new Predicate<object>(CanExecutedCommand));

			model.SetCommand_AnalogSetting(15,
				new Action<object>(AnalogSetting_AO8Cal),
				new Predicate<object>(CanExecutedCommand));

			#endregion

			#region Schedule

			// Schedule has one command. Its dialog edits the master switch and a start, end and
			// enable value for each of the seven days.
			model.SetCommand_Schedule(
				new Action<object>(SetSchedule),
				new Predicate<object>(CanExecutedCommand));

			#endregion

		}


		#region FlickerTimer

		/// <summary>
		/// Runs on the UI thread every second. Each flag is handled on its own, so both labels can
		/// blink at once.
		/// </summary>
		void flickerTimer_Tick(object sender, EventArgs e)
		{
			if (model.System_Halon)
			{
				// Flipping between Visible and Hidden makes the label blink. Hidden keeps its
				// layout space, so nearby elements do not shift.
				if (txtHaronStop.Visibility == Visibility.Visible)
					txtHaronStop.Visibility = Visibility.Hidden;
				else
					txtHaronStop.Visibility = Visibility.Visible;
			}
			else
			{
				// Forcing Hidden when the flag clears keeps the label from staying on at whatever
				// phase the last tick left it.
				txtHaronStop.Visibility = Visibility.Hidden;
			}

			// Same blink logic as above, driven by the remote flag and applied to the remote
			// label.
			if (model.System_Remote)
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
		}
		#endregion

		/// <summary>
		/// Forwards raw bytes from the controller to the model, which decodes them into the bound
		/// properties. It needs model set by Init.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			model.Update(data);
		}
		/// <summary>
		/// Resets the model's displayed state through model.Init. Like UpdateUI, it depends on the
		/// controller constructor having run.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		#region 기본 제어

		/// <summary>
		/// Writes register 248 with the current value of recent_data[48]. Here, as in every pairing
		/// in this view, the recent_data index is the register address minus 200. The cast to
		/// ushort turns negative readings into large unsigned values.
		/// </summary>
		private void Run(object obj)
		{
			SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
		}

		/// <summary>
		/// Reservation start only makes sense while the unit runs, so a stopped controller gets a
		/// message and no write.
		/// </summary>
		private void ReservationRun(object obj)
		{
			if (!controller.IsRunning)
			{
				System.Windows.MessageBox.Show(Res2Str("this_can_be_set_on_running"));
				return;
			}

			// Sets the 0x200 mask, which is bit 9, in register 248, the same register Run writes.
			SettingBitOn(Res2Str("reservation_run"), 248, 0x200, Res2Str("reservation_run"));
		}

		/// <summary>
		/// All numeric handlers follow this pattern: the command parameter is cast to Button, and
		/// "as" yields null if the parameter is something else.
		/// </summary>
		private void Setting_Temp(object obj)
		{
			Button btn = obj as Button;

			// Temperature set point at register 263 with scale 10. The range -20.0 to 80.0
			// corresponds to raw values -200 to 800 at that scale.
			SetupControllerValue(btn, "℃", 263, 10, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);

		}

		private void Setting_Humi(object obj)
		{
			Button btn = obj as Button;
			// Humidity set point at register 264. 0.0 to 100.0 % at scale 10 spans raw 0 to 1000.
			SetupControllerValue(btn, "%", 264, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

		private void Setting_CoolingDev(object obj)
		{
			Button btn = obj as Button;
			// The four deviation settings share the range 0.1 to 9.9 at scale 10, raw 1 to 99.
			// Cooling and heating use ℃ and humidity and dehumidify use %.
			SetupControllerValue(btn, "℃", 265, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Setting_HeatingDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 266, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Setting_HumiDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 267, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

		private void Setting_DehumiDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 268, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}


		private void DamperSetting_OA(object obj)
		{
			Button btn = obj as Button;
			// Damper openings use scale 1, so raw values are whole percent from 0 to 100.
			SetupControllerValue(btn, "%", 349, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_EA(object obj)
		{
			Button btn = obj as Button;
			// EA writes 351 while RA below writes 350. The register order differs from the method
			// order, so check the address before copying a block.
			SetupControllerValue(btn, "%", 351, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_RA(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 350, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_SA(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 352, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_SF(object obj)
		{
			Button btn = obj as Button;
			// The fan outputs are at 378 (SF), 389 (RF) and 388 (MF), apart from the four damper
			// registers 349 to 352.
			SetupControllerValue(btn, "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_RF(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 389, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void DamperSetting_MF(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 388, 1, Range2Str("0~100", "%"), 0, 100);
		}

		#endregion

		#region 기능 설정


		/// <summary>
		/// Each SingleMatchedValue call adds a special raw value that the dialog shows as "unused",
		/// outside the normal range.
		/// </summary>
		private void Param_OutageRecovery(object obj)
		{
			Button btn = obj as Button;
			// Delay of 1 to 250 seconds at register 252. The special value 0 lies just below the
			// minimum of 1. The last argument tells the helper whether recent_data[52] already
			// holds that special value.
			SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
		}

		private void Param_StopDelay(object obj)
		{
			Button btn = obj as Button;
            // Same layout as above for register 253, with its current value read from
            // recent_data[53].
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, 
				true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

		private void Param_CoolingDelay(object obj)
		{
			Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

		private void Param_HeatingDelay(object obj)
		{
			Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void Param_HumiDelay(object obj)
		{
			Button btn = obj as Button;
            // Registers 252 to 257 hold the six delays in this group, in the order the methods
            // appear.
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

		private void Param_PumpDown(object obj)
		{
			Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

		private void Param_DehumiStopTemp(object obj)
		{
			Button btn = obj as Button;
            // Uses scale 10 and a range of 0.1 to 30.0 ℃, so raw 1 to 300. The special value 0
            // again sits one raw step below the minimum.
            SetupControllerValue_SingleMatchedValue(
				btn, "℃", 262, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
                true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

		private void Param_DamperDelay(object obj)
		{
			Button btn = obj as Button;
            // Register 379 pairs with recent_data[179], the address minus 200 as elsewhere.
            SetupControllerValue_SingleMatchedValue(
				btn, Res2Str("sec"), 379, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }

		private void Param_RFUse(object obj)
		{
			Button btn = obj as Button;

			// The list maps raw values to labels, so the dialog can show the current choice and
			// write the picked key back.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			// The true argument is passed to every list setup in this view.
			SetupControllerListValue(btn, controller.recent_data[192], 392, true, list);
		}

		private void Param_ReservedRunHour(object obj)
		{
			Button btn = obj as Button;

			// Hour count 0 to 999 at register 367. This helper takes no current reading from
			// recent_data, unlike the handlers above.
			ParameterSetupControllerValue(btn, Res2Str("hours"), 367, 1,
				Range2Str("0~999", Res2Str("hours")), 0, 999);
		}

		private void Param_ReservedRunMinute(object obj)
		{
			Button btn = obj as Button;

			// Minute 0 to 59 at register 368, next to the hour register.
			ParameterSetupControllerValue(btn, Res2Str("minute2"), 368, 1,
				Range2Str("0~59", Res2Str("minute2")), 0, 59);
		}

		#endregion

		#region 출력 형태 선택

		private void OS_Comp1(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			// Compressor 1 is at 269, while compressors 2 and 3 below are at 390 and 391.
			SetupControllerListValue(btn, controller.recent_data[69], 269, true, list);
		}

		private void OS_Comp2(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			SetupControllerListValue(btn, controller.recent_data[190], 390, true, list);
		}

		private void OS_Comp3(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			SetupControllerListValue(btn, controller.recent_data[191], 391, true, list);
		}

		private void OS_CoolingStep(object obj)
		{
			Button btn = obj as Button;

			// Cooling output has three modes keyed 0 to 2 and, unlike heating and humidity, no
			// "unused" entry.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("step"));
			list.Add(1, Res2Str("direct_prop"));
			list.Add(2, Res2Str("inverse_prop"));
			

			SetupControllerListValue(btn, controller.recent_data[193], 393, true, list);
		}

		private void OS_HeatingStep(object obj)
		{
			Button btn = obj as Button;

			// Heating and humidity share a five-entry list, keys 0 to 4, with 0 for "unused".
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("step1_3"));
			list.Add(2, Res2Str("step2_3"));
			list.Add(3, Res2Str("direct_prop"));
			list.Add(4, Res2Str("inverse_prop"));

			SetupControllerListValue(btn, controller.recent_data[71], 271, true, list);
		}

		private void OS_HumiStep(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("step1_3"));
			list.Add(2, Res2Str("step2_3"));
			list.Add(3, Res2Str("direct_prop"));
			list.Add(4, Res2Str("inverse_prop"));

			SetupControllerListValue(btn, controller.recent_data[72], 272, true, list);
		}

		private void OS_CoolingRotation(object obj)
		{
			Button btn = obj as Button;

			// Each rotation register 343 to 345 takes key 0 or 1.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("seq_shift"));
			list.Add(1, Res2Str("integral_shift"));
			

			SetupControllerListValue(btn, controller.recent_data[143], 343, true, list);
		}

		private void OS_HeatingRotation(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("seq_shift"));
			list.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(btn, controller.recent_data[144], 344, true, list);
		}

		private void OS_HumiRotation(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("seq_shift"));
			list.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(btn, controller.recent_data[145], 345, true, list);
		}

		private void OS_DehumiType(object obj)
		{
			Button btn = obj as Button;

			// Three choices keyed 0 to 2 for register 270.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("cooling_defrost"));
			list.Add(2, Res2Str("heating_defrost"));

			SetupControllerListValue(btn, controller.recent_data[70], 270, true, list);
		}

		private void OS_HumiOnCooling(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			SetupControllerListValue(btn, controller.recent_data[73], 273, true, list);
		}

        /// <summary>
        /// Selects what the output named DO14 serves, with three keys 0 to 2 at register 341.
        /// </summary>
        private void OS_DO14(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("wl"));
			list.Add(1, Res2Str("dehumi"));
			list.Add(2, Res2Str("damper"));

			SetupControllerListValue(btn, controller.recent_data[141], 341, true, list);
		}

		private void OS_ControlSensor(object obj)
		{
			Button btn = obj as Button;

			// Chooses the sensor used for control, key 0 or 1 at register 377.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("ra_sensor"));
			list.Add(1, Res2Str("sa_sensor"));

			SetupControllerListValue(btn, controller.recent_data[177], 377, true, list);
		}

		#endregion

		#region 경보 설정

		private void AlarmSetting_SF(object obj)
		{
			Button btn = obj as Button;

            // Alarm delays reuse the 1 to 250 second range with 0 as the "unused" value. SF writes
            // 298 and checks recent_data[98].
            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[98] == 0);
        }

		private void AlarmSetting_RF(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[99] == 0);
        }

		private void AlarmSetting_Comp1(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[100] == 0);
        }

		private void AlarmSetting_Comp2(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[101] == 0);
        }

		private void AlarmSetting_Comp3(object obj)
		{
			Button btn = obj as Button;

            // Comp3 writes 309, not 302, because 302 to 305 belong to the next four alarms. The
            // read index follows as 109.
            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[109] == 0);
        }

		private void AlarmSetting_Heating(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[102] == 0);
        }

		private void AlarmSetting_Humi(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[103] == 0);
        }

		private void AlarmSetting_DP(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[104] == 0);
        }

		private void AlarmSetting_WL(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[105] == 0);
        }

		private void AlarmSetting_Halon(object obj)
		{
			Button btn = obj as Button;

            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[108] == 0);
        }

		private void AlarmSetting_LowTemp(object obj)
		{
			Button btn = obj as Button;
            // Temperature limits use scale 10. The special value -201 is one raw step below -200
            // (-20.0 ℃), so "unused" cannot clash with a real limit. The check compares the raw
            // reading to -201.
            SetupControllerValue_SingleMatchedValue(btn, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80,
                true, -201, Res2Str("unused"), controller.recent_data[59] == -201);
        }

		private void AlarmSetting_HighTemp(object obj)
		{
			Button btn = obj as Button;
            // High limit is register 258 and low limit 259, so the high limit has the lower
            // address.
            SetupControllerValue_SingleMatchedValue(btn, "℃", 258, 10, Range2Str("-20.0~80.0", "℃"), -20, 80,
                true, -201, Res2Str("unused"), controller.recent_data[58] == -201);
        }

		private void AlarmSetting_LowHumi(object obj)
		{
			Button btn = obj as Button;
			// Humidity limits use -1 as "unused", one raw step below 0 (0.0 %) at scale 10.
			SetupControllerValue_SingleMatchedValue(btn, "%", 261, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[61] == -1);
        }

		private void AlarmSetting_HighHumi(object obj)
		{
			Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(btn, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[60] == -1);
        }

		#endregion

		#region 데이터로깅범위

		private void Record_ControlTempUpper(object obj)
		{
			Button btn = obj as Button;

			// Logging upper bound in ℃ at scale 10, from -50.0 to 100.0, raw -500 to 1000. It
			// writes without a current reading.
			ParameterSetupControllerValue(btn, "℃", 338, 10,
				Range2Str("-50.0~100.0", "℃"), -50, 100);
		}

		private void Record_ControlTempLower(object obj)
		{
			Button btn = obj as Button;

			ParameterSetupControllerValue(btn, "℃", 337, 10, 
				Range2Str("-50.0~100.0", "℃"), -50, 100);
		}

		private void Record_ControlHumiUpper(object obj)
		{
			Button btn = obj as Button;

			// Humidity logging bounds, 0.0 to 100.0 % at scale 10, with the upper bound at 340 and
			// the lower at 339.
			ParameterSetupControllerValue(btn, "%", 340, 10,
				Range2Str("0.0~100.0", "%"), 0, 100);
		}

		private void Record_ControlHumiLower(object obj)
		{
			Button btn = obj as Button;

			ParameterSetupControllerValue(btn, "%", 339, 10,
				Range2Str("0.0~100.0", "%"), 0, 100);
		}

		#endregion

		#region 센서 사용

		private void SensorUse_RA(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			// Enable switch for the RA sensor, key 0 or 1.
			SetupControllerListValue(btn, controller.recent_data[157], 357, true, list);
		}

		private void SensorUse_SA(object obj)
		{
			Button btn = obj as Button;

			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));

			SetupControllerListValue(btn, controller.recent_data[158], 358, true, list);
		}

		#endregion

		#region 센서 보정

		private void SensorCal_RATemp(object obj)
		{
			Button btn = obj as Button;
			// Calibration offset of -20.0 to 20.0 at scale 10, raw -200 to 200, at register 316.
			ParameterSetupControllerValue(btn, "℃", 316, 10,
				Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void SensorCal_RAHumi(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 317, 10,
				Range2Str("-20.0~20.0", "%"), -20, 20);
		}

		private void SensorCal_SATemp(object obj)
		{
			Button btn = obj as Button;
			// SA calibration registers 360 and 361 do not follow the RA ones at 316 and 317.
			ParameterSetupControllerValue(btn, "℃", 360, 10,
				Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void SensorCal_SAHumi(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 361, 10,
				Range2Str("-20.0~20.0", "%"), -20, 20);
		}

		#endregion

		#region AO 설정 / AO 보정

		private void AnalogSetting_AO1(object obj)
		{
			Button btn = obj as Button;
			// Outputs 1 to 4 map to registers 329 to 332, read from recent_data 129 to 132.
			AnalogSetting(btn, 329, 129);
		}

		private void AnalogSetting_AO2(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 330, 130);
		}

		private void AnalogSetting_AO3(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 331, 131);
		}

		private void AnalogSetting_AO4(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 332, 132);
		}

		private void AnalogSetting_AO5(object obj)
		{
			Button btn = obj as Button;
			// Outputs 5 to 8 map to registers 380 to 383 and read recent_data 180 to 183.
			AnalogSetting(btn, 380, 180);
		}

		private void AnalogSetting_AO6(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 381, 181);
		}

		private void AnalogSetting_AO7(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 382, 182);
		}

		private void AnalogSetting_AO8(object obj)
		{
			Button btn = obj as Button;
			AnalogSetting(btn, 383, 183);
		}


		private void AnalogSetting_AO1Cal(object obj)
		{
			Button btn = obj as Button;
			// Output calibrations use scale 1, whole percent from -20 to 20. AO1 to AO4 are at 333
			// to 336 and AO5 to AO8 at 384 to 387.
			ParameterSetupControllerValue(btn, "%", 333, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO2Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 334, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO3Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 335, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO4Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 336, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO5Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 384, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO6Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 385, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO7Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 386, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		private void AnalogSetting_AO8Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 387, 1,
				Range2Str("-20~20", "%"), -20, 20);
		}

		/// <summary>
		/// AO 설정 부분에서 사용하는 공통 함수
		/// </summary>
		private void AnalogSetting(Button btn, ushort address, int idx_recent_value)
		{
			// Builds one shared twelve-entry list, keys 0 to 11, so all eight output selectors
			// offer the same choices.
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("cooling_prop"));
			list.Add(1, Res2Str("heating_prop"));
			list.Add(2, Res2Str("humi_prop"));
			list.Add(3, Res2Str("temper_prop"));
			list.Add(4, Res2Str("humidity_prop"));
			list.Add(5, Res2Str("oa_damper"));
			list.Add(6, Res2Str("ea_damper"));
			list.Add(7, Res2Str("ra_damper"));
			list.Add(8, Res2Str("sa_damper"));
			list.Add(9, Res2Str("mix_damper"));
			list.Add(10, Res2Str("sa_fan"));
			list.Add(11, Res2Str("ra_fan"));
			
			// The caller passes both the register and its recent_data index, for example 329 and
			// 129 for AO1.
			SetupControllerListValue(btn, controller.recent_data[idx_recent_value], address, true, list);
		}
		#endregion

		#region Schedule
		/// <summary>
		/// Opens the weekly schedule dialog filled from the model. After confirmation it writes
		/// only the fields that changed, one register per field. Nothing is written while the unit
		/// runs.
		/// </summary>
		private void SetSchedule(object obj)
		{
			SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();

			// Stays false until the first register is written in this save. It decides which write
			// carries the memo.
			bool first = false;

			// Snapshot of the values shown to the user. Slot 0 of old_UseSchedule is the master
			// switch and slots 1 to 7 are Sunday to Saturday. The time arrays use 0 to 6 for
			// Sunday to Saturday.
			bool[] old_UseSchedule = new bool[8];
			int[] old_startTime = new int[7];
			int[] old_endTime = new int[7];

			// Each chained assignment fills the dialog and the snapshot from one model read, so
			// the later comparison uses exactly what was shown.
			wnd.chkUseSchedule.IsChecked = old_UseSchedule[0] = model.UseSchedule;

			wnd.chkSundayUse.IsChecked = old_UseSchedule[1] = model.UseSchedule_Sunday;
			wnd.cmbSundayStartTime.SelectedIndex = old_startTime[0] = model.StartTime_Sunday;
			wnd.cmbSundayEndTime.SelectedIndex = old_endTime[0] = model.StopTime_Sunday;

			wnd.chkMondayUse.IsChecked = old_UseSchedule[2] = model.UseSchedule_Monday;
			wnd.cmbMondayStartTime.SelectedIndex = old_startTime[1] = model.StartTime_Monday;
			wnd.cmbMondayEndTime.SelectedIndex = old_endTime[1] = model.StopTime_Monday;

			wnd.chkTuesdayUse.IsChecked = old_UseSchedule[3] = model.UseSchedule_Tuesday;
			wnd.cmbTuesdayStartTime.SelectedIndex = old_startTime[2] = model.StartTime_Tuesday;
			wnd.cmbTuesdayEndTime.SelectedIndex = old_endTime[2] = model.StopTime_Tuesday;

			wnd.chkWednsdayUse.IsChecked = old_UseSchedule[4] = model.UseSchedule_Wednesday;
			wnd.cmbWednsdayStartTime.SelectedIndex = old_startTime[3] = model.StartTime_Wednesday;
			wnd.cmbWednsdayEndTime.SelectedIndex = old_endTime[3] = model.StopTime_Wednesday;

			wnd.chkThursdayUse.IsChecked = old_UseSchedule[5] = model.UseSchedule_Thursday;
			wnd.cmbThursdayStartTime.SelectedIndex = old_startTime[4] = model.StartTime_Thursday;
			wnd.cmbThursdayEndTime.SelectedIndex = old_endTime[4] = model.StopTime_Thursday;

			wnd.chkFridayUse.IsChecked = old_UseSchedule[6] = model.UseSchedule_Friday;
			wnd.cmbFridayStartTime.SelectedIndex = old_startTime[5] = model.StartTime_Friday;
			wnd.cmbFridayEndTime.SelectedIndex = old_endTime[5] = model.StopTime_Friday;

			wnd.chkSaturdayUse.IsChecked = old_UseSchedule[7] = model.UseSchedule_Saturday;
			wnd.cmbSaturdayStartTime.SelectedIndex = old_startTime[6] = model.StartTime_Saturday;
			wnd.cmbSaturdayEndTime.SelectedIndex = old_endTime[6] = model.StopTime_Saturday;

			// ShowDialog blocks until the window closes, and only a true result leads to any
			// write.
			if (wnd.ShowDialog().Value)
			{
				// model.System_Run is checked after the dialog closes, so edits made while running
				// are dropped with a message.
				if (model.System_Run)
				{
					System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
				}
				else
				{
					//start
					ushort new_val = 0;

					ushort address;
					// The memo is passed only with the first write of a save. A save that changes
					// several fields therefore attaches it once.
					string memo = Res2Str("changed_schedule");

					// active
					address = 366;
					// The master switch at register 366 is compared first, so when it changed it
					// is the write that carries the memo.
					if (old_UseSchedule[0] != wnd.chkUseSchedule.IsChecked.Value)
					{
						SetValueForController(address, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0, memo);
						first = true;
					}

					// Start
					//sunS
					address = 275;
					// Start times go to registers 275 to 281, Sunday to Saturday. The combo's
					// selected index is written as the raw value.
					if (old_startTime[0] != wnd.cmbSundayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbSundayStartTime.SelectedIndex;

						// For example, if only Monday's start changed, this branch is skipped, and
						// Monday's block later writes 276 with the memo because first is still
						// false.
						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//monS
					address = 276;
					if (old_startTime[1] != wnd.cmbMondayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbMondayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//tueS
					address = 277;
					if (old_startTime[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//wedS
					address = 278;
					if (old_startTime[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//thuS
					address = 279;
					if (old_startTime[4] != wnd.cmbThursdayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//friS
					address = 280;
					if (old_startTime[5] != wnd.cmbFridayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbFridayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//satS
					address = 281;
					if (old_startTime[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}


					//End
					//sunE
					address = 282;
					// End times go to registers 282 to 288, Sunday to Saturday, with the same memo
					// handling.
					if (old_endTime[0] != wnd.cmbSundayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbSundayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//monE
					address = 283;
					if (old_endTime[1] != wnd.cmbMondayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbMondayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//tueE
					address = 284;
					if (old_endTime[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//wedE
					address = 285;
					if (old_endTime[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//thuE
					address = 286;
					if (old_endTime[4] != wnd.cmbThursdayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//friE
					address = 287;
					if (old_endTime[5] != wnd.cmbFridayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbFridayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//satE
					address = 288;
					if (old_endTime[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
					{
						new_val = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					// Setting
					//sunSet
					address = 289;
					// Per-day enable flags go to registers 289 to 295, written as 1 or 0.
					if (old_UseSchedule[1] != wnd.chkSundayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//monSet
					address = 290;
					if (old_UseSchedule[2] != wnd.chkMondayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//tueSet
					address = 291;
					if (old_UseSchedule[3] != wnd.chkTuesdayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//wedSet
					address = 292;
					if (old_UseSchedule[4] != wnd.chkWednsdayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//thuSet
					address = 293;
					if (old_UseSchedule[5] != wnd.chkThursdayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//friSet
					address = 294;
					if (old_UseSchedule[6] != wnd.chkFridayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
						first = true;
					}

					//satSet
					address = 295;
					// The last block sets no flag, because no write follows it.
					if (old_UseSchedule[7] != wnd.chkSaturdayUse.IsChecked.Value)
					{
						new_val = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);

						if (first) SetValueForController(address, new_val);
						else SetValueForController(address, new_val, memo);
					}
				}
			}
		}

		#endregion
    }
}
