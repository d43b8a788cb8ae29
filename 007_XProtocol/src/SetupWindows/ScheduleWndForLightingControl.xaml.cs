/*
 * Edits seven lighting-control schedule entries, each holding six steps with a use flag, start and
 * end time, and a manual step level. The constructor creates every entry and fills the hour and
 * minute combo boxes, then binds DataContext to entry 0. A combo box's SelectionChanged rebinds
 * DataContext to the entry at its index, so bound controls show that entry's arrays. A per-step
 * button opens a list dialog for a level from 1 to 12 and writes it back as a string. The mode
 * button only toggles its own label between the localized auto and manual texts.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// ScheduleWndForLightingControl.xaml의 상호 작용 논리
    /// </summary>
    public partial class ScheduleWndForLightingControl : Window
    {
        /// <summary>
        /// Public so callers can read or fill entries; index i matches SelectedIndex i in
        /// ComboBox_SelectionChanged.
        /// </summary>
        public LCScheduleItem[] scheduleItems = new LCScheduleItem[7];

        public ScheduleWndForLightingControl()
        {
            InitializeComponent();

            // The array starts as nulls, and DataContext is set to slot 0 below, so every slot is
            // filled first.
            for (int i = 0; i < scheduleItems.Count(); i++)
                scheduleItems[i] = new LCScheduleItem();

            for (int i = 0; i < 24; i++)
            {
                cmbStep1StartHour.Items.Add(i);
                cmbStep2StartHour.Items.Add(i);
                cmbStep3StartHour.Items.Add(i);
                cmbStep4StartHour.Items.Add(i);
                cmbStep5StartHour.Items.Add(i);
                cmbStep6StartHour.Items.Add(i);
            }

            // End hours run one past start hours, to 24, so a step can end at 24:00.
            for (int i = 0; i < 25; i++)
            {
                cmbStep1EndHour.Items.Add(i);
                cmbStep2EndHour.Items.Add(i);
                cmbStep3EndHour.Items.Add(i);
                cmbStep4EndHour.Items.Add(i);
                cmbStep5EndHour.Items.Add(i);
                cmbStep6EndHour.Items.Add(i);
            }

            // Minutes 0 to 59 serve both start and end pickers.
            for (int i = 0; i < 60; i++)
            {
                cmbStep1StartMinute.Items.Add(i);
                cmbStep2StartMinute.Items.Add(i);
                cmbStep3StartMinute.Items.Add(i);
                cmbStep4StartMinute.Items.Add(i);
                cmbStep5StartMinute.Items.Add(i);
                cmbStep6StartMinute.Items.Add(i);

                cmbStep1EndMinute.Items.Add(i);
                cmbStep2EndMinute.Items.Add(i);
                cmbStep3EndMinute.Items.Add(i);
                cmbStep4EndMinute.Items.Add(i);
                cmbStep5EndMinute.Items.Add(i);
                cmbStep6EndMinute.Items.Add(i);
            }

            // 초기 바인딩
            this.DataContext = scheduleItems[0];

            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Selecting index 2 binds scheduleItems[2]; -1 (no selection) or 7 and above is ignored
        /// and keeps the current entry.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var target = sender as ComboBox;
            if (target == null) return;

            if (target.SelectedIndex < 0 || target.SelectedIndex >= scheduleItems.Count())
                return;

            this.DataContext = scheduleItems[target.SelectedIndex];
        }

        /// <summary>
        /// mode 전환 버튼
        /// auto(일반)
        /// manual 강제
        /// </summary>
        private void btnOPMode_Click(object sender, RoutedEventArgs e)
        {
            Button target = sender as Button;
            if (target == null) return;

            TextBlock txt = target.Content as TextBlock;
            if (txt == null) return;

            // Any text other than the localized auto string, including empty, becomes auto.
            if (txt.Text == Res2Str("auto"))
                txt.Text = Res2Str("manual");
            else
                txt.Text = Res2Str("auto");
        }

        /// <summary>
        /// key string --> 다국어 문자열 변경
        /// </summary>
        public string Res2Str(string key)
        {
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }

        private void btnManualSteps_Click(object sender, RoutedEventArgs e)
        {
            Button target = sender as Button;
            if (target == null) return;

            // The Tag must hold the zero-based step index as an integer, 0 to 5 for the six steps.
            int index = int.Parse(target.Tag.ToString());

            // 현재 ride Item
            LCScheduleItem temp = this.DataContext as LCScheduleItem;
            if (temp == null) return;

            // Modal Window 띄운다.
            SetupWnd_ListValues dialog = new SetupWnd_ListValues();
            dialog.Owner = this;
            // Shows the one-based number: Tag 0 gives 1 followed by the localized step word.
            dialog.ItemName = string.Format("{0}{1}", index + 1, Res2Str("step"));

            dialog.Values = new ListValueItems();
            for(int i=1;i<=12;i++)
                dialog.Values.Add(i, string.Format("{0}{1}",i,Res2Str("step")));

            // 현재 값
            dialog.ValueIndex = int.Parse(temp.ManualSteps[index]);

            // 설정창 불러오기
            var result = dialog.ShowDialog();
            // Only an explicit true writes back; cancelling leaves the entry unchanged.
            if (result.HasValue && result.Value)
            {
                // 바인딩 적용시킨다.
                temp.ManualSteps[index] = dialog.ValueIndex.ToString();
                // Replacing an array element raises no notification, so this makes bindings
                // re-read ManualSteps.
                temp.UpdatedBindingData("ManualSteps");
            }
        }

    }

    /// <summary>
    /// LC Schedule 1개에 대한 데이터
    /// </summary>
    public class LCScheduleItem : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Sizes all six arrays, matching the six steps the window builds pickers for.
        /// </summary>
        const int STEP_COUNT = 6;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        bool[] _IsUsed;
        /// <summary>
        /// Setters raise nothing; changes that bindings should see need UpdatedBindingData.
        /// </summary>
        public bool[] IsUsed { get { return _IsUsed; } set { _IsUsed = value; } }

        int[] _StartHours;
        public int[] StartHours { get { return _StartHours; } set { _StartHours = value; } }

        int[] _StartMinutes;
        public int[] StartMinutes { get { return _StartMinutes; } set { _StartMinutes = value; } }

        int[] _EndHours;
        public int[] EndHours { get { return _EndHours; } set { _EndHours = value; } }

        int[] _EndMinutes;
        public int[] EndMinutes { get { return _EndMinutes; } set { _EndMinutes = value; } }

        string[] _ManualSteps;
        public string[] ManualSteps { get { return _ManualSteps; } set { _ManualSteps = value; } }

        /// <summary>
        /// Arrays start as false, zero and null strings.
        /// </summary>
        public LCScheduleItem()
        {
            IsUsed = new bool[STEP_COUNT];
            StartHours = new int[STEP_COUNT];
            StartMinutes = new int[STEP_COUNT];
            EndHours = new int[STEP_COUNT];
            EndMinutes = new int[STEP_COUNT];
            ManualSteps = new string[STEP_COUNT];
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void UpdatedBindingData(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}
