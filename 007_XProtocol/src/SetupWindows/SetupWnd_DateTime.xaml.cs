// Written from its callers (the cold air dryer views' clock setting): year as text, the other
// parts as lists. Month and day lists start at 1 (index = value - 1); hour, minute and second
// lists start at 0 (index = value). The lists are filled here, so callers can select before
// ShowDialog.
using System.Windows;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    public partial class SetupWnd_DateTime : Window
    {
        public SetupWnd_DateTime()
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            for (int i = 1; i <= 12; i++)
                cmbMonth.Items.Add(i);
            for (int i = 1; i <= 31; i++)
                cmbDay.Items.Add(i);
            for (int i = 0; i < 24; i++)
                cmbHour.Items.Add(i);
            for (int i = 0; i < 60; i++)
            {
                cmbMinute.Items.Add(i);
                cmbSecond.Items.Add(i);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape) DialogResult = false;
            base.OnKeyDown(e);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
