// Written from its caller, XProtocolManager.SetupDOControl: picks what a digital output drives
// (the feature, from the caller's list) and which one of them (a number from 1).
using System.Windows;
using System.Windows.Input;
using XLanguage;

namespace XProtocol.SetupWindows.DOControl
{
    public partial class SetupWnd_DOControl : Window
    {
        /// <summary>Numbers offered for the chosen feature: 1 to this, one per output of the controller.</summary>
        private const int NumberCount = 10;

        public SetupWnd_DOControl()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
            for (int i = 1; i <= NumberCount; i++)
            {
                cmbNumber.Items.Add(i);
            }
        }

        /// <summary>The feature chosen on OK: a key of the list given to SetListValueItems.</summary>
        public int selected_index_feature { get; private set; }

        /// <summary>The 0-based index of the number chosen on OK (number 1 is index 0); -1 when none.</summary>
        public int selected_index_number { get; private set; }

        public void SetListValueItems(ListValueItems values)
        {
            cmbFeature.ItemsSource = values;
        }

        /// <summary>
        /// Selects the current feature (a key of the list) and number index. An index outside the
        /// lists leaves that box without a selection.
        /// </summary>
        public void SetIndex(int feature, int number_index)
        {
            cmbFeature.SelectedValue = feature;
            cmbNumber.SelectedIndex = (number_index >= 0 && number_index < cmbNumber.Items.Count) ? number_index : -1;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.DialogResult = false;
            base.OnKeyDown(e);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (cmbFeature.SelectedValue == null)
            {
                MessageBox.Show(XLang.Instance.Res2Str("type_value"), XLang.Instance.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            selected_index_feature = (int)cmbFeature.SelectedValue;
            selected_index_number = cmbNumber.SelectedIndex;
            this.DialogResult = true;
        }
    }
}
