/*
 * A WPF dialog that lets the user either enter a new numeric value or tick a checkbox choosing the
 * single matched value instead. The caller sets the public properties before showing it, and
 * Window_Loaded copies them into the controls. Digits come from the keyboard or on-screen buttons
 * and are appended through TypeText. Any edit unticks the checkbox and re-enables the text box.
 * btnOK_Click validates the input, fills NewValue and IsSingleMatchedValue, and sets DialogResult.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// SetupWnd_SingleMatchedValue.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWnd_SingleMatchedValue : Window
    {
        public SetupWnd_SingleMatchedValue()
        {
            InitializeComponent();
            // Merges the language dictionary into this window's resources so that Res2Str can look
            // up the message keys used in the error boxes.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        #region Parameters

        public string ItemTitle { get; set; }
        public string CurValue { get; set; }
        public string Unit { get; set; }
        public string NewValue { get; set; }
        public string Readme { get; set; }
        /// <summary>
        /// LowerRange and UpperRange are inclusive bounds checked in btnOK_Click. With both left at
        /// 0, only a value equal to 0 is accepted.
        /// </summary>
        public double LowerRange { get; set; }
        public double UpperRange { get; set; }
        public double Multiply { get; set; }

        #endregion

        /// <summary>
        /// Text shown as the checkbox label.
        /// </summary>
        public string SingleMatchedValueName { get; set; }
        /// <summary>
        /// Read when the window loads to preset the checkbox, and overwritten from the checkbox
        /// when OK is pressed.
        /// </summary>
        public bool IsSingleMatchedValue { get; set; }

        #region Private Functions

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtItemName.Text = ItemTitle;
            txtCurValue.Text = CurValue;
            txtReadme.Text = Readme;
            txtNewUnit.Text = Unit;
            chkSingleMatched.Content = SingleMatchedValueName;
            // Ticking the box fires chkSingleMatched_Checked, which disables the text box.
            // Returning early skips focusing a box that is disabled.
            if (IsSingleMatchedValue)
            {
                chkSingleMatched.IsChecked = true;
                return;
            }
            txtNewValue.Focus();
        }

        /// <summary>
        /// Digits are typed only while the text box lacks focus, so a key typed into the box is not
        /// added a second time. For example, NumPad7 minus NumPad0 gives 7, which appends "7".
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
            // The key must exist in the merged dictionaries as a string for the cast to yield
            // text.
            return (string)this.Resources[key];
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // A ticked box takes priority: the dialog returns true without reading the text, and
            // NewValue keeps its previous value.
            IsSingleMatchedValue = chkSingleMatched.IsChecked.Value;
            if (IsSingleMatchedValue)
            {
                this.DialogResult = true;
                return;
            }
            if (txtNewValue.Text.Trim().Length == 0)
            {
                MessageBox.Show(Res2Str("type_value"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            double dTemp = 0;
            bool bErrorHappend = false;
            try
            {
                dTemp = Convert.ToDouble(txtNewValue.Text.Trim());
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("SetupValueWnd::btnApply_Click() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bErrorHappend = true;
            }
            if (bErrorHappend)
                return;

            // Inclusive check: with a range of 0 to 100, "100" passes and "100.5" is rejected.
            if (dTemp < LowerRange || dTemp > UpperRange)
            {
                MessageBox.Show(Res2Str("value_not_in_range"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The trimmed text is returned, not the parsed double, so the caller gets the string
            // exactly as entered.
            NewValue = txtNewValue.Text.Trim();
            this.DialogResult = true;
            this.Close();
        }

        private void btnNum_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (sender != null)
                TypeText((string)btn.Content);
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)chkSingleMatched.IsChecked)
            {
                chkSingleMatched.IsChecked = false;
                txtNewValue.IsEnabled = true;
            }

            // The minus sign is only ever prepended, and once at most. Pressing it again does not
            // remove the sign.
            string sTemp = txtNewValue.Text;
            if (sTemp.Contains("-"))
                return;

            sTemp = "-" + sTemp;
            txtNewValue.Text = sTemp;
        }

        private void btnPoint_Click(object sender, RoutedEventArgs e)
        {
            string sTemp = txtNewValue.Text;
            // Allows only one decimal point in the text.
            if (sTemp.Contains("."))
                return;
            TypeText(".");
        }

        /// <summary>
        /// All digit and point input ends up here. Appending unticks the single matched choice so
        /// the typed value is what OK will validate.
        /// </summary>
        private void TypeText(string value)
        {
            if ((bool)chkSingleMatched.IsChecked)
            {
                chkSingleMatched.IsChecked = false;
                txtNewValue.IsEnabled = true;
            }

            string sTemp = txtNewValue.Text;
            sTemp += value;
            txtNewValue.Text = sTemp;
        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)chkSingleMatched.IsChecked)
            {
                chkSingleMatched.IsChecked = false;
                txtNewValue.IsEnabled = true;
            }

            string sTemp = txtNewValue.Text;
            if (sTemp.Length == 0)
                return;
            // Removes the last character. On empty text the method has already returned.
            sTemp = sTemp.Substring(0, sTemp.Length - 1);
            txtNewValue.Text = sTemp;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)chkSingleMatched.IsChecked)
            {
                chkSingleMatched.IsChecked = false;
                txtNewValue.IsEnabled = true;
            }

            txtNewValue.Text = string.Empty;
        }

        private void chkSingleMatched_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the text box enabled only while the box is unticked. The Checked and Unchecked
            // handlers below set the same state whenever IsChecked changes in code.
            bool bIsEnabled = (bool)!chkSingleMatched.IsChecked;
            txtNewValue.IsEnabled = bIsEnabled;
        }

        private void chkSingleMatched_Checked(object sender, RoutedEventArgs e)
        {
            txtNewValue.IsEnabled = false;
        }

        private void chkSingleMatched_Unchecked(object sender, RoutedEventArgs e)
        {
            txtNewValue.IsEnabled = true;
        }

        #endregion

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
