/*
 * Modal dialog for choosing an hour from 0 to 99 and a minute from 0 to 59. Hour and Min go in
 * before showing and come back after the button sets a true dialog result. Escape ends the dialog
 * with false and leaves both values as they were.
 */
using System.Windows;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    public partial class SetupWnd_Time : Window
    {
        public byte Hour { get; set; }
        public byte Min { get; set; }

        public SetupWnd_Time()
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape) DialogResult = false;
            base.OnKeyDown(e);
        }

        private string Res2Str(string key)
        {
            return (string)Resources[key];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Allows 100 hour entries, 0 through 99.
            for (int i = 0; i < 100; i++)
            {
                cmbHour.Items.Add(i);
            }
            for (int i = 0; i < 60; i++)
            {
                cmbMin.Items.Add(i);
            }
            cmbHour.SelectedIndex = Hour;
            cmbMin.SelectedIndex = Min;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Because items were added in order from 0, the selected index equals the chosen
            // number.
            Hour = (byte)cmbHour.SelectedIndex;
            Min = (byte)cmbMin.SelectedIndex;
            DialogResult = true;
        }
    }
}
