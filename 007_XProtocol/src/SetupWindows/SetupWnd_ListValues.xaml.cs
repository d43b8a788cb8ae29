/*
 * Modal WPF picker dialog: the caller sets ItemName, Values and ValueIndex before showing it, and
 * when DialogResult is true reads back the chosen ValueIndex and its displayed text in NewItem.
 * Escape closes it with false.
 */
using System.Windows;
using System.Windows.Input;
using XLanguage;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// SetupWnd_ListValues.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWnd_ListValues : Window
    {
        #region 属性

        public int ValueIndex { get; set; }

        public ListValueItems Values { get; set; }

        public string ItemName { get; set; }

        public string NewItem { get; set; }

        #endregion 属性


        public SetupWnd_ListValues()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtItemName.Text = ItemName;
            cmbValues.ItemsSource = Values;
            if (Values.Count > 0)
            {
                // Preselects the entry whose value equals ValueIndex; skipped for an empty list.
                cmbValues.SelectedValue = ValueIndex;
            }


        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.DialogResult = false;
            base.OnKeyDown(e);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The list is not editable, so OK waits until an item is picked.
            if (cmbValues.SelectedValue == null)
                return;
            ValueIndex = (int)cmbValues.SelectedValue;
            // Takes the combo's displayed text for the chosen entry.
            NewItem = cmbValues.Text;
            this.DialogResult = true;
        }
    }
}
