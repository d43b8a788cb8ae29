// Written from its caller (DV_UCDDC530CuringSystemCymeRa_V100, a schedule step's duration): the
// same form as SetupWnd_Time, with days and hours.
using System.Windows;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    public partial class SetupWnd_DaysHours : Window
    {
        public byte Days { get; set; }
        public byte Hours { get; set; }

        public SetupWnd_DaysHours()
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape) DialogResult = false;
            base.OnKeyDown(e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every byte value of days can be shown; hours run 0 to 23. The index equals the value.
            for (int i = 0; i < 256; i++)
            {
                cmbDays.Items.Add(i);
            }
            for (int i = 0; i < 24; i++)
            {
                cmbHours.Items.Add(i);
            }
            cmbDays.SelectedIndex = Days;
            cmbHours.SelectedIndex = Hours < 24 ? Hours : -1;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Days = (byte)cmbDays.SelectedIndex;
            Hours = (byte)cmbHours.SelectedIndex;
            DialogResult = true;
        }
    }
}
