/*
 * Weekly schedule dialog. The constructor fills fourteen hour combo boxes with 0 to 23 and
 * fourteen minute combo boxes with 0 to 59, one start and one end pair for each weekday. It then
 * merges the language dictionary from XLang into the window's resources. The click handler sets
 * DialogResult to true and closes, so a ShowDialog caller gets true back.
 */
using System.Windows;
using XLanguage;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// schedulewndforgayoonmushroom.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScheduleWndForIXLETROMushroom : Window
    {
        public ScheduleWndForIXLETROMushroom()
        {
            InitializeComponent();

            // Each item's value equals its index, so SelectedIndex and the chosen hour agree; for
            // example, index 7 holds 7.
            for (int i = 0; i < 24; i++)
            {
                this.cmbSundayStartHour.Items.Add(i);
                this.cmbSundayEndHour.Items.Add(i);
                this.cmbMondayStartHour.Items.Add(i);
                this.cmbMondayEndHour.Items.Add(i);
                this.cmbTuesdayStartHour.Items.Add(i);
                this.cmbTuesdayEndHour.Items.Add(i);
                this.cmbWednsdayStartHour.Items.Add(i);
                this.cmbWednsdayEndHour.Items.Add(i);
                this.cmbThursdayStartHour.Items.Add(i);
                this.cmbThursdayEndHour.Items.Add(i);
                this.cmbFridayStartHour.Items.Add(i);
                this.cmbFridayEndHour.Items.Add(i);
                this.cmbSaturdayStartHour.Items.Add(i);
                this.cmbSaturdayEndHour.Items.Add(i);
            }
            // The same pattern is used for minutes, with items 0 to 59 at matching indices.
            for (int i = 0; i < 60; i++)
            {
                this.cmbSundayStartMinute.Items.Add(i);
                this.cmbSundayEndMinute.Items.Add(i);
                this.cmbMondayStartMinute.Items.Add(i);
                this.cmbMondayEndMinute.Items.Add(i);
                this.cmbTuesdayStartMinute.Items.Add(i);
                this.cmbTuesdayEndMinute.Items.Add(i);
                this.cmbWednsdayStartMinute.Items.Add(i);
                this.cmbWednsdayEndMinute.Items.Add(i);
                this.cmbThursdayStartMinute.Items.Add(i);
                this.cmbThursdayEndMinute.Items.Add(i);
                this.cmbFridayStartMinute.Items.Add(i);
                this.cmbFridayEndMinute.Items.Add(i);
                this.cmbSaturdayStartMinute.Items.Add(i);
                this.cmbSaturdayEndMinute.Items.Add(i);
            }

            // This is merged after the combo boxes are filled. Any key not defined directly in
            // this window's resources is looked up in this language dictionary.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// Setting DialogResult ends a ShowDialog call with true. WPF throws if the window was
        /// opened with Show instead.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
