/*
 * Creates the schedule chart window and then merges the current language dictionary into its
 * resources after the XAML components load.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows
{
    public partial class ScheduleChart12stepWnd : Window
    {
        public ScheduleChart12stepWnd()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
