/*
 * A WPF dialog that lets the user set a new value for a setting in one of two ways: pick from a
 * combo box of matched values, or type a number within a range, either directly or with an
 * on-screen keypad. The caller sets the properties before the window loads, and Window_Loaded
 * copies them into the controls once and chooses which mode starts selected. On OK, btnOK_Click
 * checks the active mode and writes NewValue, and ValueIndex in list mode, before setting
 * DialogResult to true. The caller reads these after the dialog closes; pressing Escape sets
 * DialogResult to false instead.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Interaction logic for SetupWnd_MultiMatchedValue.xaml
    /// </summary>
    public partial class SetupWnd_MultiMatchedValue : Window
    {
        #region Fields (10)

        string a_sItemTitle;

        string a_sCurValue;

        string a_sUnit;

        string a_sNewValue;

        string a_sReadme;

        double ad_dblLowerRange;

        double ad_dblUpperRange;

        double ad_dblMultiple;

        int ai_nValueIndex;

        ListValueItems ao_ListValueItems;

        #endregion Fields

        #region Properties (10)

        public string ItemTitle
        {
            get { return a_sItemTitle; }
            set { a_sItemTitle = value; }
        }

        public string CurValue
        {
            get { return a_sCurValue; }
            set { a_sCurValue = value; }
        }

        public string Unit
        {
            get { return a_sUnit; }
            set { a_sUnit = value; }
        }

        public string NewValue
        {
            get { return a_sNewValue; }
            set { a_sNewValue = value; }
        }

        public string Readme
        {
            get { return a_sReadme; }
            set { a_sReadme = value; }
        }

        public double LowerRange
        {
            get { return ad_dblLowerRange; }
            set { ad_dblLowerRange = value; }
        }

        public double UpperRange
        {
            get { return ad_dblUpperRange; }
            set { ad_dblUpperRange = value; }
        }

        /// <summary>
        /// Window_Loaded multiplies ValueIndex by this value to decide whether the current setting
        /// falls inside the typed range.
        /// </summary>
        public double Multiply
        {
            get { return ad_dblMultiple; }
            set { ad_dblMultiple = value; }
        }

        /// <summary>
        /// Used both ways: it is read on load to preselect a list item, and in list mode OK
        /// overwrites it with the selected item's value.
        /// </summary>
        public int ValueIndex
        {
            get { return ai_nValueIndex; }
            set { ai_nValueIndex = value; }
        }

        /// <summary>
        /// Bound as the combo box's ItemsSource; btnOK_Click casts the selected value to int, so
        /// the items' selected values must be ints.
        /// </summary>
        public ListValueItems Values
        {
            get { return ao_ListValueItems; }
            set { ao_ListValueItems = value; }
        }

        #endregion Properties

        #region Constructors (1)

        public SetupWnd_MultiMatchedValue()
        {
            InitializeComponent();
            // Res2Str looks keys up through Resources, so the error texts it returns come from
            // this merged language dictionary.
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        #endregion Constructors

        #region Private Methods (18)

        /// <summary>
        /// Properties are copied into the controls only here, so any property changed after the
        /// window loads is not shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtItemName.Text = ItemTitle;
            txtCurValue.Text = CurValue;
            txtReadme.Text = Readme;
            txtNewUnit.Text = Unit;
            cmbMatchedValue.ItemsSource = Values;
            // For example, ValueIndex 5 with Multiply 0.5 gives 2.5; with a range of 0 to 10, both
            // ends inclusive, range mode is chosen and the text box gets focus, otherwise list
            // mode is chosen.
            double dblValue = ValueIndex*Multiply;
            if (LowerRange <= dblValue && UpperRange >= dblValue)
            {
                rdoRange.IsChecked = true;
                txtNewValue.Focus();
            }
            else
            {
                rdoMatched.IsChecked = true;
                // If no item has this value, SelectedValue stays null and OK will ask for a value.
                cmbMatchedValue.SelectedValue = ValueIndex;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Setting DialogResult closes a window opened with ShowDialog.
                this.DialogResult = false;
            }
            base.OnKeyDown(e);
        }

        private string Res2Str(string key)
        {
            // A missing key gives null, which the message box then shows as empty text.
            return (string)Resources[key];
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (rdoMatched.IsChecked.Value)
            {
                if (cmbMatchedValue.SelectedValue == null)
                {
                    MessageBox.Show(Res2Str("type_value"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // NewValue takes the item's displayed text, while ValueIndex takes its underlying
                // value.
                ValueIndex = (int)cmbMatchedValue.SelectedValue;
                NewValue = cmbMatchedValue.Text;
                DialogResult = true;
            }
            else if (txtNewValue.Text.Trim().Length == 0)
            {
                // Input that is empty or only whitespace is rejected, and the dialog stays open.
                MessageBox.Show(Res2Str("type_value"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                double dblValue = 0;
                bool boStop = false;
                try
                {
                    // Parsing uses the invariant culture, so "." is the decimal separator whatever
                    // the system locale, which matches the keypad's point button; "12.5" gives
                    // 12.5, while a lone "-" or "." fails, is logged and shown, and the dialog
                    // stays open.
                    dblValue = Convert.ToDouble(txtNewValue.Text.Trim(), CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Util.Logging.PrintLog("SetupValueWnd::btnApply_Click() : " + ex.Message + "\n" + ex.StackTrace);
                    MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    boStop = true;
                }
                if (boStop) return;
                // Both bounds are inclusive: with a range of 0 to 10, typing 10 is accepted and
                // 10.1 is rejected.
                if (dblValue < LowerRange || dblValue > UpperRange)
                {
                    MessageBox.Show(Res2Str("value_not_in_range"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The trimmed text is stored as typed rather than the parsed number, and
                    // ValueIndex is left unchanged in range mode.
                    NewValue = txtNewValue.Text.Trim();
                    DialogResult = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Each digit button appends its digit to the end of the text, whatever the caret position.
        /// </summary>
        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "1";
            txtNewValue.Text = sNewValue;
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "2";
            txtNewValue.Text = sNewValue;
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "3";
            txtNewValue.Text = sNewValue;
        }

        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "4";
            txtNewValue.Text = sNewValue;
        }

        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "5";
            txtNewValue.Text = sNewValue;
        }

        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "6";
            txtNewValue.Text = sNewValue;
        }

        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "7";
            txtNewValue.Text = sNewValue;
        }

        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "8";
            txtNewValue.Text = sNewValue;
        }

        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "9";
            txtNewValue.Text = sNewValue;
        }

        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            sNewValue += "0";
            txtNewValue.Text = sNewValue;
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            // The minus sign is added once at the front; pressing it again does nothing rather
            // than removing it.
            if (sNewValue.Contains("-")) return;
            sNewValue = sNewValue.Insert(0, "-");
            txtNewValue.Text = sNewValue;
        }

        private void btnPoint_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            // Only one decimal point is allowed, so "3." stays "3." on a second press.
            if (sNewValue.Contains(".")) return;
            sNewValue += ".";
            txtNewValue.Text = sNewValue;
        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            string sNewValue = txtNewValue.Text;
            // This guard is needed because Substring with length -1 would throw on empty text.
            if (sNewValue.Length == 0) return;
            sNewValue = sNewValue.Substring(0, sNewValue.Length - 1);
            txtNewValue.Text = sNewValue;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the typed value; the combo box selection and the chosen mode stay as
            // they are.
            txtNewValue.Text = string.Empty;
        }

        #endregion Private Methods
    }
}
