/*
 * Shows one controller's schedule as a month calendar. RefreshCalendar lays out day numbers in
 * weekly rows with Sunday-first columns, and ShowScheduleSetting fills each day's cells with up to
 * four step time ranges, taken from the current month's Main schedule or the next month's Reserved
 * one depending on cmbSetting. Clicking a day opens ScheduleDayItemWnd, and a confirmed result is
 * written into the Monthly data for that day, its week or the whole month, or removed. The model
 * is updated to match, and the change is announced through OnChangeSetting as JSON. A five-second
 * timer highlights the step whose time window contains the current time, but only while the
 * current month is shown. The host must assign the Func and Action fields, GetControllerSchedule
 * above all, before Init, the first timer tick or any click, since they are called directly.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Converters;

namespace XProtocol.Schedule
{
    /// <summary>
    /// ScheduleSetting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScheduleSetting : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance and loaded only on the first construction,
        /// then merged into each control's resources.
        /// </summary>
        private static ResourceDictionary resource = null;

        public delegate void ChangeSetting(Newtonsoft.Json.Linq.JObject strJson);
        /// <summary>
        /// Raised at the end of Schedule_Click after a day dialog is confirmed, carrying the JSON
        /// built for RelatedController as either the Main or the Reserved type.
        /// </summary>
        public event ChangeSetting OnChangeSetting;

        /// <summary>
        /// Host-supplied lookups: a null from GetControllerSchedule is treated as "no schedule",
        /// and only in that case does Schedule_Click call AddControllerSchedule to create one.
        /// </summary>
        public Func<Common.Controller, ControllerSchedule> GetControllerSchedule = null;
        public Func<Common.Controller, ControllerSchedule> AddControllerSchedule = null;
        /// <summary>
        /// Called by the two checkbox click handlers with the checkbox state; the controller
        /// variant also receives RelatedController.
        /// </summary>
        public Action<bool> ToggleUsingSchedule = null;
        public Action<Common.Controller, bool> ToggleUsingControllerSchedule = null;


        /// <summary>
        /// Holds the cell and 1-based step last lit by HighlightStep; IsSet false means nothing is
        /// lit, so the -1 placeholders are never used to clear a cell.
        /// </summary>
        private HighlightStepInfo prevHighlighted = new HighlightStepInfo() { IsSet=false, Row=-1,Col=-1, Step=-1};
        public ScheduleSettingModel Model { get; private set; }
        public Common.Controller RelatedController { get; private set; }
        /// <summary>
        /// Mirrors cmbSetting.SelectedIndex (0 = current month with Main, otherwise next month with
        /// Reserved); the timer reads it so it highlights only while today's month is shown.
        /// </summary>
        private int idxSetting = 0;
        public ScheduleSetting()
        {
            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            // Both dictionaries are merged before InitializeComponent so resources referenced by
            // the XAML can be found while it loads.
            this.Resources.MergedDictionaries.Add(resource);
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            InitializeComponent();
            // The model is the instance declared in the XAML resources under the key "model";
            // every grid change goes through it.
            Model = this.Resources["model"] as ScheduleSettingModel;

            // Ticks every 5000 ms from construction onward; System.Timers.Timer raises Elapsed on
            // a thread-pool thread, not the dispatcher thread.
            timer = new System.Timers.Timer(5000);
            timer.Elapsed += timer_Elapsed;
            timer.Start();
        }
        System.Timers.Timer timer;
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.idxSetting == 0)
            {
                // 제어중인 시간을 표시한다.
                ControllerSchedule controllerSchedule = GetControllerSchedule(RelatedController);
                if (controllerSchedule == null) return;

                if (controllerSchedule.Main == null) return;
                var now = System.DateTime.Now;
                // Main is looked up by day of month, so today's day number selects today's Daily.
                var dayof = controllerSchedule.Main.GetDaily(now.Day);
                if (dayof == null) return;
                // The first step whose window contains now wins, and the method returns right
                // after highlighting it.
                foreach (var step in dayof.Steps.Values)
                {
                    if (IsInTime(step))
                    {
                        HighlightStep(now, step.StepNumber);
                        return;
                    }
                }
                // No step covers now, so the cell lit on an earlier tick is unlit; model step
                // slots are zero-based, hence Step - 1.
                if (prevHighlighted.IsSet)
                {
                    Model.UpdateControlledTime(prevHighlighted.Row, prevHighlighted.Col, prevHighlighted.Step - 1, false);
                    prevHighlighted.IsSet = false;
                }
            }
        }
        private void HighlightStep(System.DateTime dt, int step)
        {
            // Example: a month whose 1st is a Wednesday gives sWeekday 3, so day 10 lands at (3 +
            // 9) / 7 = row 1 and (3 + 9) % 7 = col 5, a Friday.
            var datetime = new System.DateTime(dt.Year, dt.Month, 1, 0, 0, 0);
            var sWeekday = DayOfWeekToIndex(datetime.DayOfWeek);
            var newrow = (sWeekday + dt.Day - 1) / 7;
            var newcol = (sWeekday + dt.Day - 1) % 7;

            // The old cell is cleared only when the position or step changed, so re-lighting the
            // same slot each tick leaves it lit.
            if (prevHighlighted.IsSet && (prevHighlighted.Row != newrow || prevHighlighted.Col != newcol || prevHighlighted.Step != step))
            {
                Model.UpdateControlledTime(prevHighlighted.Row, prevHighlighted.Col, prevHighlighted.Step - 1, false);
            }
            Model.UpdateControlledTime(newrow, newcol, step - 1, true);
            prevHighlighted.IsSet = true;
            prevHighlighted.Row = newrow;
            prevHighlighted.Col = newcol;
            prevHighlighted.Step = step;
        }
        /// <summary>
        /// Compares minutes since midnight, ignoring seconds, with both ends inclusive: a
        /// 09:00–10:30 step gives 540..630, so 10:30 matches and 10:31 (631) does not.
        /// </summary>
        private bool IsInTime(Step step)
        {
            if (step == null) return false;
            var now = System.DateTime.Now;
            var tm = now.Hour * 60 + now.Minute;
            var start = step.Start.Hour * 60 + step.Start.Minute;
            var end = step.Finish.Hour * 60 + step.Finish.Minute;

            return (end >= tm) && (start <= tm);
        }

        /// <summary>
        /// Walks days 1 to 31, putting each number in its weekday column and moving down a row
        /// after every Saturday. In a 30-day month, building day 31 throws, and because the catch
        /// sits outside the loop, this ends the walk. With bShowToday, the dt.Day cell is marked
        /// and every other cell is passed false.
        /// </summary>
        public void RefreshCalendar(DateTime dt, bool bShowToday)
        {
            int row = 0;
            int col = 0;

            try
            {
                for (int i = 1; i <= 31; i++)
                {
                    DateTime temp = new DateTime(dt.Year, dt.Month, i);

                    col = DayOfWeekToIndex(temp.DayOfWeek);

                    this.Model.SetDayNumber(row, col, i);
                    if (bShowToday)
                        this.Model.ShowToday(row, col, (i == dt.Day));

                    if (temp.DayOfWeek == System.DayOfWeek.Saturday)
                    {
                        row++;
                    }
                }
            }
            catch (ArgumentOutOfRangeException) //not a valid day
            {
            }
        }
        /// <summary>
        /// Sunday-first column index 0 to 6; Saturday is the only value left for the default 6.
        /// </summary>
        private int DayOfWeekToIndex(System.DayOfWeek dw)
        {
            switch (dw)
            {
                case System.DayOfWeek.Sunday:
                    return 0;
                case System.DayOfWeek.Monday:
                    return 1;
                case System.DayOfWeek.Tuesday:
                    return 2;
                case System.DayOfWeek.Wednesday:
                    return 3;
                case System.DayOfWeek.Thursday:
                    return 4;
                case System.DayOfWeek.Friday:
                    return 5;
                default:
                    return 6;
            }
        }
        /// <summary>
        /// Cell of the last clicked day button, kept so the range cases below know the row and
        /// column to work from.
        /// </summary>
        int selected_row = 0;
        int selected_col = 0;
        private void Schedule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.Button b = sender as System.Windows.Controls.Button;
            // The tag has the form "row_col", so "2_4" selects row 2, column 4.
            var tag = b.Tag.ToString();
            var strs = tag.Split('_');
            selected_row = int.Parse(strs[0]);
            selected_col = int.Parse(strs[1]);
            this.Model.SelectedDay(selected_row, selected_col);
            var day = this.Model.GetDay(selected_row, selected_col);
            // Cells with no date of the shown month give no positive day and open no dialog, and
            // with no controller chosen there is no schedule to edit.
            if (day <= 0 || RelatedController == null) return; 
            // 설정 가능
            ControllerSchedule controllerSchedule = GetControllerSchedule(RelatedController);
            if (controllerSchedule == null)
            {
                // 해당 controller에 대한 schedule을 추가해 준다.
                controllerSchedule = AddControllerSchedule(RelatedController);
            }
            Monthly setting;
            var dt = System.DateTime.Now;
            // Index 0 edits Main for this month; otherwise Reserved is edited and dt moves ahead a
            // month, so the DaysInMonth calls below count the reserved month's days.
            if (cmbSetting.SelectedIndex == 0)
            {
                setting = controllerSchedule.Main;
            }
            else
            {
                dt = dt.AddMonths(1);
                setting = controllerSchedule.Reserved;
            }

            if (setting == null) return;
                // 데이터가 있다.
            var dayofmonth = setting.GetDaily(day);
            ScheduleDayItemWnd wnd = new ScheduleDayItemWnd();
            var format = XLanguage.XLang.Instance.Res2Str("day_setting");
            wnd.Title = string.Format(format, day);
            wnd.SetDailyInfo(dayofmonth);
            // Nothing is written unless the dialog returns true.
            if (wnd.ShowDialog().Value)
            {
                var jsonConverter = new ScheduleSettingJsonConverter();
                // Target and Type are set now, but ToJObject runs only after the switch below has
                // changed setting.
                jsonConverter.Target = this.RelatedController;
                jsonConverter.Type = (cmbSetting.SelectedIndex == 0) ? ScheduleSettingJsonConverter.TYPE.MAIN
                                                                    : ScheduleSettingJsonConverter.TYPE.RESERVATION;
                // 강제 시작 중지를 결정한다.
                var newDayOf = wnd.GetDaily();
                // ON sets the start flags and adds the control suffix to the display name, OFF
                // sets the stop flags and restores the plain Name, and any other value leaves all
                // flags alone.
                switch (wnd.UpdateForcedType)
                {
                    case ScheduleDefines.SCHEDULE_FORCED_ONOFF.ON:
                        controllerSchedule.Target.ScheduleForcedON = true;
                        controllerSchedule.Target.ScheduleForcedOFF = false;
                        controllerSchedule.ForceStart = true;
                        controllerSchedule.ForceStop = false;
                        controllerSchedule.Target.UseScheduleName = controllerSchedule.Target.Name + "  (스케줄 제어중)";
                        break;
                    case ScheduleDefines.SCHEDULE_FORCED_ONOFF.OFF:
                        controllerSchedule.Target.ScheduleForcedON = false;
                        controllerSchedule.Target.ScheduleForcedOFF = true;
                        controllerSchedule.ForceStart = false;
                        controllerSchedule.ForceStop = true;
                        controllerSchedule.Target.UseScheduleName = controllerSchedule.Target.Name;
                        break;
                }
                // Each range updates both the Monthly data and the grid: DAY and WEEK rewrite the
                // affected cells directly, while FULL and REMOVE_ALL redraw the whole grid.
                switch (wnd.UpdateType)
                {
                    case ScheduleDefines.SCHEDULE_RANGE.DAY:
                        // day로 값을 바꿔줌.
                        newDayOf.Day = day;
                        setting.SetDaily(newDayOf);
                        foreach (var s in newDayOf.Steps.Values)
                        {
                            Step step = s;
                            // Step numbers are 1-based and model slots 0-based, so step 1 fills
                            // slot 0.
                            Model.SetScheduleSetting(this.selected_row, this.selected_col,
                                step.StepNumber - 1, string.Format(XLanguage.XLang.Instance.Res2Str("time_range_format"), step.StepNumber, step.Start.ToString("HH:mm"), step.Finish.ToString("HH:mm")), step.Enable);
                        }
                        break;
                    case ScheduleDefines.SCHEDULE_RANGE.WEEK:
                        // 현재 일자가 속한 주의 데이터를 바꿔줌
                        int numday = DateTime.DaysInMonth(dt.Year, dt.Month);
                        // First dated column of the row: day 2 clicked in column 4 gives 2 - 4 =
                        // -2, so nssel = 3, the column holding the 1st.
                        int nssel = day - this.selected_col > 0 ? 0 : Math.Abs(day - this.selected_col) + 1;
                        // Last dated column: in a 30-day month, day 29 in column 2 puts Saturday
                        // at 29 + 4 = 33, which is 3 past the end, so neesel = 6 - 3 = 3, the
                        // column of the 30th.
                        int neesel = (day + (6 - this.selected_col)) > numday ? 6 - ((day + (6 - this.selected_col)) - numday) : 6;

                        for (int i = nssel; i <= neesel; i++)
                        {
                            var d = this.Model.GetDay(selected_row, i);
                            // Each day gets its own copy built from newDayOf with its own Day, so
                            // the stored days do not share one object.
                            var dof = new Daily(newDayOf);
                            dof.Day = d;
                            setting.SetDaily(dof);
                            foreach (var s in dof.Steps.Values)
                            {
                                Step step = s;
                                Model.SetScheduleSetting(this.selected_row, i,
                                    step.StepNumber - 1, string.Format(XLanguage.XLang.Instance.Res2Str("time_range_format"), step.StepNumber, step.Start.ToString("HH:mm"), step.Finish.ToString("HH:mm")), step.Enable);
                            }
                        }
                        break;
                    case ScheduleDefines.SCHEDULE_RANGE.FULL:
                        // 현제 달의 모든 날짜를 바꿔줌.
                        numday = DateTime.DaysInMonth(dt.Year, dt.Month);
                        for (int i = 1; i <= numday; i++)
                        {
                            var dof = new Daily(newDayOf);
                            dof.Day = i;
                            setting.SetDaily(dof);
                        }
                        // Calling the selection handler directly clears the grid and redraws it
                        // from the updated setting.
                        cmbSetting_SelectionChanged(null, null);
                        break;
                    case ScheduleDefines.SCHEDULE_RANGE.REMOVE:
                        // 선택한 요일의 스케줄 정보를 삭제하여 줌.
                        setting.RemoveDay(day);
                        this.Model.RemoveDay(selected_row, selected_col);
                        break;
                    case ScheduleDefines.SCHEDULE_RANGE.REMOVE_WEEK:
                        // 선택한 요일의 스케줄 정보를 삭제하여 줌.
                        setting.RemoveDay(day);
                        this.Model.RemoveDay(selected_row, selected_col);
                        // 현재 일자가 속한 주의 정보를 삭제한다.
                        numday = DateTime.DaysInMonth(dt.Year, dt.Month);
                        nssel = day - this.selected_col > 0 ? 0 : Math.Abs(day - this.selected_col) + 1;
                        neesel = (day + (6 - this.selected_col)) > numday ? 6 - ((day + (6 - this.selected_col)) - numday) : 6;

                        for (int i = nssel; i <= neesel; i++)
                        {
                            var d = this.Model.GetDay(selected_row, i);
                            setting.RemoveDay(d);
                            this.Model.RemoveDay(selected_row, i);
                        }
                        break;
                    case ScheduleDefines.SCHEDULE_RANGE.REMOVE_ALL:
                        // 현재 달의 모든 스케줄 정보를 삭제하여 줌.
                        numday = DateTime.DaysInMonth(dt.Year, dt.Month);
                        for (int i = 1; i <= numday; i++)
                        {
                            setting.RemoveDay(i);
                        }
                        // The grid is redrawn from the now-empty month data.
                        cmbSetting_SelectionChanged(null, null);
                        break;
                }
                var json = jsonConverter.ToJObject();
                OnChangeSetting(json);
            }
        }
        /// <summary>
        /// Sets the controller and the per-controller checkbox only; the grid is not redrawn, and
        /// with no schedule UseControllerSchedule keeps its value.
        /// </summary>
        public void Init(Common.Controller controller)
        {
            this.RelatedController = controller;

            ControllerSchedule schedule = GetControllerSchedule(controller);
            if (schedule != null)
            {
                this.Model.UseControllerSchedule = schedule.Enable;
            }
        }
        public void UseSchedule(bool bUse)
        {
            this.Model.UseSchedule = bUse;
        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listbox = sender as ListBox;
            var controller = listbox.SelectedItem as Common.Controller;
            if (controller == null) return;
            this.RelatedController = controller;
            // Setting SelectedIndex to 0 raises cmbSetting_SelectionChanged, which redraws; when
            // it is already 0 no event fires, so the handler is called directly.
            if (cmbSetting.SelectedIndex == 0)
            {
                cmbSetting_SelectionChanged(null, null);
            }
            else
            {
                cmbSetting.SelectedIndex = 0;
            }
        }

        private void cmbSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stored first, since the timer decides from it whether to highlight.
            this.idxSetting = cmbSetting.SelectedIndex;
            this.Model.ClearDays();
            var now = System.DateTime.Now;
            if (this.idxSetting == 0)
            {
                this.Model.SelectedMonth = now.ToString("yyyy/MM");
                this.RefreshCalendar(now, true);
            }
            else
            {
                // For the reserved view, now becomes next month, and that date sets the label,
                // lays out the grid and is passed to ShowScheduleSetting.
                now = now.AddMonths(1);
                this.Model.SelectedMonth = now.ToString("yyyy/MM");
                this.RefreshCalendar(now, false);
            }

            ControllerSchedule schedule = GetControllerSchedule(RelatedController);
            if (schedule == null)
            {
                // With no schedule, the checkbox is cleared and the grid keeps only the day
                // numbers.
                this.Model.UseControllerSchedule = false;
            }
            else
            {
                this.Model.UseControllerSchedule = schedule.Enable;
                if (cmbSetting.SelectedIndex == 0)
                {
                    if (schedule.Main == null) return;
                    ShowScheduleSetting(schedule.Main, now);
                }
                else
                {
                    if (schedule.Reserved == null) return;
                    ShowScheduleSetting(schedule.Reserved, now);
                }
            }
        }
        /// <summary>
        /// Uses the same row and column walk as RefreshCalendar, but the try sits inside the loop,
        /// so invalid days such as the 31st of a 30-day month are skipped one by one. Steps 1 to 4
        /// fill slots 0 to 3, missing steps are skipped, and days with no Daily stay as the
        /// caller's ClearDays left them.
        /// </summary>
        private void ShowScheduleSetting(Monthly setting, DateTime dt)
        {
            int row = 0;
            int col = 0;
            for (int i = 1; i <= 31; i++)
            {
                try
                {
                    DateTime temp = new DateTime(dt.Year, dt.Month, i);

                    col = this.DayOfWeekToIndex(temp.DayOfWeek);
                    Daily dof = setting.GetDaily(i);
                    if (dof != null)
                    {
                        for(int j = 1; j <= 4; j ++)
                        {
                            Step step = dof.GetStep(j);
                            if (step == null) continue;
                            Model.SetScheduleSetting(row, col, j - 1,
                                                    string.Format(XLanguage.XLang.Instance.Res2Str("time_range_format"), j,
                                                    step.Start.ToString("HH:mm"), step.Finish.ToString("HH:mm")), step.Enable);

                        }
                        
                    }

                    if (temp.DayOfWeek == System.DayOfWeek.Saturday)
                    {
                        row++;
                    }
                }
                catch (ArgumentOutOfRangeException) //not a valid day
                {
                }
            }

        }

        private void chkUse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Passes the checkbox's checked state straight to the host.
            this.ToggleUsingSchedule(this.chkUse.IsChecked.Value);
        }

        private void chkUseControllerSchedule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ToggleUsingControllerSchedule(this.RelatedController, this.chkUseControllerSchedule.IsChecked.Value);
        }
    }

    /// <summary>
    /// Position and 1-based step of the lit schedule cell, shared between HighlightStep and the
    /// timer handler.
    /// </summary>
    public class HighlightStepInfo
    {
        public bool IsSet;
        public int Row;
        public int Col;
        public int Step;
    }
}
