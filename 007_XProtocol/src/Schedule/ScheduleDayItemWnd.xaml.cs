/*
 * Dialog that edits up to four timed steps of one day's schedule and reports which action the user
 * picked. All step values live in the ScheduleDayItemWndModel taken from the window resources:
 * SetDailyInfo writes it, CheckValidation inspects it and GetDaily reads it back into a new Daily.
 * The three apply buttons close the window only after CheckValidation passes, the three remove
 * buttons only after a Yes confirmation, and the two forced buttons close it at once. Once it is
 * closed, UpdateType or UpdateForcedType tells which button ended it.
 */
namespace XProtocol.Schedule
{
	/// <summary>
	/// 요일별 스케줄 설정 화면
	/// </summary>
	public partial class ScheduleDayItemWnd
	{
		/// <summary>
		/// 스케줄 업데이트 범위
		/// 1. 일단위
		/// 2. 1주일 단위
		/// 3. 1개월 단위
		/// </summary>
		public ScheduleDefines.SCHEDULE_RANGE UpdateType { get; private set; }

		/// <summary>
		/// Set only by the forced start and stop buttons, which skip validation. It stays NONE when
		/// an apply or remove button closed the dialog, so the two kinds of result can be told
		/// apart.
		/// </summary>
		public ScheduleDefines.SCHEDULE_FORCED_ONOFF UpdateForcedType { get; private set; }

		public ScheduleDefines.SCHEDULE_CONTROL_STATE UpdateControlState { get; private set; }

		/// <summary>
		/// 생성자
		/// </summary>
		public ScheduleDayItemWnd()
		{
			// Must run first, because the resources declared in XAML and the named text boxes used
			// by SetFocus are created here, before the model lookup below.
			InitializeComponent();

			// Adds the dictionary returned by XLang on top of the resources InitializeComponent
			// already loaded.
			Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
			// Fetches the model instance stored under the key "model". The as-cast yields null if
			// that entry is missing or of another type, and later calls on model would then throw
			// NullReferenceException.
			model = Resources["model"] as ScheduleDayItemWndModel;

			// NONE on all three means no button has closed the dialog yet. Each button handler
			// sets only the property it is responsible for and leaves the others at NONE.
			UpdateType = ScheduleDefines.SCHEDULE_RANGE.NONE;
			UpdateForcedType = ScheduleDefines.SCHEDULE_FORCED_ONOFF.NONE;
			UpdateControlState = ScheduleDefines.SCHEDULE_CONTROL_STATE.NONE;
		}

		/// <summary>
		/// Shared by SetDailyInfo, CheckValidation and GetDaily. It is assigned once, in the
		/// constructor.
		/// </summary>
		private ScheduleDayItemWndModel model;

		/// <summary>
		/// Daily 데이터 적용
		/// </summary>
		/// <param name="daily"></param>
		public void SetDailyInfo(Daily daily)
		{
			// A null Daily resets all four steps to disabled, 00:00 to 00:00, so values from an
			// earlier call do not linger in the model.
			if (daily == null)
			{
				for (int i = 0; i < 4; i++)
				{
					model.SetUseStep(i, false);
					model.SetStartHour(i, 0);
					model.SetStartMin(i, 0);
					model.SetFinishHour(i, 0);
					model.SetFinishMin(i, 0);
				}
			}
			else
			{
				// Only steps present in daily.Steps are written. A step missing from the
				// collection keeps whatever the model already held.
				foreach (var s in daily.Steps.Values)
				{
					// StepNumber is 1-based while the model arrays are 0-based, so step 3 lands at
					// index 2. A StepNumber outside 1 to 4 throws IndexOutOfRangeException.
					model.SetUseStep(s.StepNumber - 1, s.Enable);
					model.SetStartHour(s.StepNumber - 1, s.Start.Hour);
					model.SetStartMin(s.StepNumber - 1, s.Start.Minute);
					model.SetFinishHour(s.StepNumber - 1, s.Finish.Hour);
					model.SetFinishMin(s.StepNumber - 1, s.Finish.Minute);
				}
			}

			// The Set methods change the arrays without raising notifications, so this single call
			// is what refreshes the bound views after every step is written.
			model.Update();
		}

