/*
 * Loads the schedule chart window's XAML and then merges in the language dictionary so localized
 * resource keys can resolve.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows
{
    public partial class ScheduleChartWnd : Window
    {
        public ScheduleChartWnd()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
