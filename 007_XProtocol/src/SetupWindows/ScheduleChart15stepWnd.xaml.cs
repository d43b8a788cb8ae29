/*
 * Builds the schedule chart window from its XAML, then adds the current language dictionary to its
 * merged resources.
 */
using System.Windows;

namespace XProtocol.SetupWindows
{
    public partial class ScheduleChart15stepWnd : Window
    {
        public ScheduleChart15stepWnd()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