		/// <summary>
		/// 일간 조건으로 적용
		/// </summary>
		private void btnApply_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// On invalid input CheckValidation has already shown a warning. UpdateType stays
			// unchanged and the window stays open for correction.
			if (this.CheckValidation())
			{
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.DAY;
				// Setting DialogResult on a window opened with ShowDialog closes it and makes
				// ShowDialog return true.
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 주간 조건으로 적용
		/// </summary>
		private void btnWeekApply_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (this.CheckValidation())
			{
				// Same validation as the daily apply; only the range value handed back differs.
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.WEEK;
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 월간 조건으로 적용
		/// </summary>
		private void btnEntireApply_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (this.CheckValidation())
			{
				// FULL is the third range value after DAY and WEEK. All three apply buttons
				// validate identically before closing.
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.FULL;
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 현재 적용된 스케줄 초기화 (Daily)
		/// </summary>
		private void btnRemove_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Removal checks none of the time values and needs only a Yes in this confirmation
			// box. The prompt and caption come from XLang resource keys.
			var r = System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("do_u_remove_the_selected_schedule"), XLanguage.XLang.Instance.Res2Str("confirm"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			// Any answer other than Yes leaves UpdateType as it was and keeps the window open.
			if (r == System.Windows.MessageBoxResult.Yes)
			{
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.REMOVE;
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 현재 적용된 스케줄 초기화 (주간)
		/// </summary>
		private void btnRemoveWeek_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Same confirm-then-close flow as the daily removal, with a different prompt and
			// REMOVE_WEEK as the result.
			var r = System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("u_remove_this_week"), XLanguage.XLang.Instance.Res2Str("confirm"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if (r == System.Windows.MessageBoxResult.Yes)
			{
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.REMOVE_WEEK;
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 현재 적용된 스케줄 초기화 (월간)
		/// </summary>
		private void btnRemoveEntire_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Same confirm-then-close flow, ending with REMOVE_ALL.
			var r = System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("u_remove_this_month_schedule"), XLanguage.XLang.Instance.Res2Str("confirm"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if (r == System.Windows.MessageBoxResult.Yes)
			{
				this.UpdateType = ScheduleDefines.SCHEDULE_RANGE.REMOVE_ALL;
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// 요일별 설정 Daily 정보 리턴
		/// </summary>
		/// <returns></returns>
		public Daily GetDaily()
		{
			// Builds a new Daily from the current model on every call. Each step time uses one
			// fixed calendar day, so only the hour and minute carry meaning.
			Daily day = new Daily(0, 0);
			// The DateTime constructor throws ArgumentOutOfRangeException for an hour outside 0–23
			// or a minute outside 0–59. These are the ranges CheckValidation enforces, so the
			// model should pass it before this runs.
			day.SetStep(1, new System.DateTime(2000, 1, 1, model.Step1StartHour, model.Step1StartMin, 0), new System.DateTime(2000, 1, 1, model.Step1FinishHour, model.Step1FinishMin, 0));
			// Disabled steps are still written with their times; EnableStep carries the on/off
			// flag separately.
			day.EnableStep(1, model.UseStep1);
			day.SetStep(2, new System.DateTime(2000, 1, 1, model.Step2StartHour, model.Step2StartMin, 0), new System.DateTime(2000, 1, 1, model.Step2FinishHour, model.Step2FinishMin, 0));
			day.EnableStep(2, model.UseStep2);
			day.SetStep(3, new System.DateTime(2000, 1, 1, model.Step3StartHour, model.Step3StartMin, 0), new System.DateTime(2000, 1, 1, model.Step3FinishHour, model.Step3FinishMin, 0));
			day.EnableStep(3, model.UseStep3);
			day.SetStep(4, new System.DateTime(2000, 1, 1, model.Step4StartHour, model.Step4StartMin, 0), new System.DateTime(2000, 1, 1, model.Step4FinishHour, model.Step4FinishMin, 0));
			day.EnableStep(4, model.UseStep4);

			return day;
		}

		/// <summary>
		/// 스케줄 설정값을 체크
		/// </summary>
		/// <returns>유효한 설정값일 경우 true</returns>
		private bool CheckValidation()
		{
			// Checks run in a fixed order and the first failure wins, with one warning box. First
			// the hour and minute of all four steps are checked against their ranges, then each
			// step's start against its own finish, then adjacent enabled steps against each other.
			// Each failure moves focus to the related text box before the warning.
			if (model.Step1StartHour < 0 || model.Step1StartHour > 23)
			{
				this.SetFocus(txtStep1StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step1StartMin < 0 || model.Step1StartMin > 59)
			{
				this.SetFocus(txtStep1StartMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step1FinishHour < 0 || model.Step1FinishHour > 23)
			{
				this.SetFocus(txtStep1FinishHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step1FinishMin < 0 || model.Step1FinishMin > 59)
			{
				this.SetFocus(txtStep1FinishMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step2StartHour < 0 || model.Step2StartHour > 23)
			{
				this.SetFocus(txtStep2StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step2StartMin < 0 || model.Step2StartMin > 59)
			{
				this.SetFocus(txtStep2StartMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step2FinishHour < 0 || model.Step2FinishHour > 23)
			{
				this.SetFocus(txtStep2FinishHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step2FinishMin < 0 || model.Step2FinishMin > 59)
			{
				this.SetFocus(txtStep2FinishMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step3StartHour < 0 || model.Step3StartHour > 23)
			{
				this.SetFocus(txtStep3StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step3StartMin < 0 || model.Step3StartMin > 59)
			{
				this.SetFocus(txtStep3StartMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step3FinishHour < 0 || model.Step3FinishHour > 23)
			{
				this.SetFocus(txtStep3FinishHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step3FinishMin < 0 || model.Step3FinishMin > 59)
			{
				this.SetFocus(txtStep3FinishMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step4StartHour < 0 || model.Step4StartHour > 23)
			{
				this.SetFocus(txtStep4StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step4StartMin < 0 || model.Step4StartMin > 59)
			{
				this.SetFocus(txtStep4StartMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step4FinishHour < 0 || model.Step4FinishHour > 23)
			{
				this.SetFocus(txtStep4FinishHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_hour_is_between_0_23"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step4FinishMin < 0 || model.Step4FinishMin > 59)
			{
				this.SetFocus(txtStep4FinishMin);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("allowable_minute_is_between_0_59"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			// Times compare by hour, then by minute. A 10:50 start with a 10:20 finish fails
			// because the hours tie and 50 > 20, while an equal start and finish passes. These
			// four checks ignore UseStep, so disabled steps must be in order too.
			if (model.Step1StartHour > model.Step1FinishHour || (model.Step1StartHour == model.Step1FinishHour && model.Step1StartMin > model.Step1FinishMin))
			{
				this.SetFocus(txtStep1StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("end_time_cannot_be_earlier_than_the_start_time"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step2StartHour > model.Step2FinishHour || (model.Step2StartHour == model.Step2FinishHour && model.Step2StartMin > model.Step2FinishMin))
			{
				this.SetFocus(txtStep2StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("end_time_cannot_be_earlier_than_the_start_time"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step3StartHour > model.Step3FinishHour || (model.Step3StartHour == model.Step3FinishHour && model.Step3StartMin > model.Step3FinishMin))
			{
				this.SetFocus(txtStep3StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("end_time_cannot_be_earlier_than_the_start_time"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.Step4StartHour > model.Step4FinishHour || (model.Step4StartHour == model.Step4FinishHour && model.Step4StartMin > model.Step4FinishMin))
			{
				this.SetFocus(txtStep4StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("end_time_cannot_be_earlier_than_the_start_time"), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			// Only adjacent pairs where both steps are enabled are compared, and touching is
			// allowed. Step 1 ending at 12:00 with step 2 starting at 12:00 passes, but a step 2
			// start of 11:45 fails. With step 2 disabled, steps 1 and 3 are never compared. Focus
			// goes to the earlier step's start hour.
			if (model.UseStep1 && model.UseStep2 && (model.Step1FinishHour > model.Step2StartHour || (model.Step1FinishHour == model.Step2StartHour && model.Step1FinishMin > model.Step2StartMin)))
			{
				this.SetFocus(txtStep1StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("next_step_start_time_cannot_be_earlier_than_the_previous_step_end_time."), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.UseStep2 && model.UseStep3 && (model.Step2FinishHour > model.Step3StartHour || (model.Step2FinishHour == model.Step3StartHour && model.Step2FinishMin > model.Step3StartMin)))
			{
				this.SetFocus(txtStep2StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("next_step_start_time_cannot_be_earlier_than_the_previous_step_end_time."), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			if (model.UseStep3 && model.UseStep4 && (model.Step3FinishHour > model.Step4StartHour || (model.Step3FinishHour == model.Step4StartHour && model.Step3FinishMin > model.Step4StartMin)))
			{
				this.SetFocus(txtStep3StartHour);

				System.Windows.MessageBox.Show(XLanguage.XLang.Instance.Res2Str("next_step_start_time_cannot_be_earlier_than_the_previous_step_end_time."), XLanguage.XLang.Instance.Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Focusing the box and selecting all of its text lets the user type straight over the
		/// rejected value.
		/// </summary>
		private void SetFocus(System.Windows.Controls.TextBox txt)
		{
			txt.Focus();
			txt.SelectAll();
		}

		/// <summary>
		/// Forced start and stop close the dialog without validation or confirmation and leave
		/// UpdateType at NONE.
		/// </summary>
		private void btnForcedStart_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.UpdateForcedType = ScheduleDefines.SCHEDULE_FORCED_ONOFF.ON;
			this.DialogResult = true;
		}

		private void btnForcedSuspension_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.UpdateForcedType = ScheduleDefines.SCHEDULE_FORCED_ONOFF.OFF;
			this.DialogResult = true;
		}
	}
}
