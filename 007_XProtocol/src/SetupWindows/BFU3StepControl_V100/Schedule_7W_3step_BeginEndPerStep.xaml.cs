/*
 * Drives a weekly schedule window where each day has three steps, each with a start and a finish
 * time button. A time button's tag is decoded into a day, a step and start or finish, and these
 * are turned into a register address. The button's current hour and minute seed a 24-hour dialog.
 * On confirmation the address, the packed time and a localized comment are raised through
 * OnTimeChangeEventHandler. A second button asks whether to toggle schedule use and raises
 * OnUseSchedule with the opposite state. The window itself writes nothing, so both actions depend
 * on subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows.BFU3StepControl_V100
{
    /// <summary>
    /// Schedule_7W_3step_BeginEndPerStep.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Schedule_7W_3step_BeginEndPerStep : Window
    {
        public delegate void TimeChangeEventHandler(UInt16 address, UInt16 value, string comment);
        public delegate void UseScheduleEventHandler(bool bUse);

        public event TimeChangeEventHandler OnTimeChangeEventHandler;
        public event UseScheduleEventHandler OnUseSchedule;
        /// <summary>
        /// Taken from the XAML resource "model"; the `as` cast leaves it null if that resource has
        /// another type.
        /// </summary>
        Schedule_7W_3step_BeginEndPerStepModel model;

        public Schedule_7W_3step_BeginEndPerStep()
        {
            InitializeComponent();

            // 모델 뷰 가져오기
            model = this.Resources["model"] as Schedule_7W_3step_BeginEndPerStepModel;

            //영어, 한국어 지원
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

        }

        /// <summary>
        /// Keys can resolve from the language dictionary merged in the constructor.
        /// </summary>
        private string Res2Str(string key)
        {
            return (string)this.Resources[key];
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing, not even opening the dialog.
            if (OnTimeChangeEventHandler == null) return;

            Button btn = sender as Button;
            if (btn == null) return;
            string strTag = btn.Tag as string;
            if (string.IsNullOrEmpty(strTag)) return;

            string[] split = strTag.Split('_');
            // Tags must have exactly three parts, as in "Wednesday_2_Finish".
            if (split.Length != 3) return;

            string dayOfWeek = split[0];
            int step = Convert.ToInt32(split[1]);
            string startOrFinish = split[2];
            // Each step spans 15 addresses: start times for Sunday to Saturday, then finish times
            // 7 higher. For "Wednesday_2_Finish" the address is 259 + 15 = 274, then 274 + 7 =
            // 281, then 281 + 3 = 284.
            int address = 259 + (step - 1) * 15;
            address += (startOrFinish.Equals("Finish") ? 7 : 0);
            address += OffsetForDayOfWeek(dayOfWeek);

            // 기존 시간 읽어오기
            StackPanel panel = btn.Content as StackPanel;
            if (panel == null) return;
            // The panel holds hour, separator and minute, so index 1 is skipped.
            TextBlock hourBlock = panel.Children[0] as TextBlock;
            if (hourBlock == null) return;
            TextBlock minBlock = panel.Children[2] as TextBlock;
            if (minBlock == null) return;
            string hour_str = hourBlock.Text;
            string min_str = minBlock.Text;
            byte hour = Convert.ToByte(hour_str);
            byte min = Convert.ToByte(min_str);

            // 다이얼로그 보여주기
            SetupWnd_Time24 dlg = new SetupWnd_Time24();
            // The dialog is owned by this window's owner, not by this window.
            dlg.Owner = Owner;
            dlg.Hour = hour;
            dlg.Min = min;
            try
            {
                // ShowDialog returns a nullable bool; only an explicit true sends the change.
                if (dlg.ShowDialog().GetValueOrDefault())
                {
                    // The minute goes in the first byte and the hour in the second. On a
                    // little-endian machine 13:45 becomes 0x0D2D, which is 3373.
                    UInt16 value = BitConverter.ToUInt16(new byte[] { dlg.Min, dlg.Hour }, 0);
                    string comment = string.Format("{0} {1} {2} {3}: {4}{5} {6}{7}",
                        Res2Str("step"),
                        step,
                        startOrFinish.Equals("Start") ? Res2Str("start_time") : Res2Str("fin_time"),
                        Res2Str("changed"),
                        dlg.Hour, Res2Str("hour"),
                        dlg.Min, Res2Str("minute"));
                    OnTimeChangeEventHandler(Convert.ToUInt16(address), value, comment);
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or from the subscriber are shown here instead of escaping
                // the click.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private int OffsetForDayOfWeek(string dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case "Sunday":
                    return 0;
                case "Monday":
                    return 1;
                case "Tuesday":
                    return 2;
                case "Wednesday":
                    return 3;
                case "Thursday":
                    return 4;
                case "Friday":
                    return 5;
                case "Saturday":
                    return 6;
            }
            // Any unrecognised day name falls back to Sunday's offset of 0.
            return 0;
        }

        public Schedule_7W_3step_BeginEndPerStepModel GetModel()
        {
            return this.model;
        }

        public void Update()
        {
            // Refreshing is left entirely to the model.
            this.model.Update();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (OnUseSchedule == null) return;

            // The question depends on the current state, but the flag is not changed here. Only
            // the negated value is passed to the subscriber.
            string message = model.Setting_Schedule_Use ? Res2Str("q_unuse_schedule") : Res2Str("q_use_schedule");
            if (MessageBox.Show(message, Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                OnUseSchedule(!model.Setting_Schedule_Use);
            }
        }
    }
}
