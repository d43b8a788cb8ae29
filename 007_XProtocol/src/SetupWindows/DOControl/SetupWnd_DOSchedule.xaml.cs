// Written from its callers (DV_StateController_V100/V101): the schedule dialog of the ten
// switched outputs. Each row's button raises its model's OnModifySchedule, and the view that
// opened the dialog writes that output's schedule to the controller.
using System.Windows;
using System.Windows.Input;
using XLanguage;
using XProtocol.SetupWindows.DOControl.ViewModels;

namespace XProtocol.SetupWindows.DOControl
{
    public partial class SetupWnd_DOSchedule : Window
    {
        public SetupWnd_DOSchedule(DOScheduleViewModel viewModel)
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
            this.DataContext = viewModel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
            base.OnKeyDown(e);
        }
    }
}
