/*
 * Dialog for editing a two-step schedule. The caller sets the properties, Window_Loaded copies
 * them into the controls, and Apply copies the edits back and closes with DialogResult true.
 * Escape sets DialogResult false, and ScheduleStep is only displayed, never read back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// LowPressureScheduleWnd.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LowPressureScheduleWnd : Window
    {
        public String ScheduleStep { get; set; } = String.Empty;
        public bool UseSchedule { get; set; } = false;
        public Int32 Step1Hour { get; set; } = 0;
        public Int32 Step1Min { get; set; } = 0;
        public Int32 Step2Hour { get; set; } = 0;
        public Int32 Step2Min { get; set; } = 0;
        public Double Step1Temper { get; set; } = 0.0;
        public Double Step2Temper { get; set; } = 0.0;

        public LowPressureScheduleWnd()
        {
            InitializeComponent();

            // Merges the current language dictionary so the XAML's localized resource keys
            // resolve.
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtScheduleStep.Text = ScheduleStep;
            chkUseSchedule.IsChecked = UseSchedule;
            step1Hour.Value = Step1Hour;
            step1Min.Value = Step1Min;
            step2Hour.Value = Step2Hour;
            step2Min.Value = Step2Min;
            // Temperatures are shown with one decimal in the current culture, the same culture
            // TryParse uses in btnApply_Click.
            txtStep1Temper.Text = String.Format("{0:F1}", Step1Temper);
            txtStep2Temper.Text = String.Format("{0:F1}", Step2Temper);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Setting DialogResult on a window shown with ShowDialog closes it, so Escape
                // cancels without copying any edits back.
                DialogResult = false;
            }

            base.OnKeyDown(e);
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            UseSchedule = chkUseSchedule.IsChecked.Value;
            // These values are stored before the temperature parse, so a failed parse keeps the
            // dialog open with the hour, minute and schedule properties already updated.
            Step1Hour = step1Hour.Value;
            Step1Min = step1Min.Value;
            Step2Hour = step2Hour.Value;
            Step2Min = step2Min.Value;
            // Converts with the current culture; text that does not parse returns here, before
            // DialogResult is set, leaving the dialog open.
            Double temper1, temper2;
            if (!Double.TryParse(txtStep1Temper.Text, out temper1) || !Double.TryParse(txtStep2Temper.Text, out temper2))
                return;
            Step1Temper = temper1;
            Step2Temper = temper2;

            DialogResult = true;
            Close();
        }
    }
}
