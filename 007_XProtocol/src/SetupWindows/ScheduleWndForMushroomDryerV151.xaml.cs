/*
 * Dialog code-behind that loads its markup, merges the current language dictionary into its
 * resources, and closes with an accepted result when its button is pressed.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// ScheduleWndForMushroomDryerV151.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScheduleWndForMushroomDryerV151 : Window
    {
        public ScheduleWndForMushroomDryerV151()
        {
            InitializeComponent();

            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Requires the window to be shown with ShowDialog, which then returns true.
            this.DialogResult = true;
            this.Close();
        }

    }
}
