// Written from its callers (DV_ZalsatoCompressor_V111/V200): one day's on/off schedule with two
// time windows, held in SettingWeekScheduleWndModel. The caller fills it with Update and, on OK,
// reads the edited values back.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows.Models;

namespace XProtocol.SetupWindows
{
    public partial class SettingWeekScheduleWnd : Window
    {
        private SettingWeekScheduleWndModel model = new SettingWeekScheduleWndModel();

        public SettingWeekScheduleWnd()
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            // Index equals value in every list, so the lists are filled before the bindings apply.
            foreach (ComboBox hour in new[] { cmbStart1Hour, cmbFin1Hour, cmbStart2Hour, cmbFin2Hour })
                for (int i = 0; i < 24; i++)
                    hour.Items.Add(i);
            foreach (ComboBox min in new[] { cmbStart1Min, cmbFin1Min, cmbStart2Min, cmbFin2Min })
                for (int i = 0; i < 60; i++)
                    min.Items.Add(i);
            LayoutRoot.DataContext = model;
        }

        public bool Use { get { return model.Use; } }
        public int Start1Hour { get { return model.Start1Hour; } }
        public int Start1Min { get { return model.Start1Min; } }
        public int Fin1Hour { get { return model.Fin1Hour; } }
        public int Fin1Min { get { return model.Fin1Min; } }
        public int Start2Hour { get { return model.Start2Hour; } }
        public int Start2Min { get { return model.Start2Min; } }
        public int Fin2Hour { get { return model.Fin2Hour; } }
        public int Fin2Min { get { return model.Fin2Min; } }

        public void Update(string days, bool bUse, int start1_hour, int start1_min, int fin1_hour, int fin1_min, int start2_hour, int start2_min, int fin2_hour, int fin2_min)
        {
            model.Update(days, bUse, start1_hour, start1_min, fin1_hour, fin1_min, start2_hour, start2_min, fin2_hour, fin2_min);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape) DialogResult = false;
            base.OnKeyDown(e);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
