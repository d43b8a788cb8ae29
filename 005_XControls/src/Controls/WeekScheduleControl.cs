using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XLanguage;

namespace XControls
{
    /// <summary>
    /// Weekly run schedule: one row per day, Sunday (index 0) to Saturday (6), each with its
    /// enabled flag and one or two run periods (ScheduleItemNumber), the controller's current
    /// time and its use-schedule flag. Clicking a day raises SettingScheduleEvent with the day
    /// index, and clicking the use-schedule box raises EnableScheduleEvent with the value asked
    /// for; the view writes to the controller and the next reply comes back through
    /// UpdateSchedule and UpdateUseSchedule, which change what is shown.
    /// </summary>
    public class WeekScheduleControl : UserControl
    {
        public delegate void SettingScheduleEventHandler(object sender, int index);
        public delegate void EnableScheduleEventHandler(object sender, bool bUse);

        public event SettingScheduleEventHandler SettingScheduleEvent;
        public event EnableScheduleEventHandler EnableScheduleEvent;

        private static readonly string[] DAY_KEYS = { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };

        private int scheduleItemNumber = 1;
        private readonly TextBlock txtCurrentTime;
        private readonly CheckBox chkUseSchedule;
        private readonly Button[] dayButtons = new Button[7];
        private readonly TextBlock[] dayTexts = new TextBlock[7];
        private bool updatingUse;

        public WeekScheduleControl()
        {
            txtCurrentTime = new TextBlock { Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            chkUseSchedule = new CheckBox { Content = XLang.Instance.Res2Str("use_schedule"), Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            chkUseSchedule.Click += ChkUseSchedule_Click;

            StackPanel top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(chkUseSchedule);
            top.Children.Add(txtCurrentTime);

            Grid days = new Grid { Margin = new Thickness(4) };
            days.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            days.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            for (int i = 0; i < 7; i++)
            {
                days.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                Button b = new Button { Content = XLang.Instance.Res2Str(DAY_KEYS[i]), Tag = i, Margin = new Thickness(1), Padding = new Thickness(6, 1, 6, 1), MinWidth = 80 };
                b.Click += DayButton_Click;
                Grid.SetRow(b, i);
                days.Children.Add(b);
                dayButtons[i] = b;

                TextBlock t = new TextBlock { Margin = new Thickness(6, 1, 2, 1), VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRow(t, i);
                Grid.SetColumn(t, 1);
                days.Children.Add(t);
                dayTexts[i] = t;
            }

            StackPanel panel = new StackPanel();
            panel.Children.Add(top);
            panel.Children.Add(days);
            Content = panel;
        }

        /// <summary>Run periods per day that are shown: 1 or 2.</summary>
        public int ScheduleItemNumber
        {
            get { return scheduleItemNumber; }
            set { scheduleItemNumber = value; }
        }

        /// <summary>Fills in one day when the view is set up; the same as UpdateSchedule.</summary>
        public void AddSchedule(int index, bool enabled, int start1Hour, int start1Min, int finish1Hour, int finish1Min,
            int start2Hour, int start2Min, int finish2Hour, int finish2Min)
        {
            UpdateSchedule(index, enabled, start1Hour, start1Min, finish1Hour, finish1Min, start2Hour, start2Min, finish2Hour, finish2Min);
        }

        /// <summary>Shows one day's flag and periods. An index outside 0 to 6 is ignored.</summary>
        public void UpdateSchedule(int index, bool enabled, int start1Hour, int start1Min, int finish1Hour, int finish1Min,
            int start2Hour, int start2Min, int finish2Hour, int finish2Min)
        {
            if (index < 0 || index > 6)
                return;

            string text = string.Format("{0:D2}:{1:D2} ~ {2:D2}:{3:D2}", start1Hour, start1Min, finish1Hour, finish1Min);
            if (scheduleItemNumber >= 2)
                text += string.Format("   {0:D2}:{1:D2} ~ {2:D2}:{3:D2}", start2Hour, start2Min, finish2Hour, finish2Min);
            if (!enabled)
                text = string.Format("{0} ({1})", text, XLang.Instance.Res2Str("unused"));

            dayTexts[index].Text = text;
            dayTexts[index].Foreground = enabled ? Brushes.Black : Brushes.Gray;
        }

        public void SetCurrentTime(int hour, int minute)
        {
            txtCurrentTime.Text = string.Format("{0} {1:D2}:{2:D2}", XLang.Instance.Res2Str("current_time"), hour, minute);
        }

        public void UpdateUseSchedule(bool bUse)
        {
            updatingUse = true;
            chkUseSchedule.IsChecked = bUse;
            updatingUse = false;
        }

        private void ChkUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (updatingUse)
                return;
            bool asked = chkUseSchedule.IsChecked == true;
            // The box shows the controller's flag, not the click: it is put back until the reply.
            updatingUse = true;
            chkUseSchedule.IsChecked = !asked;
            updatingUse = false;
            if (EnableScheduleEvent != null)
                EnableScheduleEvent(this, asked);
        }

        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            int index = (int)((Button)sender).Tag;
            if (SettingScheduleEvent != null)
                SettingScheduleEvent(this, index);
        }
    }
}
