/*
 * Edits a two-step timed temperature schedule in a modal dialog. The caller fills the public
 * properties before showing the window, and Window_Loaded copies them into the controls. Apply
 * copies the edited values back and closes with DialogResult true, while Escape ends with false,
 * so the caller should read the properties only after a true result.
 */
using System.Windows;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// TemperScheduleWnd.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TemperScheduleWnd : Window
    {
        public string ScheduleStep { get; set; }
        public bool UseSchedule { get; set; }
        public int Step1Hour { get; set; }
        public int Step1Min { get; set; }
        public int Step2Hour { get; set; }
        public int Step2Min { get; set; }
        public double Step1Temper { get; set; }
        public double Step2Temper { get; set; }

        public TemperScheduleWnd()
        {
            InitializeComponent();

            // Merges the current language dictionary after InitializeComponent so the window's
            // resource lookups use the active language.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtScheduleStep.Text = ScheduleStep;
            chkUseSchedule.IsChecked = UseSchedule;
            step1Hour.Value = Step1Hour;
            step1Min.Value = Step1Min;
            step2Hour.Value = Step2Hour;
            step2Min.Value = Step2Min;
            // Temperatures are shown with one decimal place, so 23.456 appears as 23.5.
            txtStep1Temper.Text = string.Format("{0:F1}", Step1Temper);
            txtStep2Temper.Text = string.Format("{0:F1}", Step2Temper);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Setting DialogResult closes a window opened with ShowDialog, so Escape cancels
                // without reading any control.
                DialogResult = false;
            }

            base.OnKeyDown(e);
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            UseSchedule = (bool)chkUseSchedule.IsChecked;
            Step1Hour = step1Hour.Value;
            Step1Min = step1Min.Value;
            Step2Hour = step2Hour.Value;
            Step2Min = step2Min.Value;
            double step1Temper, step2Temper;
            // If either temperature text does not parse, the method returns and the dialog stays
            // open. The schedule flag, hours and minutes above have already been written to the
            // properties by then.
            if (!double.TryParse(txtStep1Temper.Text, out step1Temper) ||
                !double.TryParse(txtStep2Temper.Text, out step2Temper))
            {
                return;
            }
            Step1Temper = step1Temper;
            Step2Temper = step2Temper;

            DialogResult = true;
            Close();
        }
    }
}
