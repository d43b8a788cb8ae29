// Written from its callers (XProtocolManager's ChangeControllerSetup* and
// ChangeControllerAdditionalInfoSetup): the numeric entry dialog, the plain form of
// SetupWnd_SingleMatchedValue without the matched-value box.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Asks for one value. The caller fills the item, current value, unit, note and range before
    /// ShowDialog; on OK newValue holds the trimmed text typed, inside lowerRange..upperRange.
    /// </summary>
    public partial class SetupValueWnd : Window
    {
        public SetupValueWnd()
        {
            InitializeComponent();
            // This dictionary holds the keys that Res2Str looks up.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        #region Parameters

        public string sItemTitle { get; set; }
        public string curValue { get; set; }
        public string unit { get; set; }
        public string newValue { get; set; }
        public string readme { get; set; }
        public double lowerRange { get; set; }
        public double upperRange { get; set; }
        /// <summary>The caller scales the value by this before writing; the dialog only keeps it.</summary>
        public double multiply { get; set; }
        /// <summary>Shows the dialog's messages in English whatever the program's language.</summary>
        public bool IsEng { get; set; }

        /// <summary>The step a value must be a multiple of (0.5, 5); 0 when any value goes.</summary>
        private double valueUnit = 0;

        #endregion

        /// <summary>Only multiples of valueUnit are accepted, e.g. 0.5 lets 7.5 through but not 7.3.</summary>
        public void SetValueUnit(double valueUnit)
        {
            this.valueUnit = valueUnit;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsEng)
            {
                // Merged last, so its keys win over the current language's.
                this.Resources.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/XLanguage;component/StringResource_en-US.xaml", UriKind.RelativeOrAbsolute)
                });
            }
            txtItemName.Text = sItemTitle;
            txtCurValue.Text = curValue;
            txtReadme.Text = readme;
            txtNewUnit.Text = unit;
            txtNewValue.Focus();
        }

        /// <summary>
        /// Digits and minus typed while the box is unfocused go into it; Escape cancels.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
            }
            else if (!txtNewValue.IsFocused)
            {
                if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                {
                    this.TypeText(((int)e.Key - (int)Key.NumPad0).ToString());
                }
                else if (e.Key >= Key.D0 && e.Key <= Key.D9)
                {
                    this.TypeText(((int)e.Key - (int)Key.D0).ToString());
                }
                else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
                    this.btnMinus_Click(null, null);
            }
            base.OnKeyDown(e);
        }

        private string Res2Str(string key)
        {
            return (string)this.Resources[key];
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtNewValue.Text.Trim().Length == 0)
            {
                MessageBox.Show(Res2Str("type_value"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            double dTemp = 0;
            try
            {
                dTemp = Convert.ToDouble(txtNewValue.Text.Trim());
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("SetupValueWnd::btnApply_Click() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Both bounds are inclusive.
            if (dTemp < lowerRange || dTemp > upperRange)
            {
                MessageBox.Show(Res2Str("value_not_in_range"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (valueUnit > 0 && Math.Abs(Math.IEEERemainder(dTemp, valueUnit)) > valueUnit * 1e-6)
            {
                MessageBox.Show(Res2Str("value_not_in_range"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            newValue = txtNewValue.Text.Trim();
            this.DialogResult = true;
        }

        private void btnNum_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
                TypeText((string)btn.Content);
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            // The sign goes at the front, once.
            string sTemp = txtNewValue.Text;
            if (sTemp.Contains("-"))
                return;
            txtNewValue.Text = "-" + sTemp;
        }

        private void btnPoint_Click(object sender, RoutedEventArgs e)
        {
            if (txtNewValue.Text.Contains("."))
                return;
            TypeText(".");
        }

        private void TypeText(string value)
        {
            txtNewValue.Text += value;
        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            string sTemp = txtNewValue.Text;
            if (sTemp.Length == 0)
                return;
            txtNewValue.Text = sTemp.Substring(0, sTemp.Length - 1);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtNewValue.Text = string.Empty;
        }
    }
}
